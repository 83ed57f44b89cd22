using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Účet jednoho měsíce: příjem, použitelná částka, výdaje a platby
    /// </summary>
    public class Ucet : INotifyPropertyChanged
    {
        /// <summary>
        /// Názvy měsíců od ledna; index je číslo měsíce - 1.
        /// </summary>
        public static readonly string[] Mesice = { "Leden", "Únor", "Březen", "Duben", "Květen", "Červen", "Červenec", "Srpen", "Září", "Říjen", "Listopad", "Prosinec" };

        private decimal mesicniPrijem;
        private decimal pouzitelnaCastka;
        private decimal minimalniCastka;
        private string barvaMinimalniCastka;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nový účet patří do současného měsíce a roku
        /// </summary>
        public Ucet()
        {
            Mesic = Mesice[DateTime.Now.Month - 1];
            Rok = DateTime.Now.Year;
            SeznamVydaju = new ObservableCollection<Vydaj>();
            SeznamPlateb = new ObservableCollection<Platba>();
        }

        public string Mesic { get; set; }
        public int Rok { get; set; }
        public string NazevBanky { get; set; }
        public string OdkazBanky { get; set; }
        public ObservableCollection<Vydaj> SeznamVydaju { get; }
        public ObservableCollection<Platba> SeznamPlateb { get; }

        public decimal MesicniPrijem
        {
            get { return mesicniPrijem; }
            set { mesicniPrijem = value; ZmenaVlastnosti("MesicniPrijem"); }
        }

        public decimal PouzitelnaCastka
        {
            get { return pouzitelnaCastka; }
            set { pouzitelnaCastka = value; ZmenaVlastnosti("PouzitelnaCastka"); }
        }

        public decimal MinimalniCastka
        {
            get { return minimalniCastka; }
            set { minimalniCastka = value; ZmenaVlastnosti("MinimalniCastka"); }
        }

        /// <summary>
        /// Barva v textové podobě, jak ji vrací Color.ToString
        /// </summary>
        public string BarvaMinimalniCastka
        {
            get { return barvaMinimalniCastka; }
            set { barvaMinimalniCastka = value; ZmenaVlastnosti("BarvaMinimalniCastka"); }
        }

        /// <summary>
        /// Použitelná částka je pod nastaveným minimem a zobrazí se jeho barvou
        /// </summary>
        public bool JePodMinimalniCastkou
        {
            get { return BarvaMinimalniCastka != null && PouzitelnaCastka < MinimalniCastka; }
        }

        public decimal NakladyCelkem
        {
            get { return SeznamVydaju.Sum(vydaj => vydaj.Castka); }
        }

        public decimal PlatbyCelkem
        {
            get { return SeznamPlateb.Sum(platba => platba.Castka); }
        }

        /// <summary>
        /// Některá platba je k zaplacení (tytéž vypíše OknoPlatby)
        /// </summary>
        public bool PlatbyKzaplaceni
        {
            get { return SeznamPlateb.Any(platba => platba.JeKzaplaceni); }
        }

        //metoda přidá výdaj a odečte ho od použitelné částky
        public void PridejPolozku(Vydaj vydaj)
        {
            KontrolaNazvu(SeznamVydaju, vydaj.Nazev);
            SeznamVydaju.Add(vydaj);
            PouzitelnaCastka -= vydaj.Castka;
            ZmenaVlastnosti("NakladyCelkem");
        }

        //metoda přidá platbu; odečte se až při zaplacení
        public void PridejPolozku(Platba platba)
        {
            KontrolaNazvu(SeznamPlateb, platba.Nazev);
            SeznamPlateb.Add(platba);
            ZmenaVlastnosti("PlatbyCelkem");
        }

        //metoda odebere výdaj a vrátí jeho částku
        public void OdstranPolozku(Vydaj vydaj)
        {
            if (SeznamVydaju.Remove(vydaj))
            {
                PouzitelnaCastka += vydaj.Castka;
                ZmenaVlastnosti("NakladyCelkem");
            }
        }

        //metoda odebere platbu; zaplacená platba vrátí svou částku
        public void OdstranPolozku(Platba platba)
        {
            if (SeznamPlateb.Remove(platba))
            {
                if (platba.JeZaplacena)
                {
                    PouzitelnaCastka += platba.Castka;
                }
                ZmenaVlastnosti("PlatbyCelkem");
            }
        }

        public bool PlatbaZaplacena(string nazev)
        {
            return SeznamPlateb.First(platba => platba.Nazev == nazev).JeZaplacena;
        }

        /// <summary>
        /// Označí platbu za zaplacenou dnešním datem a odečte ji; s prejitNaBanku otevře stránku banky.
        /// </summary>
        public void ZaplatitPlatbu(string nazev, bool prejitNaBanku)
        {
            Platba platba = SeznamPlateb.First(p => p.Nazev == nazev);
            // Opakované zaplacení téže platby ji neodečte podruhé.
            if (!platba.JeZaplacena)
            {
                platba.JeZaplacena = true;
                platba.DatumZaplaceni = DateTime.Now;
                PouzitelnaCastka -= platba.Castka;
            }
            if (prejitNaBanku)
            {
                Process.Start(new ProcessStartInfo("https://" + OdkazBanky) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Uloží účet do složky Historie/rok/měsíc.uct
        /// </summary>
        public void Uloz()
        {
            Directory.CreateDirectory(Path.Combine(Soubor.CestaHistorie, Rok.ToString()));
            using (FileStream soubor = new FileStream(CestaSouboru(), FileMode.Create))
            {
                new XmlSerializer(typeof(Ucet)).Serialize(soubor, this);
            }
        }

        /// <summary>
        /// Načte do ucet soubor měsíce a roku této instance. Chybějící složka roku nebo soubor
        /// vyhodí DirectoryNotFoundException nebo FileNotFoundException.
        /// </summary>
        public void Nacti<T>(ref T ucet)
        {
            using (FileStream soubor = new FileStream(CestaSouboru(), FileMode.Open))
            {
                ucet = (T)new XmlSerializer(typeof(T)).Deserialize(soubor);
            }
        }

        public override string ToString()
        {
            // Historie vypisuje účty podle měsíce.
            return Mesic;
        }

        private string CestaSouboru()
        {
            return Path.Combine(Soubor.CestaHistorie, Rok.ToString(), Mesic + ".uct");
        }

        private static void KontrolaNazvu<T>(Collection<T> seznam, string nazev) where T : Polozka
        {
            if (seznam.Any(polozka => polozka.Nazev == nazev))
            {
                throw new ArgumentException(String.Format("Položka s názvem {0} už existuje", nazev));
            }
        }

        //metoda oznámí oknům změnu vlastnosti; každá změna částek může změnit i barvu použitelné částky
        private void ZmenaVlastnosti(string nazev)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(nazev));
                handler(this, new PropertyChangedEventArgs("JePodMinimalniCastkou"));
            }
        }
    }
}
