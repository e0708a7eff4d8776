/*
 * Holds the user-scoped report formatting settings: ten fonts, a size of 1.5pt for ZeroFont, and a
 * DrawTableLines flag. Every property reads and writes one entry of the ApplicationSettingsBase
 * indexer, using the property's own name as the key. Renaming a property without changing its key
 * string breaks the lookup, and the indexer throws for an unknown name. The getter casts the
 * stored object back to Font or bool. Each DefaultSettingValue string, such as "Microsoft Sans
 * Serif, 9pt, style=Bold", is turned into the property type by that type's TypeConverter when no
 * user value is stored yet.
 */
namespace CyteRel.bCUT.Reporting {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class ReportingSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// A single shared instance wrapped by ApplicationSettingsBase.Synchronized, so the indexer
        /// calls made through Default are synchronized. Values assigned through it stay in memory
        /// until Save is called on the instance.
        /// </summary>
        private static ReportingSettings defaultInstance = ((ReportingSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ReportingSettings())));
        
        /// <summary>
        /// Entry point used by the report documents, for example
        /// ReportingSettings.Default.NormalFont and Heading2Font in ScrapReportDocument.
        /// </summary>
        public static ReportingSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// User scope lets each user's changed value be saved separately from the default string
        /// given below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font RunningHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["RunningHeaderFont"]));
            }
            set {
                this["RunningHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9pt, style=Bold")]
        public global::System.Drawing.Font TableHeaderFont {
            // The default "9pt, style=Bold" converts to a bold 9-point Font, the only bold default
            // besides EmphasisTextFont.
            get {
                return ((global::System.Drawing.Font)(this["TableHeaderFont"]));
            }
            set {
                this["TableHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9.75pt")]
        public global::System.Drawing.Font TableRowFont {
            get {
                return ((global::System.Drawing.Font)(this["TableRowFont"]));
            }
            set {
                this["TableRowFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 14.25pt")]
        public global::System.Drawing.Font TitleFont {
            get {
                return ((global::System.Drawing.Font)(this["TitleFont"]));
            }
            set {
                this["TitleFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 12pt")]
        public global::System.Drawing.Font Heading1Font {
            get {
                return ((global::System.Drawing.Font)(this["Heading1Font"]));
            }
            set {
                this["Heading1Font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 11.25pt")]
        public global::System.Drawing.Font Heading2Font {
            get {
                return ((global::System.Drawing.Font)(this["Heading2Font"]));
            }
            set {
                this["Heading2Font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt")]
        public global::System.Drawing.Font SmallTextFont {
            get {
                return ((global::System.Drawing.Font)(this["SmallTextFont"]));
            }
            set {
                this["SmallTextFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 8.25pt, style=Bold")]
        public global::System.Drawing.Font EmphasisTextFont {
            get {
                return ((global::System.Drawing.Font)(this["EmphasisTextFont"]));
            }
            set {
                this["EmphasisTextFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DrawTableLines {
            // The stored value is a bool, converted from the default string "True".
            get {
                return ((bool)(this["DrawTableLines"]));
            }
            set {
                this["DrawTableLines"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 9.75pt")]
        public global::System.Drawing.Font NormalFont {
            // ScrapReportDocument assigns this font to its material line.
            get {
                return ((global::System.Drawing.Font)(this["NormalFont"]));
            }
            set {
                this["NormalFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 14.25pt")]
        public global::System.Drawing.Font BigFont {
            get {
                return ((global::System.Drawing.Font)(this["BigFont"]));
            }
            set {
                this["BigFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 1.5pt")]
        public global::System.Drawing.Font ZeroFont {
            // Default size is 1.5pt, far smaller than every other font here; it reads and writes
            // the "ZeroFont" key like the rest.
            get {
                return ((global::System.Drawing.Font)(this["ZeroFont"]));
            }
            set {
                this["ZeroFont"] = value;
            }
        }
    }
}
