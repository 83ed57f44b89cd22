/*
 * Checks whether a newer release of the application exists and reports the result in message boxes
 * owned by the window from IAktualizace. ProvedAktualizaci passes the update file location, the
 * application id and the running assembly's version to ZaznamAktualizace.NajdiNovejsi. A failed
 * lookup shows the exception text and stops, a null record means the application is up to date,
 * and a found record asks Yes/No before its link is opened.
 */
using System;
using System.Windows;
using System.Diagnostics;

namespace FinanSystemUpdate
{
    /// <summary>
    /// Kontrola aktualizace aplikace podle xml souboru na adrese LokaceXmlUpdate
    /// </summary>
    public class Aktualizace
    {
        private IAktualizace aplikace;

        public Aktualizace(IAktualizace aplikace)
        {
            this.aplikace = aplikace;
        }

        /// <summary>
        /// Je-li k dispozici novější verze, nabídne její stažení; jinak oznámí, že je aplikace aktuální.
        /// </summary>
        public void ProvedAktualizaci()
        {
            ZaznamAktualizace zaznam;
            // Any exception from loading or reading the update file, including an unparsable
            // version, is shown to the user instead of propagating.
            try
            {
                zaznam = ZaznamAktualizace.NajdiNovejsi(aplikace.LokaceXmlUpdate, aplikace.IdAplikace, aplikace.AssemblyAplikace.GetName().Version);
            }
            catch (Exception ex)
            {
                MessageBox.Show(aplikace.Contex, "Nepodařilo se zjistit dostupnost aktualizace.\n" + ex.Message, aplikace.NazevAplikace);
                return;
            }

            // Null covers both an id absent from the file and a listed version that is not newer.
            if (zaznam == null)
            {
                MessageBox.Show(aplikace.Contex, "Máte nejnovější verzi aplikace", aplikace.NazevAplikace);
            }
            else if (MessageBox.Show(aplikace.Contex, String.Format("Je k dispozici nová verze {0}. Přejete si ji stáhnout?", zaznam.Verze), aplikace.NazevAplikace, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // UseShellExecute lets the link open in its default handler.
                Process.Start(new ProcessStartInfo(zaznam.Odkaz) { UseShellExecute = true });
            }
        }
    }
}
