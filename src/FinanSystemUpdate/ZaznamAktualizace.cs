using System;
using System.Linq;
using System.Xml.Linq;

namespace FinanSystemUpdate
{
    /// <summary>
    /// Záznam aplikace v xml souboru aktualizací
    /// </summary>
    public class ZaznamAktualizace
    {
        public Version Verze { get; private set; }
        public string Odkaz { get; private set; }

        /// <summary>
        /// Načte xml aktualizací a vrátí záznam aplikace idAplikace, je-li jeho verze novější než
        /// verze; jinak null. Nedostupný nebo nečitelný soubor vyhodí výjimku.
        /// </summary>
        public static ZaznamAktualizace NajdiNovejsi(Uri lokace, string idAplikace, Version verze)
        {
            XElement aplikace = XDocument.Load(lokace.AbsoluteUri).Root.Elements("aplikace")
                .FirstOrDefault(a => (string)a.Attribute("id") == idAplikace);
            if (aplikace == null)
            {
                return null;
            }
            ZaznamAktualizace zaznam = new ZaznamAktualizace();
            zaznam.Verze = Version.Parse((string)aplikace.Element("verze"));
            zaznam.Odkaz = (string)aplikace.Element("odkaz");
            return zaznam.Verze > verze ? zaznam : null;
        }
    }
}
