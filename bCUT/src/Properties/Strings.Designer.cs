namespace CyteRel.bCUT.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CyteRel.bCUT.Properties.Strings", typeof(Strings).Assembly);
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
        
        internal static string AbsentMaterial {
            get {
                return ResourceManager.GetString("AbsentMaterial", resourceCulture);
            }
        }
        
        internal static string AddBlock {
            get {
                return ResourceManager.GetString("AddBlock", resourceCulture);
            }
        }
        
        internal static string AddDetail {
            get {
                return ResourceManager.GetString("AddDetail", resourceCulture);
            }
        }
        
        internal static string AddOperation {
            get {
                return ResourceManager.GetString("AddOperation", resourceCulture);
            }
        }
        
        internal static string Allowance {
            get {
                return ResourceManager.GetString("Allowance", resourceCulture);
            }
        }
        
        internal static string AllQuantity {
            get {
                return ResourceManager.GetString("AllQuantity", resourceCulture);
            }
        }
        
        internal static string AltendorfRestriction {
            get {
                return ResourceManager.GetString("AltendorfRestriction", resourceCulture);
            }
        }
        
        internal static string ApplyToAllOperations {
            get {
                return ResourceManager.GetString("ApplyToAllOperations", resourceCulture);
            }
        }
        
        internal static string CaseSensitive {
            get {
                return ResourceManager.GetString("CaseSensitive", resourceCulture);
            }
        }
        
        internal static string ClearMap {
            get {
                return ResourceManager.GetString("ClearMap", resourceCulture);
            }
        }
        
        internal static string CodesContainUnacceptable {
            get {
                return ResourceManager.GetString("CodesContainUnacceptable", resourceCulture);
            }
        }
        
        internal static string Complect {
            get {
                return ResourceManager.GetString("Complect", resourceCulture);
            }
        }
        
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteOperation {
            get {
                return ResourceManager.GetString("ConfirmDeleteOperation", resourceCulture);
            }
        }
        
        internal static string ConfirmSawingTask {
            get {
                return ResourceManager.GetString("ConfirmSawingTask", resourceCulture);
            }
        }
        
        internal static string ContinueWithTransliteration {
            get {
                return ResourceManager.GetString("ContinueWithTransliteration", resourceCulture);
            }
        }
        
        internal static string CopyImage {
            get {
                return ResourceManager.GetString("CopyImage", resourceCulture);
            }
        }
        
        internal static string CreateLabels {
            get {
                return ResourceManager.GetString("CreateLabels", resourceCulture);
            }
        }
        
        internal static string CreatePrograms {
            get {
                return ResourceManager.GetString("CreatePrograms", resourceCulture);
            }
        }
        
        internal static string CustomMaterial {
            get {
                return ResourceManager.GetString("CustomMaterial", resourceCulture);
            }
        }
        
        internal static string CustomMaterialString {
            get {
                return ResourceManager.GetString("CustomMaterialString", resourceCulture);
            }
        }
        
        internal static string CutAltendorf {
            get {
                return ResourceManager.GetString("CutAltendorf", resourceCulture);
            }
        }
        
        internal static string CutDetail {
            get {
                return ResourceManager.GetString("CutDetail", resourceCulture);
            }
        }
        
        internal static string CutHolzma {
            get {
                return ResourceManager.GetString("CutHolzma", resourceCulture);
            }
        }
        
        internal static string CutNonThrough {
            get {
                return ResourceManager.GetString("CutNonThrough", resourceCulture);
            }
        }
        
        internal static string CutRightDown {
            get {
                return ResourceManager.GetString("CutRightDown", resourceCulture);
            }
        }
        
        internal static string CutsAmountString {
            get {
                return ResourceManager.GetString("CutsAmountString", resourceCulture);
            }
        }
        
        internal static string CutSettings {
            get {
                return ResourceManager.GetString("CutSettings", resourceCulture);
            }
        }
        
        internal static string CutStandard {
            get {
                return ResourceManager.GetString("CutStandard", resourceCulture);
            }
        }
        
        internal static string CutThrough {
            get {
                return ResourceManager.GetString("CutThrough", resourceCulture);
            }
        }
        
        internal static string CuttingTasksString {
            get {
                return ResourceManager.GetString("CuttingTasksString", resourceCulture);
            }
        }
        
        internal static string DabaseConnectionFailed {
            get {
                return ResourceManager.GetString("DabaseConnectionFailed", resourceCulture);
            }
        }
        
        internal static string DatabaseChecking {
            get {
                return ResourceManager.GetString("DatabaseChecking", resourceCulture);
            }
        }
        
        internal static string DateString {
            get {
                return ResourceManager.GetString("DateString", resourceCulture);
            }
        }
        
        internal static string DefaultMaterialName {
            get {
                return ResourceManager.GetString("DefaultMaterialName", resourceCulture);
            }
        }
        
        internal static string DeleteLayout {
            get {
                return ResourceManager.GetString("DeleteLayout", resourceCulture);
            }
        }
        
        internal static string DeleteMaps {
            get {
                return ResourceManager.GetString("DeleteMaps", resourceCulture);
            }
        }
        
        internal static string DeleteNotComplectDetails {
            get {
                return ResourceManager.GetString("DeleteNotComplectDetails", resourceCulture);
            }
        }
        
        internal static string DeleteOperation {
            get {
                return ResourceManager.GetString("DeleteOperation", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedTasks {
            get {
                return ResourceManager.GetString("DeleteSelectedTasks", resourceCulture);
            }
        }
        
        internal static string DeleteTask {
            get {
                return ResourceManager.GetString("DeleteTask", resourceCulture);
            }
        }
        
        internal static string DeleteTasksFolder {
            get {
                return ResourceManager.GetString("DeleteTasksFolder", resourceCulture);
            }
        }
        
        internal static string DeleteTasksFormat {
            get {
                return ResourceManager.GetString("DeleteTasksFormat", resourceCulture);
            }
        }
        
        internal static string Demo {
            get {
                return ResourceManager.GetString("Demo", resourceCulture);
            }
        }
        
        internal static string DemoVersionNetRestriction {
            get {
                return ResourceManager.GetString("DemoVersionNetRestriction", resourceCulture);
            }
        }
        
        internal static string DemoVersionRestriction {
            get {
                return ResourceManager.GetString("DemoVersionRestriction", resourceCulture);
            }
        }
        
        internal static string detailHeaderCode {
            get {
                return ResourceManager.GetString("detailHeaderCode", resourceCulture);
            }
        }
        
        internal static string DetailHeaderComment {
            get {
                return ResourceManager.GetString("DetailHeaderComment", resourceCulture);
            }
        }
        
        internal static string detailHeaderName {
            get {
                return ResourceManager.GetString("detailHeaderName", resourceCulture);
            }
        }
        
        internal static string detailHeaderNumber {
            get {
                return ResourceManager.GetString("detailHeaderNumber", resourceCulture);
            }
        }
        
        internal static string detailHeaderQuantity {
            get {
                return ResourceManager.GetString("detailHeaderQuantity", resourceCulture);
            }
        }
        
        internal static string detailHeaderSizes {
            get {
                return ResourceManager.GetString("detailHeaderSizes", resourceCulture);
            }
        }
        
        internal static string DetailMerge {
            get {
                return ResourceManager.GetString("DetailMerge", resourceCulture);
            }
        }
        
        internal static string DetailReport {
            get {
                return ResourceManager.GetString("DetailReport", resourceCulture);
            }
        }
        
        internal static string DetailsPerMapString {
            get {
                return ResourceManager.GetString("DetailsPerMapString", resourceCulture);
            }
        }
        
        internal static string DetailsSummary {
            get {
                return ResourceManager.GetString("DetailsSummary", resourceCulture);
            }
        }
        
        internal static string DimBilletLessScrap {
            get {
                return ResourceManager.GetString("DimBilletLessScrap", resourceCulture);
            }
        }
        
        internal static string DivisionByZeroError {
            get {
                return ResourceManager.GetString("DivisionByZeroError", resourceCulture);
            }
        }
        
        internal static string DoubleFormatError {
            get {
                return ResourceManager.GetString("DoubleFormatError", resourceCulture);
            }
        }
        
        internal static string EdgeMedium {
            get {
                return ResourceManager.GetString("EdgeMedium", resourceCulture);
            }
        }
        
        internal static string EdgeNone {
            get {
                return ResourceManager.GetString("EdgeNone", resourceCulture);
            }
        }
        
        internal static string Edges {
            get {
                return ResourceManager.GetString("Edges", resourceCulture);
            }
        }
        
        internal static string EdgeThick {
            get {
                return ResourceManager.GetString("EdgeThick", resourceCulture);
            }
        }
        
        internal static string EdgeThin {
            get {
                return ResourceManager.GetString("EdgeThin", resourceCulture);
            }
        }
        
        internal static string EmptyMaterial {
            get {
                return ResourceManager.GetString("EmptyMaterial", resourceCulture);
            }
        }
        
        internal static string EmptyRegimes {
            get {
                return ResourceManager.GetString("EmptyRegimes", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Error_BigBillet {
            get {
                return ResourceManager.GetString("Error_BigBillet", resourceCulture);
            }
        }
        
        internal static string Error_DatabaseConnectionFailed {
            get {
                return ResourceManager.GetString("Error_DatabaseConnectionFailed", resourceCulture);
            }
        }
        
        internal static string Error_EmptyDetailList {
            get {
                return ResourceManager.GetString("Error_EmptyDetailList", resourceCulture);
            }
        }
        
        internal static string Error_EmptyLength {
            get {
                return ResourceManager.GetString("Error_EmptyLength", resourceCulture);
            }
        }
        
        internal static string Error_EmptyMaterialName {
            get {
                return ResourceManager.GetString("Error_EmptyMaterialName", resourceCulture);
            }
        }
        
        internal static string Error_EmptySet {
            get {
                return ResourceManager.GetString("Error_EmptySet", resourceCulture);
            }
        }
        
        internal static string Error_EmptyTask {
            get {
                return ResourceManager.GetString("Error_EmptyTask", resourceCulture);
            }
        }
        
        internal static string Error_EmptyText {
            get {
                return ResourceManager.GetString("Error_EmptyText", resourceCulture);
            }
        }
        
        internal static string Error_EmptyTickets {
            get {
                return ResourceManager.GetString("Error_EmptyTickets", resourceCulture);
            }
        }
        
        internal static string Error_EmptyWidth {
            get {
                return ResourceManager.GetString("Error_EmptyWidth", resourceCulture);
            }
        }
        
        internal static string Error_InvalidDetailSize {
            get {
                return ResourceManager.GetString("Error_InvalidDetailSize", resourceCulture);
            }
        }
        
        internal static string Error_InvalidEdgeEncoding {
            get {
                return ResourceManager.GetString("Error_InvalidEdgeEncoding", resourceCulture);
            }
        }
        
        internal static string Error_InvalidEdgeWidth {
            get {
                return ResourceManager.GetString("Error_InvalidEdgeWidth", resourceCulture);
            }
        }
        
        internal static string Error_InvalidMaterialSize {
            get {
                return ResourceManager.GetString("Error_InvalidMaterialSize", resourceCulture);
            }
        }
        
        internal static string Error_InvalidNumberFormat {
            get {
                return ResourceManager.GetString("Error_InvalidNumberFormat", resourceCulture);
            }
        }
        
        internal static string Error_LibraryInitialization {
            get {
                return ResourceManager.GetString("Error_LibraryInitialization", resourceCulture);
            }
        }
        
        internal static string Error_LongerThanBillet {
            get {
                return ResourceManager.GetString("Error_LongerThanBillet", resourceCulture);
            }
        }
        
        internal static string Error_LongerThanMachineCut {
            get {
                return ResourceManager.GetString("Error_LongerThanMachineCut", resourceCulture);
            }
        }
        
        internal static string Error_MaximumLength {
            get {
                return ResourceManager.GetString("Error_MaximumLength", resourceCulture);
            }
        }
        
        internal static string Error_NegativeLength {
            get {
                return ResourceManager.GetString("Error_NegativeLength", resourceCulture);
            }
        }
        
        internal static string Error_NoEdgeCovering {
            get {
                return ResourceManager.GetString("Error_NoEdgeCovering", resourceCulture);
            }
        }
        
        internal static string Error_NoPanelSaw {
            get {
                return ResourceManager.GetString("Error_NoPanelSaw", resourceCulture);
            }
        }
        
        internal static string Error_NotANumber {
            get {
                return ResourceManager.GetString("Error_NotANumber", resourceCulture);
            }
        }
        
        internal static string Error_NotCompareDetails {
            get {
                return ResourceManager.GetString("Error_NotCompareDetails", resourceCulture);
            }
        }
        
        internal static string Error_NotDiapazon {
            get {
                return ResourceManager.GetString("Error_NotDiapazon", resourceCulture);
            }
        }
        
        internal static string Error_NumberOverflow {
            get {
                return ResourceManager.GetString("Error_NumberOverflow", resourceCulture);
            }
        }
        
        internal static string Error_Optimization {
            get {
                return ResourceManager.GetString("Error_Optimization", resourceCulture);
            }
        }
        
        internal static string Error_PrintingFailed {
            get {
                return ResourceManager.GetString("Error_PrintingFailed", resourceCulture);
            }
        }
        
        internal static string Error_ShorterThanMachineCut {
            get {
                return ResourceManager.GetString("Error_ShorterThanMachineCut", resourceCulture);
            }
        }
        
        internal static string Error_UnplacedDetails {
            get {
                return ResourceManager.GetString("Error_UnplacedDetails", resourceCulture);
            }
        }
        
        internal static string Error_ValueOutOfRangeL1R1 {
            get {
                return ResourceManager.GetString("Error_ValueOutOfRangeL1R1", resourceCulture);
            }
        }
        
        internal static string EVI_L1R1 {
            get {
                return ResourceManager.GetString("EVI_L1R1", resourceCulture);
            }
        }
        
        internal static string ExcelDialogFilter {
            get {
                return ResourceManager.GetString("ExcelDialogFilter", resourceCulture);
            }
        }
        
        internal static string ExcelEmbeddedName {
            get {
                return ResourceManager.GetString("ExcelEmbeddedName", resourceCulture);
            }
        }
        
        internal static string ExcelLabelCanRotate {
            get {
                return ResourceManager.GetString("ExcelLabelCanRotate", resourceCulture);
            }
        }
        
        internal static string ExcelLabelCode {
            get {
                return ResourceManager.GetString("ExcelLabelCode", resourceCulture);
            }
        }
        
        internal static string ExcelLabelComment {
            get {
                return ResourceManager.GetString("ExcelLabelComment", resourceCulture);
            }
        }
        
        internal static string ExcelLabelCount {
            get {
                return ResourceManager.GetString("ExcelLabelCount", resourceCulture);
            }
        }
        
        internal static string ExcelLabelEdge {
            get {
                return ResourceManager.GetString("ExcelLabelEdge", resourceCulture);
            }
        }
        
        internal static string ExcelLabelLenght {
            get {
                return ResourceManager.GetString("ExcelLabelLenght", resourceCulture);
            }
        }
        
        internal static string ExcelLabelLenghtCut {
            get {
                return ResourceManager.GetString("ExcelLabelLenghtCut", resourceCulture);
            }
        }
        
        internal static string ExcelLabelName {
            get {
                return ResourceManager.GetString("ExcelLabelName", resourceCulture);
            }
        }
        
        internal static string ExcelLabelNumber {
            get {
                return ResourceManager.GetString("ExcelLabelNumber", resourceCulture);
            }
        }
        
        internal static string ExcelLabelWidth {
            get {
                return ResourceManager.GetString("ExcelLabelWidth", resourceCulture);
            }
        }
        
        internal static string ExcelLabelWidthCut {
            get {
                return ResourceManager.GetString("ExcelLabelWidthCut", resourceCulture);
            }
        }
        
        internal static string FailedToLoadTask {
            get {
                return ResourceManager.GetString("FailedToLoadTask", resourceCulture);
            }
        }
        
        internal static string FailedToSaveTask {
            get {
                return ResourceManager.GetString("FailedToSaveTask", resourceCulture);
            }
        }
        
        internal static string File_CuttingJob {
            get {
                return ResourceManager.GetString("File_CuttingJob", resourceCulture);
            }
        }
        
        internal static string FileReadError {
            get {
                return ResourceManager.GetString("FileReadError", resourceCulture);
            }
        }
        
        internal static string FileWriteError {
            get {
                return ResourceManager.GetString("FileWriteError", resourceCulture);
            }
        }
        
        internal static string IDS_EMPTY_STRING {
            get {
                return ResourceManager.GetString("IDS_EMPTY_STRING", resourceCulture);
            }
        }
        
        internal static string IDS_ERROR {
            get {
                return ResourceManager.GetString("IDS_ERROR", resourceCulture);
            }
        }
        
        internal static string IDS_NEW_NAME {
            get {
                return ResourceManager.GetString("IDS_NEW_NAME", resourceCulture);
            }
        }
        
        internal static string IgnoreCase {
            get {
                return ResourceManager.GetString("IgnoreCase", resourceCulture);
            }
        }
        
        internal static string InvalidBilletSize {
            get {
                return ResourceManager.GetString("InvalidBilletSize", resourceCulture);
            }
        }
        
        internal static string InvalidCuttingTtask {
            get {
                return ResourceManager.GetString("InvalidCuttingTtask", resourceCulture);
            }
        }
        
        internal static string InvalidExpressionError {
            get {
                return ResourceManager.GetString("InvalidExpressionError", resourceCulture);
            }
        }
        
        internal static string InvalidWaneValue {
            get {
                return ResourceManager.GetString("InvalidWaneValue", resourceCulture);
            }
        }
        
        internal static string KeepOnlyOne {
            get {
                return ResourceManager.GetString("KeepOnlyOne", resourceCulture);
            }
        }
        
        internal static string Label_Details {
            get {
                return ResourceManager.GetString("Label_Details", resourceCulture);
            }
        }
        
        internal static string Label_MapNumber {
            get {
                return ResourceManager.GetString("Label_MapNumber", resourceCulture);
            }
        }
        
        internal static string LabelBarcode {
            get {
                return ResourceManager.GetString("LabelBarcode", resourceCulture);
            }
        }
        
        internal static string LabelBilletSize {
            get {
                return ResourceManager.GetString("LabelBilletSize", resourceCulture);
            }
        }
        
        internal static string LabelCode {
            get {
                return ResourceManager.GetString("LabelCode", resourceCulture);
            }
        }
        
        internal static string LabelEdgeBottom {
            get {
                return ResourceManager.GetString("LabelEdgeBottom", resourceCulture);
            }
        }
        
        internal static string LabelEdgeLeft {
            get {
                return ResourceManager.GetString("LabelEdgeLeft", resourceCulture);
            }
        }
        
        internal static string LabelEdgeRight {
            get {
                return ResourceManager.GetString("LabelEdgeRight", resourceCulture);
            }
        }
        
        internal static string LabelEdges {
            get {
                return ResourceManager.GetString("LabelEdges", resourceCulture);
            }
        }
        
        internal static string LabelEdgeThicknessBottom {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessBottom", resourceCulture);
            }
        }
        
        internal static string LabelEdgeThicknessLeft {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessLeft", resourceCulture);
            }
        }
        
        internal static string LabelEdgeThicknessRight {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessRight", resourceCulture);
            }
        }
        
        internal static string LabelEdgeThicknessTop {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessTop", resourceCulture);
            }
        }
        
        internal static string LabelEdgeTop {
            get {
                return ResourceManager.GetString("LabelEdgeTop", resourceCulture);
            }
        }
        
        internal static string LabelLineH {
            get {
                return ResourceManager.GetString("LabelLineH", resourceCulture);
            }
        }
        
        internal static string LabelLineV {
            get {
                return ResourceManager.GetString("LabelLineV", resourceCulture);
            }
        }
        
        internal static string LabelMaterialEdges {
            get {
                return ResourceManager.GetString("LabelMaterialEdges", resourceCulture);
            }
        }
        
        internal static string LabelMaterialName {
            get {
                return ResourceManager.GetString("LabelMaterialName", resourceCulture);
            }
        }
        
        internal static string LabelName {
            get {
                return ResourceManager.GetString("LabelName", resourceCulture);
            }
        }
        
        internal static string LabelNumber {
            get {
                return ResourceManager.GetString("LabelNumber", resourceCulture);
            }
        }
        
        internal static string LabelRearBarcode {
            get {
                return ResourceManager.GetString("LabelRearBarcode", resourceCulture);
            }
        }
        
        internal static string LabelSize {
            get {
                return ResourceManager.GetString("LabelSize", resourceCulture);
            }
        }
        
        internal static string LabelSizeEdged {
            get {
                return ResourceManager.GetString("LabelSizeEdged", resourceCulture);
            }
        }
        
        internal static string LabelTaskDate {
            get {
                return ResourceManager.GetString("LabelTaskDate", resourceCulture);
            }
        }
        
        internal static string LabelTaskNumber {
            get {
                return ResourceManager.GetString("LabelTaskNumber", resourceCulture);
            }
        }
        
        internal static string LabelText {
            get {
                return ResourceManager.GetString("LabelText", resourceCulture);
            }
        }
        
        internal static string LargeScrapSize {
            get {
                return ResourceManager.GetString("LargeScrapSize", resourceCulture);
            }
        }
        
        internal static string LargeWaneValue {
            get {
                return ResourceManager.GetString("LargeWaneValue", resourceCulture);
            }
        }
        
        internal static string LoadSettingsPrompt {
            get {
                return ResourceManager.GetString("LoadSettingsPrompt", resourceCulture);
            }
        }
        
        internal static string Machine {
            get {
                return ResourceManager.GetString("Machine", resourceCulture);
            }
        }
        
        internal static string ManufacturingTaskFolder {
            get {
                return ResourceManager.GetString("ManufacturingTaskFolder", resourceCulture);
            }
        }
        
        internal static string MapFromMaps {
            get {
                return ResourceManager.GetString("MapFromMaps", resourceCulture);
            }
        }
        
        internal static string MapSheetString {
            get {
                return ResourceManager.GetString("MapSheetString", resourceCulture);
            }
        }
        
        internal static string MapSize {
            get {
                return ResourceManager.GetString("MapSize", resourceCulture);
            }
        }
        
        internal static string Material {
            get {
                return ResourceManager.GetString("Material", resourceCulture);
            }
        }
        
        internal static string MaterialIsScrap {
            get {
                return ResourceManager.GetString("MaterialIsScrap", resourceCulture);
            }
        }
        
        internal static string MaterialSizeFormat {
            get {
                return ResourceManager.GetString("MaterialSizeFormat", resourceCulture);
            }
        }
        
        internal static string MaterialUsageString {
            get {
                return ResourceManager.GetString("MaterialUsageString", resourceCulture);
            }
        }
        
        internal static string Maximize {
            get {
                return ResourceManager.GetString("Maximize", resourceCulture);
            }
        }
        
        internal static string MissedClosingBracked {
            get {
                return ResourceManager.GetString("MissedClosingBracked", resourceCulture);
            }
        }
        
        internal static string MissedDirectory {
            get {
                return ResourceManager.GetString("MissedDirectory", resourceCulture);
            }
        }
        
        internal static string MissedOperator {
            get {
                return ResourceManager.GetString("MissedOperator", resourceCulture);
            }
        }
        
        internal static string MissedValuesSeparator {
            get {
                return ResourceManager.GetString("MissedValuesSeparator", resourceCulture);
            }
        }
        
        internal static string NewSchedule {
            get {
                return ResourceManager.GetString("NewSchedule", resourceCulture);
            }
        }
        
        internal static string NewTaskState {
            get {
                return ResourceManager.GetString("NewTaskState", resourceCulture);
            }
        }
        
        internal static string NoDetails {
            get {
                return ResourceManager.GetString("NoDetails", resourceCulture);
            }
        }
        
        internal static string NoMaterial {
            get {
                return ResourceManager.GetString("NoMaterial", resourceCulture);
            }
        }
        
        internal static string NoProblemsFind {
            get {
                return ResourceManager.GetString("NoProblemsFind", resourceCulture);
            }
        }
        
        internal static string NotEnoughDetails {
            get {
                return ResourceManager.GetString("NotEnoughDetails", resourceCulture);
            }
        }
        
        internal static string NotEnoughScraps {
            get {
                return ResourceManager.GetString("NotEnoughScraps", resourceCulture);
            }
        }
        
        internal static string NotEnoughSheets {
            get {
                return ResourceManager.GetString("NotEnoughSheets", resourceCulture);
            }
        }
        
        internal static string PackageSize {
            get {
                return ResourceManager.GetString("PackageSize", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PrintCuttingMapsQuestion {
            get {
                return ResourceManager.GetString("PrintCuttingMapsQuestion", resourceCulture);
            }
        }
        
        internal static string PrintPageHeader {
            get {
                return ResourceManager.GetString("PrintPageHeader", resourceCulture);
            }
        }
        
        internal static string ProblemTasks {
            get {
                return ResourceManager.GetString("ProblemTasks", resourceCulture);
            }
        }
        
        internal static string ProcessedDetailWarning {
            get {
                return ResourceManager.GetString("ProcessedDetailWarning", resourceCulture);
            }
        }
        
        internal static string projectName {
            get {
                return ResourceManager.GetString("projectName", resourceCulture);
            }
        }
        
        internal static string ReCutMaterials {
            get {
                return ResourceManager.GetString("ReCutMaterials", resourceCulture);
            }
        }
        
        internal static string RemainedTime {
            get {
                return ResourceManager.GetString("RemainedTime", resourceCulture);
            }
        }
        
        internal static string RemoveAllDetails {
            get {
                return ResourceManager.GetString("RemoveAllDetails", resourceCulture);
            }
        }
        
        internal static string RemoveDetail {
            get {
                return ResourceManager.GetString("RemoveDetail", resourceCulture);
            }
        }
        
        internal static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        internal static string SaveSettingsDefaultName {
            get {
                return ResourceManager.GetString("SaveSettingsDefaultName", resourceCulture);
            }
        }
        
        internal static string SaveSettingsPrompt {
            get {
                return ResourceManager.GetString("SaveSettingsPrompt", resourceCulture);
            }
        }
        
        internal static string SaveTask {
            get {
                return ResourceManager.GetString("SaveTask", resourceCulture);
            }
        }
        
        internal static string SawingRegimeFormat {
            get {
                return ResourceManager.GetString("SawingRegimeFormat", resourceCulture);
            }
        }
        
        internal static string SawingRegimes {
            get {
                return ResourceManager.GetString("SawingRegimes", resourceCulture);
            }
        }
        
        internal static string SawingTaskDefaultName {
            get {
                return ResourceManager.GetString("SawingTaskDefaultName", resourceCulture);
            }
        }
        
        internal static string ScrapsAmountString {
            get {
                return ResourceManager.GetString("ScrapsAmountString", resourceCulture);
            }
        }
        
        internal static string ScrapWane {
            get {
                return ResourceManager.GetString("ScrapWane", resourceCulture);
            }
        }
        
        internal static string SearchNothingFound {
            get {
                return ResourceManager.GetString("SearchNothingFound", resourceCulture);
            }
        }
        
        internal static string SelectEdge {
            get {
                return ResourceManager.GetString("SelectEdge", resourceCulture);
            }
        }
        
        internal static string SelectPanelSaw {
            get {
                return ResourceManager.GetString("SelectPanelSaw", resourceCulture);
            }
        }
        
        internal static string SeparateMessage {
            get {
                return ResourceManager.GetString("SeparateMessage", resourceCulture);
            }
        }
        
        internal static string SetDetailTemlate {
            get {
                return ResourceManager.GetString("SetDetailTemlate", resourceCulture);
            }
        }
        
        internal static string SetScraplTemlate {
            get {
                return ResourceManager.GetString("SetScraplTemlate", resourceCulture);
            }
        }
        
        internal static string ShapeMaterialsFolder {
            get {
                return ResourceManager.GetString("ShapeMaterialsFolder", resourceCulture);
            }
        }
        
        internal static string SheetMaterialsFolder {
            get {
                return ResourceManager.GetString("SheetMaterialsFolder", resourceCulture);
            }
        }
        
        internal static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }
        
        internal static string StopDeleteOperation {
            get {
                return ResourceManager.GetString("StopDeleteOperation", resourceCulture);
            }
        }
        
        internal static string SwitchToMapGroups {
            get {
                return ResourceManager.GetString("SwitchToMapGroups", resourceCulture);
            }
        }
        
        internal static string SwitchToSingleMaps {
            get {
                return ResourceManager.GetString("SwitchToSingleMaps", resourceCulture);
            }
        }
        
        internal static string TaskFindNone {
            get {
                return ResourceManager.GetString("TaskFindNone", resourceCulture);
            }
        }
        
        internal static string TextDialogFilter {
            get {
                return ResourceManager.GetString("TextDialogFilter", resourceCulture);
            }
        }
        
        internal static string TextureLen {
            get {
                return ResourceManager.GetString("TextureLen", resourceCulture);
            }
        }
        
        internal static string TextureNone {
            get {
                return ResourceManager.GetString("TextureNone", resourceCulture);
            }
        }
        
        internal static string TextureWidth {
            get {
                return ResourceManager.GetString("TextureWidth", resourceCulture);
            }
        }
        
        internal static string TicketMapString {
            get {
                return ResourceManager.GetString("TicketMapString", resourceCulture);
            }
        }
        
        internal static string TicketMaterial {
            get {
                return ResourceManager.GetString("TicketMaterial", resourceCulture);
            }
        }
        
        internal static string TicketSize {
            get {
                return ResourceManager.GetString("TicketSize", resourceCulture);
            }
        }
        
        internal static string Title_Cuts {
            get {
                return ResourceManager.GetString("Title_Cuts", resourceCulture);
            }
        }
        
        internal static string Title_CuttingResult {
            get {
                return ResourceManager.GetString("Title_CuttingResult", resourceCulture);
            }
        }
        
        internal static string Title_DefaultSettings {
            get {
                return ResourceManager.GetString("Title_DefaultSettings", resourceCulture);
            }
        }
        
        internal static string Title_Details {
            get {
                return ResourceManager.GetString("Title_Details", resourceCulture);
            }
        }
        
        internal static string Title_EmptyMaterial {
            get {
                return ResourceManager.GetString("Title_EmptyMaterial", resourceCulture);
            }
        }
        
        internal static string Title_FirstCut {
            get {
                return ResourceManager.GetString("Title_FirstCut", resourceCulture);
            }
        }
        
        internal static string Title_InitializationError {
            get {
                return ResourceManager.GetString("Title_InitializationError", resourceCulture);
            }
        }
        
        internal static string Title_MapsCount {
            get {
                return ResourceManager.GetString("Title_MapsCount", resourceCulture);
            }
        }
        
        internal static string Title_MaterialUsage {
            get {
                return ResourceManager.GetString("Title_MaterialUsage", resourceCulture);
            }
        }
        
        internal static string Title_Optimization {
            get {
                return ResourceManager.GetString("Title_Optimization", resourceCulture);
            }
        }
        
        internal static string Title_Scraps {
            get {
                return ResourceManager.GetString("Title_Scraps", resourceCulture);
            }
        }
        
        internal static string Title_Settings {
            get {
                return ResourceManager.GetString("Title_Settings", resourceCulture);
            }
        }
        
        internal static string Title_Sheets {
            get {
                return ResourceManager.GetString("Title_Sheets", resourceCulture);
            }
        }
        
        internal static string Title_TicketMap {
            get {
                return ResourceManager.GetString("Title_TicketMap", resourceCulture);
            }
        }
        
        internal static string Title_UnplacedDetails {
            get {
                return ResourceManager.GetString("Title_UnplacedDetails", resourceCulture);
            }
        }
        
        internal static string UncoveredSheetMaterial {
            get {
                return ResourceManager.GetString("UncoveredSheetMaterial", resourceCulture);
            }
        }
        
        internal static string UnplacedDetails {
            get {
                return ResourceManager.GetString("UnplacedDetails", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string WasteAmountString {
            get {
                return ResourceManager.GetString("WasteAmountString", resourceCulture);
            }
        }
        
        internal static string WordOnly {
            get {
                return ResourceManager.GetString("WordOnly", resourceCulture);
            }
        }
        
        internal static string WordPart {
            get {
                return ResourceManager.GetString("WordPart", resourceCulture);
            }
        }
        
        internal static string WrongTask {
            get {
                return ResourceManager.GetString("WrongTask", resourceCulture);
            }
        }
        
        internal static string XmlDialogFilter {
            get {
                return ResourceManager.GetString("XmlDialogFilter", resourceCulture);
            }
        }
        
        internal static string XmlOnlyDialogFilter {
            get {
                return ResourceManager.GetString("XmlOnlyDialogFilter", resourceCulture);
            }
        }
    }
}
