/*
 * Saves month accounts into the history folder and checks that Historie groups them by year in
 * month order. It also checks that item lookup clamps its index and that missing history throws.
 */
using System.IO;
using System.Linq;
using Belvaro.SpravaFinanci;
using Belvaro.Wpf.SpravaFinanci;
using Xunit;

namespace SpravaFinanci.Tests
{
    public class HistorieTests : Prostredi
    {
        /// <summary>
        /// Saves an account for the given year and month with zero-amount expenses of the given
        /// names, which must differ because duplicates throw.
        /// </summary>
        private static void UlozUcet(int rok, string mesic, params string[] vydaje)
        {
            Ucet ucet = new Ucet();
            ucet.Rok = rok;
            ucet.Mesic = mesic;
            foreach (string nazev in vydaje)
            {
                ucet.PridejPolozku(new Vydaj { Nazev = nazev });
            }
            ucet.Uloz();
        }

        [Fact]
        public void HistorieVypiseUctyPoRocichAPosouvaPolozky()
        {
            // Ani pořadí uložení, ani abecední pořadí není pořadím měsíců.
            UlozUcet(2025, "Srpen");
            UlozUcet(2025, "Březen");
            UlozUcet(2025, "Leden");
            // Only this account has items: Kino, Jídlo and Dárek at indexes 0 to 2.
            UlozUcet(2025, "Říjen", "Kino", "Jídlo", "Dárek");
            UlozUcet(2025, "Květen");
            UlozUcet(2024, "Prosinec");
            Historie historie = new Historie();
            historie.NactiSoubory();

            // Year keys sort as strings, so "2024" comes before "2025".
            Assert.Equal(new[] { "2024", "2025" }, historie.SeznamSouboru.Keys);
            Assert.Equal(new[] { "Leden", "Březen", "Květen", "Srpen", "Říjen" }, historie.SeznamSouboru["2025"].Select(u => u.ToString()));

            // After month ordering, index 4 is Říjen.
            historie.NastavVybranyUcet(historie.SeznamSouboru["2025"][4], "2025");
            int i = 1;
            Assert.Equal("Jídlo", historie.ZiskejPolozku(ETypPolozky.Naklad, ref i).Nazev);
            // Index 3 is past the end and is clamped to 2, which is written back through ref.
            i = 3;
            Assert.Equal("Dárek", historie.ZiskejPolozku(ETypPolozky.Naklad, ref i).Nazev);
            Assert.Equal(2, i);
            i = -1;
            Assert.Equal("Kino", historie.ZiskejPolozku(ETypPolozky.Naklad, ref i).Nazev);
            Assert.Equal(0, i);
            // Říjen has no payments, so null is returned before any clamping.
            Assert.Null(historie.ZiskejPolozku(ETypPolozky.Platba, ref i));
        }

        [Fact]
        public void BezHistorieVyhodiVyjimkyKtereOknoHistorieUkaze()
        {
            Historie historie = new Historie();
            Assert.Throws<DirectoryNotFoundException>(() => historie.NactiSoubory());

            // A year folder with no account files makes the history empty and gives
            // FileNotFoundException.
            Directory.CreateDirectory(Path.Combine(Soubor.CestaHistorie, "2025"));
            Assert.Throws<FileNotFoundException>(() => historie.NactiSoubory());
        }
    }
}
