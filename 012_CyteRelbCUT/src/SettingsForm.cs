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
        private CyteRel.WinApp.Properties.Settings _settings1;
        /// <summary>
        /// This flag records whether a server-related setting was edited while the dialog was open.
        /// </summary>
        private bool serverSettingsChanged;
        private ArithmeticParser _parse;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fields marked with Exclude keep their names, so code or resources that look up these
        /// controls by name still find them.
        /// </summary>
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
            // This holds the program's own preferences: fonts, the edge-banding scheme and the
            // cutting-map options edited in this dialog.
            _settings = CyteRel.bCUT.Properties.Settings.Default;
            // These are the preferences of the shared WinApp library, kept apart from the
            // program's own settings object.
            _settings1 = CyteRel.WinApp.Properties.Settings.Default;
            InitializeComponent();
            // The parser is created after InitializeComponent, so no handler raised while the
            // controls are being built can use it.
            _parse = new ArithmeticParser();
        }

        //! Event handler. Called by SettingsForm for load events.
        private void OnLoad(object sender, EventArgs e)
        {
            // Stored preferences are copied into the controls before any handler is attached
            // below, so filling the language box here cannot fire OnLanguageChanged for a change
            // the user never made.
            LoadSettings();

            // The language handler is attached only after LoadSettings has set the stored
            // language, so only a later user selection reaches OnLanguageChanged; moving this line
            // above LoadSettings would make every opening of the dialog look like a language
            // change.
            cmbLanguage.SelectedIndexChanged += new EventHandler(OnLanguageChanged);

            // The scheme list is filled on every load and its item order follows
            // Program.RegisteredTemplates, so the stored EdgeCoveringShema is a position in that
            // list, not a name; reordering the registered templates changes which scheme a stored
            // number selects.
            for (int i = 0; i < Program.RegisteredTemplates.Count; i++)
            {
                // Inserting at index i while i counts up from zero gives the same order as
                // appending, so item i of the combo box is always RegisteredTemplates[i].
                cmbCovering.Items.Insert(i, Program.RegisteredTemplates[i]);
            }
            // The stored scheme is read straight from Settings.Default rather than through
            // _settings; both point at the same Default instance assigned in the constructor.
            int template = CyteRel.bCUT.Properties.Settings.Default.EdgeCoveringShema;
            // Check bounds
            if (template < 0 || template >= Program.RegisteredTemplates.Count) template = 0;
            // Setting SelectedIndex raises SelectedIndexChanged on cmbCovering. Any handler wired
            // to that box in the designer runs here, during load.
            cmbCovering.SelectedIndex = template;

            // The fonts tab is prepared last, after the stored settings are loaded, so the text
            // boxes show the fonts now held in _settings.
            PrepareFontsTab();
        }

        //! Prepares fonts tab. Inits the font text box fonts and button tags.
        private void PrepareFontsTab()
        {
            // The text box shows a font by drawing its own text in that font, so the stored Font
            // object is assigned directly rather than described in words.
            txtBilletSizeFont.Font = _settings.BilletSizeFont;
            // A button whose Tag is left unset gives a handler that reads Tag a null reference, so
            // every font button gets its Tag set here.
            btnBilletSizeFont.Tag = txtBilletSizeFont;

            txtWaneSizeFont.Font = _settings.WaneSizeFont;
            btnWaneSizeFont.Tag = txtWaneSizeFont;

            // The number and size fonts for details are kept as separate pairs, each button tied
            // to its own box, so the two can be chosen independently.
            txtDetailNumberFont.Font = _settings.DetailNumberFont;
            btnDetailNumberFont.Tag = txtDetailNumberFont;
            txtDetailSizeFont.Font = _settings.DetailSizeFont;
            btnDetailSizeFont.Tag = txtDetailSizeFont;

            // Scrap pieces have the same two fonts as details, number and size, stored separately
            // from the detail fonts.
            txtScrapNumberFont.Font = _settings.ScrapNumberFont;
            btnScrapNumberFont.Tag = txtScrapNumberFont;
            txtScrapSizeFont.Font = _settings.ScrapSizeFont;
            btnScrapSizeFont.Tag = txtScrapSizeFont;

            // The table fonts are split into content and header, each with its own stored setting.
            txtTableContentFont.Font = _settings.TableContentFont;
            btnTableContentFont.Tag = txtTableContentFont;
            txtTableHeaderFont.Font = _settings.TableHeaderFont;
            btnTableHeaderFont.Tag = txtTableHeaderFont;

            // Material fonts cover the material name and the material size written on cutting
            // maps.
            txtMaterialNameFont.Font = _settings.MaterialNameFont;
            btnMaterialNameFont.Tag = txtMaterialNameFont;
            txtMaterialSizeFont.Font = _settings.MaterialSizeFont;
            btnMaterialSizeFont.Tag = txtMaterialSizeFont;
        }
    }
}
