using System.Windows.Controls;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro UserControlPlatby.xaml
    /// </summary>
    public partial class UserControlPlatby : UserControl
    {
        public UserControlPlatby()
        {
            // Only loads the XAML layout; the named text blocks are filled elsewhere.
            InitializeComponent();
        }
    }
}
