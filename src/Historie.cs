using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Belvaro.Wpf.SpravaFinanci;

namespace Belvaro.SpravaFinanci
{
    /// <summary>
    /// Třída načte uložené účty a vydává položky vybraného účtu
    /// </summary>
    public class Historie
    {
        private Ucet vybranyUcet;

        /// <summary>
        /// Rok (název složky) a jeho účty v pořadí měsíců
        /// </summary>
        public SortedDictionary<string, List<Ucet>> SeznamSouboru { get; private set; }

        /// <summary>
        /// Načte všechny účty ze složky Historie. Bez historie vyhodí DirectoryNotFoundException
        /// nebo FileNotFoundException se zprávou pro uživatele.
        /// </summary>
        public void NactiSoubory()
        {
            if (!Directory.Exists(Soubor.CestaHistorie))
            {
                throw new DirectoryNotFoundException("Historie účtů zatím neexistuje");
            }
            SeznamSouboru = new SortedDictionary<string, List<Ucet>>();
            foreach (string slozkaRoku in Directory.GetDirectories(Soubor.CestaHistorie))
            {
                string rok = Path.GetFileName(slozkaRoku);
                List<Ucet> ucty = new List<Ucet>();
                // Soubory se řadí podle pořadí měsíců, ne podle abecedy.
                foreach (string mesic in Directory.GetFiles(slozkaRoku, "*.uct").Select(Path.GetFileNameWithoutExtension).OrderBy(m => Array.IndexOf(Ucet.Mesice, m)))
                {
                    Ucet ucet = new Ucet();
                    ucet.Mesic = mesic;
                    ucet.Rok = int.Parse(rok);
                    ucet.Nacti<Ucet>(ref ucet);
                    ucty.Add(ucet);
                }
                if (ucty.Count > 0)
                {
                    SeznamSouboru.Add(rok, ucty);
                }
            }
            if (SeznamSouboru.Count == 0)
            {
                throw new FileNotFoundException("V historii není uložený žádný účet");
            }
        }

        /// <summary>
        /// Nastaví účet, jehož položky se budou zobrazovat; rok je ten, pod kterým je účet uložen.
        /// </summary>
        public void NastavVybranyUcet(Ucet ucet, string rok)
        {
            vybranyUcet = ucet;
        }

        /// <summary>
        /// Vrátí i-tou platbu nebo výdaj vybraného účtu. Index za koncem seznamu vrátí na poslední
        /// položku, záporný na první; prázdný seznam nebo žádný účet vrací null.
        /// </summary>
        public Polozka ZiskejPolozku(ETypPolozky typ, ref int i)
        {
            if (vybranyUcet == null)
            {
                return null;
            }
            IReadOnlyList<Polozka> seznam = typ == ETypPolozky.Platba ? vybranyUcet.SeznamPlateb : vybranyUcet.SeznamVydaju;
            if (seznam.Count == 0)
            {
                return null;
            }
            i = Math.Max(0, Math.Min(i, seznam.Count - 1));
            return seznam[i];
        }
    }
}
