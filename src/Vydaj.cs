using Belvaro.SpravaFinanci;

namespace Belvaro.Wpf.SpravaFinanci
{
    /// <summary>
    /// Výdaj, který se od použitelné částky odečte hned při přidání
    /// </summary>
    public class Vydaj : Polozka
    {
        public EStavVydaje StavVydaje { get; set; }
        public string Poznamka { get; set; }
        public bool JeVlozenaPoznamka { get; set; }
    }
}
