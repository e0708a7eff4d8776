/*
 * Lets the user view and change the program's stored settings. Those settings live in five stores:
 * the bCUT settings, the shared WinApp settings, the manufacturing settings, the server settings
 * and the PDM settings. OnLoad calls LoadSettings to copy every stored value into its control,
 * then fills the covering-scheme list and the font previews. SaveSettings reads the controls back,
 * writes each store, saves all five and refreshes the display colours; Apply and OK both go
 * through it, and Cancel closes without writing. Two flags carry state between loading and saving:
 * _languageChanged tells SaveSettings whether to switch the language, and serverSettingsChanged
 * tells it whether to warn that the catalogue grouping changed.
 */
namespace CyteRel.bCUT
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using CyteRel.WinApp;
    using drarebex.ui;
    using CyteRel.UILibrary;

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// This is the same object as CyteRel.bCUT.Properties.Settings.Default; changes made through
        /// either reference are the same changes.
        /// </summary>
        private CyteRel.bCUT.Properties.Settings _settings;
        /// <summary>
        /// Default instance of the WinApp settings, kept alongside _settings. It holds the
        /// edge-underline, label and QR values, and SaveSettings saves it together with the other
        /// stores.
        /// </summary>
        private CyteRel.WinApp.Properties.Settings _settings1;
        /// <summary>
        /// Cleared by LoadSettings. SaveSettings sets it only when the chosen sheet or shape
        /// grouping differs from the stored server value, and clears it again once the notice has
        /// been shown, so each real change gives one message.
        /// </summary>
        private bool serverSettingsChanged;
        /// <summary>
        /// Evaluates the text of edtConstant in SaveSettings; only a result of zero or more is
        /// stored as ConstantValue.
        /// </summary>
        private ArithmeticParser _parse;
        private System.ComponentModel.IContainer components;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnCancel;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnOK;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ToolTip toolTip;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.FontDialog fontDialog;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageFonts;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageDisplay;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox5;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblTurn4;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLineLevel3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblTurn3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLineLevel2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblTurn2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLineLevel1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblTurn1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLineLevel0;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkViewCutLevels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox4;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkPrintAsScrin;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbCrossCutPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbWanePrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbWastePrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbScrapPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbDetailPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintWasteColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintWaneColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintScrapColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintDetailColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintCutLineColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _wastePrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _wanePrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _scrapPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _blockPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLinePrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _scrapScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbCrossCutScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _cutLineScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbWaneScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _blockScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbWasteScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _waneScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbScrapScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _wasteScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbDetailScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblCutLine;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblWaste;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblDetails;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblWane;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblScrap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabControl settingsTabCtrl;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageProgram;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox cmbCovering;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label6;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.NumericUpDown udTaskNumber;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label5;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkViewSplitMaps;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkViewPrecision;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnPageSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnPrintSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnResetSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label txtLanguage;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox cmbLanguage;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbSheetSeparation2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbSheetSeparation1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbSheetSeparation0;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbSheetNoSeparation;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox6;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeSeparation3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeSeparation2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeSeparation1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeSeparation0;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeNoSeparation;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox8;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtTableContentFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label11;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnTableContentFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtTableHeaderFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label9;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnTableHeaderFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtDetailNumberFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDetailSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label7;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtDetailSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnDetailNumberFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label8;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtScrapNumberFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label12;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnScrapNumberFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnScrapSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtScrapSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label13;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtWaneSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label15;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnWaneSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtBilletSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label14;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnBilletSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnApply;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbDefectPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintDefectColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _defectPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbDefectScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _defectScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblDefects;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtMaterialNameFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label18;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnMaterialNameFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox txtMaterialSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label19;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnMaterialSizeFont;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _crossBlockScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbCrossDetailScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblRoundDetails;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkMarkDetailsOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnSaveSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnLoadSettings;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox9;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeNoCuts;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShapeClearCorn;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShape4Cuts;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageLabels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox10;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtLabelFaceEnding;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label20;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox11;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtLabelBackCode_B;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label22;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtLabelBackEnding;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label21;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtLabelBackCodeB;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtLabelBackCode__B;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkFillEmptyEdges;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _contourScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblContour;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label lblPrintContourColor;
        [System.Reflection.Obfuscation(Exclude = true)]
        private CyteRel.WinApp.ColorButton _contourPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageShowOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox grpShowOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkDetailContour;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtNameOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtCodeOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtNumerOnMap;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbContourPrint;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ComboBox _cmbContourScreen;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkAllowScraps;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkShortNamesMaterial;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkShortNamesLabels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtMissingEdgeSymbol;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label2;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkTestEdgeCovering;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPageConfirm;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox12;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button SetDuplicateFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox duplicateFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkSaveTaskAs;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkSaveCommonReport;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox13;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button SetCommonReportFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox commonReportFolder;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox14;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkScrapImages;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkDetailImages;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkLabelsImages;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtLabelsDPI;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label3;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label label4;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox7;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkEdgeTicknessLabels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkPrintReport;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkScrapsLabels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkPrintLabels;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TabPage tabPage1;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox15;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtBilletScrapLast;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtBilletScrapFirst;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox groupBox16;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtMapsFillingQuantity;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtBilletNotSort;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtMapsNotSort;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rbtMapsQuantityFilling;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox grpCut;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkAddTaskNameToScrapsComment;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.CheckBox chkAddDateToScrapsComment;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.RadioButton rdbShape1Cut;
        private System.Windows.Forms.GroupBox groupBoxUnderline;
        /// <summary>
        /// Underline combos are enabled only while _chkUnderline is checked (see UnderlineEnabled);
        /// their indexes are stored in the WinApp settings.
        /// </summary>
        private System.Windows.Forms.ComboBox _cmb2mm;
        private System.Windows.Forms.ComboBox _cmb1mm;
        private System.Windows.Forms.ComboBox _cmbLow1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox _chkUnderline;
        private System.Windows.Forms.ComboBox _cmbNoEdge;
        private System.Windows.Forms.ComboBox _cmb1_5;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkExportShortMaterialName;
        private System.Windows.Forms.CheckBox chkExportShortEdgesName;
        private System.Windows.Forms.CheckBox chkAskXML_parameters;
        private System.Windows.Forms.GroupBox groupBox17;
        /// <summary>
        /// QR quality slider; the stored value is clamped to the slider range on load.
        /// </summary>
        private System.Windows.Forms.TrackBar QR_track;
        private System.Windows.Forms.CheckBox chkFrameAround;
        private System.Windows.Forms.ComboBox _cmbBackScreen;
        private CyteRel.WinApp.ColorButton _backScreen;
        private System.Windows.Forms.Label lblBack;
        private System.Windows.Forms.ComboBox _cmbBackPrint;
        private CyteRel.WinApp.ColorButton _backPrint;
        private System.Windows.Forms.Label lblPrintBackColor;
        private System.Windows.Forms.RadioButton rbtThreeTurns;
        private System.Windows.Forms.RadioButton rbtOneTurn;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton rbtConst;
        private System.Windows.Forms.RadioButton rbtByEdge;
        private System.Windows.Forms.GroupBox groupBox18;
        /// <summary>
        /// Constant value text, enabled on load only when rbtConst is checked.
        /// </summary>
        private System.Windows.Forms.TextBox edtConstant;
        private System.Windows.Forms.CheckBox chkBaseCorn;
        private System.Windows.Forms.ComboBox _cmbSawcutkScreen;
        private CyteRel.WinApp.ColorButton _sawcutScreen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtUnderlineDown;
        private System.Windows.Forms.RadioButton rbtUnderlineUpDown;

        //! Constructor
        public SettingsForm()
        {
            // Both fields hold the Default singletons rather than copies, so every assignment in
            // SaveSettings changes the instance that the rest of the program reads.
            _settings = CyteRel.bCUT.Properties.Settings.Default;
            _settings1 = CyteRel.WinApp.Properties.Settings.Default;
            InitializeComponent();
            // Created after the controls; it is used only when SaveSettings parses the constant.
            _parse = new ArithmeticParser();
        }

        //! Event handler. Called by SettingsForm for load events.
        private void OnLoad(object sender, EventArgs e)
        {
            // Runs before OnLanguageChanged is attached, so selecting the stored language here
            // does not mark the language as changed.
            LoadSettings();

            // From here on, any change to the language selection sets _languageChanged, including
            // the one LoadSettings makes during a reset; LoadSettings clears the flag right after
            // selecting.
            cmbLanguage.SelectedIndexChanged += new EventHandler(OnLanguageChanged);

            // Insert at position i keeps the combo in the same order as RegisteredTemplates, so
            // combo index and template index agree.
            for (int i = 0; i < Program.RegisteredTemplates.Count; i++)
            {
                cmbCovering.Items.Insert(i, Program.RegisteredTemplates[i]);
            }
            // A stored scheme index outside the registered range, for example 5 with three
            // templates or -1, falls back to the first template.
            int template = CyteRel.bCUT.Properties.Settings.Default.EdgeCoveringShema;
            // Check bounds
            if (template < 0 || template >= Program.RegisteredTemplates.Count) template = 0;
            cmbCovering.SelectedIndex = template;

            // Fonts are handled here and not in LoadSettings, so ResetSettings has to call this as
            // well.
            PrepareFontsTab();
        }

        //! Prepares fonts tab. Inits the font text box fonts and button tags.
        private void PrepareFontsTab()
        {
            // The text box's Font is itself the edited value: OnChangeFont replaces it and
            // SaveSettings writes it back, so no separate font fields are kept.
            txtBilletSizeFont.Font = _settings.BilletSizeFont;
            // Tag links each button to its preview box, which lets one OnChangeFont handler serve
            // every font button.
            btnBilletSizeFont.Tag = txtBilletSizeFont;

            txtWaneSizeFont.Font = _settings.WaneSizeFont;
            btnWaneSizeFont.Tag = txtWaneSizeFont;

            txtDetailNumberFont.Font = _settings.DetailNumberFont;
            btnDetailNumberFont.Tag = txtDetailNumberFont;
            txtDetailSizeFont.Font = _settings.DetailSizeFont;
            btnDetailSizeFont.Tag = txtDetailSizeFont;

            txtScrapNumberFont.Font = _settings.ScrapNumberFont;
            btnScrapNumberFont.Tag = txtScrapNumberFont;
            txtScrapSizeFont.Font = _settings.ScrapSizeFont;
            btnScrapSizeFont.Tag = txtScrapSizeFont;

            txtTableContentFont.Font = _settings.TableContentFont;
            btnTableContentFont.Tag = txtTableContentFont;
            txtTableHeaderFont.Font = _settings.TableHeaderFont;
            btnTableHeaderFont.Tag = txtTableHeaderFont;

            txtMaterialNameFont.Font = _settings.MaterialNameFont;
            btnMaterialNameFont.Tag = txtMaterialNameFont;
            txtMaterialSizeFont.Font = _settings.MaterialSizeFont;
            btnMaterialSizeFont.Tag = txtMaterialSizeFont;
        }

        /// <summary>
        /// Program languages in the order of the cmbLanguage items.
        /// </summary>
        private static readonly string[] _languages = new string[] { "ru", "en-US" };

        /// <summary>
        /// Set by OnLanguageChanged and cleared by LoadSettings and by SaveSettings after it
        /// applies the language. While false, saving leaves ProgramLanguage and the UI culture
        /// alone.
        /// </summary>
        private bool _languageChanged;

        //! Copies the stored settings into the controls.
        private void LoadSettings()
        {
            // The server and manufacturing stores are read through their Default instances, the
            // same ones SaveSettings writes and saves.
            Works.Server.Properties.ServerSettings server = Works.Server.Properties.ServerSettings.Default;
            Works.Manufacturing.Properties.Settings manufacturing = Works.Manufacturing.Properties.Settings.Default;

            // Cutting lines and map colours on screen and in print.
            _cutLineLevel0.Color = _settings.CutLineColorLevel0;
            // Colours are copied one to one; each pair of colour button and combo matches one pair
            // of assignments in SaveSettings.
            _cutLineLevel1.Color = _settings.CutLineColorLevel1;
            _cutLineLevel2.Color = _settings.CutLineColorLevel2;
            _cutLineLevel3.Color = _settings.CutLineColorLevel3;
            chkViewCutLevels.Checked = _settings.ViewCutLevels;
            _blockScreen.Color = _settings.DetailColorScreen;
            _cmbDetailScreen.SelectedIndex = _settings.DetailHatchScreen;
            _crossBlockScreen.Color = _settings.NonIsotropicScreen;
            _cmbCrossDetailScreen.SelectedIndex = _settings.CrossDetailHatchScreen;
            _scrapScreen.Color = _settings.ScrapColorScreen;
            _cmbScrapScreen.SelectedIndex = _settings.ScrapHatchScreen;
            _waneScreen.Color = _settings.WaneColorScreen;
            _cmbWaneScreen.SelectedIndex = _settings.WaneHatchScreen;
            _wasteScreen.Color = _settings.WasteColorScreen;
            _cmbWasteScreen.SelectedIndex = _settings.WasteHatchScreen;
            _defectScreen.Color = _settings.DefectColorScreen;
            _cmbDefectScreen.SelectedIndex = _settings.DefectHatchScreen;
            _cutLineScreen.Color = _settings.CutLineColorScreen;
            _cmbCrossCutScreen.SelectedIndex = _settings.CrossCutDashScreen;
            _contourScreen.Color = _settings.DetailContourScreen;
            _backScreen.Color = _settings.BackScreen;
            _cmbBackScreen.SelectedIndex = _settings.BackPatternScreen;
            _sawcutScreen.Color = _settings.SawcutScreen;
            _blockPrint.Color = _settings.DetailColorPrint;
            _cmbDetailPrint.SelectedIndex = _settings.DetailHatchPrint;
            _scrapPrint.Color = _settings.ScrapColorPrint;
            _cmbScrapPrint.SelectedIndex = _settings.ScrapHatchPrint;
            _wanePrint.Color = _settings.WaneColorPrint;
            _cmbWanePrint.SelectedIndex = _settings.WaneHatchPrint;
            _wastePrint.Color = _settings.WasteColorPrint;
            _cmbWastePrint.SelectedIndex = _settings.WasteHatchPrint;
            _defectPrint.Color = _settings.DefectColorPrint;
            _cmbDefectPrint.SelectedIndex = _settings.DefectHatchPrint;
            _cutLinePrint.Color = _settings.CutLineColorPrint;
            _cmbCrossCutPrint.SelectedIndex = _settings.CrossCutDashPrint;
            _contourPrint.Color = _settings.DetailContourPrint;
            _backPrint.Color = _settings.BackPrint;
            chkPrintAsScrin.Checked = _settings.PrintAsScreen;

            // Map view.
            chkViewSplitMaps.Checked = _settings.MapsViewSplit;
            chkViewPrecision.Checked = _settings.DetailViewPrecision;
            chkMarkDetailsOnMap.Checked = _settings.MarkSelectedDetailsOnMap;
            chkDetailContour.Checked = _settings.DrawDetailContour;
            chkBaseCorn.Checked = _settings.DrawBaseCorn;
            // MapDetailsShowNumber 0, 1 and 2 check the number, code and name radio. Any other
            // value, for example 3, leaves all three unchecked, and a later save then writes 0.
            rbtNumerOnMap.Checked = _settings.MapDetailsShowNumber == 0;
            rbtCodeOnMap.Checked = _settings.MapDetailsShowNumber == 1;
            rbtNameOnMap.Checked = _settings.MapDetailsShowNumber == 2;
            // The underline values come from the WinApp settings, while UnderlineUpDown comes from
            // the bCUT settings.
            _chkUnderline.Checked = _settings1.EdgeUnderline;
            _cmb2mm.SelectedIndex = _settings1.EdgeUnderline2;
            _cmb1_5.SelectedIndex = _settings1.EdgeUnderline1_5;
            _cmb1mm.SelectedIndex = _settings1.EdgeUnderline1;
            _cmbLow1.SelectedIndex = _settings1.EdgeUnderlineLow1;
            _cmbNoEdge.SelectedIndex = _settings1.EdgeUnderlineNo;
            rbtUnderlineUpDown.Checked = _settings.UnderlineUpDown;
            rbtUnderlineDown.Checked = !_settings.UnderlineUpDown;
            // Brings the enabled state of the underline controls in line with the checkbox value
            // just loaded.
            UnderlineEnabled();

            // Task and program.
            cmbLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(_languages, _settings.ProgramLanguage));
            // Must follow the selection: after a reset the handler is attached and the line above
            // may have just set the flag.
            _languageChanged = false;
            // Clamps the context task number into the control's range. For example, a number above
            // Maximum shows as Maximum, and saving then writes Maximum back because it differs.
            udTaskNumber.Value = Math.Min(udTaskNumber.Maximum, Math.Max(udTaskNumber.Minimum, Program.Context.TaskNumber));
            chkAllowScraps.Checked = _settings.AllowScraps;
            chkShortNamesMaterial.Checked = _settings.ShortNamesMaterial;
            chkFillEmptyEdges.Checked = _settings.FillEmptyEdges;
            chkAskXML_parameters.Checked = _settings.AskXML_Parameters;
            chkExportShortMaterialName.Checked = _settings.ExportShortMaterialName;
            chkExportShortEdgesName.Checked = manufacturing.ShortEdgeName;
            rbtConst.Checked = _settings.Constant;
            rbtByEdge.Checked = !_settings.Constant;
            // One decimal in the current culture, for example 3.14 shows as "3.1", so a save
            // without edits stores the rounded value.
            edtConstant.Text = string.Format("{0:F1}", _settings.ConstantValue);
            edtConstant.Enabled = rbtConst.Checked;
            rbtOneTurn.Checked = manufacturing.OneTurn;
            rbtThreeTurns.Checked = !manufacturing.OneTurn;
            // SortingBillets 0 and 1 pick the scrap-first and scrap-last radios and SortType.None
            // picks no sorting; a value matching none leaves all unchecked, and saving then writes
            // SortType.None. SortingMaps is handled the same way below.
            rbtBilletScrapFirst.Checked = _settings.SortingBillets == 0;
            rbtBilletScrapLast.Checked = _settings.SortingBillets == 1;
            rbtBilletNotSort.Checked = _settings.SortingBillets == SortType.None;
            rbtMapsFillingQuantity.Checked = _settings.SortingMaps == 0;
            rbtMapsQuantityFilling.Checked = _settings.SortingMaps == 1;
            rbtMapsNotSort.Checked = _settings.SortingMaps == SortType.None;
            chkAddTaskNameToScrapsComment.Checked = server.AddTaskNameToScraps;
            chkAddDateToScrapsComment.Checked = server.AddDateToScrapsComment;

            // Catalogue grouping of the database (server settings).
            rdbSheetNoSeparation.Checked = server.SheetSeparation == 0;
            rdbSheetSeparation0.Checked = server.SheetSeparation == 1;
            rdbSheetSeparation1.Checked = server.SheetSeparation == 2;
            rdbSheetSeparation2.Checked = server.SheetSeparation == 3;
            rdbShapeNoSeparation.Checked = server.ShapeSeparation == 0;
            rdbShapeSeparation0.Checked = server.ShapeSeparation == 1;
            rdbShapeSeparation1.Checked = server.ShapeSeparation == 2;
            rdbShapeSeparation2.Checked = server.ShapeSeparation == 3;
            rdbShapeSeparation3.Checked = server.ShapeSeparation == 4;
            // A fresh load starts with no pending grouping notice.
            serverSettingsChanged = false;

            // Reports, labels and saved copies of confirmed tasks.
            chkPrintReport.Checked = _settings.PrintReport;
            chkPrintLabels.Checked = _settings.PrintLabels;
            chkScrapsLabels.Checked = _settings.PrintScrapsLabels;
            chkSaveCommonReport.Checked = _settings.CommonReport;
            commonReportFolder.Text = _settings.CommonReportDir;
            // The saved task copy settings belong to the PDM store, which SaveSettings saves
            // separately.
            chkSaveTaskAs.Checked = PDM.Properties.Settings.Default.SaveTaskAsCheck;
            duplicateFolder.Text = PDM.Properties.Settings.Default.SaveTaskDir;
            chkLabelsImages.Checked = manufacturing.LabelImages;
            chkDetailImages.Checked = manufacturing.DetailImages;
            chkScrapImages.Checked = manufacturing.ScrapImages;
            // Shown with ToString in the current culture; SaveSettings reads it back with
            // float.TryParse, also culture-dependent.
            edtLabelsDPI.Text = server.LabelImageDPI.ToString();
            chkShortNamesLabels.Checked = _settings1.ShortNamesLabels;
            edtMissingEdgeSymbol.Text = _settings1.MissingEdgeSymbol;
            edtLabelFaceEnding.Text = _settings1.LabelFaceEnding;
            edtLabelBackEnding.Text = _settings1.LabelBackEnding;
            rbtLabelBackCode_B.Checked = _settings1.LabelBackCode == 0;
            rbtLabelBackCode__B.Checked = _settings1.LabelBackCode == 1;
            // Every code above 1 checks the third radio, so a stored 5 would be saved back as 2.
            rbtLabelBackCodeB.Checked = _settings1.LabelBackCode > 1;
            chkFrameAround.Checked = _settings1.LabelFrameAround;
            // Clamped so an out-of-range stored quality cannot be assigned to the slider.
            QR_track.Value = Math.Min(QR_track.Maximum, Math.Max(QR_track.Minimum, _settings1.QR_Quality));

            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged event, so the dependent controls might otherwise keep a stale enabled
            // state.
            chkViewCutLevels_CheckedChanged(this, EventArgs.Empty);
            chkPrintAsScrin_CheckedChanged(this, EventArgs.Empty);
            chkSaveTaskAs_CheckedChanged(this, EventArgs.Empty);
            chkCommonReport_CheckedChanged(this, EventArgs.Empty);
            LabelsImages_CheckedChanged(this, EventArgs.Empty);
        }

        //! Writes the controls back into the settings and saves them.
        private void SaveSettings()
        {
            // Same Default instances as LoadSettings, so the writes below reach the stores that
            // are saved at the end.
            Works.Server.Properties.ServerSettings server = Works.Server.Properties.ServerSettings.Default;
            Works.Manufacturing.Properties.Settings manufacturing = Works.Manufacturing.Properties.Settings.Default;

            _settings.CutLineColorLevel0 = _cutLineLevel0.Color;
            _settings.CutLineColorLevel1 = _cutLineLevel1.Color;
            _settings.CutLineColorLevel2 = _cutLineLevel2.Color;
            _settings.CutLineColorLevel3 = _cutLineLevel3.Color;
            _settings.ViewCutLevels = chkViewCutLevels.Checked;
            _settings.DetailColorScreen = _blockScreen.Color;
            _settings.DetailHatchScreen = _cmbDetailScreen.SelectedIndex;
            _settings.NonIsotropicScreen = _crossBlockScreen.Color;
            _settings.CrossDetailHatchScreen = _cmbCrossDetailScreen.SelectedIndex;
            _settings.ScrapColorScreen = _scrapScreen.Color;
            _settings.ScrapHatchScreen = _cmbScrapScreen.SelectedIndex;
            _settings.WaneColorScreen = _waneScreen.Color;
            _settings.WaneHatchScreen = _cmbWaneScreen.SelectedIndex;
            _settings.WasteColorScreen = _wasteScreen.Color;
            _settings.WasteHatchScreen = _cmbWasteScreen.SelectedIndex;
            _settings.DefectColorScreen = _defectScreen.Color;
            _settings.DefectHatchScreen = _cmbDefectScreen.SelectedIndex;
            _settings.CutLineColorScreen = _cutLineScreen.Color;
            _settings.CrossCutDashScreen = _cmbCrossCutScreen.SelectedIndex;
            _settings.DetailContourScreen = _contourScreen.Color;
            _settings.BackScreen = _backScreen.Color;
            _settings.BackPatternScreen = _cmbBackScreen.SelectedIndex;
            _settings.SawcutScreen = _sawcutScreen.Color;
            _settings.DetailColorPrint = _blockPrint.Color;
            _settings.DetailHatchPrint = _cmbDetailPrint.SelectedIndex;
            _settings.ScrapColorPrint = _scrapPrint.Color;
            _settings.ScrapHatchPrint = _cmbScrapPrint.SelectedIndex;
            _settings.WaneColorPrint = _wanePrint.Color;
            _settings.WaneHatchPrint = _cmbWanePrint.SelectedIndex;
            _settings.WasteColorPrint = _wastePrint.Color;
            _settings.WasteHatchPrint = _cmbWastePrint.SelectedIndex;
            _settings.DefectColorPrint = _defectPrint.Color;
            _settings.DefectHatchPrint = _cmbDefectPrint.SelectedIndex;
            _settings.CutLineColorPrint = _cutLinePrint.Color;
            _settings.CrossCutDashPrint = _cmbCrossCutPrint.SelectedIndex;
            _settings.DetailContourPrint = _contourPrint.Color;
            _settings.BackPrint = _backPrint.Color;
            _settings.PrintAsScreen = chkPrintAsScrin.Checked;

            _settings.MapsViewSplit = chkViewSplitMaps.Checked;
            // The chained assignment writes the precision flag into both the bCUT and the WinApp
            // settings; LoadSettings reads it only from the bCUT settings.
            _settings.DetailViewPrecision = _settings1.DetailViewPrecision = chkViewPrecision.Checked;
            _settings.MarkSelectedDetailsOnMap = chkMarkDetailsOnMap.Checked;
            _settings.DrawDetailContour = chkDetailContour.Checked;
            _settings.DrawBaseCorn = chkBaseCorn.Checked;
            // The code radio is tested first, then the name radio; with none checked the value is
            // 0, matching the number radio.
            _settings.MapDetailsShowNumber = rbtCodeOnMap.Checked ? 1 : rbtNameOnMap.Checked ? 2 : 0;
            _settings1.EdgeUnderline = _chkUnderline.Checked;
            _settings1.EdgeUnderline2 = _cmb2mm.SelectedIndex;
            _settings1.EdgeUnderline1_5 = _cmb1_5.SelectedIndex;
            _settings1.EdgeUnderline1 = _cmb1mm.SelectedIndex;
            _settings1.EdgeUnderlineLow1 = _cmbLow1.SelectedIndex;
            _settings1.EdgeUnderlineNo = _cmbNoEdge.SelectedIndex;
            _settings.UnderlineUpDown = rbtUnderlineUpDown.Checked;

            // The language and UI culture change only if the user touched the combo since the last
            // load or save.
            if (_languageChanged)
            {
                // Math.Max guards against SelectedIndex = -1 when nothing is selected, falling
                // back to the first language.
                _settings.ProgramLanguage = _languages[Math.Max(0, cmbLanguage.SelectedIndex)];
                // Changes the UI culture of the current thread only, so only resources loaded
                // after this point on this thread use the new language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(_settings.ProgramLanguage);
                _languageChanged = false;
            }
            // The decimal value is cast to uint and assigned only when it differs, so the context
            // setter runs only on a real change.
            if (Program.Context.TaskNumber != (uint)udTaskNumber.Value)
                Program.Context.TaskNumber = (uint)udTaskNumber.Value;
            _settings.AllowScraps = chkAllowScraps.Checked;
            _settings.ShortNamesMaterial = chkShortNamesMaterial.Checked;
            _settings.FillEmptyEdges = chkFillEmptyEdges.Checked;
            _settings.AskXML_Parameters = chkAskXML_parameters.Checked;
            _settings.ExportShortMaterialName = chkExportShortMaterialName.Checked;
            manufacturing.ShortEdgeName = chkExportShortEdgesName.Checked;
            _settings.Constant = rbtConst.Checked;
            // Text is trimmed before parsing. A negative result, for example from "-1", leaves the
            // previous ConstantValue in place, while Constant itself is still updated above.
            double constant = _parse.Parse(edtConstant.Text.Trim());
            if (constant >= 0)
                _settings.ConstantValue = constant;
            manufacturing.OneTurn = rbtOneTurn.Checked;
            // Inverse of the load mapping: scrap-first gives 0, scrap-last gives 1, and anything
            // else gives SortType.None. The maps sort below works the same way.
            _settings.SortingBillets = rbtBilletScrapFirst.Checked ? 0 : rbtBilletScrapLast.Checked ? 1 : SortType.None;
            _settings.SortingMaps = rbtMapsFillingQuantity.Checked ? 0 : rbtMapsQuantityFilling.Checked ? 1 : SortType.None;
            server.AddTaskNameToScraps = chkAddTaskNameToScrapsComment.Checked;
            server.AddDateToScrapsComment = chkAddDateToScrapsComment.Checked;

            // Inverse of the load mapping; with no radio checked the value is 0. For example,
            // rdbSheetSeparation1 gives 2.
            uint sheetSeparation = rdbSheetSeparation0.Checked ? 1u : rdbSheetSeparation1.Checked ? 2u : rdbSheetSeparation2.Checked ? 3u : 0u;
            uint shapeSeparation = rdbShapeSeparation0.Checked ? 1u : rdbShapeSeparation1.Checked ? 2u :
                rdbShapeSeparation2.Checked ? 3u : rdbShapeSeparation3.Checked ? 4u : 0u;
            // Both values are written, and the notice is queued, only when at least one actually
            // changed; the message is shown only after every store has been saved.
            if (sheetSeparation != server.SheetSeparation || shapeSeparation != server.ShapeSeparation)
            {
                server.SheetSeparation = sheetSeparation;
                server.ShapeSeparation = shapeSeparation;
                serverSettingsChanged = true;
            }

            _settings.PrintReport = chkPrintReport.Checked;
            _settings.PrintLabels = chkPrintLabels.Checked;
            _settings.PrintScrapsLabels = chkScrapsLabels.Checked;
            _settings.CommonReport = chkSaveCommonReport.Checked;
            // Folder paths are trimmed before storing; the text boxes keep their untrimmed text
            // until the next load.
            _settings.CommonReportDir = commonReportFolder.Text.Trim();
            PDM.Properties.Settings.Default.SaveTaskAsCheck = chkSaveTaskAs.Checked;
            PDM.Properties.Settings.Default.SaveTaskDir = duplicateFolder.Text.Trim();
            manufacturing.LabelImages = chkLabelsImages.Checked;
            manufacturing.DetailImages = chkDetailImages.Checked;
            manufacturing.ScrapImages = chkScrapImages.Checked;
            float dpi;
            // Requires a parsable, positive number: "300" is stored, while "0" or "abc" keeps the
            // old DPI and the box keeps the rejected text.
            if (float.TryParse(edtLabelsDPI.Text.Trim(), out dpi) && dpi > 0)
                server.LabelImageDPI = dpi;
            _settings1.ShortNamesLabels = chkShortNamesLabels.Checked;
            _settings1.MissingEdgeSymbol = edtMissingEdgeSymbol.Text;
            _settings1.LabelFaceEnding = edtLabelFaceEnding.Text;
            _settings1.LabelBackEnding = edtLabelBackEnding.Text;
            // Only three codes are ever written: 0, 1 and 2.
            _settings1.LabelBackCode = rbtLabelBackCode_B.Checked ? 0u : rbtLabelBackCode__B.Checked ? 1u : 2u;
            _settings1.LabelFrameAround = chkFrameAround.Checked;
            _settings1.QR_Quality = QR_track.Value;

            // Each font comes from its preview text box, where OnChangeFont may have replaced it
            // since loading.
            _settings.BilletSizeFont = txtBilletSizeFont.Font;
            _settings.WaneSizeFont = txtWaneSizeFont.Font;
            _settings.DetailNumberFont = txtDetailNumberFont.Font;
            _settings.DetailSizeFont = txtDetailSizeFont.Font;
            _settings.ScrapNumberFont = txtScrapNumberFont.Font;
            _settings.ScrapSizeFont = txtScrapSizeFont.Font;
            _settings.TableContentFont = txtTableContentFont.Font;
            _settings.TableHeaderFont = txtTableHeaderFont.Font;
            _settings.MaterialNameFont = txtMaterialNameFont.Font;
            _settings.MaterialSizeFont = txtMaterialSizeFont.Font;

            // -1 (no selection) leaves the stored scheme unchanged.
            if (cmbCovering.SelectedIndex >= 0)
                _settings.EdgeCoveringShema = cmbCovering.SelectedIndex;

            // Each store is saved separately; values assigned above are kept in memory only until
            // their store's Save runs.
            _settings.Save();
            _settings1.Save();
            manufacturing.Save();
            PDM.Properties.Settings.Default.Save();
            server.Save();
            // Runs after all stores are saved, so the display colours are refreshed from the
            // values just written.
            CyteRel.bCUT.Properties.DisplayPreferences.UpdateColors();

            // A new catalogue grouping takes effect when the database is opened again.
            if (serverSettingsChanged)
            {
                // Cleared before the message box so the notice shows once per change even if
                // another save follows.
                serverSettingsChanged = false;
                MessageBox.Show(this, Properties.Strings.SeparateMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes and saves everything but keeps the form open; the flags are reset, so a later OK
        /// writes again without repeating the grouping notice unless the grouping changed again.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Saves first, then closes with OK. A SaveSettings that throws leaves the form open.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes nothing, but values already stored by an earlier Apply stay stored.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        //! Returns the program's own settings to their defaults and shows them.
        private void ResetSettings(object sender, EventArgs e)
        {
            // Only the bCUT settings go back to their defaults; the WinApp, manufacturing, server
            // and PDM stores keep their values.
            _settings.Reset();
            // Reloads every control from every store, so unsaved edits in any tab are discarded,
            // not only those of the reset store.
            LoadSettings();
            // Needed because LoadSettings does not touch the font previews, which would otherwise
            // still show the old fonts.
            PrepareFontsTab();
            CyteRel.bCUT.Properties.DisplayPreferences.UpdateColors();
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            // Only marks the choice; SaveSettings applies it.
            _languageChanged = true;
        }

        //! A font button carries its text box in Tag (see PrepareFontsTab).
        private void OnChangeFont(object sender, EventArgs e)
        {
            // Precondition: the sender's Tag must hold its preview TextBox, which PrepareFontsTab
            // sets for every font button before the user can click.
            TextBox box = (TextBox)((Control)sender).Tag;
            // The dialog starts at the current font; Cancel leaves the box unchanged, and a chosen
            // font stays only in the box until SaveSettings.
            fontDialog.Font = box.Font;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
                box.Font = fontDialog.Font;
        }

        //! A font text box names the font it is drawn in.
        private void OnUpdateFont(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Font name and size in points with at most one decimal, for example "Arial, 10.5" or,
            // for 12 points, "Arial, 12".
            box.Text = string.Format("{0}, {1:0.#}", box.Font.Name, box.Font.SizeInPoints);
        }

        private void OnChangePrintSettings(object sender, EventArgs e)
        {
            Program.PrintManager.ConfigurePrintSettings();
        }

        private void OnChangePageSettings(object sender, EventArgs e)
        {
            // Opens the print manager's page setup.
            Program.PrintManager.ConfigurePageSettings(false);
        }

        private void OnSelectDuplicateFolder(object sender, EventArgs e)
        {
            SelectFolder(duplicateFolder);
        }

        private void OnSelectReportFolder(object sender, EventArgs e)
        {
            SelectFolder(commonReportFolder);
        }

        /// <summary>
        /// Shared by both folder buttons; the dialog starts at the box's current text and is
        /// disposed when done.
        /// </summary>
        private void SelectFolder(TextBox folder)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = folder.Text;
                // Cancel keeps the previous text; only OK replaces it with the chosen path.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    folder.Text = dialog.SelectedPath;
            }
        }

        private void UnderlineEnabled()
        {
            // Every underline combo and both direction radios follow the one checkbox.
            bool enabled = _chkUnderline.Checked;
            _cmb2mm.Enabled = _cmb1_5.Enabled = _cmb1mm.Enabled = _cmbLow1.Enabled = _cmbNoEdge.Enabled = enabled;
            rbtUnderlineUpDown.Enabled = rbtUnderlineDown.Enabled = enabled;
        }

        private void chkViewCutLevels_CheckedChanged(object sender, EventArgs e)
        {
            // The level colours are editable only while cut levels are shown; their values are
            // saved either way.
            _cutLineLevel0.Enabled = _cutLineLevel1.Enabled = _cutLineLevel2.Enabled = _cutLineLevel3.Enabled = chkViewCutLevels.Checked;
        }

        //! Printing as on screen takes the screen colours, so the print ones are locked.
        private void chkPrintAsScrin_CheckedChanged(object sender, EventArgs e)
        {
            // The same control list is disabled while printing as on screen and enabled otherwise.
            bool enabled = !chkPrintAsScrin.Checked;
            foreach (Control control in new Control[] { _blockPrint, _cmbDetailPrint, _scrapPrint, _cmbScrapPrint, _wanePrint, _cmbWanePrint,
                _wastePrint, _cmbWastePrint, _defectPrint, _cmbDefectPrint, _cutLinePrint, _cmbCrossCutPrint, _contourPrint, _backPrint })
                control.Enabled = enabled;
        }

        private void chkSaveTaskAs_CheckedChanged(object sender, EventArgs e)
        {
            // The folder box and its browse button are usable only while saving task copies is on.
            duplicateFolder.Enabled = SetDuplicateFolder.Enabled = chkSaveTaskAs.Checked;
        }

        private void chkCommonReport_CheckedChanged(object sender, EventArgs e)
        {
            // The report folder box and its browse button are usable only while the common report
            // is on.
            commonReportFolder.Enabled = SetCommonReportFolder.Enabled = chkSaveCommonReport.Checked;
        }

        private void LabelsImages_CheckedChanged(object sender, EventArgs e)
        {
            // The detail and scrap image options and the DPI box depend on label images being
            // enabled.
            chkDetailImages.Enabled = chkScrapImages.Enabled = edtLabelsDPI.Enabled = chkLabelsImages.Checked;
        }
    }
}
