/*
 * Dialog for crediting an income amount. On confirm the amount replaces the account's
 * MesicniPrijem, is added to PouzitelnaCastka, and the account is saved. The confirm button is
 * enabled when a digit is accepted and disabled when Backspace is pressed with one character left.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Belvaro.SpravaFinanci;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interaction logic for OknoPripisCastku.xaml
    /// </summary>
    public partial class OknoPripisCastku : Window
    {
        private Ucet ucet;
        public OknoPripisCastku(Ucet ucet)
        {
            InitializeComponent();
            this.ucet = ucet;
               
        }

        private void buttonPotvrdit_Click(object sender, RoutedEventArgs e)
        {   
            // Delete or deleting a selection can empty the box and leave confirm enabled.
            if (textBoxCastka.Text == String.Empty)
            {
                MessageBox.Show("Nezadali jste částku");
                return;
            }
            // For example, with PouzitelnaCastka at 2000, entering 15000 sets MesicniPrijem to
            // 15000 and PouzitelnaCastka to 17000.
            ucet.MesicniPrijem = Decimal.Parse(textBoxCastka.Text);
            ucet.PouzitelnaCastka += Decimal.Parse(textBoxCastka.Text);
            ucet.Uloz();
            this.Close();
        }  
      
        private void textBoxCastka_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[0-9]");
            e.Handled = !regex.IsMatch(e.Text);            
            if(!e.Handled)
            {
                buttonPotvrdit.IsEnabled = true;
            }            
        }

        private void textBoxCastka_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown runs before the character is removed, so a length of 1 means the box
            // is about to become empty.
            if(Keyboard.IsKeyDown(Key.Back))
            {
                if(textBoxCastka.Text.Length == 1)
                {
                    buttonPotvrdit.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Runs on every close, so the owner window is enabled again whether or not an amount was
        /// saved.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Owner.IsEnabled = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {            
            this.Owner.IsEnabled = false;            
        }
    }
}
