namespace Fireworks.Properties {
    /// <summary>
    ///   Egy erősen típusos erőforrás-osztály, keresésekhez lokalizált sztringek stb.
    /// </summary>
    // Ezt az osztályt automatikusan létrehozta a StronglyTypedResourceBuilder
    // osztály a StronglyTypedResourceBuilder segítségével a ResGen
    // vagy a Visual Studio eszköz használatával.
    // Tagok hozzáadásához vagy eltávolításához szerkessze a .ResX fájlt, és futtassa újból a ResGen
    // a -str kapcsolóval, vagy újraépítési a VS projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Az itt lákható osztály által használt cache-elt ResourceManager példány visszaadása.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Fireworks.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Az összes erőforrás lekéréséhez használandó, szálra korlátozott CurrentUICulture tulajdonságot módosítja.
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
    }
}
