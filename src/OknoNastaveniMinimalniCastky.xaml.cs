using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Belvaro.Wpf.SpravaFinanci
{
    ///<summary>
    /// Třída, která se používá v comboBoxBarva pro naplnění
    /// </summary>
    class Barva
    {
        /// <summary>
        /// Parsed colour, used for the swatch in the list.
        /// </summary>
        public Color Odstin { get; set; }
        /// <summary>
        /// Colour text that is saved in the account, in the form Color.ToString returns.
        /// </summary>
        public string Hodnota { get; set; }
        public string Nazev { get; set; }

        /// <summary>
        /// Konstruktor, který pro počáteční hodnoty
        /// </summary>
        /// <param name="odstin">Barva </param>
        /// <param name="hodnota">Barva v textovém vyjádření</param>
        ///  <param name="nazev">Název barvy</param>
        public Barva(Color odstin, string hodnota, string nazev)
        {
            this.Odstin = odstin;
            this.Hodnota = hodnota;
            this.Nazev = nazev;
        }

        /// <summary>
        /// Konstruktor bez počátečních hodnot
        /// </summary>
        public Barva()
        {
        }

        /// <summary>
        /// Vrací pro comboBox název barvy
        /// </summary>
        /// <returns>Název barvy</returns>
        public override string ToString()
        {
            // Shown as the item text in the combo box.
            return Nazev;
        }
    }

    /// <summary>
    /// Interakční logika pro OknoNastaveniMinimalniCastky.xaml
    /// </summary>
    public partial class OknoNastaveniMinimalniCastky : Window
    {
        private Ucet ucet;
        public OknoNastaveniMinimalniCastky(Ucet ucet)
        {
            InitializeComponent();
            this.ucet = ucet;
            textBlockNastavenaCastka.Text = ucet.MinimalniCastka.ToString();

            //naplní comboBox 
            foreach (var item in typeof(Colors).GetProperties())
            {
                Barva barva = new Barva();
                // Static properties take a null target; the text form is kept so that it can be
                // saved.
                barva.Hodnota = item.GetValue(null, null).ToString();
                barva.Odstin = (Color)ColorConverter.ConvertFromString(barva.Hodnota);
                barva.Nazev = item.Name;
                comboBoxBarva.Items.Add(barva);
            }
            comboBoxBarva.SelectedIndex = 0;
        }

        /// <summary>
        /// Metoda, která omezuje zadání jen čísel
        /// </summary>
        /// <param name="sender">Zdroj události (textbox)</param>
        /// <param name="e">Stav směrové události.</param>
        private void textBoxMinimalniCastka_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Checks only the newly typed text, so pasted text or text added by other means is not
            // filtered here.
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);
            if (!e.Handled)
                buttonPotvrdit.IsEnabled = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Owner.IsEnabled = false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Owner.IsEnabled = true;
        }

        /// <summary>
        /// Metoda, která potvrdí zadání minimální částky a barvu
        /// </summary>
        /// <param name="sender">Zdroj události (tlačítko)</param>
        /// <param name="e">Stav směrové události.</param>
        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {
            //konverze vybrané položky comboBoxu
            Barva barva = comboBoxBarva.SelectedItem as Barva;
            // With "Jen barva" checked, only the colour changes and the stored amount stays as it
            // was.
            if (checkBoxJenBarva.IsChecked == true)
            {
                ucet.BarvaMinimalniCastka = barva.Hodnota;
                this.Close();
            }
            else
            {
                // The box only lets digits in, but Delete or deleting a selection can empty it and
                // leave the button enabled.
                if (textBoxMinimalniCastka.Text == String.Empty)
                {
                    MessageBox.Show("Nezadali jste minimální částku");
                    return;
                }
                ucet.MinimalniCastka = decimal.Parse(textBoxMinimalniCastka.Text);
                ucet.BarvaMinimalniCastka = barva.Hodnota;
                this.Close();
            }
            // Saved after Close is called; Close only raises Closing and does not stop this method
            // running.
            ucet.Uloz();
        }

        /// <summary>
        /// Metoda, která při smazání posledního znaku zakáže potvrzení
        /// </summary>
        /// <param name="sender">Zdroj události (textbox)</param>
        ///  <param name="e">Stav směrové události.</param>
        private void textBoxMinimalniCastka_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Turns off confirmation when the last character is about to be removed with
            // Backspace, since the key is handled before the text changes.
            if(Keyboard.IsKeyDown(Key.Back))
            {
                if(textBoxMinimalniCastka.Text.Length == 1)
                    buttonPotvrdit.IsEnabled = false;
            }
        }

        /// <summary>
        /// Metoda, která zjistí, že je CheckBox checked
        /// </summary>
        /// <param name="sender">Zdroj události (checkbox)</param>
        /// <param name="e">Stav směrové události.</param>
        private void checkBoxJenBarva_Checked(object sender, RoutedEventArgs e)
        {
            // Empties the amount so the colour-only path never reads stale text.
            textBoxMinimalniCastka.Text = String.Empty;

            // Toggled instead of set, so Checked and Unchecked must always come in pairs for the
            // box and button to stay in sync.
            textBoxMinimalniCastka.IsEnabled = !textBoxMinimalniCastka.IsEnabled;

            // Confirmation is allowed exactly when the amount box is locked, meaning only a colour
            // is being set.
            buttonPotvrdit.IsEnabled = !textBoxMinimalniCastka.IsEnabled;
        }

        /// <summary>
        /// Metoda, která zjistí že není Checkbox checked
        /// </summary>
        /// <param name="sender">Zdroj události (checkbox)</param>
        /// <param name="e">Stav směrové události.</param>
        private void checkBoxJenBarva_Unchecked(object sender, RoutedEventArgs e)
        {
            textBoxMinimalniCastka.IsEnabled = !textBoxMinimalniCastka.IsEnabled;
            // When the amount box turns back on it is empty, so confirmation is switched off until
            // a digit is typed.
            buttonPotvrdit.IsEnabled = !textBoxMinimalniCastka.IsEnabled;
        }  
    }
}
