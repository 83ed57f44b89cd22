using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Belvaro.Wpf.SpravaFinanci.Properties;
using System.Media;
using FinanSystemUpdate;
using System.Windows.Threading;
using System.Reflection;
using System.ComponentModel;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Interakční logika pro MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IAktualizace
    {
        #region Deklarace proměnných
        //***********************************************************
        //Deklarace potřebných prměnných
        //***********************************************************
        private Ucet ucet;
        /// <summary>
        /// Day of month on which the new account starts; may exceed the month's length.
        /// </summary>
        private int denVytvoreniUctu;
        /// <summary>
        /// Month (1–12) in which the next account is due; moved forward each time one is created.
        /// </summary>
        private int mesicVytvoreniUctu;
        private int intervalUpozorneniPlateb;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private bool isExit;//Proměnná určuje jeslti je opodán požadavek k úplnému uzabření programu
        /// <summary>
        /// Set when a new account was created during startup so the saved one is not loaded over
        /// it.
        /// </summary>
        private bool vytvorenNovyUcet;
        private DispatcherTimer upozornovac;
        private DispatcherTimer kontrolaAktualizace;
        private SoundPlayer prehravac;
        private Aktualizace aktualizace;
        #endregion

        #region Vlastnosti

        /// <summary>
        /// Název aplikace
        /// </summary>
        public string NazevAplikace
        {
            // Name and id are the same string used for update checks.
            get { return "SpravaFinanci"; }
        }

        /// <summary>
        /// Id aplikace
        /// </summary>
        public string IdAplikace
        {
            get { return "SpravaFinanci"; }
        }

        /// <summary>
        /// Assembly aplikace
        /// </summary>
        public Assembly AssemblyAplikace
        {
            get { return Assembly.GetExecutingAssembly(); }
        }
        /// <summary>
        /// Cesta k xml souboru pro aktualizaci
        /// </summary>
        public Uri LokaceXmlUpdate
        {
            get { return new Uri("https://updates.example/financni-system/aktualizace.xml"); }
        }

        /// <summary>
        /// Kontext infofrmovaný
        /// </summary>
        public Window Contex
        {
            // The window itself is given to the update logic as its owner context.
            get { return this; }
        }
        #endregion
        #region Ovládání aplikaci
        //***********************************************************
        //Neček ovladání
        //***********************************************************

        /// <summary>
        /// Kontruktor trid
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            //Vytvoření ikony v trayi
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            notifyIcon.BalloonTipText = "Aplikace byla minimalizována. Kliknutím pravého tlačítka myši na ikonu, se zobrazí nabítka.";
            notifyIcon.BalloonTipTitle = "Finanční system";
            notifyIcon.Text = "Finanční system";
            notifyIcon.Icon = Properties.Resources.ikona_programu;
            notifyIcon.MouseClick += NotifyIcon_MouseClick;
            VytvoreniContexMenu();
            isExit = false;
            aktualizace = new Aktualizace(this);
        }
        /// <summary>
        /// Starts the periodic reminder. The interval in minutes comes from interupoz.bin when
        /// present, otherwise 60, so with the default the checks run hourly.
        /// </summary>
        private void VytvoreniUpozornovace()
        {
            if(File.Exists(Path.Combine(Soubor.Cesta,"interupoz.bin")))
            {
                Soubor.NactiIntervalUpoz(ref intervalUpozorneniPlateb);
            }
            else
            {
                intervalUpozorneniPlateb = 60;
            }
            upozornovac = new DispatcherTimer();
            upozornovac.Interval = TimeSpan.FromMinutes(intervalUpozorneniPlateb);
            upozornovac.Tick += Upozornovac_Tick;
            upozornovac.Start();
        }
        /// <summary>
        /// Each tick first checks for a new month, then for unpaid bills, so a newly created
        /// account is the one checked for payments.
        /// </summary>
        private void Upozornovac_Tick(object sender, EventArgs e)
        {
            UpozorneniNaVytvoreniUctu();
            UpozorneniNaPlatby();
        }
        /// <summary>
        /// Only the right button opens the menu; left clicks are ignored.
        /// </summary>
        private void NotifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == System.Windows.Forms.MouseButtons.Right)//Pokud se klikne pravým tlačítkem myši na ikonu v systemtraii, zobrazý se CotexMenu
            {
                notifyIcon.ContextMenuStrip.Show();
            }
        }

        /// <summary>
        /// Metoda pro vytvoření Contex menu pro ikonu v systemtraii
        /// </summary>
        private void VytvoreniContexMenu()
        {
            // Handlers are attached by index, so item order must stay: 0 restores the window, 1
            // exits.
            notifyIcon.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            notifyIcon.ContextMenuStrip.Items.Add("Obnovit okno");
            notifyIcon.ContextMenuStrip.Items.Add("Exit");
            notifyIcon.ContextMenuStrip.Items[0].Click += ObnovitOkno_Click;
            notifyIcon.ContextMenuStrip.Items[1].Click += Exit_Click;
        }
        /// <summary>
        /// isExit must be set before Close, otherwise Window_Closing cancels the close and only
        /// hides the window. The account is saved last, after the tray icon is gone.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            //Pokud je stisknuto tlačítko exit z context menu, zabije se okno, dispec ikony a uloží se Účet
            isExit = true;
            this.Close();
            notifyIcon.Dispose();
            notifyIcon = null;
            ucet.Uloz();
        }
        /// <summary>
        /// A visible but minimized window is restored and brought forward; a hidden one is shown
        /// again.
        /// </summary>
        private void ObnovitOkno_Click(object sender, EventArgs e)
        {
            //Pokud je zvolena volba obnovit okno z context menu, obnoví se okno na popředí
            if(this.IsVisible)
            {
                if(this.WindowState == WindowState.Minimized)
                {
                    this.WindowState = WindowState.Normal;
                }
                this.Activate();
            }
            else
            {
                this.Show();
            }
        }
        /// <summary>
        /// The tray icon is shown only while the window is hidden. The balloon is requested on
        /// every visibility change, also when the window becomes visible.
        /// </summary>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Pokud je okno vidítelné, nezobraluj se ikona v systemtraii, v opačném případek ano
            ZobrazeniTrayIcon(!this.IsVisible);
            notifyIcon.ShowBalloonTip(3000);
        }
        /// <summary>
        /// notifyIcon is null after Exit, and IsVisibleChanged can still fire during close, hence
        /// the check.
        /// </summary>
        private void ZobrazeniTrayIcon(bool show)
        {
            if(notifyIcon != null)
            {
                notifyIcon.Visible = show;
            }
        }
        private void buttonPridejNaklady_Click(object sender, RoutedEventArgs e)
        {
            OknoPridejVydaj pridejVydaj = new OknoPridejVydaj(ucet);
            pridejVydaj.Owner = this;
            pridejVydaj.Show();
        }
        private void buttonPridejPlatby_Click(object sender, RoutedEventArgs e)
        {
            OknoPridejPlatbu pridejPlatbu = new OknoPridejPlatbu(ucet);
            pridejPlatbu.Owner = this;
            pridejPlatbu.Show();
        }
        private void buttonPripsatCastku_Click(object sender, RoutedEventArgs e)
        {
            //Otevřeni okna pro připsáni částky k použti pro měsíc
            OknoPripisCastku pripsatCastku = new OknoPripisCastku(ucet);
            pripsatCastku.Owner = this;
            pripsatCastku.Show();

        }
        /// <summary>
        /// Does nothing without a selection; the item is removed only after a Yes answer.
        /// </summary>
        private void buttonOdeberNaklady_Click(object sender, RoutedEventArgs e)
        {
            Vydaj vydaj = listBoxNaklady.SelectedItem as Vydaj;
            if (vydaj != null)
            {
                if (MessageBox.Show(String.Format("Opravdu jsi přejete položku {0} odstranit", vydaj.Nazev), "Odstranit položku", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                { 
                    ucet.OdstranPolozku(vydaj);
                }
            }
        }
        /// <summary>
        /// The checkbox Tag carries the payment name from the template binding. Already paid
        /// payments are skipped; otherwise the answer only decides whether the bank is opened, and
        /// the payment is marked paid either way.
        /// </summary>
        private void checkBoxPlatba_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            if(!ucet.PlatbaZaplacena((string)checkBox.Tag))
            {
                if (MessageBox.Show("Přejete si přejít k platbě na svou banku", "Platba u své banky", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    ucet.ZaplatitPlatbu((string)checkBox.Tag, true);
                }
                else
                {
                    ucet.ZaplatitPlatbu((string)checkBox.Tag, false);
                }
            }
        }
        private void buttonOdeberPlatby_Click(object sender, RoutedEventArgs e)
        {
            Platba platba = listBoxPlatby.SelectedItem as Platba;
            if (platba != null)
            {
                if (MessageBox.Show(String.Format("Opravdu jsi přejete položku {0} odstranit", platba.Nazev), "Odstranit položku", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    ucet.OdstranPolozku(platba);
                }
            }
        }
        /// <summary>
        /// Metoda pro nastavení obsahu tříd při načtení okna
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The sound player and timer are created before any account is loaded because
            // UpozorneniNaPlatby plays the sound and the timer is passed to payment windows.
            prehravac = new SoundPlayer();
            prehravac.Stream = Properties.Resources.upozorneni;
            VytvoreniUpozornovace();
            
            
            if(!Directory.Exists(Soubor.Cesta))
            {
                Directory.CreateDirectory(Soubor.Cesta);
            }
            // A missing history folder means first run: an empty account is bound and the
            // first-run window shown, skipping settings and loading.
            try
            {
                if (!Directory.Exists(Soubor.CestaHistorie))
                {
                    ucet = new Ucet();
                    hlavniOkno.DataContext = ucet;//Nastavení binddingu
                    OknoPrvniSpusteni oknoPrvniSpusteni = new OknoPrvniSpusteni(ucet);
                    oknoPrvniSpusteni.Owner = this;
                    oknoPrvniSpusteni.Show();
                    return;
                }
                else
                {
                    try
                    {
                        Soubor.NactiNastaveni(ref denVytvoreniUctu, ref mesicVytvoreniUctu);
                        UpozorneniNaVytvoreniUctu();
                    }
                    catch(FileNotFoundException)
                    {
                        if (MessageBox.Show("Nemáte nastavený datum pro automatické vytváření účtu", "Nastavení datumu") == MessageBoxResult.OK)
                        {
                            // The first creation month offered is next month, with December
                            // wrapping to 1.
                            OknoNastavDatumVytvoreni nastavDatum = new OknoNastavDatumVytvoreni((DateTime.Now.Month == 12) ? 1 : DateTime.Now.Month + 1, false);
                            nastavDatum.Owner = this;
                            nastavDatum.Show();
                        }
                    }
                    // VytvoreniUctu(true) may already have replaced ucet above; loading here would
                    // discard that fresh account.
                    if(!vytvorenNovyUcet)//Pokud nebyl vytvořen nový účet, tak se načítá
                    {
                        ucet = new Ucet();
                        ucet.Nacti<Ucet>(ref ucet);
                        hlavniOkno.DataContext = ucet;
                        UpozorneniNaPlatby();
                    }
                }
            }
            catch(System.IO.FileNotFoundException)
            {
                if(MessageBox.Show("Nemáte vytvořený účet na tento měsíc přejete si ho vytvořit","Vytvoření učtu",MessageBoxButton.YesNo) == MessageBoxResult.Yes) 
                {
                    VytvoreniUctu(false);
                }
                else
                {
                    System.Environment.Exit(0);
                }
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                if (MessageBox.Show("Nemáte vytvořený účet na tento měsíc přejete si ho vytvořit", "Vytvoření učtu", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    VytvoreniUctu(false);
                }
                else
                {
                    System.Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Rebuilds the month's account. With novyMesic the creation month, in memory and stored,
        /// moves to next month (December wraps to 1) so the prompt is not repeated this month;
        /// vytvorenNovyUcet is set so Window_Loaded does not overwrite the new account by loading
        /// the saved one.
        /// </summary>
        private void VytvoreniUctu(bool novyMesic)
        {
            if (novyMesic)
            {
                if (DateTime.Now.Month == 12)
                {
                    mesicVytvoreniUctu = 1;
                    Soubor.UlozNastaveni(denVytvoreniUctu, mesicVytvoreniUctu);
                }
                else
                {
                    mesicVytvoreniUctu = DateTime.Now.Month + 1;
                    Soubor.UlozNastaveni(denVytvoreniUctu, mesicVytvoreniUctu);
                }
            }
            vytvorenNovyUcet = novyMesic;
            ucet = new Ucet();
            hlavniOkno.DataContext = ucet;
            //Načtení obrazovky pro přidání částky k použití
            OknoPripisCastku oknoPripisCastku = new OknoPripisCastku(ucet);
            oknoPripisCastku.Owner = this;
            oknoPripisCastku.Show();
        }

        /// <summary>
        /// Closing the window only hides it to the tray unless isExit was set by the tray Exit
        /// item, so the app keeps running and the timers keep firing.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if(isExit == false)
            {
                e.Cancel = true;//zruší zavření okna
                this.Hide();//Skryje formulář
            }
        }

        /// <summary>
        /// Opens the date setting with the currently stored creation month.
        /// </summary>
        private void MenuItemNastaveniVytvoreni_Click(object sender, RoutedEventArgs e)
        {
            // On a first start, or after the settings were missing, the file was written by another
            // window and the fields still hold 0, which would be saved as the month.
            if (File.Exists(Path.Combine(Soubor.Cesta, "Nastaveni.xml")))
            {
                Soubor.NactiNastaveni(ref denVytvoreniUctu, ref mesicVytvoreniUctu);
            }
            OknoNastavDatumVytvoreni oknoNastavDatumVytvoreni = new OknoNastavDatumVytvoreni(mesicVytvoreniUctu,true);
            oknoNastavDatumVytvoreni.Owner = this;
            oknoNastavDatumVytvoreni.Show();
        }
        /// <summary>
        /// Decides whether today is the day to start a new month's account. When the configured day
        /// is past the end of this month (e.g. day 31 in a 30-day month), the last day of the month
        /// is used instead; on that day a missing account for this month is created even when the
        /// stored month is another.
        /// </summary>
        private void UpozorneniNaVytvoreniUctu()
        {
            int posledniDenMesice = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);//Určení posledního dne měsice aktuálního roku a mesice
            bool spravnyDen = false;
            if (posledniDenMesice < denVytvoreniUctu)//Pokud je den poslední den v měsíci
            {
                if (posledniDenMesice == DateTime.Now.Day && mesicVytvoreniUctu == DateTime.Now.Month)//Pokud je se současný den rovná poslednímu dnu nastaveného měsíci
                {
                    spravnyDen = true;
                }
                else if (posledniDenMesice == DateTime.Now.Day && !File.Exists(Path.Combine(Soubor.CestaHistorie, DateTime.Now.Year.ToString(), Ucet.Mesice[DateTime.Now.Month -1] + ".uct")))//Pokud je poslední den měsíce, nastavený měsíc se nerovná a účet na tento měsíc neexistuje
                {
                    spravnyDen = true;
                }
            }
            else if (DateTime.Now.Day >= denVytvoreniUctu && DateTime.Now.Month == mesicVytvoreniUctu)//Pokud je den a měsíc nastaven na nastavený den a měsíc
            {
                spravnyDen = true;
            }           
            if(spravnyDen)//Pokud se by den stanoveny za den pro vytvoření účtu
            {
                if (MessageBox.Show("Začal nový měsíc zadejte\nsvůj příjem pro tento měsíc", "Nový měsíc") == MessageBoxResult.OK)
                {
                    VytvoreniUctu(true);
                }
            }
        }
        /// <summary>
        /// Shows the payment window and plays the sound only when the account reports payments to
        /// pay; ucet must already be set.
        /// </summary>
        private void UpozorneniNaPlatby()
        {
            if(ucet.PlatbyKzaplaceni)
            {
                OknoPlatby oknoPlatby = new OknoPlatby(ucet, upozornovac);
                oknoPlatby.Owner = this;
                oknoPlatby.Show();
                prehravac.Play();
            }
        }

        private void MenuItemHistorie_Click(object sender, RoutedEventArgs e)
        {
            //Vytvoření okna pro zobrazení prezhledů běhěm let
            OknoHistorie historie = new OknoHistorie();
            historie.Owner = this;
            historie.Show();
        }

        private void MenuItemMinimalniCastka_Click(object sender, RoutedEventArgs e)
        {
            //Spuští okno pro zobrazení okna pro nastavení minimální čáskty na útratu denně
            OknoNastaveniMinimalniCastky nastaveniCastky = new OknoNastaveniMinimalniCastky(ucet);
            nastaveniCastky.Owner = this;
            nastaveniCastky.Show();
        }

        private void MenuItemAktualizace_Click(object sender, RoutedEventArgs e)
        {
            aktualizace.ProvedAktualizaci();
        }

        /// <summary>
        /// The timer itself is handed over so a new interval can apply to the running reminder.
        /// </summary>
        private void MenuItemUpozorneniPlatby_Click(object sender, RoutedEventArgs e)
        {
            OknoNastavIntervalUpozorneniPlat oknoNastavIntervalUpozorneniPlat = new OknoNastavIntervalUpozorneniPlat(upozornovac);
            oknoNastavIntervalUpozorneniPlat.Owner = this;
            oknoNastavIntervalUpozorneniPlat.Show();
        }

        private void MenuItemZmenaBanky_Click(object sender, RoutedEventArgs e)
        {
            OknoZmenaBanky oknoZmenaBanky = new OknoZmenaBanky(ucet);
            oknoZmenaBanky.Owner = this;
            oknoZmenaBanky.Show();
        }
        #endregion
    }
}
