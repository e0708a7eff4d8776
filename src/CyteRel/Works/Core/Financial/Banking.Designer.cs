namespace CyteRel.Works.Core.Financial {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Banking {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Banking() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CyteRel.Works.Core.Financial.Banking", typeof(Banking).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Rouble {
            get {
                return ResourceManager.GetString("Rouble", resourceCulture);
            }
        }
        
        internal static string Rouble_Percent {
            get {
                return ResourceManager.GetString("Rouble_Percent", resourceCulture);
            }
        }
        
        internal static string Rouble_PercentShort {
            get {
                return ResourceManager.GetString("Rouble_PercentShort", resourceCulture);
            }
        }
        
        internal static string Rouble_Short {
            get {
                return ResourceManager.GetString("Rouble_Short", resourceCulture);
            }
        }
    }
}
