using System;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Společný základ výdaje a platby
    /// </summary>
    public abstract class Polozka
    {
        /// <summary>
        /// Název položky; v jednom seznamu účtu je jedinečný, platby se podle něj hledají.
        /// </summary>
        public string Nazev { get; set; }
        public decimal Castka { get; set; }
        public DateTime DatumPridani { get; set; }
    }
}
