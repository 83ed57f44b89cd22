/*
 * Round-trips settings through Soubor: the account creation day and month, the reminder interval,
 * and the bank list loaded from the supplied docban.bin and saved again with an extra entry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Belvaro.Wpf.SpravaFinanci;
using Xunit;

namespace SpravaFinanci.Tests
{
    public class SouborTests : Prostredi
    {
        [Fact]
        public void NastaveniVytvoreniUctuSeNacte()
        {
            Soubor.UlozNastaveni(31, 1);
            // Zeros are replaced through ref by the stored values.
            int den = 0, mesic = 0;
            Soubor.NactiNastaveni(ref den, ref mesic);
            Assert.Equal(31, den);
            Assert.Equal(1, mesic);
        }

        [Fact]
        public void IntervalUpozorneniSeNacte()
        {
            Soubor.UlozIntervalUpoz(15);
            // Starting from 60 shows that the stored 15 replaced it.
            int interval = 60;
            Soubor.NactiIntervalUpoz(ref interval);
            Assert.Equal(15, interval);
        }

        [Fact]
        public void DodanySeznamBankSeNacteADoplnenyUlozi()
        {
            // Okna přijmou jen odkaz v tomto tvaru.
            Regex odkazNaBanku = new Regex("^www\\.[a-z]*\\.(cz)$");
            // Copied into the current directory, which Prostredi sets to the temporary root;
            // overwriting replaces a copy left by an earlier run.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "docban.bin"), "docban.bin", true);
            Dictionary<string, string> banky = new Dictionary<string, string>();
            Soubor.NactiData(ref banky);
            Assert.NotEmpty(banky);
            Assert.All(banky.Values, odkaz => Assert.Matches(odkazNaBanku, odkaz));

            // After adding an entry and saving, a fresh dictionary loaded from the file must hold
            // the same keys and links.
            banky["Moje banka"] = "www.mojebanka.cz";
            Soubor.UlozData(banky);
            Dictionary<string, string> nactene = new Dictionary<string, string>();
            Soubor.NactiData(ref nactene);
            Assert.Equal(banky, nactene);
        }
    }
}
