using System;
using System.Reflection;
using System.Windows;

namespace FinanSystemUpdate
{
    /// <summary>
    /// Údaje aplikace, kterou Aktualizace kontroluje
    /// </summary>
    public interface IAktualizace
    {
        string NazevAplikace { get; }
        /// <summary>
        /// Id, pod kterým je aplikace v xml souboru aktualizací
        /// </summary>
        string IdAplikace { get; }
        Assembly AssemblyAplikace { get; }
        Uri LokaceXmlUpdate { get; }
        /// <summary>
        /// Okno, kterému patří zprávy o aktualizaci
        /// </summary>
        Window Contex { get; }
    }
}
