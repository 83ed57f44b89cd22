/*
 * Checks NajdiNovejsi against the aktualizace.xml placed beside the test binaries.
 */
using System;
using System.IO;
using FinanSystemUpdate;
using Xunit;

namespace SpravaFinanci.Tests
{
    public class AktualizaceTests
    {
        private static readonly Uri Lokace = new Uri(Path.Combine(AppContext.BaseDirectory, "aktualizace.xml"));

        [Fact]
        public void NovejsiVerzeSeNajdeJinakJeAplikaceAktualni()
        {
            ZaznamAktualizace zaznam = ZaznamAktualizace.NajdiNovejsi(Lokace, "SpravaFinanci", new Version(1, 0, 0, 0));
            Assert.Equal(new Version(1, 1, 0, 0), zaznam.Verze);
            Assert.StartsWith("https://", zaznam.Odkaz);

            // Passing the found version itself gives null because only a strictly greater version
            // is returned, and an unknown id also gives null.
            Assert.Null(ZaznamAktualizace.NajdiNovejsi(Lokace, "SpravaFinanci", zaznam.Verze));
            Assert.Null(ZaznamAktualizace.NajdiNovejsi(Lokace, "JinaAplikace", new Version(1, 0, 0, 0)));
        }
    }
}
