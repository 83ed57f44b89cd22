/*
 * First-run setup window that fills the given account with a bank and a monthly income, saves the
 * account, and records the day of month for the next account. On load it disables the owner and
 * fills the bank combo box from the dictionary loaded by Soubor.NactiData. The add toggle switches
 * between picking a listed bank and entering a new name and link; a new bank is written back into
 * that dictionary and saved. If the window is closed before a confirm has finished, the whole
 * process ends, and buttonPotvrdit.Tag records whether the confirm finished.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;
using Belvaro.SpravaFinanci;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interaction logic for OknoPrvniSpusteni.xaml
    /// </summary>
    public partial class OknoPrvniSpusteni : Window
    {
        private Ucet ucetPrvniSpusteni;
        private Dictionary<string, string> seznamSbankama;
        private Regex odkazNaBanku = new Regex("^www\\.[a-z]*\\.(cz)$");
        private int[] dny;
        /// <summary>
        /// True while the add panel is shown. Confirm then uses the typed bank instead of the combo
        /// box selection.
        /// </summary>
        private bool pridatBanku;
        public OknoPrvniSpusteni(Ucet ucet)
        {
            InitializeComponent();
            this.ucetPrvniSpusteni = ucet;
            dny = new int[31];
            for(int i = 0; i < dny.Length; i++)
            {
                dny[i] = i + 1;
            }
            comboBoxDen.ItemsSource = dny;
            comboBoxDen.SelectedIndex = 0;            
            buttonPotvrdit.Tag = false;
            pridatBanku = false;
        }

        private void textBoxPrijem_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);               
        }

        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {
            // In pick mode only the income is required. In add mode all three boxes are required,
            // and the link format is checked only after all three are filled.
            if (textBoxPrijem.Text == String.Empty && !pridatBanku)
            {
                MessageBox.Show("Nezadali jste měsíční příjem");
                return;
            }
            else if (textBoxPrijem.Text == string.Empty || textBoxJmenoBanky.Text == string.Empty || textBoxOdkazBanky.Text == String.Empty)
            {
                if (pridatBanku)
                {
                    MessageBox.Show("Některé pole jste nevyplnily");
                    return;
                }
            }
            else
            {                
                if(!odkazNaBanku.IsMatch(textBoxOdkazBanky.Text) && pridatBanku)
                {
                    MessageBox.Show("Zadaný odkaz na banku, není ve správném formátu");
                    return;
                }               
            }
            
            if(pridatBanku)
            {
                // The indexer overwrites the link when the name already exists, instead of
                // throwing, and the list is saved at once.
                this.seznamSbankama[textBoxJmenoBanky.Text] = textBoxOdkazBanky.Text;
                Soubor.UlozData(seznamSbankama);
                ucetPrvniSpusteni.NazevBanky = textBoxJmenoBanky.Text;
                ucetPrvniSpusteni.OdkazBanky = textBoxOdkazBanky.Text;
            }
            else
            {
                // Taking the bank from the combo box expects at least one bank to be loaded;
                // otherwise SelectedItem is null and a bank has to be added.
                if (comboBoxBanka.SelectedItem == null)
                {
                    MessageBox.Show("Nemáte vybranou banku, přidejte ji");
                    return;
                }
                ucetPrvniSpusteni.NazevBanky = (string)comboBoxBanka.SelectedItem;
                ucetPrvniSpusteni.OdkazBanky = seznamSbankama[(string)comboBoxBanka.SelectedItem];
            }

            ucetPrvniSpusteni.MesicniPrijem = Decimal.Parse(textBoxPrijem.Text);
            // Both amounts start at the same parsed value, for example 20000 sets both
            // MesicniPrijem and PouzitelnaCastka to 20000.
            ucetPrvniSpusteni.PouzitelnaCastka = Decimal.Parse(textBoxPrijem.Text);
            // Saving creates the Historie folder, so the next start loads this account.
            ucetPrvniSpusteni.Uloz();
            // The next account is due next month, with December wrapping to 1.
            Soubor.UlozNastaveni((int)comboBoxDen.SelectedItem, (DateTime.Now.Month == 12) ? 1 : DateTime.Now.Month + 1);
            // Marks the setup as done so that Closing does not end the process.
            buttonPotvrdit.Tag = true;
            
            Close();
            // The owner is enabled again here because this window's Closing handler does not do
            // it.
            Owner.IsEnabled = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(!(bool)buttonPotvrdit.Tag)
            {
                // Closing without a finished setup ends the whole process with exit code 0.
                Environment.Exit(0); 
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Owner.IsEnabled = false;
            seznamSbankama = new Dictionary<string, string>();
            // Passed by ref, so NactiData can fill the dictionary or replace it before it becomes
            // the combo box source.
            Soubor.NactiData(ref seznamSbankama);
            comboBoxBanka.ItemsSource = seznamSbankama.Keys;
            comboBoxBanka.SelectedIndex = 0;           
        }

        private void buttonPridej_Click(object sender, RoutedEventArgs e)
        {
            // Each click flips the mode. Switching back clears the typed name and link, and hides
            // the panel with Hidden, which keeps its layout space.
            pridatBanku = !pridatBanku;
            if(pridatBanku)
            {
                stackPanelPridani.Visibility = Visibility.Visible;
                comboBoxBanka.IsEnabled = false;                
                imagePridatOdebrat.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/odebrat.png"));
            }
            else
            {
                comboBoxBanka.IsEnabled = true;
                textBoxJmenoBanky.Text = string.Empty;
                textBoxOdkazBanky.Text = string.Empty;
                stackPanelPridani.Visibility = Visibility.Hidden;               
                imagePridatOdebrat.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/pridat.png"));
            }
        }
    }
}
