using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro OknoNastavIntervalUpozorneniPlat.xaml
    /// </summary>
    public partial class OknoNastavIntervalUpozorneniPlat : Window
    {
        DispatcherTimer upozornovac;

        public OknoNastavIntervalUpozorneniPlat(DispatcherTimer upozornovac)
        {
            InitializeComponent();
            // Ok stays disabled until at least one digit has been typed.
            buttonOk.IsEnabled = false;
            this.upozornovac = upozornovac;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //zamkne okno s přehledem kvůli tomuto oknu
            Owner.IsEnabled = false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //odemkne okno s přehledem
            Owner.IsEnabled = true;
        }

        private void textBoxMinuty_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[0-9]");

            // Any input with no digit in it is rejected before it reaches the text box.
            e.Handled = !regex.IsMatch(e.Text);

            if (!e.Handled)
                buttonOk.IsEnabled = true;
        }

        private void textBoxMinuty_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Backspace that would empty the box disables Ok.
            if (Keyboard.IsKeyDown(Key.Back) && textBoxMinuty.Text.Length == 1)
                buttonOk.IsEnabled = false;
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            int novyInterval;
            // The box can also be emptied by Delete or by deleting a selection, and the timer takes
            // at most int.MaxValue milliseconds; such a value keeps the window open.
            if (!int.TryParse(textBoxMinuty.Text, out novyInterval) || novyInterval < 1 || novyInterval > int.MaxValue / 60000)
            {
                MessageBox.Show(String.Format("Zadejte počet minut od 1 do {0}", int.MaxValue / 60000));
                return;
            }

            // The new interval is applied to the running timer at once and also saved for the next
            // start.
            upozornovac.Interval = TimeSpan.FromMinutes(novyInterval);
            Soubor.UlozIntervalUpoz(novyInterval);

            Close();
        }
    }
}
