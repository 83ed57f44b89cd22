using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro OknoZmenaBanky.xaml
    /// </summary>
    public partial class OknoZmenaBanky : Window
    {
        private Ucet ucet;
        /// <summary>
        /// Bank name mapped to its web address; the names are also the combo-box items.
        /// </summary>
        private Dictionary<string, string> seznamSbankami;
        Regex odkazNaBanku = new Regex("^www\\.[a-z]*\\.(cz)$");

        /// <summary>
        /// An observable list, so deleting a bank updates the combo box at once.
        /// </summary>
        private ObservableCollection<string> listCombobox;

        public OknoZmenaBanky(Ucet ucet)
        {
            InitializeComponent();
            this.ucet = ucet;
            // Tag marks a box that was flagged empty; the text-input handlers read it, so it must
            // begin as a bool.
            textBoxNazevBanky.Tag = false;
            textBoxOdkazBanky.Tag = false;
        }

        /// <summary>
        /// Metoda, která při načtení okna načte všechny zadané banky v souboru Data
        /// </summary>
        /// <param name="sender">Zdroj události (okno).</param>
        /// <param name="e">Stav směrové události.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                this.Owner.IsEnabled = false;
                checkBoxPridatBanku.IsChecked = false;
                panelPridatBanku.IsEnabled = false;
                seznamSbankami = new Dictionary<string, string>();
                // Fills the dictionary from the Data file; a missing file ends up in the catch
                // below.
                Soubor.NactiData(ref seznamSbankami);
                if (seznamSbankami.Count > 0)
                {
                    listCombobox = new ObservableCollection<string>();
                    foreach (var banka in seznamSbankami.Keys)
                    {
                        listCombobox.Add(banka);
                    }

                    comboBoxZmenaBanky.ItemsSource = listCombobox;
                    comboBoxZmenaBanky.SelectedIndex = 0;
                }
                else
                {
                    // With no saved banks there is nothing to choose or delete, so adding a new one
                    // is the only path, as after deleting the last bank.
                    comboBoxZmenaBanky.IsEnabled = false;
                    buttonSmazat.Visibility = Visibility.Hidden;
                    checkBoxPridatBanku.IsChecked = true;
                    checkBoxPridatBanku.IsEnabled = false;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Soubor Data nebyl nalezet. Nelze přidat nebo změnit banku");
                this.Visibility = Visibility.Collapsed;
                Close();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Owner.IsEnabled = true;
        }

        /// <summary>
        /// Metoda, která potvrdí banku napsanou v textboxu nebo vybrat nějakou v comboboxu a uloží ji do souboru Data.
        /// </summary>
        /// <param name="sender">Zdroj události (button).</param>
        /// <param name="e">Stav směrové události.</param>
        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {
            //tento kousek kódu se zabývá kontrolou vyplnění textboxů, pokud nejsou vyplněné zobrazí se MessageBox a textboxy se leimtují
            if ((textBoxNazevBanky.Text == string.Empty || textBoxOdkazBanky.Text == string.Empty) && checkBoxPridatBanku.IsChecked == true)
            {                           
                // Both the name and the address are required only when adding a bank; choosing
                // from the list skips these checks.
                MessageBox.Show("Nevyplnily jste některé údaje");
                if(textBoxNazevBanky.Text == string.Empty && textBoxOdkazBanky.Text == string.Empty)
                {
                    textBoxNazevBanky.BorderBrush = new SolidColorBrush(Colors.Red);
                    // Tag records the red frame, so the first character typed turns it back to
                    // black.
                    textBoxNazevBanky.Tag = true;
                    textBoxOdkazBanky.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxOdkazBanky.Tag = true;
                }
                else if (textBoxNazevBanky.Text == string.Empty)
                {
                    textBoxNazevBanky.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxNazevBanky.Tag = true;
                }
                else if (textBoxOdkazBanky.Text == string.Empty)
                {
                    textBoxOdkazBanky.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxOdkazBanky.Tag = true;
                }
                return;                                            
            }

            // A new address must match odkazNaBanku before anything is changed.
            if (odkazNaBanku.IsMatch(textBoxOdkazBanky.Text) == false && checkBoxPridatBanku.IsChecked == true)
            {
                MessageBox.Show("Zadaný odkaz na banku, není ve správném formátu");
                return;
            }

            if (checkBoxPridatBanku.IsChecked == true)
            {
                ucet.NazevBanky = textBoxNazevBanky.Text;
                ucet.OdkazBanky = textBoxOdkazBanky.Text;
                // The indexer adds the bank or overwrites an existing one with the same name, so a
                // repeated name updates its address.
                seznamSbankami[textBoxNazevBanky.Text] = textBoxOdkazBanky.Text;
            }
            else
            {
                ucet.NazevBanky = (string)comboBoxZmenaBanky.SelectedItem;
                // Uses the selected name to look up the address; the list and the dictionary are
                // kept in step by buttonSmazat_Click.
                ucet.OdkazBanky = seznamSbankami[(string)comboBoxZmenaBanky.SelectedItem];
            }
            this.Close();
            // Banks are saved even when none was added, so deletions made in this dialog are
            // written here as well.
            Soubor.UlozData(seznamSbankami);
            ucet.Uloz();
        }

        /// <summary>
        /// Metoda, která při psaní do zvýrazněného prázdného textboxu vrátí rámečku černou barvu
        /// </summary>
        /// <param name="sender">Zdroj události (text box).</param>
        /// <param name="e">Stav směrové události.</param>
        private void textBoxNazevBanky_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Clears the red frame only on the first character typed into a box that was flagged
            // empty.
            if(textBoxNazevBanky.Text.Length == 0 && (bool)textBoxNazevBanky.Tag == true)
            {
                textBoxNazevBanky.BorderBrush = new SolidColorBrush(Colors.Black);
            }
        }

        /// <summary>
        /// Metoda, která při psaní do zvýrazněného prázdného textboxu vrátí rámečku černou barvu
        /// </summary>
        /// <param name="sender">Zdroj události (text box).</param>
        /// <param name="e">Stav směrové události.</param>
        private void textBoxOdkazBanky_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (textBoxOdkazBanky.Text.Length == 0 && (bool)textBoxOdkazBanky.Tag == true)
            {
                textBoxOdkazBanky.BorderBrush = new SolidColorBrush(Colors.Black);
            }
        }
        /// <summary>
        /// Metoda, která otevře možnost pro zadání nové banky. (CheckBox)
        /// </summary>
        /// <param name="sender">Zdroj události (checkbox).</param>
        /// <param name="e">Stav směrové události.</param>
        private void checkBoxPridatBanku_Checked(object sender, RoutedEventArgs e)
        {
            panelZmenaBanky.IsEnabled=false;
            panelPridatBanku.IsEnabled = true;
        }

        /// <summary>
        /// Metoda, která zruší možnost pro zadání nové banky. (CheckBox)
        /// </summary>
        /// <param name="sender">Zdroj události (checkbox).</param>
        /// <param name="e">Stav směrové události.</param>
        private void checkBoxPridatBanku_Unchecked(object sender, RoutedEventArgs e)
        {
            panelZmenaBanky.IsEnabled = true;
            panelPridatBanku.IsEnabled = false;
        }

        /// <summary>
        /// Metoda, která odebere banku v comboBoxu a v ze souboru Data.
        /// </summary>
        /// <param name="sender">Zdroj události (button).</param>
        /// <param name="e">Stav směrové události.</param>
        private void buttonSmazat_Click(object sender, RoutedEventArgs e)
        {
            // Removed from the dictionary first, while SelectedItem still holds the name; the
            // second removal still reads that same name.
            seznamSbankami.Remove((string)comboBoxZmenaBanky.SelectedItem);
            listCombobox.Remove((string)comboBoxZmenaBanky.SelectedItem);
            // Selects the next remaining bank; with none left the index becomes -1.
            comboBoxZmenaBanky.SelectedIndex = 0;

            //ošetření, pokud se smaže banka v comoboboxu a v comboboxu žádná nezbyde.
            if(comboBoxZmenaBanky.Items.Count == 0)
            {
                buttonSmazat.Visibility = Visibility.Hidden;
                comboBoxZmenaBanky.IsEnabled = false;              
                // When no banks remain, adding a new one is the only path left, so the checkbox is
                // forced on and locked.
                checkBoxPridatBanku.IsChecked = true;
                checkBoxPridatBanku.IsEnabled = false;        
            }
        }
    }
}
