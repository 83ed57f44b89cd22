namespace Belvaro.Wpf.SpravaFinanci.Properties
{
    /// <summary>
    ///   Třída prostředků se silnými typy pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky generována programem StronglyTypedResourceBuilder pomocí
    // programu jako ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor Resources.resx a spusťte nástroj ResGen 
    // s parametrem /str nebo znovu sestavte projekt sady Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací hodnotu ResourceManager uloženou v této třídě.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Belvaro.Wpf.SpravaFinanci.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Pokud je nastavena vlastnost, přepíše se aktuální vlastnost CurrentUICulture
        ///   aktuálního vlákna pro všechna vyhledání prostředků pomocí této
        ///   silně otypované třídy prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_castka {
            get {
                object obj = ResourceManager.GetObject("ikona_castka", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_historie {
            get {
                object obj = ResourceManager.GetObject("ikona_historie", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_platba {
            get {
                object obj = ResourceManager.GetObject("ikona_platba", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_programu {
            get {
                object obj = ResourceManager.GetObject("ikona_programu", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_upozorneni {
            get {
                object obj = ResourceManager.GetObject("ikona_upozorneni", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_upozorneni_platba {
            get {
                object obj = ResourceManager.GetObject("ikona_upozorneni_platba", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ikona_vydaj {
            get {
                object obj = ResourceManager.GetObject("ikona_vydaj", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon minimali_castka {
            get {
                object obj = ResourceManager.GetObject("minimali_castka", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap odebrat {
            get {
                object obj = ResourceManager.GetObject("odebrat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap poznamka_platba {
            get {
                object obj = ResourceManager.GetObject("poznamka_platba", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pridat {
            get {
                object obj = ResourceManager.GetObject("pridat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap smazat {
            get {
                object obj = ResourceManager.GetObject("smazat", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.IO.UnmanagedMemoryStream.
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream upozorneni {
            get {
                return ResourceManager.GetStream("upozorneni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hledá lokalizovaný prostředek typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon zmena_banky {
            get {
                object obj = ResourceManager.GetObject("zmena_banky", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
