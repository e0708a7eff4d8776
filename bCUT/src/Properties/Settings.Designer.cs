namespace CyteRel.bCUT.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowScraps {
            get {
                return ((bool)(this["AllowScraps"]));
            }
            set {
                this["AllowScraps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllWaneEqual {
            get {
                return ((bool)(this["AllWaneEqual"]));
            }
            set {
                this["AllWaneEqual"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AnyText {
            get {
                return ((bool)(this["AnyText"]));
            }
            set {
                this["AnyText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 10pt")]
        public global::System.Drawing.Font AnyTextFont {
            get {
                return ((global::System.Drawing.Font)(this["AnyTextFont"]));
            }
            set {
                this["AnyTextFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnyTextString {
            get {
                return ((string)(this["AnyTextString"]));
            }
            set {
                this["AnyTextString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AskXML_Parameters {
            get {
                return ((bool)(this["AskXML_Parameters"]));
            }
            set {
                this["AskXML_Parameters"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BackPatternScreen {
            get {
                return ((int)(this["BackPatternScreen"]));
            }
            set {
                this["BackPatternScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color BackPrint {
            get {
                return ((global::System.Drawing.Color)(this["BackPrint"]));
            }
            set {
                this["BackPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color BackScreen {
            get {
                return ((global::System.Drawing.Color)(this["BackScreen"]));
            }
            set {
                this["BackScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BandMode {
            get {
                return ((int)(this["BandMode"]));
            }
            set {
                this["BandMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font BarCodeFont {
            get {
                return ((global::System.Drawing.Font)(this["BarCodeFont"]));
            }
            set {
                this["BarCodeFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wheat")]
        public global::System.Drawing.Color BilletColor {
            get {
                return ((global::System.Drawing.Color)(this["BilletColor"]));
            }
            set {
                this["BilletColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt, style=Bold")]
        public global::System.Drawing.Font BoldFont {
            get {
                return ((global::System.Drawing.Font)(this["BoldFont"]));
            }
            set {
                this["BoldFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CAM_Output {
            get {
                return ((string)(this["CAM_Output"]));
            }
            set {
                this["CAM_Output"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckTurns {
            get {
                return ((bool)(this["CheckTurns"]));
            }
            set {
                this["CheckTurns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CommonReport {
            get {
                return ((bool)(this["CommonReport"]));
            }
            set {
                this["CommonReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CommonReportDir {
            get {
                return ((string)(this["CommonReportDir"]));
            }
            set {
                this["CommonReportDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Constant {
            get {
                return ((bool)(this["Constant"]));
            }
            set {
                this["Constant"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double ConstantValue {
            get {
                return ((double)(this["ConstantValue"]));
            }
            set {
                this["ConstantValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CrossCutDashPrint {
            get {
                return ((int)(this["CrossCutDashPrint"]));
            }
            set {
                this["CrossCutDashPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CrossCutDashScreen {
            get {
                return ((int)(this["CrossCutDashScreen"]));
            }
            set {
                this["CrossCutDashScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CrossDetailHatchScreen {
            get {
                return ((int)(this["CrossDetailHatchScreen"]));
            }
            set {
                this["CrossDetailHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CustomMaterialIsotropic {
            get {
                return ((bool)(this["CustomMaterialIsotropic"]));
            }
            set {
                this["CustomMaterialIsotropic"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.7")]
        public double CustomMaterialLength {
            get {
                return ((double)(this["CustomMaterialLength"]));
            }
            set {
                this["CustomMaterialLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.07")]
        public double CustomMaterialWidth {
            get {
                return ((double)(this["CustomMaterialWidth"]));
            }
            set {
                this["CustomMaterialWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.05")]
        public double CustomScrap_Length {
            get {
                return ((double)(this["CustomScrap_Length"]));
            }
            set {
                this["CustomScrap_Length"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.05")]
        public double CustomScrap_Width {
            get {
                return ((double)(this["CustomScrap_Width"]));
            }
            set {
                this["CustomScrap_Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.016")]
        public double CustomThickness {
            get {
                return ((double)(this["CustomThickness"]));
            }
            set {
                this["CustomThickness"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.015")]
        public double CustomWaneBottom {
            get {
                return ((double)(this["CustomWaneBottom"]));
            }
            set {
                this["CustomWaneBottom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.015")]
        public double CustomWaneLeft {
            get {
                return ((double)(this["CustomWaneLeft"]));
            }
            set {
                this["CustomWaneLeft"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.015")]
        public double CustomWaneRight {
            get {
                return ((double)(this["CustomWaneRight"]));
            }
            set {
                this["CustomWaneRight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.015")]
        public double CustomWaneTop {
            get {
                return ((double)(this["CustomWaneTop"]));
            }
            set {
                this["CustomWaneTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color CutLineColorLevel0 {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorLevel0"]));
            }
            set {
                this["CutLineColorLevel0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color CutLineColorLevel1 {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorLevel1"]));
            }
            set {
                this["CutLineColorLevel1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color CutLineColorLevel2 {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorLevel2"]));
            }
            set {
                this["CutLineColorLevel2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public global::System.Drawing.Color CutLineColorLevel3 {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorLevel3"]));
            }
            set {
                this["CutLineColorLevel3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color CutLineColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorPrint"]));
            }
            set {
                this["CutLineColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color CutLineColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["CutLineColorScreen"]));
            }
            set {
                this["CutLineColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color DefectColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["DefectColorPrint"]));
            }
            set {
                this["DefectColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color DefectColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["DefectColorScreen"]));
            }
            set {
                this["DefectColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DefectHatchPrint {
            get {
                return ((int)(this["DefectHatchPrint"]));
            }
            set {
                this["DefectHatchPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DefectHatchScreen {
            get {
                return ((int)(this["DefectHatchScreen"]));
            }
            set {
                this["DefectHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteMergedTasks {
            get {
                return ((bool)(this["DeleteMergedTasks"]));
            }
            set {
                this["DeleteMergedTasks"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color DetailColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["DetailColorPrint"]));
            }
            set {
                this["DetailColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PaleGreen")]
        public global::System.Drawing.Color DetailColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["DetailColorScreen"]));
            }
            set {
                this["DetailColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color DetailContourPrint {
            get {
                return ((global::System.Drawing.Color)(this["DetailContourPrint"]));
            }
            set {
                this["DetailContourPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color DetailContourScreen {
            get {
                return ((global::System.Drawing.Color)(this["DetailContourScreen"]));
            }
            set {
                this["DetailContourScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DetailHatchPrint {
            get {
                return ((int)(this["DetailHatchPrint"]));
            }
            set {
                this["DetailHatchPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DetailHatchScreen {
            get {
                return ((int)(this["DetailHatchScreen"]));
            }
            set {
                this["DetailHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt, style=Bold")]
        public global::System.Drawing.Font DetailNumberFont {
            get {
                return ((global::System.Drawing.Font)(this["DetailNumberFont"]));
            }
            set {
                this["DetailNumberFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 7pt")]
        public global::System.Drawing.Font DetailSizeFont {
            get {
                return ((global::System.Drawing.Font)(this["DetailSizeFont"]));
            }
            set {
                this["DetailSizeFont"] = value;
            }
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
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DrawBaseCorn {
            get {
                return ((bool)(this["DrawBaseCorn"]));
            }
            set {
                this["DrawBaseCorn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DrawDetailContour {
            get {
                return ((bool)(this["DrawDetailContour"]));
            }
            set {
                this["DrawDetailContour"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int EdgeCoveringShema {
            get {
                return ((int)(this["EdgeCoveringShema"]));
            }
            set {
                this["EdgeCoveringShema"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid EdgeMachine {
            get {
                return ((global::System.Guid)(this["EdgeMachine"]));
            }
            set {
                this["EdgeMachine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcelDetailDirectory {
            get {
                return ((string)(this["ExcelDetailDirectory"]));
            }
            set {
                this["ExcelDetailDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportExcelMaterials {
            get {
                return ((bool)(this["ExportExcelMaterials"]));
            }
            set {
                this["ExportExcelMaterials"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".")]
        public char ExportExcelSeparator {
            get {
                return ((char)(this["ExportExcelSeparator"]));
            }
            set {
                this["ExportExcelSeparator"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportShortMaterialName {
            get {
                return ((bool)(this["ExportShortMaterialName"]));
            }
            set {
                this["ExportShortMaterialName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FillEmptyEdges {
            get {
                return ((bool)(this["FillEmptyEdges"]));
            }
            set {
                this["FillEmptyEdges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public uint Filling {
            get {
                return ((uint)(this["Filling"]));
            }
            set {
                this["Filling"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FirstCutIndex {
            get {
                return ((int)(this["FirstCutIndex"]));
            }
            set {
                this["FirstCutIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int FixDepth {
            get {
                return ((int)(this["FixDepth"]));
            }
            set {
                this["FixDepth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GroupDetails {
            get {
                return ((bool)(this["GroupDetails"]));
            }
            set {
                this["GroupDetails"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int GUIAccuracy {
            get {
                return ((int)(this["GUIAccuracy"]));
            }
            set {
                this["GUIAccuracy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ImportCheckBilletSize {
            get {
                return ((bool)(this["ImportCheckBilletSize"]));
            }
            set {
                this["ImportCheckBilletSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public decimal ImportExcelMaterialRow {
            get {
                return ((decimal)(this["ImportExcelMaterialRow"]));
            }
            set {
                this["ImportExcelMaterialRow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ABCDEFGHIJK")]
        public string ImportExcelMaterialString {
            get {
                return ((string)(this["ImportExcelMaterialString"]));
            }
            set {
                this["ImportExcelMaterialString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImportTextDefaults {
            get {
                return ((int)(this["ImportTextDefaults"]));
            }
            set {
                this["ImportTextDefaults"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ABCDEFGHIJK")]
        public string ImportTextMaterialString {
            get {
                return ((string)(this["ImportTextMaterialString"]));
            }
            set {
                this["ImportTextMaterialString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ImportTextSeparator {
            get {
                return ((int)(this["ImportTextSeparator"]));
            }
            set {
                this["ImportTextSeparator"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1;2;3;4;5;6;7;8;9;")]
        public string ImportTextString {
            get {
                return ((string)(this["ImportTextString"]));
            }
            set {
                this["ImportTextString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public decimal ImportTextStringFrom {
            get {
                return ((decimal)(this["ImportTextStringFrom"]));
            }
            set {
                this["ImportTextStringFrom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGreen")]
        public global::System.Drawing.Color InsertCorrectBrush {
            get {
                return ((global::System.Drawing.Color)(this["InsertCorrectBrush"]));
            }
            set {
                this["InsertCorrectBrush"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color InsertCorrectPen {
            get {
                return ((global::System.Drawing.Color)(this["InsertCorrectPen"]));
            }
            set {
                this["InsertCorrectPen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InsertCutHorizontal {
            get {
                return ((bool)(this["InsertCutHorizontal"]));
            }
            set {
                this["InsertCutHorizontal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public global::System.Drawing.Color InsertDefectBrush {
            get {
                return ((global::System.Drawing.Color)(this["InsertDefectBrush"]));
            }
            set {
                this["InsertDefectBrush"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkOrange")]
        public global::System.Drawing.Color InsertDefectPen {
            get {
                return ((global::System.Drawing.Color)(this["InsertDefectPen"]));
            }
            set {
                this["InsertDefectPen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color InsertNonIsotropicPen {
            get {
                return ((global::System.Drawing.Color)(this["InsertNonIsotropicPen"]));
            }
            set {
                this["InsertNonIsotropicPen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightPink")]
        public global::System.Drawing.Color InsertWrongBrush {
            get {
                return ((global::System.Drawing.Color)(this["InsertWrongBrush"]));
            }
            set {
                this["InsertWrongBrush"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color InsertWrongPen {
            get {
                return ((global::System.Drawing.Color)(this["InsertWrongPen"]));
            }
            set {
                this["InsertWrongPen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool JoinDetails {
            get {
                return ((bool)(this["JoinDetails"]));
            }
            set {
                this["JoinDetails"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LabelTemplateScrapFile {
            get {
                return ((string)(this["LabelTemplateScrapFile"]));
            }
            set {
                this["LabelTemplateScrapFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MapDetailsEdges {
            get {
                return ((bool)(this["MapDetailsEdges"]));
            }
            set {
                this["MapDetailsEdges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MapDetailsShowNumber {
            get {
                return ((int)(this["MapDetailsShowNumber"]));
            }
            set {
                this["MapDetailsShowNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font MapLayoutMaterialHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["MapLayoutMaterialHeaderFont"]));
            }
            set {
                this["MapLayoutMaterialHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font MapLayoutMaterialTableFont {
            get {
                return ((global::System.Drawing.Font)(this["MapLayoutMaterialTableFont"]));
            }
            set {
                this["MapLayoutMaterialTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 10pt, style=Bold")]
        public global::System.Drawing.Font MapLayoutMaterialTextFont {
            get {
                return ((global::System.Drawing.Font)(this["MapLayoutMaterialTextFont"]));
            }
            set {
                this["MapLayoutMaterialTextFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MapsViewSplit {
            get {
                return ((bool)(this["MapsViewSplit"]));
            }
            set {
                this["MapsViewSplit"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MarkSelectedDetailsOnMap {
            get {
                return ((bool)(this["MarkSelectedDetailsOnMap"]));
            }
            set {
                this["MarkSelectedDetailsOnMap"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 10pt, style=Bold")]
        public global::System.Drawing.Font MaterialNameFont {
            get {
                return ((global::System.Drawing.Font)(this["MaterialNameFont"]));
            }
            set {
                this["MaterialNameFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt")]
        public global::System.Drawing.Font MaterialSizeFont {
            get {
                return ((global::System.Drawing.Font)(this["MaterialSizeFont"]));
            }
            set {
                this["MaterialSizeFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public uint MaxTurns {
            get {
                return ((uint)(this["MaxTurns"]));
            }
            set {
                this["MaxTurns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSkyBlue")]
        public global::System.Drawing.Color NonIsotropicScreen {
            get {
                return ((global::System.Drawing.Color)(this["NonIsotropicScreen"]));
            }
            set {
                this["NonIsotropicScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OnlyPack {
            get {
                return ((bool)(this["OnlyPack"]));
            }
            set {
                this["OnlyPack"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OptimisationIndex {
            get {
                return ((int)(this["OptimisationIndex"]));
            }
            set {
                this["OptimisationIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OriginalTaskName {
            get {
                return ((bool)(this["OriginalTaskName"]));
            }
            set {
                this["OriginalTaskName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 10pt, style=Bold")]
        public global::System.Drawing.Font OverViewDisplayedMapFont {
            get {
                return ((global::System.Drawing.Font)(this["OverViewDisplayedMapFont"]));
            }
            set {
                this["OverViewDisplayedMapFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 10pt")]
        public global::System.Drawing.Font OverViewMapFont {
            get {
                return ((global::System.Drawing.Font)(this["OverViewMapFont"]));
            }
            set {
                this["OverViewMapFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PageSettings_Label_BottomMargin {
            get {
                return ((int)(this["PageSettings_Label_BottomMargin"]));
            }
            set {
                this["PageSettings_Label_BottomMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PageSettings_Label_Landscape {
            get {
                return ((bool)(this["PageSettings_Label_Landscape"]));
            }
            set {
                this["PageSettings_Label_Landscape"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PageSettings_Label_LeftMargin {
            get {
                return ((int)(this["PageSettings_Label_LeftMargin"]));
            }
            set {
                this["PageSettings_Label_LeftMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PageSettings_Label_RightMargin {
            get {
                return ((int)(this["PageSettings_Label_RightMargin"]));
            }
            set {
                this["PageSettings_Label_RightMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PageSettings_Label_TopMargin {
            get {
                return ((int)(this["PageSettings_Label_TopMargin"]));
            }
            set {
                this["PageSettings_Label_TopMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int PageSettings_Report_BottomMargin {
            get {
                return ((int)(this["PageSettings_Report_BottomMargin"]));
            }
            set {
                this["PageSettings_Report_BottomMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PageSettings_Report_Landscape {
            get {
                return ((bool)(this["PageSettings_Report_Landscape"]));
            }
            set {
                this["PageSettings_Report_Landscape"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int PageSettings_Report_LeftMargin {
            get {
                return ((int)(this["PageSettings_Report_LeftMargin"]));
            }
            set {
                this["PageSettings_Report_LeftMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int PageSettings_Report_RightMargin {
            get {
                return ((int)(this["PageSettings_Report_RightMargin"]));
            }
            set {
                this["PageSettings_Report_RightMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int PageSettings_Report_TopMargin {
            get {
                return ((int)(this["PageSettings_Report_TopMargin"]));
            }
            set {
                this["PageSettings_Report_TopMargin"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintAsScreen {
            get {
                return ((bool)(this["PrintAsScreen"]));
            }
            set {
                this["PrintAsScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintDetailsLayout {
            get {
                return ((bool)(this["PrintDetailsLayout"]));
            }
            set {
                this["PrintDetailsLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintDetailsReports {
            get {
                return ((bool)(this["PrintDetailsReports"]));
            }
            set {
                this["PrintDetailsReports"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintEdgesReport {
            get {
                return ((bool)(this["PrintEdgesReport"]));
            }
            set {
                this["PrintEdgesReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintLabels {
            get {
                return ((bool)(this["PrintLabels"]));
            }
            set {
                this["PrintLabels"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutArea {
            get {
                return ((bool)(this["PrintLayoutArea"]));
            }
            set {
                this["PrintLayoutArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutArticle {
            get {
                return ((bool)(this["PrintLayoutArticle"]));
            }
            set {
                this["PrintLayoutArticle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutComment {
            get {
                return ((bool)(this["PrintLayoutComment"]));
            }
            set {
                this["PrintLayoutComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutDetails {
            get {
                return ((bool)(this["PrintLayoutDetails"]));
            }
            set {
                this["PrintLayoutDetails"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutEdges {
            get {
                return ((bool)(this["PrintLayoutEdges"]));
            }
            set {
                this["PrintLayoutEdges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutEdgeSign {
            get {
                return ((bool)(this["PrintLayoutEdgeSign"]));
            }
            set {
                this["PrintLayoutEdgeSign"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutMaterial {
            get {
                return ((bool)(this["PrintLayoutMaterial"]));
            }
            set {
                this["PrintLayoutMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutName {
            get {
                return ((bool)(this["PrintLayoutName"]));
            }
            set {
                this["PrintLayoutName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutProduct {
            get {
                return ((bool)(this["PrintLayoutProduct"]));
            }
            set {
                this["PrintLayoutProduct"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutQuantity {
            get {
                return ((bool)(this["PrintLayoutQuantity"]));
            }
            set {
                this["PrintLayoutQuantity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLayoutWeight {
            get {
                return ((bool)(this["PrintLayoutWeight"]));
            }
            set {
                this["PrintLayoutWeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintLinesInTables {
            get {
                return ((bool)(this["PrintLinesInTables"]));
            }
            set {
                this["PrintLinesInTables"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayout {
            get {
                return ((bool)(this["PrintMapLayout"]));
            }
            set {
                this["PrintMapLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutBarcode {
            get {
                return ((bool)(this["PrintMapLayoutBarcode"]));
            }
            set {
                this["PrintMapLayoutBarcode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutCuts {
            get {
                return ((bool)(this["PrintMapLayoutCuts"]));
            }
            set {
                this["PrintMapLayoutCuts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetails {
            get {
                return ((bool)(this["PrintMapLayoutDetails"]));
            }
            set {
                this["PrintMapLayoutDetails"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsCode {
            get {
                return ((bool)(this["PrintMapLayoutDetailsCode"]));
            }
            set {
                this["PrintMapLayoutDetailsCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsComment {
            get {
                return ((bool)(this["PrintMapLayoutDetailsComment"]));
            }
            set {
                this["PrintMapLayoutDetailsComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsEdge {
            get {
                return ((bool)(this["PrintMapLayoutDetailsEdge"]));
            }
            set {
                this["PrintMapLayoutDetailsEdge"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsName {
            get {
                return ((bool)(this["PrintMapLayoutDetailsName"]));
            }
            set {
                this["PrintMapLayoutDetailsName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsQuantity {
            get {
                return ((bool)(this["PrintMapLayoutDetailsQuantity"]));
            }
            set {
                this["PrintMapLayoutDetailsQuantity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutDetailsSize {
            get {
                return ((bool)(this["PrintMapLayoutDetailsSize"]));
            }
            set {
                this["PrintMapLayoutDetailsSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutEdgesSign {
            get {
                return ((bool)(this["PrintMapLayoutEdgesSign"]));
            }
            set {
                this["PrintMapLayoutEdgesSign"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutMaterial {
            get {
                return ((bool)(this["PrintMapLayoutMaterial"]));
            }
            set {
                this["PrintMapLayoutMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintMapLayoutMaterialShortName {
            get {
                return ((bool)(this["PrintMapLayoutMaterialShortName"]));
            }
            set {
                this["PrintMapLayoutMaterialShortName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutMaterialSize {
            get {
                return ((bool)(this["PrintMapLayoutMaterialSize"]));
            }
            set {
                this["PrintMapLayoutMaterialSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutNumber {
            get {
                return ((bool)(this["PrintMapLayoutNumber"]));
            }
            set {
                this["PrintMapLayoutNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutQuantity {
            get {
                return ((bool)(this["PrintMapLayoutQuantity"]));
            }
            set {
                this["PrintMapLayoutQuantity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutScraps {
            get {
                return ((bool)(this["PrintMapLayoutScraps"]));
            }
            set {
                this["PrintMapLayoutScraps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapLayoutStandard {
            get {
                return ((bool)(this["PrintMapLayoutStandard"]));
            }
            set {
                this["PrintMapLayoutStandard"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsCuts {
            get {
                return ((bool)(this["PrintMapsCuts"]));
            }
            set {
                this["PrintMapsCuts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsCutString {
            get {
                return ((bool)(this["PrintMapsCutString"]));
            }
            set {
                this["PrintMapsCutString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsDetails {
            get {
                return ((bool)(this["PrintMapsDetails"]));
            }
            set {
                this["PrintMapsDetails"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsMaterial {
            get {
                return ((bool)(this["PrintMapsMaterial"]));
            }
            set {
                this["PrintMapsMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsReport {
            get {
                return ((bool)(this["PrintMapsReport"]));
            }
            set {
                this["PrintMapsReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsScraps {
            get {
                return ((bool)(this["PrintMapsScraps"]));
            }
            set {
                this["PrintMapsScraps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsTicketParam {
            get {
                return ((bool)(this["PrintMapsTicketParam"]));
            }
            set {
                this["PrintMapsTicketParam"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsTickets {
            get {
                return ((bool)(this["PrintMapsTickets"]));
            }
            set {
                this["PrintMapsTickets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintMapsUsing {
            get {
                return ((bool)(this["PrintMapsUsing"]));
            }
            set {
                this["PrintMapsUsing"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReport {
            get {
                return ((bool)(this["PrintReport"]));
            }
            set {
                this["PrintReport"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailArticle {
            get {
                return ((bool)(this["PrintReportDetailArticle"]));
            }
            set {
                this["PrintReportDetailArticle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailComment {
            get {
                return ((bool)(this["PrintReportDetailComment"]));
            }
            set {
                this["PrintReportDetailComment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailDetail {
            get {
                return ((bool)(this["PrintReportDetailDetail"]));
            }
            set {
                this["PrintReportDetailDetail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailEdges {
            get {
                return ((bool)(this["PrintReportDetailEdges"]));
            }
            set {
                this["PrintReportDetailEdges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintReportDetailEdgeShortName {
            get {
                return ((bool)(this["PrintReportDetailEdgeShortName"]));
            }
            set {
                this["PrintReportDetailEdgeShortName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintReportDetailEdgeString {
            get {
                return ((bool)(this["PrintReportDetailEdgeString"]));
            }
            set {
                this["PrintReportDetailEdgeString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailMaps {
            get {
                return ((bool)(this["PrintReportDetailMaps"]));
            }
            set {
                this["PrintReportDetailMaps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailMaterial {
            get {
                return ((bool)(this["PrintReportDetailMaterial"]));
            }
            set {
                this["PrintReportDetailMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailName {
            get {
                return ((bool)(this["PrintReportDetailName"]));
            }
            set {
                this["PrintReportDetailName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailProduct {
            get {
                return ((bool)(this["PrintReportDetailProduct"]));
            }
            set {
                this["PrintReportDetailProduct"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailQuantity {
            get {
                return ((bool)(this["PrintReportDetailQuantity"]));
            }
            set {
                this["PrintReportDetailQuantity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailSquare {
            get {
                return ((bool)(this["PrintReportDetailSquare"]));
            }
            set {
                this["PrintReportDetailSquare"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailTask {
            get {
                return ((bool)(this["PrintReportDetailTask"]));
            }
            set {
                this["PrintReportDetailTask"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintReportDetailWeight {
            get {
                return ((bool)(this["PrintReportDetailWeight"]));
            }
            set {
                this["PrintReportDetailWeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintScrapsLabels {
            get {
                return ((bool)(this["PrintScrapsLabels"]));
            }
            set {
                this["PrintScrapsLabels"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintScrapsReportArea {
            get {
                return ((bool)(this["PrintScrapsReportArea"]));
            }
            set {
                this["PrintScrapsReportArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintScrapsReportQuantity {
            get {
                return ((bool)(this["PrintScrapsReportQuantity"]));
            }
            set {
                this["PrintScrapsReportQuantity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintScrapsReports {
            get {
                return ((bool)(this["PrintScrapsReports"]));
            }
            set {
                this["PrintScrapsReports"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintScrapsReportSize {
            get {
                return ((bool)(this["PrintScrapsReportSize"]));
            }
            set {
                this["PrintScrapsReportSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintScrapsReportWeight {
            get {
                return ((bool)(this["PrintScrapsReportWeight"]));
            }
            set {
                this["PrintScrapsReportWeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProgramLanguage {
            get {
                return ((string)(this["ProgramLanguage"]));
            }
            set {
                this["ProgramLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportCommonAccepted {
            get {
                return ((string)(this["ReportCommonAccepted"]));
            }
            set {
                this["ReportCommonAccepted"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonAcceptedToday {
            get {
                return ((bool)(this["ReportCommonAcceptedToday"]));
            }
            set {
                this["ReportCommonAcceptedToday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonEdges {
            get {
                return ((bool)(this["ReportCommonEdges"]));
            }
            set {
                this["ReportCommonEdges"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialCuts {
            get {
                return ((bool)(this["ReportCommonMaterialCuts"]));
            }
            set {
                this["ReportCommonMaterialCuts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialName {
            get {
                return ((bool)(this["ReportCommonMaterialName"]));
            }
            set {
                this["ReportCommonMaterialName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialResult {
            get {
                return ((bool)(this["ReportCommonMaterialResult"]));
            }
            set {
                this["ReportCommonMaterialResult"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportCommonMaterialShortName {
            get {
                return ((bool)(this["ReportCommonMaterialShortName"]));
            }
            set {
                this["ReportCommonMaterialShortName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialSize {
            get {
                return ((bool)(this["ReportCommonMaterialSize"]));
            }
            set {
                this["ReportCommonMaterialSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialTablePrint {
            get {
                return ((bool)(this["ReportCommonMaterialTablePrint"]));
            }
            set {
                this["ReportCommonMaterialTablePrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialUsage {
            get {
                return ((bool)(this["ReportCommonMaterialUsage"]));
            }
            set {
                this["ReportCommonMaterialUsage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonMaterialUsed {
            get {
                return ((bool)(this["ReportCommonMaterialUsed"]));
            }
            set {
                this["ReportCommonMaterialUsed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportCommonPerform {
            get {
                return ((string)(this["ReportCommonPerform"]));
            }
            set {
                this["ReportCommonPerform"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonPerformToday {
            get {
                return ((bool)(this["ReportCommonPerformToday"]));
            }
            set {
                this["ReportCommonPerformToday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonPrint {
            get {
                return ((bool)(this["ReportCommonPrint"]));
            }
            set {
                this["ReportCommonPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReportCommonVerify {
            get {
                return ((string)(this["ReportCommonVerify"]));
            }
            set {
                this["ReportCommonVerify"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportCommonVerifyToday {
            get {
                return ((bool)(this["ReportCommonVerifyToday"]));
            }
            set {
                this["ReportCommonVerifyToday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportDetailEdgeSigns {
            get {
                return ((bool)(this["ReportDetailEdgeSigns"]));
            }
            set {
                this["ReportDetailEdgeSigns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportDetailsHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportDetailsHeaderFont"]));
            }
            set {
                this["ReportDetailsHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportDetailsLayoutHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportDetailsLayoutHeaderFont"]));
            }
            set {
                this["ReportDetailsLayoutHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportDetailsLayoutTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportDetailsLayoutTableFont"]));
            }
            set {
                this["ReportDetailsLayoutTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportDetailsTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportDetailsTableFont"]));
            }
            set {
                this["ReportDetailsTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportEdgeHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportEdgeHeaderFont"]));
            }
            set {
                this["ReportEdgeHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportEdgeMaterialShortName {
            get {
                return ((bool)(this["ReportEdgeMaterialShortName"]));
            }
            set {
                this["ReportEdgeMaterialShortName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportEdgeTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportEdgeTableFont"]));
            }
            set {
                this["ReportEdgeTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 14pt, style=Bold")]
        public global::System.Drawing.Font ReportHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportHeaderFont"]));
            }
            set {
                this["ReportHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportMapsHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportMapsHeaderFont"]));
            }
            set {
                this["ReportMapsHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportMapsTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportMapsTableFont"]));
            }
            set {
                this["ReportMapsTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportMaterialHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportMaterialHeaderFont"]));
            }
            set {
                this["ReportMaterialHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportMaterialTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportMaterialTableFont"]));
            }
            set {
                this["ReportMaterialTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 9pt, style=Bold")]
        public global::System.Drawing.Font ReportScrapHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportScrapHeaderFont"]));
            }
            set {
                this["ReportScrapHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ReportScrapTableFont {
            get {
                return ((global::System.Drawing.Font)(this["ReportScrapTableFont"]));
            }
            set {
                this["ReportScrapTableFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DimGray")]
        public global::System.Drawing.Color SawcutScreen {
            get {
                return ((global::System.Drawing.Color)(this["SawcutScreen"]));
            }
            set {
                this["SawcutScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00000000-0000-0000-0000-000000000000")]
        public global::System.Guid SawMachine {
            get {
                return ((global::System.Guid)(this["SawMachine"]));
            }
            set {
                this["SawMachine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gainsboro")]
        public global::System.Drawing.Color ScrapColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["ScrapColorPrint"]));
            }
            set {
                this["ScrapColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Khaki")]
        public global::System.Drawing.Color ScrapColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["ScrapColorScreen"]));
            }
            set {
                this["ScrapColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScrapHatchPrint {
            get {
                return ((int)(this["ScrapHatchPrint"]));
            }
            set {
                this["ScrapHatchPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScrapHatchScreen {
            get {
                return ((int)(this["ScrapHatchScreen"]));
            }
            set {
                this["ScrapHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font ScrapNumberFont {
            get {
                return ((global::System.Drawing.Font)(this["ScrapNumberFont"]));
            }
            set {
                this["ScrapNumberFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 7pt")]
        public global::System.Drawing.Font ScrapSizeFont {
            get {
                return ((global::System.Drawing.Font)(this["ScrapSizeFont"]));
            }
            set {
                this["ScrapSizeFont"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public uint SheetInPackage {
            get {
                return ((uint)(this["SheetInPackage"]));
            }
            set {
                this["SheetInPackage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShortNamesMaterial {
            get {
                return ((bool)(this["ShortNamesMaterial"]));
            }
            set {
                this["ShortNamesMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 6pt")]
        public global::System.Drawing.Font SmallTicketFont {
            get {
                return ((global::System.Drawing.Font)(this["SmallTicketFont"]));
            }
            set {
                this["SmallTicketFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int SortingBillets {
            get {
                return ((int)(this["SortingBillets"]));
            }
            set {
                this["SortingBillets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int SortingMaps {
            get {
                return ((int)(this["SortingMaps"]));
            }
            set {
                this["SortingMaps"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SortTasksByDay {
            get {
                return ((bool)(this["SortTasksByDay"]));
            }
            set {
                this["SortTasksByDay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        public int SplitterDistance {
            get {
                return ((int)(this["SplitterDistance"]));
            }
            set {
                this["SplitterDistance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StipeMode {
            get {
                return ((bool)(this["StipeMode"]));
            }
            set {
                this["StipeMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font TableContentFont {
            get {
                return ((global::System.Drawing.Font)(this["TableContentFont"]));
            }
            set {
                this["TableContentFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt, style=Bold")]
        public global::System.Drawing.Font TableHeaderFont {
            get {
                return ((global::System.Drawing.Font)(this["TableHeaderFont"]));
            }
            set {
                this["TableHeaderFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TaskSortNormal {
            get {
                return ((bool)(this["TaskSortNormal"]));
            }
            set {
                this["TaskSortNormal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextImportMaterial {
            get {
                return ((bool)(this["TextImportMaterial"]));
            }
            set {
                this["TextImportMaterial"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextSetFilenameAddNumber {
            get {
                return ((bool)(this["TextSetFilenameAddNumber"]));
            }
            set {
                this["TextSetFilenameAddNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TextSetFilenameAsTaskName {
            get {
                return ((bool)(this["TextSetFilenameAsTaskName"]));
            }
            set {
                this["TextSetFilenameAsTaskName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 8pt")]
        public global::System.Drawing.Font TicketFont {
            get {
                return ((global::System.Drawing.Font)(this["TicketFont"]));
            }
            set {
                this["TicketFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 12pt, style=Bold")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TxtDirectory {
            get {
                return ((string)(this["TxtDirectory"]));
            }
            set {
                this["TxtDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnderlineUpDown {
            get {
                return ((bool)(this["UnderlineUpDown"]));
            }
            set {
                this["UnderlineUpDown"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Version {
            get {
                return ((int)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ViewCutLevels {
            get {
                return ((bool)(this["ViewCutLevels"]));
            }
            set {
                this["ViewCutLevels"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color WaneColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["WaneColorPrint"]));
            }
            set {
                this["WaneColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkGray")]
        public global::System.Drawing.Color WaneColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["WaneColorScreen"]));
            }
            set {
                this["WaneColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WaneHatchPrint {
            get {
                return ((int)(this["WaneHatchPrint"]));
            }
            set {
                this["WaneHatchPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WaneHatchScreen {
            get {
                return ((int)(this["WaneHatchScreen"]));
            }
            set {
                this["WaneHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arial, 7pt")]
        public global::System.Drawing.Font WaneSizeFont {
            get {
                return ((global::System.Drawing.Font)(this["WaneSizeFont"]));
            }
            set {
                this["WaneSizeFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color WasteColorPrint {
            get {
                return ((global::System.Drawing.Color)(this["WasteColorPrint"]));
            }
            set {
                this["WasteColorPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color WasteColorScreen {
            get {
                return ((global::System.Drawing.Color)(this["WasteColorScreen"]));
            }
            set {
                this["WasteColorScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WasteHatchPrint {
            get {
                return ((int)(this["WasteHatchPrint"]));
            }
            set {
                this["WasteHatchPrint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WasteHatchScreen {
            get {
                return ((int)(this["WasteHatchScreen"]));
            }
            set {
                this["WasteHatchScreen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XMLSetFilenameAddNumber {
            get {
                return ((bool)(this["XMLSetFilenameAddNumber"]));
            }
            set {
                this["XMLSetFilenameAddNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool XMLSetFilenameAsTaskName {
            get {
                return ((bool)(this["XMLSetFilenameAsTaskName"]));
            }
            set {
                this["XMLSetFilenameAsTaskName"] = value;
            }
        }
    }
}
