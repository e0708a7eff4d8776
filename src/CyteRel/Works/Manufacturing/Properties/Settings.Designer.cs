namespace CyteRel.Works.Manufacturing.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint CutWane
        {
            get
            {
                return ((uint)(this["CutWane"]));
            }
            set
            {
                this["CutWane"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelTemplateScrapFile
        {
            get
            {
                return ((string)(this["LabelTemplateScrapFile"]));
            }
            set
            {
                this["LabelTemplateScrapFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LabelImages
        {
            get
            {
                return ((bool)(this["LabelImages"]));
            }
            set
            {
                this["LabelImages"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScrapImages
        {
            get
            {
                return ((bool)(this["ScrapImages"]));
            }
            set
            {
                this["ScrapImages"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoLabelImage
        {
            get
            {
                return ((bool)(this["DoLabelImage"]));
            }
            set
            {
                this["DoLabelImage"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DetailImages
        {
            get
            {
                return ((bool)(this["DetailImages"]));
            }
            set
            {
                this["DetailImages"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShortEdgeName
        {
            get
            {
                return ((bool)(this["ShortEdgeName"]));
            }
            set
            {
                this["ShortEdgeName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SortColumn
        {
            get
            {
                return ((int)(this["SortColumn"]));
            }
            set
            {
                this["SortColumn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SortDirection
        {
            get
            {
                return ((int)(this["SortDirection"]));
            }
            set
            {
                this["SortDirection"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtraSave
        {
            get
            {
                return ((bool)(this["ExtraSave"]));
            }
            set
            {
                this["ExtraSave"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OneTurn
        {
            get
            {
                return ((bool)(this["OneTurn"]));
            }
            set
            {
                this["OneTurn"] = value;
            }
        }
    }
}
