using System.Windows.Controls;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro UserControlNaklady.xaml
    /// </summary>
    public partial class UserControlNaklady : UserControl
    {
        public UserControlNaklady()
        {
            // Only loads the XAML layout; the named text blocks are filled elsewhere.
            InitializeComponent();
        }
    }
}
