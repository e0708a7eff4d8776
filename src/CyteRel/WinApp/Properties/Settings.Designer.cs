using System;

namespace CyteRel.WinApp.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public enum DetailState
        {
            Normal,
            Small,
            Large,
            Excluded,
            Error
        }

        public static Settings Default
        {
            get { return defaultInstance; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DetailViewPrecision {
            get {
                return ((bool)(this["DetailViewPrecision"]));
            }
            set {
                this["DetailViewPrecision"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShortNamesLabels {
            get {
                return ((bool)(this["ShortNamesLabels"]));
            }
            set {
                this["ShortNamesLabels"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelFaceEnding {
            get {
                return ((string)(this["LabelFaceEnding"]));
            }
            set {
                this["LabelFaceEnding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelBackEnding {
            get {
                return ((string)(this["LabelBackEnding"]));
            }
            set {
                this["LabelBackEnding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint LabelBackCode {
            get {
                return ((uint)(this["LabelBackCode"]));
            }
            set {
                this["LabelBackCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tahoma, 8.25pt")]
        public global::System.Drawing.Font BilletSizeFont {
            get {
                return ((global::System.Drawing.Font)(this["BilletSizeFont"]));
            }
            set {
                this["BilletSizeFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float LabelGapHorisontal {
            get {
                return ((float)(this["LabelGapHorisontal"]));
            }
            set {
                this["LabelGapHorisontal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public float LabelGapVertical {
            get {
                return ((float)(this["LabelGapVertical"]));
            }
            set {
                this["LabelGapVertical"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point LabelPreviewXY {
            get {
                return ((global::System.Drawing.Point)(this["LabelPreviewXY"]));
            }
            set {
                this["LabelPreviewXY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size LabelPreviewSize {
            get {
                return ((global::System.Drawing.Size)(this["LabelPreviewSize"]));
            }
            set {
                this["LabelPreviewSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelFolder {
            get {
                return ((string)(this["LabelFolder"]));
            }
            set {
                this["LabelFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-")]
        public string MissingEdgeSymbol {
            get {
                return ((string)(this["MissingEdgeSymbol"]));
            }
            set {
                this["MissingEdgeSymbol"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\"\"")]
        public string LabelTemplateDetailFile {
            get {
                return ((string)(this["LabelTemplateDetailFile"]));
            }
            set {
                this["LabelTemplateDetailFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectMaterialRegister {
            get {
                return ((bool)(this["SelectMaterialRegister"]));
            }
            set {
                this["SelectMaterialRegister"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SelectMaterialWordOnly {
            get {
                return ((bool)(this["SelectMaterialWordOnly"]));
            }
            set {
                this["SelectMaterialWordOnly"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EdgeUnderline {
            get {
                return ((bool)(this["EdgeUnderline"]));
            }
            set {
                this["EdgeUnderline"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int EdgeUnderline1 {
            get {
                return ((int)(this["EdgeUnderline1"]));
            }
            set {
                this["EdgeUnderline1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int EdgeUnderline2 {
            get {
                return ((int)(this["EdgeUnderline2"]));
            }
            set {
                this["EdgeUnderline2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int EdgeUnderlineLow1 {
            get {
                return ((int)(this["EdgeUnderlineLow1"]));
            }
            set {
                this["EdgeUnderlineLow1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int EdgeUnderlineNo {
            get {
                return ((int)(this["EdgeUnderlineNo"]));
            }
            set {
                this["EdgeUnderlineNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int EdgeUnderlineThickness {
            get {
                return ((int)(this["EdgeUnderlineThickness"]));
            }
            set {
                this["EdgeUnderlineThickness"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int EdgeUnderline1_5 {
            get {
                return ((int)(this["EdgeUnderline1_5"]));
            }
            set {
                this["EdgeUnderline1_5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7")]
        public int QR_Quality {
            get {
                return ((int)(this["QR_Quality"]));
            }
            set {
                this["QR_Quality"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LabelFrameAround {
            get {
                return ((bool)(this["LabelFrameAround"]));
            }
            set {
                this["LabelFrameAround"] = value;
            }
        }

		public static Works.Core.Measures.IMeasureUnit DefaultLengthUnit
		{
			get { return Works.Core.Measures.MeasureSystem.Millimeter; }
		}

		public static Works.Core.Measures.MeasuredValue CreateLengthValue(double meters)
		{
			return UILengthValue(Works.Core.Measures.MeasureSystem.Length.CreateDefault(meters));
		}

		public static Works.Core.Measures.MeasuredValue UILengthValue(Works.Core.Measures.MeasuredValue value)
		{
			return new Works.Core.Measures.MeasuredValue(value, Settings.DefaultLengthUnit);
		}

		public static Works.Core.Measures.MeasuredValue UILengthValue(double value)
		{
			return new Works.Core.Measures.MeasuredValue(Math.Round(value, 1), Settings.DefaultLengthUnit);
		}

		public static double ConvertToUIValue(Works.Core.Measures.MeasuredValue value)
		{
			return Math.Round(Settings.DefaultLengthUnit.ConvertFromDefault(value.BringToDefault), 1);
		}
	}
}
