/*
 * Lists the account's payments that are due and lets the user pay them one by one, with an
 * optional button that shows each payment's reminder text. The constructor first collects the due
 * payments, then builds the grid from that list and stops the shared reminder timer; closing the
 * window starts the timer again, so no reminder fires while this window is open. The pay buttons
 * find their payment by name and the reminder buttons by its index in the collected list. That
 * list is filled once, so it must not change while the grid is shown.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections.Generic;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro OknoPlatby.xaml
    /// </summary>
    public partial class OknoPlatby : Window
    {
        /// <summary>
        /// Account whose payments are listed and which records each pay decision.
        /// </summary>
        Ucet ucet;
        List<Platba> seznamPlatebKzaplaceni;
        /// <summary>
        /// Reminder timer shared with the owner window.
        /// </summary>
        DispatcherTimer upozornovac;
        /// <summary>
        /// Stays 2 (name and pay button) unless some due payment has reminder text, in which case
        /// VytvoreniObsahu makes it 3.
        /// </summary>
        int pocetSloupcu = 2;

        public OknoPlatby(Ucet ucet, DispatcherTimer upozornovac)
        {
            InitializeComponent();

            this.ucet = ucet;
            this.upozornovac = upozornovac;

            // Must run before VytvoreniObsahu, which builds its rows from this list.
            ZiskejPlatbyKzaplaceni();
            VytvoreniObsahu();
            upozornovac.Stop();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Keeps the owner unusable until this window closes.
            Owner.IsEnabled = false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Owner.IsEnabled = true;
            upozornovac.Start();
        }

        private void ZiskejPlatbyKzaplaceni()
        {
            seznamPlatebKzaplaceni = new List<Platba>();

            foreach (Platba platba in ucet.SeznamPlateb)
            {
                // The whole reminder date is compared, so an unpaid payment stays listed after its
                // month ends and one due in a later month is not listed yet.
                if (platba.JeKzaplaceni)
                    seznamPlatebKzaplaceni.Add(platba);
            }
        }

        private void VytvoreniObsahu()
        {
            // A single payment with reminder text switches the whole grid to three columns, so the
            // name and pay-button columns line up in every row.
            foreach (Platba platba in seznamPlatebKzaplaceni)
            {
                if (platba.JeNastavenTextUpozorneni)
                {
                    pocetSloupcu = 3;
                    break;
                }
            }

            for (int i = 0; i < pocetSloupcu; i++)
            {
                ColumnDefinition celkoveSloupce = new ColumnDefinition();

                // The three-column layout is name at its natural width, 60 pixels for the reminder
                // button, and the rest for the pay button.
                if (pocetSloupcu == 3)
                {
                    switch (i)
                    {
                        case 0:
                            celkoveSloupce.Width = GridLength.Auto;
                            break;

                        case 1:
                            celkoveSloupce.Width = new GridLength(60);
                            break;

                        case 2:
                            celkoveSloupce.Width = new GridLength(1, GridUnitType.Star);
                            break;
                    }
                }
                else
                    celkoveSloupce.Width = new GridLength(1, GridUnitType.Star);

                gridPlatby.ColumnDefinitions.Add(celkoveSloupce);
            }

            // The loop runs Count + 1 times, giving one row for each payment plus one more; three
            // due payments give four rows.
            for (int i = 0; i <= seznamPlatebKzaplaceni.Count; i++)
            {
                RowDefinition radek = new RowDefinition();
                radek.Height = GridLength.Auto;
                gridPlatby.RowDefinitions.Add(radek);
            }

            for (int i = 0; i < seznamPlatebKzaplaceni.Count; i++)
            {
                Label nazevPlatby = new Label();
                nazevPlatby.FontSize = 16;
                nazevPlatby.FontWeight = FontWeights.Bold;
                nazevPlatby.Content = seznamPlatebKzaplaceni[i].Nazev;

                Button buttonZaplatit = new Button();
                buttonZaplatit.Height = 30;
                buttonZaplatit.Width = 70;
                buttonZaplatit.Margin = new Thickness(5);
                buttonZaplatit.Content = "Zaplatit";
                // The payment's name is stored here so that ButtonZaplatit_Click can tell the
                // account which payment it is.
                buttonZaplatit.Tag = seznamPlatebKzaplaceni[i].Nazev;
                buttonZaplatit.Style = TryFindResource("GelButton") as Style;
                buttonZaplatit.Click += new RoutedEventHandler(ButtonZaplatit_Click);

                if (seznamPlatebKzaplaceni[i].JeNastavenTextUpozorneni)
                {
                    Button infoButton = new Button();
                    // The list index is stored here, so ButtonUpozorneni_Click can read this
                    // payment's text and name back from the list.
                    infoButton.Tag = i;
                    infoButton.Click += new RoutedEventHandler(ButtonUpozorneni_Click);
                    // Taken from this window's own resources, unlike the pay buttons, which use
                    // TryFindResource.
                    infoButton.Style = (Style)Resources["buttonTextUpozorneni"];
                    infoButton.VerticalAlignment = VerticalAlignment.Center;
                    infoButton.HorizontalAlignment = HorizontalAlignment.Center;
                    Grid.SetRow(infoButton, i);
                    Grid.SetColumn(infoButton, 1);
                    gridPlatby.Children.Add(infoButton);
                }

                // The pay button goes into the last column, so the reminder column stays between
                // name and button in the three-column layout.
                if (pocetSloupcu == 3)
                {
                    Grid.SetRow(nazevPlatby, i);
                    Grid.SetRow(buttonZaplatit, i);

                    Grid.SetColumn(nazevPlatby, 0);
                    Grid.SetColumn(buttonZaplatit, 2);
                }
                else
                {
                    Grid.SetRow(nazevPlatby, i);
                    Grid.SetRow(buttonZaplatit, i);
                    Grid.SetColumn(nazevPlatby, 0);
                    Grid.SetColumn(buttonZaplatit, 1);
                }

                gridPlatby.Children.Add(nazevPlatby);
                gridPlatby.Children.Add(buttonZaplatit);
            }

            Button buttonOk = new Button();
            buttonOk.Content = "Ok";
            buttonOk.Width = 70;
            buttonOk.Height = 30;
            buttonOk.IsDefault = true;
            buttonOk.Style = TryFindResource("GelButton") as Style;
            buttonOk.Click += new RoutedEventHandler(ButtonOK_Click);
            buttonOk.Margin = new Thickness(0, 10, 0, 0);
            buttonOk.VerticalAlignment = VerticalAlignment.Center;
            buttonOk.HorizontalAlignment = HorizontalAlignment.Center;
            gridPlatby.Children.Add(buttonOk);
            // Grid.SetColumnSpan(buttonOk, 3) lets the Ok button span every column, centred below
            // the payment rows.
            Grid.SetRow(buttonOk, seznamPlatebKzaplaceni.Count + 1);
            Grid.SetColumnSpan(buttonOk, 3);
        }

        private void ButtonUpozorneni_Click(object sender, RoutedEventArgs e)
        {
            Button tlacitko = sender as Button;

            StringBuilder builder = new StringBuilder(seznamPlatebKzaplaceni[(int)tlacitko.Tag].UpozorneniText);

            // A line break goes before each space found at index 0, 20, 40 and so on. Each
            // insertion pushes the rest of the text one place to the right, so later indexes are
            // checked against the moved text. With a space at index 20, a break is inserted there
            // and the space moves to 21.
            for (int i = 0; i < builder.Length; i++)
            {
                if (i % 20 == 0 && builder[i] == ' ')
                    builder.Insert(i, "\n");
            }

            MessageBox.Show(builder.ToString(), seznamPlatebKzaplaceni[(int)tlacitko.Tag].Nazev);
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonZaplatit_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;

            //byl stisknut button zaplatit
            if (MessageBox.Show("Přejete si přejít k platbě na svou banku", "Platba u své banky", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // On Yes the button is shown as paid and disabled, so the same payment cannot be
                // paid twice from this window.
                ucet.ZaplatitPlatbu((string)button.Tag, true);
                button.Content = "Zaplaceno";
                button.IsEnabled = false;
            }
            else
            {
                // On No the account is still told about the refusal, but the button stays enabled
                // so the user can try again.
                ucet.ZaplatitPlatbu((string)button.Tag, false);
            }
        }
    }
}
