/*
 * Dialog that builds a single Platba from a name, an amount, a reminder date and an optional
 * reminder text, and passes it to the account with PridejPolozku. Confirm first checks the name
 * and amount boxes. Each empty box gets a red border and its Tag set to true, and the
 * preview-input handlers turn a flagged border back to black when typing starts in that box. Parse
 * errors and account errors are shown in a message box, and the dialog stays open.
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
    /// Interaction logic for OknoPridejPlatbu.xaml
    /// </summary>
    public partial class OknoPridejPlatbu : Window
    {
        private Ucet ucet;
        /// <summary>
        /// One Platba is created for each dialog, so a confirm that fails and is retried fills the
        /// same object again.
        /// </summary>
        private Platba platba;

        public OknoPridejPlatbu(Ucet ucet)
        {
            InitializeComponent();
            this.ucet = ucet;
            // Starts at today. If the user clears the date, SelectedDate.Value below throws, and
            // the catch shows that message.
            datePickerDatumUpozorneni.SelectedDate = DateTime.Now;
            platba = new Platba();
            //v tagu je uložena informace, zda je text zvýrazněný nebo ne
            textBoxNazev.Tag = false;
            textBoxCastka.Tag = false;
        }

        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {                       
            if (textBoxNazev.Text == String.Empty || textBoxCastka.Text == String.Empty)
            {
                MessageBox.Show("Nevyplnily jste některé údaje");
                // Both boxes are empty, so both are flagged. The message has already been shown
                // once above.
                if (textBoxNazev.Text == String.Empty && textBoxCastka.Text == String.Empty)
                {
                    textBoxCastka.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxCastka.Tag = true;
                    textBoxNazev.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxNazev.Tag = true;
                    return;
                }
                else if (textBoxCastka.Text == String.Empty)
                {
                    textBoxCastka.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxCastka.Tag = true;
                    return;
                }
                else if (textBoxNazev.Text == String.Empty)
                {
                    textBoxNazev.BorderBrush = new SolidColorBrush(Colors.Red);
                    textBoxNazev.Tag = true;
                    return;
                }
            }

            try
            {
                platba.Nazev = textBoxNazev.Text;
                platba.Castka = Decimal.Parse(textBoxCastka.Text);
                platba.DatumUpozorneni = datePickerDatumUpozorneni.SelectedDate.Value;
                // Keeps the time of day. The expense dialog stores only the date part.
                platba.DatumPridani = DateTime.Now;
                // Reminder text is set only when the box is not empty; otherwise Platba keeps
                // whatever value it already holds.
                if (textBoxUpozorneni.Text != String.Empty)
                {
                    platba.UpozorneniText = textBoxUpozorneni.Text;
                }
                ucet.PridejPolozku(platba);
                okno.Close();
            }
            catch (Exception ex)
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
            // A typed chunk is accepted only if it contains at least one digit, for example "7"
            // passes and "a" or "," is rejected.
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);
        }

        private void textBoxNazev_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (textBoxNazev.Text.Length == 0)
            {
                if ((bool)textBoxNazev.Tag)
                {
                    textBoxNazev.BorderBrush = new SolidColorBrush(Colors.Black);
                }
            }            
        }

        /// <summary>
        /// Runs on every close, including after a successful confirm, so the owner is always
        /// enabled again.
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
