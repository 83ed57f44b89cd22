/*
 * Dialog that builds a single Vydaj from a name, an amount, one of three expense types and an
 * optional note, and passes it to the account with PridejPolozku. The note checkbox shows or hides
 * the note box and keeps vydaj.JeVlozenaPoznamka in step with it. Confirm flags each empty
 * required box with a red border and a true Tag, which the preview-input handlers later use to
 * turn the border back to black. Errors during building or adding are shown in a message box, and
 * the owner window stays disabled while the dialog is open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Belvaro.SpravaFinanci;
using System.Text.RegularExpressions;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interaction logic for OknoPridejVydaj.xaml
    /// </summary>
    public partial class OknoPridejVydaj : Window
    {
        /// <summary>
        /// Sets the order of the combo box items, so SelectedIndex 0 selects Potreba by default.
        /// </summary>
        EStavVydaje[] stavVydaje = { EStavVydaje.Potreba, EStavVydaje.Zabava, EStavVydaje.Uspory};

        /// <summary>
        /// Created once per dialog, so the checkbox handlers can set the note flag before confirm
        /// runs.
        /// </summary>
        private Vydaj vydaj;
        private Ucet ucet;
        public OknoPridejVydaj(Ucet ucet)
        {
            InitializeComponent();
            this.ucet = ucet;
            vydaj = new Vydaj();
            comboBoxTypVydaje.ItemsSource = stavVydaje;
            comboBoxTypVydaje.SelectedIndex = 0;
            textBoxVydaj.Tag = false;
            textBoxCastka.Tag = false;
        }

        private void checkBoxPoznamka_Checked(object sender, RoutedEventArgs e)
        {
            txtBoxPoznamka.Visibility = Visibility.Visible;
            vydaj.JeVlozenaPoznamka = true;
        }

        /// <summary>
        /// Unchecking clears both the stored note and the box text, so a note typed earlier is not
        /// saved.
        /// </summary>
        private void checkBoxPoznamka_Unchecked(object sender, RoutedEventArgs e)
        {
            vydaj.JeVlozenaPoznamka = false;
            vydaj.Poznamka = string.Empty;
            txtBoxPoznamka.Visibility = Visibility.Collapsed;
            txtBoxPoznamka.Text = string.Empty;
        }

        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {            
            if(textBoxVydaj.Text == String.Empty || textBoxCastka.Text == String.Empty)
            {
                MessageBox.Show("Nevyplnily jste některé údaje");
                // Both boxes are empty, so both are flagged. The message has already been shown
                // once above.
                if(textBoxVydaj.Text == String.Empty && textBoxCastka.Text == String.Empty)
                {
                    textBoxVydaj.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxVydaj.Tag = true;
                    textBoxCastka.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxCastka.Tag = true;
                    return;
                }
                else if (textBoxVydaj.Text == String.Empty)
                {
                    textBoxVydaj.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxVydaj.Tag = true;
                    return;
                }
                else if (textBoxCastka.Text == String.Empty)
                {
                    textBoxCastka.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxCastka.Tag = true;
                    return;
                }
            }

            try
            {
                // The note is copied only when the checkbox is checked; otherwise the Poznamka
                // value cleared at uncheck stays as it is.
                if(vydaj.JeVlozenaPoznamka)
                {
                    vydaj.Poznamka = txtBoxPoznamka.Text;
                }                
                vydaj.Nazev = textBoxVydaj.Text;
                vydaj.Castka = Decimal.Parse(textBoxCastka.Text);
                // The combo box items are EStavVydaje values, so the selected item casts straight
                // back to the enum.
                vydaj.StavVydaje = (EStavVydaje)comboBoxTypVydaje.SelectedItem;
                // Stores only the date part, for example 14:30 on a given day becomes midnight of
                // that day.
                vydaj.DatumPridani = DateTime.Now.Date;
                ucet.PridejPolozku(vydaj);
                okno.Close();

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void textBoxCastka_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The box is still empty only while its first character is being typed, so a flagged
            // border resets at that point. The Tag stays true.
            if (textBoxCastka.Text.Length == 0)
            {
                if ((bool)textBoxCastka.Tag)
                {
                    textBoxCastka.BorderBrush = new SolidColorBrush(Colors.Black);
                }
            }
            // A typed chunk is accepted only if it contains a digit, so characters such as a
            // decimal comma are rejected.
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);
        }

        private void textBoxVydaj_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (textBoxVydaj.Text.Length == 0)
            {
                if ((bool)textBoxVydaj.Tag)
                {
                    textBoxVydaj.BorderBrush = new SolidColorBrush(Colors.Black);
                }
            }
        }

        /// <summary>
        /// Runs on every close, so the owner is enabled again after either confirm or cancel.
        /// </summary>
        private void okno_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Owner.IsEnabled = true;
        }

        private void okno_Loaded(object sender, RoutedEventArgs e)
        {
            this.Owner.IsEnabled = false;
        }
    }
}
