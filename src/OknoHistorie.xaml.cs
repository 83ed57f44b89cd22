using Belvaro.SpravaFinanci;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro OknoHistorie.xaml
    /// </summary>
    public partial class OknoHistorie : Window
    {
        /// <summary>
        /// Created in Window_Loaded, so the selection handlers must not run before the window has
        /// loaded.
        /// </summary>
        private Historie historie;
        private UserControlNaklady prehledNaklady;
        private UserControlPlatby prehledPlatby;
        /// <summary>
        /// Index of the shown item, passed by ref so ZiskejPolozku can correct it when stepping
        /// runs past either end of the list.
        /// </summary>
        private int indexPolozky;
        /// <summary>
        /// Source of comboBoxTyp; its order decides which overview is shown first, since
        /// Window_Loaded selects index 0.
        /// </summary>
        private ETypPolozky[] typPolozky = {ETypPolozky.Platba, ETypPolozky.Naklad };

        public OknoHistorie()
        {
            InitializeComponent();
            prehledNaklady = new UserControlNaklady();
            prehledPlatby = new UserControlPlatby();
            // The overviews are built once and only swapped in and out of the grid, so their
            // DataContext outlives a type change.
            indexPolozky = 0;
        }

        /// <summary>
        /// Metoda, která řídí posouvání pomocí dvou tlačítek. Při kliknutí na tlačítko buttonDalsi posune o v seznamu o jednu položku dopředu a při buttonZpet 
        /// o jednu položku dozadu.
        /// </summary>
        /// <param name="sender">Zdroj události (tlačítko).</param>
        /// <param name="e">Stav směrové události.</param>
        private void Posun_Click(object sender, RoutedEventArgs e)
        {
            // Both arrow buttons share this handler, so the button name picks the direction.
            Button button = sender as Button;

            if (button.Name == "buttonDalsi")
            {
                // Stepping happens before the call; ZiskejPolozku gets the new index and may write
                // back a clamped or wrapped value.
                indexPolozky++;
                switch ((ETypPolozky)comboBoxTyp.SelectedItem)
                {
                    case ETypPolozky.Platba:
                        prehledPlatby.DataContext = historie.ZiskejPolozku(ETypPolozky.Platba, ref indexPolozky);
                        break;
                    case ETypPolozky.Naklad:
                        prehledNaklady.DataContext = historie.ZiskejPolozku(ETypPolozky.Naklad, ref indexPolozky);
                        break;
                    default:
                        break;
                }
            }

            if (button.Name == "buttonZpet")
            {
                // Same as going forward, but one step back; a negative index is left to
                // ZiskejPolozku to handle.
                indexPolozky--;
                switch ((ETypPolozky)comboBoxTyp.SelectedItem)
                {
                    case ETypPolozky.Platba:
                        prehledPlatby.DataContext = historie.ZiskejPolozku(ETypPolozky.Platba, ref indexPolozky);
                        break;
                    case ETypPolozky.Naklad:
                        prehledNaklady.DataContext = historie.ZiskejPolozku(ETypPolozky.Naklad, ref indexPolozky);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Trigger. Metoda, která se spustí při kliknutí na tlačítko a zavře dialogové okno.
        /// </summary>
        /// <param name="sender">Zdroj události (tlačítko).</param>
        /// <param name="e">Stav směrové události.</param>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Metoda, která načte všechny soubory
        /// </summary>
        /// <param name="sender">Zdroj události (window).</param>
        /// <param name="e">Stav směrové události.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The owner stays disabled while this window is open; Window_Closing turns it back
                // on.
                this.Owner.IsEnabled = false;
                historie = new Historie();
                historie.NactiSoubory();
                // Setting the year fires comboBoxRok_SelectionChanged, which fills the months and
                // selects the first one, so the account is already set before the type is chosen
                // below.
                comboBoxRok.ItemsSource = historie.SeznamSouboru.Keys;
                comboBoxRok.SelectedIndex = 0;
                // The type is assigned last, so its first SelectionChanged finds an account
                // already chosen in historie.
                comboBoxTyp.ItemsSource = typPolozky;
                comboBoxTyp.SelectedIndex = 0;
            }
            catch (System.IO.FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "Historie");
                // Hidden before Close so an empty window does not flash up when the files are
                // missing.
                this.Visibility = Visibility.Collapsed;
                Close();
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "Historie");
                this.Visibility = Visibility.Collapsed;
                Close();
            }
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Checked for null because closing from the catch path in Window_Loaded can also land
            // here.
            if (this.Owner != null)
                this.Owner.IsEnabled = true;
        }

        /// <summary>
        /// Metoda, která načte seznam měsíců podle vybraného roku v comboBoxRok
        /// </summary>
        /// <param name="sender">Zdroj události (comboboxRok).</param>
        /// <param name="e">Stav směrové události.</param>
        private void comboBoxRok_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The year string is the dictionary key; a year with no entry would throw
            // KeyNotFoundException.
            List<Ucet> seznamMesicu = historie.SeznamSouboru[(string)comboBoxRok.SelectedItem];
            comboBoxMesic.ItemsSource = seznamMesicu;
            comboBoxMesic.SelectedIndex = 0;
        }

        /// <summary>
        /// Metoda, která podle vybraného typu položky zobrazí přehled plateb nebo nákladů
        /// </summary>
        /// <param name="sender">Zdroj události (comboBoxTyp).</param>
        /// <param name="e">Stav směrové události.</param>
        private void comboBoxTyp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // On a type change only one overview stays in grid row 1; removing one that is not
            // there does nothing, so each branch can remove the other one without checking.
            switch ((ETypPolozky)comboBoxTyp.SelectedItem)
            {
                case ETypPolozky.Platba:
                    indexPolozky = 0;
                    gridHistorie.Children.Remove(prehledNaklady);
                    gridHistorie.Children.Add(prehledPlatby);
                    Grid.SetRow(prehledPlatby,1);
                    prehledPlatby.DataContext = historie.ZiskejPolozku(ETypPolozky.Platba, ref indexPolozky);
                    break;
                case ETypPolozky.Naklad:
                    indexPolozky = 0;
                    gridHistorie.Children.Remove(prehledPlatby);
                    gridHistorie.Children.Add(prehledNaklady);
                    Grid.SetRow(prehledNaklady, 1);
                    prehledNaklady.DataContext = historie.ZiskejPolozku(ETypPolozky.Naklad, ref indexPolozky);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Metoda, která zavolá metodu k načtení účtů podle vybraného měsíce v comboBoxMesic
        /// </summary>
        /// <param name="sender">Zdroj události (comboBoxMesic).</param>
        /// <param name="e">Stav směrové události.</param>
        private void comboBoxMesic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        { 
            // The year is passed along with the month because the month list alone does not say
            // which year it belongs to.
            historie.NastavVybranyUcet((Ucet)comboBoxMesic.SelectedItem, (string)comboBoxRok.SelectedItem);
            // During the first load the type box is still empty here, so there is nothing to
            // redraw yet.
            if (comboBoxTyp.SelectedItem != null)
            {
                switch ((ETypPolozky)comboBoxTyp.SelectedItem)
                {
                    case ETypPolozky.Platba:
                        // A new month always starts from the first item.
                        indexPolozky = 0;
                        prehledPlatby.DataContext = historie.ZiskejPolozku(ETypPolozky.Platba, ref indexPolozky);
                        break;
                    case ETypPolozky.Naklad:
                        indexPolozky = 0;
                        prehledNaklady.DataContext = historie.ZiskejPolozku(ETypPolozky.Naklad, ref indexPolozky);
                        break;
                    default:
                        break;
                }
            }
        }
    }
    }
