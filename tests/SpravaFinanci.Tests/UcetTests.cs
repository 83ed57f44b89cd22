/*
 * Exercises Ucet bookkeeping on the usable amount. Expenses are subtracted when added and returned
 * when removed, while payments are subtracted only once when paid. Names must be unique within one
 * list. The tests also cover saving and loading and the below-minimum flag. Each test inherits
 * Prostredi, so it starts with an empty settings folder.
 */
using System;
using System.IO;
using Belvaro.SpravaFinanci;
using Belvaro.Wpf.SpravaFinanci;
using Xunit;

namespace SpravaFinanci.Tests
{
    public class UcetTests : Prostredi
    {
        [Fact]
        public void VydajSePriPridaniOdectePriOdebraniVrati()
        {
            Ucet ucet = new Ucet();
            ucet.PouzitelnaCastka = 1000;
            Vydaj vydaj = new Vydaj { Nazev = "Nájem", Castka = 300, StavVydaje = EStavVydaje.Potreba };

            // 1000 - 300 gives 700, and NakladyCelkem sums the single expense to 300.
            ucet.PridejPolozku(vydaj);
            Assert.Equal(700, ucet.PouzitelnaCastka);
            Assert.Equal(300, ucet.NakladyCelkem);

            // Removing the same instance succeeds and returns 300, so the amount is 1000 again.
            ucet.OdstranPolozku(vydaj);
            Assert.Empty(ucet.SeznamVydaju);
            Assert.Equal(1000, ucet.PouzitelnaCastka);
        }

        [Fact]
        public void PlatbaSeOdectePriZaplaceniAPakUzNeniKzaplaceni()
        {
            Ucet ucet = new Ucet();
            ucet.PouzitelnaCastka = 1000;
            // A reminder date of today makes the payment due at once, because the dates are
            // compared with >=.
            Platba platba = new Platba { Nazev = "Elektřina", Castka = 200, DatumUpozorneni = DateTime.Now };

            // Adding a payment leaves the usable amount unchanged.
            ucet.PridejPolozku(platba);
            Assert.Equal(1000, ucet.PouzitelnaCastka);
            Assert.True(ucet.PlatbyKzaplaceni);
            Assert.False(ucet.PlatbaZaplacena("Elektřina"));

            ucet.ZaplatitPlatbu("Elektřina", false);
            // The second call finds the payment already paid, so 200 is subtracted once: 1000 -
            // 200 = 800.
            ucet.ZaplatitPlatbu("Elektřina", false);
            Assert.True(ucet.PlatbaZaplacena("Elektřina"));
            Assert.Equal(DateTime.Now.Date, platba.DatumZaplaceni.Value.Date);
            Assert.Equal(800, ucet.PouzitelnaCastka);
            Assert.False(ucet.PlatbyKzaplaceni);

            // Removing a paid payment returns its 200.
            ucet.OdstranPolozku(platba);
            Assert.Equal(1000, ucet.PouzitelnaCastka);
        }

        [Fact]
        public void PlatbaSPozdejsimDatemUpozorneniNeniKzaplaceni()
        {
            // Porovnává se celé datum upozornění, ne jen den v měsíci.
            Ucet ucet = new Ucet();
            // A reminder date in an earlier year counts as due. The first day of next month is
            // always after today, so that payment is not due.
            ucet.PridejPolozku(new Platba { Nazev = "Z minula", DatumUpozorneni = new DateTime(2020, 1, 28) });
            Assert.True(ucet.PlatbyKzaplaceni);
            Ucet pozdeji = new Ucet();
            pozdeji.PridejPolozku(new Platba { Nazev = "Příští měsíc", DatumUpozorneni = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1) });
            Assert.False(pozdeji.PlatbyKzaplaceni);
        }

