using System;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Plánovaná platba s datem upozornění
    /// </summary>
    public class Platba : Polozka
    {
        /// <summary>
        /// Upozorňuje se od tohoto data.
        /// </summary>
        public DateTime DatumUpozorneni { get; set; }
        public string UpozorneniText { get; set; }
        public bool JeZaplacena { get; set; }
        public DateTime? DatumZaplaceni { get; set; }

        /// <summary>
        /// Text upozornění je nastaven, jen když ho uživatel vyplnil.
        /// </summary>
        public bool JeNastavenTextUpozorneni
        {
            get { return !String.IsNullOrEmpty(UpozorneniText); }
        }

        /// <summary>
        /// Nezaplacená platba, jejíž datum upozornění už nastalo
        /// </summary>
        public bool JeKzaplaceni
        {
            get { return DateTime.Now.Date >= DatumUpozorneni.Date && !JeZaplacena; }
        }

        /// <summary>
        /// Stav platby pro zobrazení v okně
        /// </summary>
        public string StavPlatby
        {
            get { return JeZaplacena ? "Zaplaceno" : "Nezaplaceno"; }
        }
    }
}
