using System;
using System.IO;
using System.Runtime.CompilerServices;
using Belvaro.Wpf.SpravaFinanci;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpravaFinanci.Tests
{
    /// <summary>
    /// Testy sdílejí složku nastavení a docban.bin: obojí leží v dočasné složce a před každým
    /// testem je složka nastavení prázdná.
    /// </summary>
    public abstract class Prostredi
    {
        private static readonly string Koren = Path.Combine(Path.GetTempPath(), "SpravaFinanci.Tests");

        [ModuleInitializer]
        internal static void Nastav()
        {
            // Soubor.Cesta se skládá z ApplicationData, na Linuxu z XDG_CONFIG_HOME.
            Directory.CreateDirectory(Koren);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Koren);
            Directory.SetCurrentDirectory(Koren);
        }

        protected Prostredi()
        {
            if (Directory.Exists(Soubor.Cesta))
            {
                Directory.Delete(Soubor.Cesta, true);
            }
            Directory.CreateDirectory(Soubor.Cesta);
        }
    }
}