        [Fact]
        public void StejnyNazevSeNeprida()
        {
            Ucet ucet = new Ucet();
            ucet.PouzitelnaCastka = 1000;
            ucet.PridejPolozku(new Vydaj { Nazev = "Jídlo", Castka = 100 });
            // The same name is accepted across expenses and payments because each list is checked
            // separately.
            ucet.PridejPolozku(new Platba { Nazev = "Jídlo", Castka = 50 });

            // Duplicates throw before being added, so each list keeps one item and the amount
            // stays 1000 - 100 = 900; the unpaid payment is not subtracted.
            Assert.Throws<ArgumentException>(() => ucet.PridejPolozku(new Vydaj { Nazev = "Jídlo", Castka = 100 }));
            Assert.Throws<ArgumentException>(() => ucet.PridejPolozku(new Platba { Nazev = "Jídlo", Castka = 50 }));
            Assert.Single(ucet.SeznamVydaju);
            Assert.Single(ucet.SeznamPlateb);
            Assert.Equal(900, ucet.PouzitelnaCastka);
        }

        [Fact]
        public void UlozenyUcetSeNacte()
        {
            Ucet ucet = new Ucet();
            ucet.MesicniPrijem = 25000;
            ucet.PouzitelnaCastka = 24000;
            ucet.MinimalniCastka = 5000;
            ucet.BarvaMinimalniCastka = "#FFFF0000";
            ucet.NazevBanky = "Fio banka";
            ucet.OdkazBanky = "www.fio.cz";
            ucet.PridejPolozku(new Vydaj { Nazev = "Kino", Castka = 1000, StavVydaje = EStavVydaje.Zabava, Poznamka = "s přáteli", JeVlozenaPoznamka = true });
            ucet.PridejPolozku(new Platba { Nazev = "Nájem", Castka = 9000, UpozorneniText = "do 15." });
            // 24000 minus the 1000 expense and the 9000 paid payment leaves 14000, which is what
            // gets saved.
            ucet.ZaplatitPlatbu("Nájem", false);
            ucet.Uloz();
            Assert.True(File.Exists(Path.Combine(Soubor.CestaHistorie, ucet.Rok.ToString(), ucet.Mesic + ".uct")));

            // A new account defaults to the current month and year, like the saved one, so Nacti
            // opens the file Uloz wrote and ref replaces nacteny with the deserialized instance.
            Ucet nacteny = new Ucet();
            nacteny.Nacti<Ucet>(ref nacteny);

            Assert.NotSame(ucet, nacteny);
            Assert.Equal(ucet.Mesic, nacteny.Mesic);
            Assert.Equal(25000, nacteny.MesicniPrijem);
            Assert.Equal(14000, nacteny.PouzitelnaCastka);
            Assert.Equal(5000, nacteny.MinimalniCastka);
            Assert.Equal("#FFFF0000", nacteny.BarvaMinimalniCastka);
            Assert.Equal("www.fio.cz", nacteny.OdkazBanky);
            Vydaj vydaj = Assert.Single(nacteny.SeznamVydaju);
            Assert.Equal(EStavVydaje.Zabava, vydaj.StavVydaje);
            Assert.Equal("s přáteli", vydaj.Poznamka);
            Platba platba = Assert.Single(nacteny.SeznamPlateb);
            Assert.True(platba.JeZaplacena);
            // The reminder text survived the round trip.
            Assert.True(platba.JeNastavenTextUpozorneni);
        }

        [Fact]
        public void ChybejiciUcetVyhodiVyjimkyKtereMainWindowChyta()
        {
            Ucet ucet = new Ucet();
            // Without a year folder, opening the file gives DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => ucet.Nacti<Ucet>(ref ucet));

            Directory.CreateDirectory(Path.Combine(Soubor.CestaHistorie, ucet.Rok.ToString()));
            // With the year folder present but no month file, the exception is
            // FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => ucet.Nacti<Ucet>(ref ucet));
        }

        [Fact]
        public void BarvaMinimalniCastkyPlatiJenPodMinimem()
        {
            Ucet ucet = new Ucet();
            // With no colour set, the flag stays false even though -100 is below the default
            // minimum of 0.
            ucet.PouzitelnaCastka = -100;
            Assert.False(ucet.JePodMinimalniCastkou);

            ucet.MinimalniCastka = 500;
            ucet.BarvaMinimalniCastka = "#FFFF0000";
            // 499 < 500 sets the flag.
            ucet.PouzitelnaCastka = 499;
            Assert.True(ucet.JePodMinimalniCastkou);
            // An amount equal to the minimum is not below it, since the comparison is strict.
            ucet.PouzitelnaCastka = 500;
            Assert.False(ucet.JePodMinimalniCastkou);
        }
    }
}
