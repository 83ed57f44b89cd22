/*
 * Dialog that offers the days 1 to 31 in a combo box and, on confirm, saves the chosen day with
 * the month passed to the constructor through Soubor.UlozNastaveni. While the dialog is open its
 * owner window is disabled.
 */
using System.Windows;
using System.Windows.Controls;


namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interaction logic for OknoNastavDatumVytvoreni.xaml
    /// </summary>
    public partial class OknoNastavDatumVytvoreni : Window
    {
        int[] dny;
        private int mesic;      
        public OknoNastavDatumVytvoreni(int mesic, bool noveNastaveni)
        {
            InitializeComponent();
            // Index i holds day i + 1, so index 0 is day 1 and index 30 is day 31.
            dny = new int[31];
            for (int i = 0; i < dny.Length; i++)
            {
                dny[i] = i + 1;
            }
            comboBoxDatum.ItemsSource = dny;
            comboBoxDatum.SelectedIndex = 0;
            this.mesic = mesic;
            // When noveNastaveni is false the window is shown without a title bar.
            if(noveNastaveni == false)
            {
                this.WindowStyle = WindowStyle.None;
            }          
        }

        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {
            Soubor.UlozNastaveni((int)comboBoxDatum.SelectedItem, mesic);
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Owner.IsEnabled = true;
        }

        /// <summary>
        /// Owner must be set before the window is shown, because Loaded and Closing both use it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Owner.IsEnabled = false;
        }
    }
}
