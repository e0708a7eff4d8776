using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.WinApp;

namespace CyteRel.bCUT
    {
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Designer-built layout; handlers are wired here, so renaming a handler breaks the form.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            btnCancel = new Button();
            btnOK = new Button();
            toolTip = new ToolTip(components);
            chkViewCutLevels = new CheckBox();
            chkPrintAsScrin = new CheckBox();
            _cmbCrossCutPrint = new ComboBox();
            _cmbWanePrint = new ComboBox();
            _cmbWastePrint = new ComboBox();
            _cmbScrapPrint = new ComboBox();
            _cmbDetailPrint = new ComboBox();
            _cmbCrossCutScreen = new ComboBox();
            _cmbWaneScreen = new ComboBox();
            _cmbWasteScreen = new ComboBox();
            _cmbScrapScreen = new ComboBox();
            _cmbDetailScreen = new ComboBox();
            chkViewSplitMaps = new CheckBox();
            chkViewPrecision = new CheckBox();
            btnResetSettings = new Button();
            cmbLanguage = new ComboBox();
            txtWaneSizeFont = new TextBox();
            txtBilletSizeFont = new TextBox();
            txtScrapSizeFont = new TextBox();
            txtScrapNumberFont = new TextBox();
            txtTableContentFont = new TextBox();
            txtTableHeaderFont = new TextBox();
            txtDetailNumberFont = new TextBox();
            txtDetailSizeFont = new TextBox();
            txtMaterialNameFont = new TextBox();
            txtMaterialSizeFont = new TextBox();
            cmbCovering = new ComboBox();
            udTaskNumber = new NumericUpDown();
            _cmbDefectScreen = new ComboBox();
            _cmbDefectPrint = new ComboBox();
            btnApply = new Button();
            _cmbCrossDetailScreen = new ComboBox();
            btnSaveSettings = new Button();
            btnLoadSettings = new Button();
            chkFillEmptyEdges = new CheckBox();
            _cmbContourScreen = new ComboBox();
            _cmbContourPrint = new ComboBox();
            chkAllowScraps = new CheckBox();
            chkTestEdgeCovering = new CheckBox();
            chkSaveCommonReport = new CheckBox();
            SetDuplicateFolder = new Button();
            duplicateFolder = new TextBox();
            chkSaveTaskAs = new CheckBox();
            SetCommonReportFolder = new Button();
            commonReportFolder = new TextBox();
            edtLabelsDPI = new TextBox();
            chkScrapImages = new CheckBox();
            chkDetailImages = new CheckBox();
            chkLabelsImages = new CheckBox();
            chkEdgeTicknessLabels = new CheckBox();
            chkPrintReport = new CheckBox();
            chkScrapsLabels = new CheckBox();
            chkPrintLabels = new CheckBox();
            _cmb2mm = new ComboBox();
            _cmb1mm = new ComboBox();
            _cmbLow1 = new ComboBox();
            _cmbNoEdge = new ComboBox();
            _cmb1_5 = new ComboBox();
            _cmbBackScreen = new ComboBox();
            _cmbBackPrint = new ComboBox();
            _cutLineLevel3 = new ColorButton();
            _cutLineLevel2 = new ColorButton();
            _cutLineLevel1 = new ColorButton();
            _cutLineLevel0 = new ColorButton();
            _contourPrint = new ColorButton();
            _defectPrint = new ColorButton();
            _wastePrint = new ColorButton();
            _wanePrint = new ColorButton();
            _scrapPrint = new ColorButton();
            _blockPrint = new ColorButton();
            _cutLinePrint = new ColorButton();
            _contourScreen = new ColorButton();
            _crossBlockScreen = new ColorButton();
            _defectScreen = new ColorButton();
            _scrapScreen = new ColorButton();
            _cutLineScreen = new ColorButton();
            _blockScreen = new ColorButton();
            _waneScreen = new ColorButton();
            _wasteScreen = new ColorButton();
            _backScreen = new ColorButton();
            _backPrint = new ColorButton();
            _cmbSawcutkScreen = new ComboBox();
            _sawcutScreen = new ColorButton();
            btnWaneSizeFont = new Button();
            btnBilletSizeFont = new Button();
            btnScrapSizeFont = new Button();
            btnScrapNumberFont = new Button();
            btnTableContentFont = new Button();
            btnTableHeaderFont = new Button();
            btnDetailSizeFont = new Button();
            btnDetailNumberFont = new Button();
            btnMaterialNameFont = new Button();
            btnMaterialSizeFont = new Button();
            btnPrintSettings = new Button();
            btnPageSettings = new Button();
            chkMarkDetailsOnMap = new CheckBox();
            tabPageFonts = new TabPage();
            groupBox8 = new GroupBox();
            label19 = new Label();
            label18 = new Label();
            label15 = new Label();
            label14 = new Label();
            label13 = new Label();
            label12 = new Label();
            label11 = new Label();
            label9 = new Label();
            label7 = new Label();
            label8 = new Label();
            tabPageDisplay = new TabPage();
            groupBox5 = new GroupBox();
            lblTurn4 = new Label();
            lblTurn3 = new Label();
            lblTurn2 = new Label();
            lblTurn1 = new Label();
            groupBox4 = new GroupBox();
            lblPrintBackColor = new Label();
            lblPrintContourColor = new Label();
            lblPrintDefectColor = new Label();
            lblPrintWasteColor = new Label();
            lblPrintWaneColor = new Label();
            lblPrintScrapColor = new Label();
            lblPrintDetailColor = new Label();
            lblPrintCutLineColor = new Label();
            groupBox3 = new GroupBox();
            label1 = new Label();
            lblBack = new Label();
            lblContour = new Label();
            lblDefects = new Label();
            lblRoundDetails = new Label();
            lblCutLine = new Label();
            lblWaste = new Label();
            lblDetails = new Label();
            lblWane = new Label();
            lblScrap = new Label();
            settingsTabCtrl = new TabControl();
            tabPageProgram = new TabPage();
            chkAskXML_parameters = new CheckBox();
            groupBoxUnderline = new GroupBox();
            rbtUnderlineUpDown = new RadioButton();
            rbtUnderlineDown = new RadioButton();
            label24 = new Label();
            label23 = new Label();
            label17 = new Label();
            label16 = new Label();
            label10 = new Label();
            _chkUnderline = new CheckBox();
            chkShortNamesMaterial = new CheckBox();
            groupBox9 = new GroupBox();
            rdbShape1Cut = new RadioButton();
            rdbShape4Cuts = new RadioButton();
            rdbShapeNoCuts = new RadioButton();
            rdbShapeClearCorn = new RadioButton();
            groupBox2 = new GroupBox();
            rdbShapeSeparation3 = new RadioButton();
            rdbShapeSeparation2 = new RadioButton();
            rdbShapeSeparation1 = new RadioButton();
            rdbShapeSeparation0 = new RadioButton();
            rdbShapeNoSeparation = new RadioButton();
            groupBox1 = new GroupBox();
            rdbSheetSeparation2 = new RadioButton();
            rdbSheetSeparation1 = new RadioButton();
            rdbSheetSeparation0 = new RadioButton();
            rdbSheetNoSeparation = new RadioButton();
            groupBox6 = new GroupBox();
            label6 = new Label();
            txtLanguage = new Label();
            label5 = new Label();
            tabPageLabels = new TabPage();
            chkFrameAround = new CheckBox();
            groupBox17 = new GroupBox();
            QR_track = new TrackBar();
            edtMissingEdgeSymbol = new TextBox();
            label2 = new Label();
            chkShortNamesLabels = new CheckBox();
            groupBox11 = new GroupBox();
            rbtLabelBackCodeB = new RadioButton();
            rbtLabelBackCode__B = new RadioButton();
            rbtLabelBackCode_B = new RadioButton();
            label22 = new Label();
            edtLabelBackEnding = new TextBox();
            label21 = new Label();
            groupBox10 = new GroupBox();
            edtLabelFaceEnding = new TextBox();
            label20 = new Label();
            tabPageShowOnMap = new TabPage();
            grpShowOnMap = new GroupBox();
            chkBaseCorn = new CheckBox();
            chkDetailContour = new CheckBox();
            rbtNameOnMap = new RadioButton();
            rbtCodeOnMap = new RadioButton();
            rbtNumerOnMap = new RadioButton();
            tabPageConfirm = new TabPage();
            grpCut = new GroupBox();
            chkAddDateToScrapsComment = new CheckBox();
            chkAddTaskNameToScrapsComment = new CheckBox();
            groupBox7 = new GroupBox();
            groupBox14 = new GroupBox();
            label3 = new Label();
            label4 = new Label();
            groupBox13 = new GroupBox();
            groupBox12 = new GroupBox();
            rbtThreeTurns = new RadioButton();
            rbtOneTurn = new RadioButton();
            chkExportShortEdgesName = new CheckBox();
            chkExportShortMaterialName = new CheckBox();
            tabPage1 = new TabPage();
            groupBox16 = new GroupBox();
            rbtMapsNotSort = new RadioButton();
            rbtMapsQuantityFilling = new RadioButton();
            rbtMapsFillingQuantity = new RadioButton();
            groupBox15 = new GroupBox();
            rbtBilletNotSort = new RadioButton();
            rbtBilletScrapLast = new RadioButton();
            rbtBilletScrapFirst = new RadioButton();
            tabPage2 = new TabPage();
            groupBox18 = new GroupBox();
            edtConstant = new TextBox();
            rbtConst = new RadioButton();
            rbtByEdge = new RadioButton();
            fontDialog = new FontDialog();
            udTaskNumber.BeginInit();
            tabPageFonts.SuspendLayout();
            groupBox8.SuspendLayout();
            tabPageDisplay.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            settingsTabCtrl.SuspendLayout();
            tabPageProgram.SuspendLayout();
            groupBoxUnderline.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox6.SuspendLayout();
            tabPageLabels.SuspendLayout();
            groupBox17.SuspendLayout();
            QR_track.BeginInit();
            groupBox11.SuspendLayout();
            groupBox10.SuspendLayout();
            tabPageShowOnMap.SuspendLayout();
            grpShowOnMap.SuspendLayout();
            tabPageConfirm.SuspendLayout();
            grpCut.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox14.SuspendLayout();
            groupBox13.SuspendLayout();
            groupBox12.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox16.SuspendLayout();
            groupBox15.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBox18.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            toolTip.SetToolTip(btnCancel, resources.GetString("btnCancel.ToolTip"));
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(OnCancel);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            toolTip.SetToolTip(btnOK, resources.GetString("btnOK.ToolTip"));
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(OnOK);
            // 
            // chkViewCutLevels
            // 
            resources.ApplyResources(chkViewCutLevels, "chkViewCutLevels");
            chkViewCutLevels.Name = "chkViewCutLevels";
            toolTip.SetToolTip(chkViewCutLevels, resources.GetString("chkViewCutLevels.ToolTip"));
            chkViewCutLevels.UseVisualStyleBackColor = true;
            chkViewCutLevels.CheckedChanged += new EventHandler(chkViewCutLevels_CheckedChanged);
            // 
            // chkPrintAsScrin
            // 
            resources.ApplyResources(chkPrintAsScrin, "chkPrintAsScrin");
            chkPrintAsScrin.Name = "chkPrintAsScrin";
            toolTip.SetToolTip(chkPrintAsScrin, resources.GetString("chkPrintAsScrin.ToolTip"));
            chkPrintAsScrin.UseVisualStyleBackColor = true;
            chkPrintAsScrin.CheckedChanged += new EventHandler(chkPrintAsScrin_CheckedChanged);
            // 
            // _cmbCrossCutPrint
            // 
            resources.ApplyResources(_cmbCrossCutPrint, "_cmbCrossCutPrint");
            _cmbCrossCutPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbCrossCutPrint.FormattingEnabled = true;
            _cmbCrossCutPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbCrossCutPrint.Items"),
                resources.GetString("_cmbCrossCutPrint.Items1"),
                resources.GetString("_cmbCrossCutPrint.Items2")});
            _cmbCrossCutPrint.Name = "_cmbCrossCutPrint";
            toolTip.SetToolTip(_cmbCrossCutPrint, resources.GetString("_cmbCrossCutPrint.ToolTip"));
            // 
            // _cmbWanePrint
            // 
            resources.ApplyResources(_cmbWanePrint, "_cmbWanePrint");
            _cmbWanePrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbWanePrint.FormattingEnabled = true;
            _cmbWanePrint.Items.AddRange(new object[] {
                resources.GetString("_cmbWanePrint.Items"),
                resources.GetString("_cmbWanePrint.Items1"),
                resources.GetString("_cmbWanePrint.Items2"),
                resources.GetString("_cmbWanePrint.Items3"),
                resources.GetString("_cmbWanePrint.Items4"),
                resources.GetString("_cmbWanePrint.Items5"),
                resources.GetString("_cmbWanePrint.Items6"),
                resources.GetString("_cmbWanePrint.Items7"),
                resources.GetString("_cmbWanePrint.Items8"),
                resources.GetString("_cmbWanePrint.Items9")});
            _cmbWanePrint.Name = "_cmbWanePrint";
            toolTip.SetToolTip(_cmbWanePrint, resources.GetString("_cmbWanePrint.ToolTip"));
            // 
            // _cmbWastePrint
            // 
            resources.ApplyResources(_cmbWastePrint, "_cmbWastePrint");
            _cmbWastePrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbWastePrint.FormattingEnabled = true;
            _cmbWastePrint.Items.AddRange(new object[] {
                resources.GetString("_cmbWastePrint.Items"),
                resources.GetString("_cmbWastePrint.Items1"),
                resources.GetString("_cmbWastePrint.Items2"),
                resources.GetString("_cmbWastePrint.Items3"),
                resources.GetString("_cmbWastePrint.Items4"),
                resources.GetString("_cmbWastePrint.Items5"),
                resources.GetString("_cmbWastePrint.Items6"),
                resources.GetString("_cmbWastePrint.Items7"),
                resources.GetString("_cmbWastePrint.Items8"),
                resources.GetString("_cmbWastePrint.Items9")});
            _cmbWastePrint.Name = "_cmbWastePrint";
            toolTip.SetToolTip(_cmbWastePrint, resources.GetString("_cmbWastePrint.ToolTip"));
            // 
            // _cmbScrapPrint
            // 
            resources.ApplyResources(_cmbScrapPrint, "_cmbScrapPrint");
            _cmbScrapPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbScrapPrint.FormattingEnabled = true;
            _cmbScrapPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbScrapPrint.Items"),
                resources.GetString("_cmbScrapPrint.Items1"),
                resources.GetString("_cmbScrapPrint.Items2"),
                resources.GetString("_cmbScrapPrint.Items3"),
                resources.GetString("_cmbScrapPrint.Items4"),
                resources.GetString("_cmbScrapPrint.Items5"),
                resources.GetString("_cmbScrapPrint.Items6"),
                resources.GetString("_cmbScrapPrint.Items7"),
                resources.GetString("_cmbScrapPrint.Items8"),
                resources.GetString("_cmbScrapPrint.Items9")});
            _cmbScrapPrint.Name = "_cmbScrapPrint";
            toolTip.SetToolTip(_cmbScrapPrint, resources.GetString("_cmbScrapPrint.ToolTip"));
            // 
            // _cmbDetailPrint
            // 
            resources.ApplyResources(_cmbDetailPrint, "_cmbDetailPrint");
            _cmbDetailPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbDetailPrint.FormattingEnabled = true;
            _cmbDetailPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbDetailPrint.Items"),
                resources.GetString("_cmbDetailPrint.Items1"),
                resources.GetString("_cmbDetailPrint.Items2"),
                resources.GetString("_cmbDetailPrint.Items3"),
                resources.GetString("_cmbDetailPrint.Items4"),
                resources.GetString("_cmbDetailPrint.Items5"),
                resources.GetString("_cmbDetailPrint.Items6"),
                resources.GetString("_cmbDetailPrint.Items7"),
                resources.GetString("_cmbDetailPrint.Items8"),
                resources.GetString("_cmbDetailPrint.Items9")});
            _cmbDetailPrint.Name = "_cmbDetailPrint";
            toolTip.SetToolTip(_cmbDetailPrint, resources.GetString("_cmbDetailPrint.ToolTip"));
            // 
            // _cmbCrossCutScreen
            // 
            resources.ApplyResources(_cmbCrossCutScreen, "_cmbCrossCutScreen");
            _cmbCrossCutScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbCrossCutScreen.FormattingEnabled = true;
            _cmbCrossCutScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbCrossCutScreen.Items"),
                resources.GetString("_cmbCrossCutScreen.Items1"),
                resources.GetString("_cmbCrossCutScreen.Items2")});
            _cmbCrossCutScreen.Name = "_cmbCrossCutScreen";
            toolTip.SetToolTip(_cmbCrossCutScreen, resources.GetString("_cmbCrossCutScreen.ToolTip"));
            // 
            // _cmbWaneScreen
            // 
            resources.ApplyResources(_cmbWaneScreen, "_cmbWaneScreen");
            _cmbWaneScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbWaneScreen.FormattingEnabled = true;
            _cmbWaneScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbWaneScreen.Items"),
                resources.GetString("_cmbWaneScreen.Items1"),
                resources.GetString("_cmbWaneScreen.Items2"),
                resources.GetString("_cmbWaneScreen.Items3"),
                resources.GetString("_cmbWaneScreen.Items4"),
                resources.GetString("_cmbWaneScreen.Items5"),
                resources.GetString("_cmbWaneScreen.Items6"),
                resources.GetString("_cmbWaneScreen.Items7"),
                resources.GetString("_cmbWaneScreen.Items8"),
                resources.GetString("_cmbWaneScreen.Items9")});
            _cmbWaneScreen.Name = "_cmbWaneScreen";
            toolTip.SetToolTip(_cmbWaneScreen, resources.GetString("_cmbWaneScreen.ToolTip"));
            // 
            // _cmbWasteScreen
            // 
            resources.ApplyResources(_cmbWasteScreen, "_cmbWasteScreen");
            _cmbWasteScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbWasteScreen.FormattingEnabled = true;
            _cmbWasteScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbWasteScreen.Items"),
                resources.GetString("_cmbWasteScreen.Items1"),
                resources.GetString("_cmbWasteScreen.Items2"),
                resources.GetString("_cmbWasteScreen.Items3"),
                resources.GetString("_cmbWasteScreen.Items4"),
                resources.GetString("_cmbWasteScreen.Items5"),
                resources.GetString("_cmbWasteScreen.Items6"),
                resources.GetString("_cmbWasteScreen.Items7"),
                resources.GetString("_cmbWasteScreen.Items8"),
                resources.GetString("_cmbWasteScreen.Items9")});
            _cmbWasteScreen.Name = "_cmbWasteScreen";
            toolTip.SetToolTip(_cmbWasteScreen, resources.GetString("_cmbWasteScreen.ToolTip"));
            // 
            // _cmbScrapScreen
            // 
            resources.ApplyResources(_cmbScrapScreen, "_cmbScrapScreen");
            _cmbScrapScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbScrapScreen.FormattingEnabled = true;
            _cmbScrapScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbScrapScreen.Items"),
                resources.GetString("_cmbScrapScreen.Items1"),
                resources.GetString("_cmbScrapScreen.Items2"),
                resources.GetString("_cmbScrapScreen.Items3"),
                resources.GetString("_cmbScrapScreen.Items4"),
                resources.GetString("_cmbScrapScreen.Items5"),
                resources.GetString("_cmbScrapScreen.Items6"),
                resources.GetString("_cmbScrapScreen.Items7"),
                resources.GetString("_cmbScrapScreen.Items8"),
                resources.GetString("_cmbScrapScreen.Items9")});
            _cmbScrapScreen.Name = "_cmbScrapScreen";
            toolTip.SetToolTip(_cmbScrapScreen, resources.GetString("_cmbScrapScreen.ToolTip"));
            // 
            // _cmbDetailScreen
            // 
            resources.ApplyResources(_cmbDetailScreen, "_cmbDetailScreen");
            _cmbDetailScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbDetailScreen.FormattingEnabled = true;
            _cmbDetailScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbDetailScreen.Items"),
                resources.GetString("_cmbDetailScreen.Items1"),
                resources.GetString("_cmbDetailScreen.Items2"),
                resources.GetString("_cmbDetailScreen.Items3"),
                resources.GetString("_cmbDetailScreen.Items4"),
                resources.GetString("_cmbDetailScreen.Items5"),
                resources.GetString("_cmbDetailScreen.Items6"),
                resources.GetString("_cmbDetailScreen.Items7"),
                resources.GetString("_cmbDetailScreen.Items8"),
                resources.GetString("_cmbDetailScreen.Items9")});
            _cmbDetailScreen.Name = "_cmbDetailScreen";
            toolTip.SetToolTip(_cmbDetailScreen, resources.GetString("_cmbDetailScreen.ToolTip"));
            // 
            // chkViewSplitMaps
            // 
            resources.ApplyResources(chkViewSplitMaps, "chkViewSplitMaps");
            chkViewSplitMaps.Name = "chkViewSplitMaps";
            toolTip.SetToolTip(chkViewSplitMaps, resources.GetString("chkViewSplitMaps.ToolTip"));
            chkViewSplitMaps.UseVisualStyleBackColor = true;
            // 
            // chkViewPrecision
            // 
            resources.ApplyResources(chkViewPrecision, "chkViewPrecision");
            chkViewPrecision.Name = "chkViewPrecision";
            toolTip.SetToolTip(chkViewPrecision, resources.GetString("chkViewPrecision.ToolTip"));
            chkViewPrecision.UseVisualStyleBackColor = true;
            // 
            // btnResetSettings
            // 
            resources.ApplyResources(btnResetSettings, "btnResetSettings");
            btnResetSettings.Name = "btnResetSettings";
            toolTip.SetToolTip(btnResetSettings, resources.GetString("btnResetSettings.ToolTip"));
            btnResetSettings.UseVisualStyleBackColor = true;
            btnResetSettings.Click += new EventHandler(ResetSettings);
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(cmbLanguage, "cmbLanguage");
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguage.FormattingEnabled = true;
            cmbLanguage.Items.AddRange(new object[] {
                resources.GetString("cmbLanguage.Items"),
                resources.GetString("cmbLanguage.Items1")});
            cmbLanguage.Name = "cmbLanguage";
            toolTip.SetToolTip(cmbLanguage, resources.GetString("cmbLanguage.ToolTip"));
            // 
            // txtWaneSizeFont
            // 
            resources.ApplyResources(txtWaneSizeFont, "txtWaneSizeFont");
            txtWaneSizeFont.Name = "txtWaneSizeFont";
            toolTip.SetToolTip(txtWaneSizeFont, resources.GetString("txtWaneSizeFont.ToolTip"));
            txtWaneSizeFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtBilletSizeFont
            // 
            resources.ApplyResources(txtBilletSizeFont, "txtBilletSizeFont");
            txtBilletSizeFont.Name = "txtBilletSizeFont";
            toolTip.SetToolTip(txtBilletSizeFont, resources.GetString("txtBilletSizeFont.ToolTip"));
            txtBilletSizeFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtScrapSizeFont
            // 
            resources.ApplyResources(txtScrapSizeFont, "txtScrapSizeFont");
            txtScrapSizeFont.Name = "txtScrapSizeFont";
            toolTip.SetToolTip(txtScrapSizeFont, resources.GetString("txtScrapSizeFont.ToolTip"));
            txtScrapSizeFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtScrapNumberFont
            // 
            resources.ApplyResources(txtScrapNumberFont, "txtScrapNumberFont");
            txtScrapNumberFont.Name = "txtScrapNumberFont";
            toolTip.SetToolTip(txtScrapNumberFont, resources.GetString("txtScrapNumberFont.ToolTip"));
            txtScrapNumberFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtTableContentFont
            // 
            resources.ApplyResources(txtTableContentFont, "txtTableContentFont");
            txtTableContentFont.Name = "txtTableContentFont";
            toolTip.SetToolTip(txtTableContentFont, resources.GetString("txtTableContentFont.ToolTip"));
            txtTableContentFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtTableHeaderFont
            // 
            resources.ApplyResources(txtTableHeaderFont, "txtTableHeaderFont");
            txtTableHeaderFont.Name = "txtTableHeaderFont";
            toolTip.SetToolTip(txtTableHeaderFont, resources.GetString("txtTableHeaderFont.ToolTip"));
            txtTableHeaderFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtDetailNumberFont
            // 
            resources.ApplyResources(txtDetailNumberFont, "txtDetailNumberFont");
            txtDetailNumberFont.Name = "txtDetailNumberFont";
            toolTip.SetToolTip(txtDetailNumberFont, resources.GetString("txtDetailNumberFont.ToolTip"));
            txtDetailNumberFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtDetailSizeFont
            // 
            resources.ApplyResources(txtDetailSizeFont, "txtDetailSizeFont");
            txtDetailSizeFont.Name = "txtDetailSizeFont";
            toolTip.SetToolTip(txtDetailSizeFont, resources.GetString("txtDetailSizeFont.ToolTip"));
            txtDetailSizeFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtMaterialNameFont
            // 
            resources.ApplyResources(txtMaterialNameFont, "txtMaterialNameFont");
            txtMaterialNameFont.Name = "txtMaterialNameFont";
            toolTip.SetToolTip(txtMaterialNameFont, resources.GetString("txtMaterialNameFont.ToolTip"));
            txtMaterialNameFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // txtMaterialSizeFont
            // 
            resources.ApplyResources(txtMaterialSizeFont, "txtMaterialSizeFont");
            txtMaterialSizeFont.Name = "txtMaterialSizeFont";
            toolTip.SetToolTip(txtMaterialSizeFont, resources.GetString("txtMaterialSizeFont.ToolTip"));
            txtMaterialSizeFont.FontChanged += new EventHandler(OnUpdateFont);
            // 
            // cmbCovering
            // 
            resources.ApplyResources(cmbCovering, "cmbCovering");
            cmbCovering.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCovering.FormattingEnabled = true;
            cmbCovering.Name = "cmbCovering";
            toolTip.SetToolTip(cmbCovering, resources.GetString("cmbCovering.ToolTip"));
            // 
            // udTaskNumber
            // 
            resources.ApplyResources(udTaskNumber, "udTaskNumber");
            udTaskNumber.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            udTaskNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udTaskNumber.Name = "udTaskNumber";
            toolTip.SetToolTip(udTaskNumber, resources.GetString("udTaskNumber.ToolTip"));
            udTaskNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // _cmbDefectScreen
            // 
            resources.ApplyResources(_cmbDefectScreen, "_cmbDefectScreen");
            _cmbDefectScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbDefectScreen.FormattingEnabled = true;
            _cmbDefectScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbDefectScreen.Items"),
                resources.GetString("_cmbDefectScreen.Items1"),
                resources.GetString("_cmbDefectScreen.Items2"),
                resources.GetString("_cmbDefectScreen.Items3"),
                resources.GetString("_cmbDefectScreen.Items4"),
                resources.GetString("_cmbDefectScreen.Items5"),
                resources.GetString("_cmbDefectScreen.Items6"),
                resources.GetString("_cmbDefectScreen.Items7"),
                resources.GetString("_cmbDefectScreen.Items8"),
                resources.GetString("_cmbDefectScreen.Items9")});
            _cmbDefectScreen.Name = "_cmbDefectScreen";
            toolTip.SetToolTip(_cmbDefectScreen, resources.GetString("_cmbDefectScreen.ToolTip"));
            // 
            // _cmbDefectPrint
            // 
            resources.ApplyResources(_cmbDefectPrint, "_cmbDefectPrint");
            _cmbDefectPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbDefectPrint.FormattingEnabled = true;
            _cmbDefectPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbDefectPrint.Items"),
                resources.GetString("_cmbDefectPrint.Items1"),
                resources.GetString("_cmbDefectPrint.Items2"),
                resources.GetString("_cmbDefectPrint.Items3"),
                resources.GetString("_cmbDefectPrint.Items4"),
                resources.GetString("_cmbDefectPrint.Items5"),
                resources.GetString("_cmbDefectPrint.Items6"),
                resources.GetString("_cmbDefectPrint.Items7"),
                resources.GetString("_cmbDefectPrint.Items8"),
                resources.GetString("_cmbDefectPrint.Items9")});
            _cmbDefectPrint.Name = "_cmbDefectPrint";
            toolTip.SetToolTip(_cmbDefectPrint, resources.GetString("_cmbDefectPrint.ToolTip"));
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.DialogResult = DialogResult.Cancel;
            btnApply.Name = "btnApply";
            toolTip.SetToolTip(btnApply, resources.GetString("btnApply.ToolTip"));
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new EventHandler(OnApply);
            // 
            // _cmbCrossDetailScreen
            // 
            resources.ApplyResources(_cmbCrossDetailScreen, "_cmbCrossDetailScreen");
            _cmbCrossDetailScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbCrossDetailScreen.FormattingEnabled = true;
            _cmbCrossDetailScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbCrossDetailScreen.Items"),
                resources.GetString("_cmbCrossDetailScreen.Items1"),
                resources.GetString("_cmbCrossDetailScreen.Items2"),
                resources.GetString("_cmbCrossDetailScreen.Items3"),
                resources.GetString("_cmbCrossDetailScreen.Items4"),
                resources.GetString("_cmbCrossDetailScreen.Items5"),
                resources.GetString("_cmbCrossDetailScreen.Items6"),
                resources.GetString("_cmbCrossDetailScreen.Items7"),
                resources.GetString("_cmbCrossDetailScreen.Items8"),
                resources.GetString("_cmbCrossDetailScreen.Items9")});
            _cmbCrossDetailScreen.Name = "_cmbCrossDetailScreen";
            toolTip.SetToolTip(_cmbCrossDetailScreen, resources.GetString("_cmbCrossDetailScreen.ToolTip"));
            // 
            // btnSaveSettings
            // 
            resources.ApplyResources(btnSaveSettings, "btnSaveSettings");
            btnSaveSettings.Name = "btnSaveSettings";
            toolTip.SetToolTip(btnSaveSettings, resources.GetString("btnSaveSettings.ToolTip"));
            btnSaveSettings.UseVisualStyleBackColor = true;
            btnSaveSettings.Click += new EventHandler(OnSaveSettings);
            // 
            // btnLoadSettings
            // 
            resources.ApplyResources(btnLoadSettings, "btnLoadSettings");
            btnLoadSettings.Name = "btnLoadSettings";
            toolTip.SetToolTip(btnLoadSettings, resources.GetString("btnLoadSettings.ToolTip"));
            btnLoadSettings.UseVisualStyleBackColor = true;
            btnLoadSettings.Click += new EventHandler(OnLoadSettings);
            // 
            // chkFillEmptyEdges
            // 
            resources.ApplyResources(chkFillEmptyEdges, "chkFillEmptyEdges");
            chkFillEmptyEdges.Name = "chkFillEmptyEdges";
            toolTip.SetToolTip(chkFillEmptyEdges, resources.GetString("chkFillEmptyEdges.ToolTip"));
            chkFillEmptyEdges.UseVisualStyleBackColor = true;
            // 
            // _cmbContourScreen
            // 
            resources.ApplyResources(_cmbContourScreen, "_cmbContourScreen");
            _cmbContourScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbContourScreen.FormattingEnabled = true;
            _cmbContourScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbContourScreen.Items"),
                resources.GetString("_cmbContourScreen.Items1"),
                resources.GetString("_cmbContourScreen.Items2"),
                resources.GetString("_cmbContourScreen.Items3")});
            _cmbContourScreen.Name = "_cmbContourScreen";
            toolTip.SetToolTip(_cmbContourScreen, resources.GetString("_cmbContourScreen.ToolTip"));
            // 
            // _cmbContourPrint
            // 
            resources.ApplyResources(_cmbContourPrint, "_cmbContourPrint");
            _cmbContourPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbContourPrint.FormattingEnabled = true;
            _cmbContourPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbContourPrint.Items"),
                resources.GetString("_cmbContourPrint.Items1"),
                resources.GetString("_cmbContourPrint.Items2"),
                resources.GetString("_cmbContourPrint.Items3")});
            _cmbContourPrint.Name = "_cmbContourPrint";
            toolTip.SetToolTip(_cmbContourPrint, resources.GetString("_cmbContourPrint.ToolTip"));
            // 
            // chkAllowScraps
            // 
            resources.ApplyResources(chkAllowScraps, "chkAllowScraps");
            chkAllowScraps.Checked = true;
            chkAllowScraps.CheckState = CheckState.Checked;
            chkAllowScraps.Name = "chkAllowScraps";
            toolTip.SetToolTip(chkAllowScraps, resources.GetString("chkAllowScraps.ToolTip"));
            chkAllowScraps.UseVisualStyleBackColor = true;
            // 
            // chkTestEdgeCovering
            // 
            resources.ApplyResources(chkTestEdgeCovering, "chkTestEdgeCovering");
            chkTestEdgeCovering.Name = "chkTestEdgeCovering";
            toolTip.SetToolTip(chkTestEdgeCovering, resources.GetString("chkTestEdgeCovering.ToolTip"));
            chkTestEdgeCovering.UseVisualStyleBackColor = true;
            // 
            // chkSaveCommonReport
            // 
            resources.ApplyResources(chkSaveCommonReport, "chkSaveCommonReport");
            chkSaveCommonReport.Name = "chkSaveCommonReport";
            toolTip.SetToolTip(chkSaveCommonReport, resources.GetString("chkSaveCommonReport.ToolTip"));
            chkSaveCommonReport.UseVisualStyleBackColor = true;
            chkSaveCommonReport.CheckedChanged += new EventHandler(chkCommonReport_CheckedChanged);
            // 
            // SetDuplicateFolder
            // 
            resources.ApplyResources(SetDuplicateFolder, "SetDuplicateFolder");
            SetDuplicateFolder.Name = "SetDuplicateFolder";
            toolTip.SetToolTip(SetDuplicateFolder, resources.GetString("SetDuplicateFolder.ToolTip"));
            SetDuplicateFolder.UseVisualStyleBackColor = true;
            SetDuplicateFolder.Click += new EventHandler(OnSelectDuplicateFolder);
            // 
            // duplicateFolder
            // 
            resources.ApplyResources(duplicateFolder, "duplicateFolder");
            duplicateFolder.BackColor = SystemColors.Window;
            duplicateFolder.Name = "duplicateFolder";
            duplicateFolder.ReadOnly = true;
            toolTip.SetToolTip(duplicateFolder, resources.GetString("duplicateFolder.ToolTip"));
            // 
            // chkSaveTaskAs
            // 
            resources.ApplyResources(chkSaveTaskAs, "chkSaveTaskAs");
            chkSaveTaskAs.Name = "chkSaveTaskAs";
            toolTip.SetToolTip(chkSaveTaskAs, resources.GetString("chkSaveTaskAs.ToolTip"));
            chkSaveTaskAs.UseVisualStyleBackColor = true;
            chkSaveTaskAs.CheckedChanged += new EventHandler(chkSaveTaskAs_CheckedChanged);
            // 
            // SetCommonReportFolder
            // 
            resources.ApplyResources(SetCommonReportFolder, "SetCommonReportFolder");
            SetCommonReportFolder.Name = "SetCommonReportFolder";
            toolTip.SetToolTip(SetCommonReportFolder, resources.GetString("SetCommonReportFolder.ToolTip"));
            SetCommonReportFolder.UseVisualStyleBackColor = true;
            SetCommonReportFolder.Click += new EventHandler(OnSelectReportFolder);
            // 
            // commonReportFolder
            // 
            resources.ApplyResources(commonReportFolder, "commonReportFolder");
            commonReportFolder.BackColor = SystemColors.Window;
            commonReportFolder.Name = "commonReportFolder";
            commonReportFolder.ReadOnly = true;
            toolTip.SetToolTip(commonReportFolder, resources.GetString("commonReportFolder.ToolTip"));
            // 
            // edtLabelsDPI
            // 
            resources.ApplyResources(edtLabelsDPI, "edtLabelsDPI");
            edtLabelsDPI.Name = "edtLabelsDPI";
            toolTip.SetToolTip(edtLabelsDPI, resources.GetString("edtLabelsDPI.ToolTip"));
            // 
            // chkScrapImages
            // 
            resources.ApplyResources(chkScrapImages, "chkScrapImages");
            chkScrapImages.Name = "chkScrapImages";
            toolTip.SetToolTip(chkScrapImages, resources.GetString("chkScrapImages.ToolTip"));
            chkScrapImages.UseVisualStyleBackColor = true;
            // 
            // chkDetailImages
            // 
            resources.ApplyResources(chkDetailImages, "chkDetailImages");
            chkDetailImages.Name = "chkDetailImages";
            toolTip.SetToolTip(chkDetailImages, resources.GetString("chkDetailImages.ToolTip"));
            chkDetailImages.UseVisualStyleBackColor = true;
            // 
            // chkLabelsImages
            // 
            resources.ApplyResources(chkLabelsImages, "chkLabelsImages");
            chkLabelsImages.Name = "chkLabelsImages";
            toolTip.SetToolTip(chkLabelsImages, resources.GetString("chkLabelsImages.ToolTip"));
            chkLabelsImages.UseVisualStyleBackColor = true;
            chkLabelsImages.CheckedChanged += new EventHandler(LabelsImages_CheckedChanged);
            // 
            // chkEdgeTicknessLabels
            // 
            resources.ApplyResources(chkEdgeTicknessLabels, "chkEdgeTicknessLabels");
            chkEdgeTicknessLabels.Name = "chkEdgeTicknessLabels";
            toolTip.SetToolTip(chkEdgeTicknessLabels, resources.GetString("chkEdgeTicknessLabels.ToolTip"));
            chkEdgeTicknessLabels.UseVisualStyleBackColor = true;
            // 
            // chkPrintReport
            // 
            resources.ApplyResources(chkPrintReport, "chkPrintReport");
            chkPrintReport.Name = "chkPrintReport";
            toolTip.SetToolTip(chkPrintReport, resources.GetString("chkPrintReport.ToolTip"));
            chkPrintReport.UseVisualStyleBackColor = true;
            // 
            // chkScrapsLabels
            // 
            resources.ApplyResources(chkScrapsLabels, "chkScrapsLabels");
            chkScrapsLabels.Name = "chkScrapsLabels";
            toolTip.SetToolTip(chkScrapsLabels, resources.GetString("chkScrapsLabels.ToolTip"));
            chkScrapsLabels.UseVisualStyleBackColor = true;
            // 
            // chkPrintLabels
            // 
            resources.ApplyResources(chkPrintLabels, "chkPrintLabels");
            chkPrintLabels.Name = "chkPrintLabels";
            toolTip.SetToolTip(chkPrintLabels, resources.GetString("chkPrintLabels.ToolTip"));
            chkPrintLabels.UseVisualStyleBackColor = true;
            // 
            // _cmb2mm
            // 
            resources.ApplyResources(_cmb2mm, "_cmb2mm");
            _cmb2mm.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmb2mm.FormattingEnabled = true;
            _cmb2mm.Items.AddRange(new object[] {
                resources.GetString("_cmb2mm.Items"),
                resources.GetString("_cmb2mm.Items1"),
                resources.GetString("_cmb2mm.Items2"),
                resources.GetString("_cmb2mm.Items3"),
                resources.GetString("_cmb2mm.Items4"),
                resources.GetString("_cmb2mm.Items5")});
            _cmb2mm.Name = "_cmb2mm";
            toolTip.SetToolTip(_cmb2mm, resources.GetString("_cmb2mm.ToolTip"));
            // 
            // _cmb1mm
            // 
            resources.ApplyResources(_cmb1mm, "_cmb1mm");
            _cmb1mm.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmb1mm.FormattingEnabled = true;
            _cmb1mm.Items.AddRange(new object[] {
                resources.GetString("_cmb1mm.Items"),
                resources.GetString("_cmb1mm.Items1"),
                resources.GetString("_cmb1mm.Items2"),
                resources.GetString("_cmb1mm.Items3"),
                resources.GetString("_cmb1mm.Items4"),
                resources.GetString("_cmb1mm.Items5")});
            _cmb1mm.Name = "_cmb1mm";
            toolTip.SetToolTip(_cmb1mm, resources.GetString("_cmb1mm.ToolTip"));
            // 
            // _cmbLow1
            // 
            resources.ApplyResources(_cmbLow1, "_cmbLow1");
            _cmbLow1.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbLow1.FormattingEnabled = true;
            _cmbLow1.Items.AddRange(new object[] {
                resources.GetString("_cmbLow1.Items"),
                resources.GetString("_cmbLow1.Items1"),
                resources.GetString("_cmbLow1.Items2"),
                resources.GetString("_cmbLow1.Items3"),
                resources.GetString("_cmbLow1.Items4"),
                resources.GetString("_cmbLow1.Items5")});
            _cmbLow1.Name = "_cmbLow1";
            toolTip.SetToolTip(_cmbLow1, resources.GetString("_cmbLow1.ToolTip"));
            // 
            // _cmbNoEdge
            // 
            resources.ApplyResources(_cmbNoEdge, "_cmbNoEdge");
            _cmbNoEdge.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbNoEdge.FormattingEnabled = true;
            _cmbNoEdge.Items.AddRange(new object[] {
                resources.GetString("_cmbNoEdge.Items"),
                resources.GetString("_cmbNoEdge.Items1"),
                resources.GetString("_cmbNoEdge.Items2"),
                resources.GetString("_cmbNoEdge.Items3"),
                resources.GetString("_cmbNoEdge.Items4"),
                resources.GetString("_cmbNoEdge.Items5")});
            _cmbNoEdge.Name = "_cmbNoEdge";
            toolTip.SetToolTip(_cmbNoEdge, resources.GetString("_cmbNoEdge.ToolTip"));
            // 
            // _cmb1_5
            // 
            resources.ApplyResources(_cmb1_5, "_cmb1_5");
            _cmb1_5.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmb1_5.FormattingEnabled = true;
            _cmb1_5.Items.AddRange(new object[] {
                resources.GetString("_cmb1_5.Items"),
                resources.GetString("_cmb1_5.Items1"),
                resources.GetString("_cmb1_5.Items2"),
                resources.GetString("_cmb1_5.Items3"),
                resources.GetString("_cmb1_5.Items4"),
                resources.GetString("_cmb1_5.Items5")});
            _cmb1_5.Name = "_cmb1_5";
            toolTip.SetToolTip(_cmb1_5, resources.GetString("_cmb1_5.ToolTip"));
            // 
            // _cmbBackScreen
            // 
            resources.ApplyResources(_cmbBackScreen, "_cmbBackScreen");
            _cmbBackScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbBackScreen.FormattingEnabled = true;
            _cmbBackScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbBackScreen.Items"),
                resources.GetString("_cmbBackScreen.Items1"),
                resources.GetString("_cmbBackScreen.Items2"),
                resources.GetString("_cmbBackScreen.Items3")});
            _cmbBackScreen.Name = "_cmbBackScreen";
            toolTip.SetToolTip(_cmbBackScreen, resources.GetString("_cmbBackScreen.ToolTip"));
            // 
            // _cmbBackPrint
            // 
            resources.ApplyResources(_cmbBackPrint, "_cmbBackPrint");
            _cmbBackPrint.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbBackPrint.FormattingEnabled = true;
            _cmbBackPrint.Items.AddRange(new object[] {
                resources.GetString("_cmbBackPrint.Items"),
                resources.GetString("_cmbBackPrint.Items1"),
                resources.GetString("_cmbBackPrint.Items2"),
                resources.GetString("_cmbBackPrint.Items3")});
            _cmbBackPrint.Name = "_cmbBackPrint";
            toolTip.SetToolTip(_cmbBackPrint, resources.GetString("_cmbBackPrint.ToolTip"));
            // 
            // _cutLineLevel3
            // 
            resources.ApplyResources(_cutLineLevel3, "_cutLineLevel3");
            _cutLineLevel3.Color = SystemColors.ActiveCaption;
            ((Control)_cutLineLevel3).Name = "_cutLineLevel3";
            toolTip.SetToolTip(_cutLineLevel3, resources.GetString("_cutLineLevel3.ToolTip"));
            // 
            // _cutLineLevel2
            // 
            resources.ApplyResources(_cutLineLevel2, "_cutLineLevel2");
            _cutLineLevel2.Color = SystemColors.ActiveCaption;
            ((Control)_cutLineLevel2).Name = "_cutLineLevel2";
            toolTip.SetToolTip(_cutLineLevel2, resources.GetString("_cutLineLevel2.ToolTip"));
            // 
            // _cutLineLevel1
            // 
            resources.ApplyResources(_cutLineLevel1, "_cutLineLevel1");
            _cutLineLevel1.Color = SystemColors.ActiveCaption;
            ((Control)_cutLineLevel1).Name = "_cutLineLevel1";
            toolTip.SetToolTip(_cutLineLevel1, resources.GetString("_cutLineLevel1.ToolTip"));
            // 
            // _cutLineLevel0
            // 
            resources.ApplyResources(_cutLineLevel0, "_cutLineLevel0");
            _cutLineLevel0.Color = SystemColors.ActiveCaption;
            ((Control)_cutLineLevel0).Name = "_cutLineLevel0";
            toolTip.SetToolTip(_cutLineLevel0, resources.GetString("_cutLineLevel0.ToolTip"));
            // 
            // _contourPrint
            // 
            resources.ApplyResources(_contourPrint, "_contourPrint");
            _contourPrint.Color = SystemColors.ActiveCaption;
            ((Control)_contourPrint).Name = "_contourPrint";
            toolTip.SetToolTip(_contourPrint, resources.GetString("_contourPrint.ToolTip"));
            // 
            // _defectPrint
            // 
            resources.ApplyResources(_defectPrint, "_defectPrint");
            _defectPrint.Color = SystemColors.ActiveCaption;
            ((Control)_defectPrint).Name = "_defectPrint";
            toolTip.SetToolTip(_defectPrint, resources.GetString("_defectPrint.ToolTip"));
            // 
            // _wastePrint
            // 
            resources.ApplyResources(_wastePrint, "_wastePrint");
            _wastePrint.Color = SystemColors.ActiveCaption;
            ((Control)_wastePrint).Name = "_wastePrint";
            toolTip.SetToolTip(_wastePrint, resources.GetString("_wastePrint.ToolTip"));
            // 
            // _wanePrint
            // 
            resources.ApplyResources(_wanePrint, "_wanePrint");
            _wanePrint.Color = SystemColors.ActiveCaption;
            ((Control)_wanePrint).Name = "_wanePrint";
            toolTip.SetToolTip(_wanePrint, resources.GetString("_wanePrint.ToolTip"));
            // 
            // _scrapPrint
            // 
            resources.ApplyResources(_scrapPrint, "_scrapPrint");
            _scrapPrint.Color = SystemColors.ActiveCaption;
            ((Control)_scrapPrint).Name = "_scrapPrint";
            toolTip.SetToolTip(_scrapPrint, resources.GetString("_scrapPrint.ToolTip"));
            // 
            // _blockPrint
            // 
            resources.ApplyResources(_blockPrint, "_blockPrint");
            _blockPrint.Color = SystemColors.ActiveCaption;
            ((Control)_blockPrint).Name = "_blockPrint";
            toolTip.SetToolTip(_blockPrint, resources.GetString("_blockPrint.ToolTip"));
            // 
            // _cutLinePrint
            // 
            resources.ApplyResources(_cutLinePrint, "_cutLinePrint");
            _cutLinePrint.Color = SystemColors.ActiveCaption;
            ((Control)_cutLinePrint).Name = "_cutLinePrint";
            toolTip.SetToolTip(_cutLinePrint, resources.GetString("_cutLinePrint.ToolTip"));
            // 
            // _contourScreen
            // 
            resources.ApplyResources(_contourScreen, "_contourScreen");
            _contourScreen.Color = SystemColors.ActiveCaption;
            ((Control)_contourScreen).Name = "_contourScreen";
            toolTip.SetToolTip(_contourScreen, resources.GetString("_contourScreen.ToolTip"));
            // 
            // _crossBlockScreen
            // 
            resources.ApplyResources(_crossBlockScreen, "_crossBlockScreen");
            _crossBlockScreen.Color = SystemColors.ActiveCaption;
            ((Control)_crossBlockScreen).Name = "_crossBlockScreen";
            toolTip.SetToolTip(_crossBlockScreen, resources.GetString("_crossBlockScreen.ToolTip"));
            // 
            // _defectScreen
            // 
            resources.ApplyResources(_defectScreen, "_defectScreen");
            _defectScreen.Color = SystemColors.ActiveCaption;
            ((Control)_defectScreen).Name = "_defectScreen";
            toolTip.SetToolTip(_defectScreen, resources.GetString("_defectScreen.ToolTip"));
            // 
            // _scrapScreen
            // 
            resources.ApplyResources(_scrapScreen, "_scrapScreen");
            _scrapScreen.Color = SystemColors.ActiveCaption;
            ((Control)_scrapScreen).Name = "_scrapScreen";
            toolTip.SetToolTip(_scrapScreen, resources.GetString("_scrapScreen.ToolTip"));
            // 
            // _cutLineScreen
            // 
            resources.ApplyResources(_cutLineScreen, "_cutLineScreen");
            _cutLineScreen.Color = SystemColors.ActiveCaption;
            ((Control)_cutLineScreen).Name = "_cutLineScreen";
            toolTip.SetToolTip(_cutLineScreen, resources.GetString("_cutLineScreen.ToolTip"));
            // 
            // _blockScreen
            // 
            resources.ApplyResources(_blockScreen, "_blockScreen");
            _blockScreen.Color = SystemColors.ActiveCaption;
            ((Control)_blockScreen).Name = "_blockScreen";
            toolTip.SetToolTip(_blockScreen, resources.GetString("_blockScreen.ToolTip"));
            // 
            // _waneScreen
            // 
            resources.ApplyResources(_waneScreen, "_waneScreen");
            _waneScreen.Color = SystemColors.ActiveCaption;
            ((Control)_waneScreen).Name = "_waneScreen";
            toolTip.SetToolTip(_waneScreen, resources.GetString("_waneScreen.ToolTip"));
            // 
            // _wasteScreen
            // 
            resources.ApplyResources(_wasteScreen, "_wasteScreen");
            _wasteScreen.Color = SystemColors.ActiveCaption;
            ((Control)_wasteScreen).Name = "_wasteScreen";
            toolTip.SetToolTip(_wasteScreen, resources.GetString("_wasteScreen.ToolTip"));
            // 
            // _backScreen
            // 
            resources.ApplyResources(_backScreen, "_backScreen");
            _backScreen.Color = SystemColors.ActiveCaption;
            ((Control)_backScreen).Name = "_backScreen";
            toolTip.SetToolTip(_backScreen, resources.GetString("_backScreen.ToolTip"));
            // 
            // _backPrint
            // 
            resources.ApplyResources(_backPrint, "_backPrint");
            _backPrint.Color = SystemColors.ActiveCaption;
            ((Control)_backPrint).Name = "_backPrint";
            toolTip.SetToolTip(_backPrint, resources.GetString("_backPrint.ToolTip"));
            // 
            // _cmbSawcutkScreen
            // 
            resources.ApplyResources(_cmbSawcutkScreen, "_cmbSawcutkScreen");
            _cmbSawcutkScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbSawcutkScreen.FormattingEnabled = true;
            _cmbSawcutkScreen.Items.AddRange(new object[] {
                resources.GetString("_cmbSawcutkScreen.Items"),
                resources.GetString("_cmbSawcutkScreen.Items1"),
                resources.GetString("_cmbSawcutkScreen.Items2"),
                resources.GetString("_cmbSawcutkScreen.Items3")});
            _cmbSawcutkScreen.Name = "_cmbSawcutkScreen";
            toolTip.SetToolTip(_cmbSawcutkScreen, resources.GetString("_cmbSawcutkScreen.ToolTip"));
            // 
            // _sawcutScreen
            // 
            resources.ApplyResources(_sawcutScreen, "_sawcutScreen");
            _sawcutScreen.Color = SystemColors.ActiveCaption;
            ((Control)_sawcutScreen).Name = "_sawcutScreen";
            toolTip.SetToolTip(_sawcutScreen, resources.GetString("_sawcutScreen.ToolTip"));
            // 
            // btnWaneSizeFont
            // 
            resources.ApplyResources(btnWaneSizeFont, "btnWaneSizeFont");
            btnWaneSizeFont.Image = Properties.Resources.font;
            btnWaneSizeFont.Name = "btnWaneSizeFont";
            toolTip.SetToolTip(btnWaneSizeFont, resources.GetString("btnWaneSizeFont.ToolTip"));
            btnWaneSizeFont.UseVisualStyleBackColor = true;
            btnWaneSizeFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnBilletSizeFont
            // 
            resources.ApplyResources(btnBilletSizeFont, "btnBilletSizeFont");
            btnBilletSizeFont.Image = Properties.Resources.font;
            btnBilletSizeFont.Name = "btnBilletSizeFont";
            toolTip.SetToolTip(btnBilletSizeFont, resources.GetString("btnBilletSizeFont.ToolTip"));
            btnBilletSizeFont.UseVisualStyleBackColor = true;
            btnBilletSizeFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnScrapSizeFont
            // 
            resources.ApplyResources(btnScrapSizeFont, "btnScrapSizeFont");
            btnScrapSizeFont.Image = Properties.Resources.font;
            btnScrapSizeFont.Name = "btnScrapSizeFont";
            toolTip.SetToolTip(btnScrapSizeFont, resources.GetString("btnScrapSizeFont.ToolTip"));
            btnScrapSizeFont.UseVisualStyleBackColor = true;
            btnScrapSizeFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnScrapNumberFont
            // 
            resources.ApplyResources(btnScrapNumberFont, "btnScrapNumberFont");
            btnScrapNumberFont.Image = Properties.Resources.font;
            btnScrapNumberFont.Name = "btnScrapNumberFont";
            toolTip.SetToolTip(btnScrapNumberFont, resources.GetString("btnScrapNumberFont.ToolTip"));
            btnScrapNumberFont.UseVisualStyleBackColor = true;
            btnScrapNumberFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnTableContentFont
            // 
            resources.ApplyResources(btnTableContentFont, "btnTableContentFont");
            btnTableContentFont.Image = Properties.Resources.font;
            btnTableContentFont.Name = "btnTableContentFont";
            toolTip.SetToolTip(btnTableContentFont, resources.GetString("btnTableContentFont.ToolTip"));
            btnTableContentFont.UseVisualStyleBackColor = true;
            btnTableContentFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnTableHeaderFont
            // 
            resources.ApplyResources(btnTableHeaderFont, "btnTableHeaderFont");
            btnTableHeaderFont.Image = Properties.Resources.font;
            btnTableHeaderFont.Name = "btnTableHeaderFont";
            toolTip.SetToolTip(btnTableHeaderFont, resources.GetString("btnTableHeaderFont.ToolTip"));
            btnTableHeaderFont.UseVisualStyleBackColor = true;
            btnTableHeaderFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnDetailSizeFont
            // 
            resources.ApplyResources(btnDetailSizeFont, "btnDetailSizeFont");
            btnDetailSizeFont.Image = Properties.Resources.font;
            btnDetailSizeFont.Name = "btnDetailSizeFont";
            toolTip.SetToolTip(btnDetailSizeFont, resources.GetString("btnDetailSizeFont.ToolTip"));
            btnDetailSizeFont.UseVisualStyleBackColor = true;
            btnDetailSizeFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnDetailNumberFont
            // 
            resources.ApplyResources(btnDetailNumberFont, "btnDetailNumberFont");
            btnDetailNumberFont.Image = Properties.Resources.font;
            btnDetailNumberFont.Name = "btnDetailNumberFont";
            toolTip.SetToolTip(btnDetailNumberFont, resources.GetString("btnDetailNumberFont.ToolTip"));
            btnDetailNumberFont.UseVisualStyleBackColor = true;
            btnDetailNumberFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnMaterialNameFont
            // 
            resources.ApplyResources(btnMaterialNameFont, "btnMaterialNameFont");
            btnMaterialNameFont.Image = Properties.Resources.font;
            btnMaterialNameFont.Name = "btnMaterialNameFont";
            toolTip.SetToolTip(btnMaterialNameFont, resources.GetString("btnMaterialNameFont.ToolTip"));
            btnMaterialNameFont.UseVisualStyleBackColor = true;
            btnMaterialNameFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnMaterialSizeFont
            // 
            resources.ApplyResources(btnMaterialSizeFont, "btnMaterialSizeFont");
            btnMaterialSizeFont.Image = Properties.Resources.font;
            btnMaterialSizeFont.Name = "btnMaterialSizeFont";
            toolTip.SetToolTip(btnMaterialSizeFont, resources.GetString("btnMaterialSizeFont.ToolTip"));
            btnMaterialSizeFont.UseVisualStyleBackColor = true;
            btnMaterialSizeFont.Click += new EventHandler(OnChangeFont);
            // 
            // btnPrintSettings
            // 
            resources.ApplyResources(btnPrintSettings, "btnPrintSettings");
            btnPrintSettings.Image = Properties.Resources.printer_settings;
            btnPrintSettings.Name = "btnPrintSettings";
            toolTip.SetToolTip(btnPrintSettings, resources.GetString("btnPrintSettings.ToolTip"));
            btnPrintSettings.UseVisualStyleBackColor = true;
            btnPrintSettings.Click += new EventHandler(OnChangePrintSettings);
            // 
            // btnPageSettings
            // 
            resources.ApplyResources(btnPageSettings, "btnPageSettings");
            btnPageSettings.Image = Properties.Resources.page_settings;
            btnPageSettings.Name = "btnPageSettings";
            toolTip.SetToolTip(btnPageSettings, resources.GetString("btnPageSettings.ToolTip"));
            btnPageSettings.UseVisualStyleBackColor = true;
            btnPageSettings.Click += new EventHandler(OnChangePageSettings);
            // 
            // chkMarkDetailsOnMap
            // 
            resources.ApplyResources(chkMarkDetailsOnMap, "chkMarkDetailsOnMap");
            chkMarkDetailsOnMap.Name = "chkMarkDetailsOnMap";
            toolTip.SetToolTip(chkMarkDetailsOnMap, resources.GetString("chkMarkDetailsOnMap.ToolTip"));
            chkMarkDetailsOnMap.UseVisualStyleBackColor = true;
            // 
            // tabPageFonts
            // 
            resources.ApplyResources(tabPageFonts, "tabPageFonts");
            tabPageFonts.Controls.Add(groupBox8);
            tabPageFonts.Name = "tabPageFonts";
            toolTip.SetToolTip(tabPageFonts, resources.GetString("tabPageFonts.ToolTip"));
            tabPageFonts.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            resources.ApplyResources(groupBox8, "groupBox8");
            groupBox8.Controls.Add(txtMaterialSizeFont);
            groupBox8.Controls.Add(label19);
            groupBox8.Controls.Add(btnMaterialSizeFont);
            groupBox8.Controls.Add(txtMaterialNameFont);
            groupBox8.Controls.Add(label18);
            groupBox8.Controls.Add(btnMaterialNameFont);
            groupBox8.Controls.Add(txtWaneSizeFont);
            groupBox8.Controls.Add(label15);
            groupBox8.Controls.Add(btnWaneSizeFont);
            groupBox8.Controls.Add(txtBilletSizeFont);
            groupBox8.Controls.Add(label14);
            groupBox8.Controls.Add(btnBilletSizeFont);
            groupBox8.Controls.Add(btnScrapSizeFont);
            groupBox8.Controls.Add(txtScrapSizeFont);
            groupBox8.Controls.Add(label13);
            groupBox8.Controls.Add(txtScrapNumberFont);
            groupBox8.Controls.Add(label12);
            groupBox8.Controls.Add(btnScrapNumberFont);
            groupBox8.Controls.Add(txtTableContentFont);
            groupBox8.Controls.Add(label11);
            groupBox8.Controls.Add(btnTableContentFont);
            groupBox8.Controls.Add(txtTableHeaderFont);
            groupBox8.Controls.Add(label9);
            groupBox8.Controls.Add(btnTableHeaderFont);
            groupBox8.Controls.Add(txtDetailNumberFont);
            groupBox8.Controls.Add(btnDetailSizeFont);
            groupBox8.Controls.Add(label7);
            groupBox8.Controls.Add(txtDetailSizeFont);
            groupBox8.Controls.Add(btnDetailNumberFont);
            groupBox8.Controls.Add(label8);
            groupBox8.Name = "groupBox8";
            groupBox8.TabStop = false;
            toolTip.SetToolTip(groupBox8, resources.GetString("groupBox8.ToolTip"));
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            toolTip.SetToolTip(label19, resources.GetString("label19.ToolTip"));
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            toolTip.SetToolTip(label18, resources.GetString("label18.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            toolTip.SetToolTip(label15, resources.GetString("label15.ToolTip"));
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            toolTip.SetToolTip(label14, resources.GetString("label14.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            toolTip.SetToolTip(label13, resources.GetString("label13.ToolTip"));
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            toolTip.SetToolTip(label12, resources.GetString("label12.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            toolTip.SetToolTip(label11, resources.GetString("label11.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            toolTip.SetToolTip(label9, resources.GetString("label9.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            toolTip.SetToolTip(label7, resources.GetString("label7.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            toolTip.SetToolTip(label8, resources.GetString("label8.ToolTip"));
            // 
            // tabPageDisplay
            // 
            resources.ApplyResources(tabPageDisplay, "tabPageDisplay");
            tabPageDisplay.Controls.Add(chkMarkDetailsOnMap);
            tabPageDisplay.Controls.Add(groupBox5);
            tabPageDisplay.Controls.Add(groupBox4);
            tabPageDisplay.Controls.Add(groupBox3);
            tabPageDisplay.Name = "tabPageDisplay";
            toolTip.SetToolTip(tabPageDisplay, resources.GetString("tabPageDisplay.ToolTip"));
            tabPageDisplay.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Controls.Add(lblTurn4);
            groupBox5.Controls.Add(_cutLineLevel3);
            groupBox5.Controls.Add(lblTurn3);
            groupBox5.Controls.Add(_cutLineLevel2);
            groupBox5.Controls.Add(lblTurn2);
            groupBox5.Controls.Add(_cutLineLevel1);
            groupBox5.Controls.Add(lblTurn1);
            groupBox5.Controls.Add(_cutLineLevel0);
            groupBox5.Controls.Add(chkViewCutLevels);
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            toolTip.SetToolTip(groupBox5, resources.GetString("groupBox5.ToolTip"));
            // 
            // lblTurn4
            // 
            resources.ApplyResources(lblTurn4, "lblTurn4");
            lblTurn4.Name = "lblTurn4";
            toolTip.SetToolTip(lblTurn4, resources.GetString("lblTurn4.ToolTip"));
            // 
            // lblTurn3
            // 
            resources.ApplyResources(lblTurn3, "lblTurn3");
            lblTurn3.Name = "lblTurn3";
            toolTip.SetToolTip(lblTurn3, resources.GetString("lblTurn3.ToolTip"));
            // 
            // lblTurn2
            // 
            resources.ApplyResources(lblTurn2, "lblTurn2");
            lblTurn2.Name = "lblTurn2";
            toolTip.SetToolTip(lblTurn2, resources.GetString("lblTurn2.ToolTip"));
            // 
            // lblTurn1
            // 
            resources.ApplyResources(lblTurn1, "lblTurn1");
            lblTurn1.Name = "lblTurn1";
            toolTip.SetToolTip(lblTurn1, resources.GetString("lblTurn1.ToolTip"));
            // 
            // groupBox4
            // 
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Controls.Add(_cmbBackPrint);
            groupBox4.Controls.Add(_backPrint);
            groupBox4.Controls.Add(lblPrintBackColor);
            groupBox4.Controls.Add(_cmbContourPrint);
            groupBox4.Controls.Add(lblPrintContourColor);
            groupBox4.Controls.Add(_contourPrint);
            groupBox4.Controls.Add(_cmbDefectPrint);
            groupBox4.Controls.Add(lblPrintDefectColor);
            groupBox4.Controls.Add(_defectPrint);
            groupBox4.Controls.Add(chkPrintAsScrin);
            groupBox4.Controls.Add(_cmbCrossCutPrint);
            groupBox4.Controls.Add(_cmbWanePrint);
            groupBox4.Controls.Add(_cmbWastePrint);
            groupBox4.Controls.Add(_cmbScrapPrint);
            groupBox4.Controls.Add(_cmbDetailPrint);
            groupBox4.Controls.Add(lblPrintWasteColor);
            groupBox4.Controls.Add(lblPrintWaneColor);
            groupBox4.Controls.Add(lblPrintScrapColor);
            groupBox4.Controls.Add(lblPrintDetailColor);
            groupBox4.Controls.Add(lblPrintCutLineColor);
            groupBox4.Controls.Add(_wastePrint);
            groupBox4.Controls.Add(_wanePrint);
            groupBox4.Controls.Add(_scrapPrint);
            groupBox4.Controls.Add(_blockPrint);
            groupBox4.Controls.Add(_cutLinePrint);
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            toolTip.SetToolTip(groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // lblPrintBackColor
            // 
            resources.ApplyResources(lblPrintBackColor, "lblPrintBackColor");
            lblPrintBackColor.Name = "lblPrintBackColor";
            toolTip.SetToolTip(lblPrintBackColor, resources.GetString("lblPrintBackColor.ToolTip"));
            // 
            // lblPrintContourColor
            // 
            resources.ApplyResources(lblPrintContourColor, "lblPrintContourColor");
            lblPrintContourColor.Name = "lblPrintContourColor";
            toolTip.SetToolTip(lblPrintContourColor, resources.GetString("lblPrintContourColor.ToolTip"));
            // 
            // lblPrintDefectColor
            // 
            resources.ApplyResources(lblPrintDefectColor, "lblPrintDefectColor");
            lblPrintDefectColor.Name = "lblPrintDefectColor";
            toolTip.SetToolTip(lblPrintDefectColor, resources.GetString("lblPrintDefectColor.ToolTip"));
            // 
            // lblPrintWasteColor
            // 
            resources.ApplyResources(lblPrintWasteColor, "lblPrintWasteColor");
            lblPrintWasteColor.Name = "lblPrintWasteColor";
            toolTip.SetToolTip(lblPrintWasteColor, resources.GetString("lblPrintWasteColor.ToolTip"));
            // 
            // lblPrintWaneColor
            // 
            resources.ApplyResources(lblPrintWaneColor, "lblPrintWaneColor");
            lblPrintWaneColor.Name = "lblPrintWaneColor";
            toolTip.SetToolTip(lblPrintWaneColor, resources.GetString("lblPrintWaneColor.ToolTip"));
            // 
            // lblPrintScrapColor
            // 
            resources.ApplyResources(lblPrintScrapColor, "lblPrintScrapColor");
            lblPrintScrapColor.Name = "lblPrintScrapColor";
            toolTip.SetToolTip(lblPrintScrapColor, resources.GetString("lblPrintScrapColor.ToolTip"));
            // 
            // lblPrintDetailColor
            // 
            resources.ApplyResources(lblPrintDetailColor, "lblPrintDetailColor");
            lblPrintDetailColor.Name = "lblPrintDetailColor";
            toolTip.SetToolTip(lblPrintDetailColor, resources.GetString("lblPrintDetailColor.ToolTip"));
            // 
            // lblPrintCutLineColor
            // 
            resources.ApplyResources(lblPrintCutLineColor, "lblPrintCutLineColor");
            lblPrintCutLineColor.Name = "lblPrintCutLineColor";
            toolTip.SetToolTip(lblPrintCutLineColor, resources.GetString("lblPrintCutLineColor.ToolTip"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(_cmbSawcutkScreen);
            groupBox3.Controls.Add(_sawcutScreen);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(_cmbBackScreen);
            groupBox3.Controls.Add(_backScreen);
            groupBox3.Controls.Add(lblBack);
            groupBox3.Controls.Add(_cmbContourScreen);
            groupBox3.Controls.Add(_contourScreen);
            groupBox3.Controls.Add(lblContour);
            groupBox3.Controls.Add(_cmbCrossDetailScreen);
            groupBox3.Controls.Add(_cmbDefectScreen);
            groupBox3.Controls.Add(_crossBlockScreen);
            groupBox3.Controls.Add(_defectScreen);
            groupBox3.Controls.Add(lblDefects);
            groupBox3.Controls.Add(_scrapScreen);
            groupBox3.Controls.Add(lblRoundDetails);
            groupBox3.Controls.Add(_cmbCrossCutScreen);
            groupBox3.Controls.Add(_cutLineScreen);
            groupBox3.Controls.Add(_cmbWaneScreen);
            groupBox3.Controls.Add(_blockScreen);
            groupBox3.Controls.Add(_cmbWasteScreen);
            groupBox3.Controls.Add(_waneScreen);
            groupBox3.Controls.Add(_cmbScrapScreen);
            groupBox3.Controls.Add(_wasteScreen);
            groupBox3.Controls.Add(_cmbDetailScreen);
            groupBox3.Controls.Add(lblCutLine);
            groupBox3.Controls.Add(lblWaste);
            groupBox3.Controls.Add(lblDetails);
            groupBox3.Controls.Add(lblWane);
            groupBox3.Controls.Add(lblScrap);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            toolTip.SetToolTip(groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            // 
            // lblBack
            // 
            resources.ApplyResources(lblBack, "lblBack");
            lblBack.Name = "lblBack";
            toolTip.SetToolTip(lblBack, resources.GetString("lblBack.ToolTip"));
            // 
            // lblContour
            // 
            resources.ApplyResources(lblContour, "lblContour");
            lblContour.Name = "lblContour";
            toolTip.SetToolTip(lblContour, resources.GetString("lblContour.ToolTip"));
            // 
            // lblDefects
            // 
            resources.ApplyResources(lblDefects, "lblDefects");
            lblDefects.Name = "lblDefects";
            toolTip.SetToolTip(lblDefects, resources.GetString("lblDefects.ToolTip"));
            // 
            // lblRoundDetails
            // 
            resources.ApplyResources(lblRoundDetails, "lblRoundDetails");
            lblRoundDetails.Name = "lblRoundDetails";
            toolTip.SetToolTip(lblRoundDetails, resources.GetString("lblRoundDetails.ToolTip"));
            // 
            // lblCutLine
            // 
            resources.ApplyResources(lblCutLine, "lblCutLine");
            lblCutLine.Name = "lblCutLine";
            toolTip.SetToolTip(lblCutLine, resources.GetString("lblCutLine.ToolTip"));
            // 
            // lblWaste
            // 
            resources.ApplyResources(lblWaste, "lblWaste");
            lblWaste.Name = "lblWaste";
            toolTip.SetToolTip(lblWaste, resources.GetString("lblWaste.ToolTip"));
            // 
            // lblDetails
            // 
            resources.ApplyResources(lblDetails, "lblDetails");
            lblDetails.Name = "lblDetails";
            toolTip.SetToolTip(lblDetails, resources.GetString("lblDetails.ToolTip"));
            // 
            // lblWane
            // 
            resources.ApplyResources(lblWane, "lblWane");
            lblWane.Name = "lblWane";
            toolTip.SetToolTip(lblWane, resources.GetString("lblWane.ToolTip"));
            // 
            // lblScrap
            // 
            resources.ApplyResources(lblScrap, "lblScrap");
            lblScrap.Name = "lblScrap";
            toolTip.SetToolTip(lblScrap, resources.GetString("lblScrap.ToolTip"));
            // 
            // settingsTabCtrl
            // 
            resources.ApplyResources(settingsTabCtrl, "settingsTabCtrl");
            settingsTabCtrl.Controls.Add(tabPageProgram);
            settingsTabCtrl.Controls.Add(tabPageDisplay);
            settingsTabCtrl.Controls.Add(tabPageFonts);
            settingsTabCtrl.Controls.Add(tabPageLabels);
            settingsTabCtrl.Controls.Add(tabPageShowOnMap);
            settingsTabCtrl.Controls.Add(tabPageConfirm);
            settingsTabCtrl.Controls.Add(tabPage1);
            settingsTabCtrl.Controls.Add(tabPage2);
            settingsTabCtrl.Name = "settingsTabCtrl";
            settingsTabCtrl.SelectedIndex = 0;
            toolTip.SetToolTip(settingsTabCtrl, resources.GetString("settingsTabCtrl.ToolTip"));
            // 
            // tabPageProgram
            // 
            resources.ApplyResources(tabPageProgram, "tabPageProgram");
            tabPageProgram.Controls.Add(chkAskXML_parameters);
            tabPageProgram.Controls.Add(groupBoxUnderline);
            tabPageProgram.Controls.Add(chkTestEdgeCovering);
            tabPageProgram.Controls.Add(chkShortNamesMaterial);
            tabPageProgram.Controls.Add(chkAllowScraps);
            tabPageProgram.Controls.Add(chkFillEmptyEdges);
            tabPageProgram.Controls.Add(groupBox9);
            tabPageProgram.Controls.Add(groupBox2);
            tabPageProgram.Controls.Add(groupBox1);
            tabPageProgram.Controls.Add(groupBox6);
            tabPageProgram.Name = "tabPageProgram";
            toolTip.SetToolTip(tabPageProgram, resources.GetString("tabPageProgram.ToolTip"));
            tabPageProgram.UseVisualStyleBackColor = true;
            // 
            // chkAskXML_parameters
            // 
            resources.ApplyResources(chkAskXML_parameters, "chkAskXML_parameters");
            chkAskXML_parameters.Name = "chkAskXML_parameters";
            toolTip.SetToolTip(chkAskXML_parameters, resources.GetString("chkAskXML_parameters.ToolTip"));
            chkAskXML_parameters.UseVisualStyleBackColor = true;
            // 
            // groupBoxUnderline
            // 
            resources.ApplyResources(groupBoxUnderline, "groupBoxUnderline");
            groupBoxUnderline.Controls.Add(rbtUnderlineUpDown);
            groupBoxUnderline.Controls.Add(rbtUnderlineDown);
            groupBoxUnderline.Controls.Add(_cmb1_5);
            groupBoxUnderline.Controls.Add(label24);
            groupBoxUnderline.Controls.Add(_cmb2mm);
            groupBoxUnderline.Controls.Add(_cmb1mm);
            groupBoxUnderline.Controls.Add(_cmbLow1);
            groupBoxUnderline.Controls.Add(label23);
            groupBoxUnderline.Controls.Add(label17);
            groupBoxUnderline.Controls.Add(label16);
            groupBoxUnderline.Controls.Add(label10);
            groupBoxUnderline.Controls.Add(_chkUnderline);
            groupBoxUnderline.Controls.Add(_cmbNoEdge);
            groupBoxUnderline.Name = "groupBoxUnderline";
            groupBoxUnderline.TabStop = false;
            toolTip.SetToolTip(groupBoxUnderline, resources.GetString("groupBoxUnderline.ToolTip"));
            // 
            // rbtUnderlineUpDown
            // 
            resources.ApplyResources(rbtUnderlineUpDown, "rbtUnderlineUpDown");
            rbtUnderlineUpDown.Image = Properties.Resources.UnderlineUpDown;
            rbtUnderlineUpDown.Name = "rbtUnderlineUpDown";
            rbtUnderlineUpDown.TabStop = true;
            toolTip.SetToolTip(rbtUnderlineUpDown, resources.GetString("rbtUnderlineUpDown.ToolTip"));
            rbtUnderlineUpDown.UseVisualStyleBackColor = true;
            // 
            // rbtUnderlineDown
            // 
            resources.ApplyResources(rbtUnderlineDown, "rbtUnderlineDown");
            rbtUnderlineDown.Image = Properties.Resources.UnderlineDown;
            rbtUnderlineDown.Name = "rbtUnderlineDown";
            rbtUnderlineDown.TabStop = true;
            toolTip.SetToolTip(rbtUnderlineDown, resources.GetString("rbtUnderlineDown.ToolTip"));
            rbtUnderlineDown.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            toolTip.SetToolTip(label24, resources.GetString("label24.ToolTip"));
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            toolTip.SetToolTip(label23, resources.GetString("label23.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            toolTip.SetToolTip(label17, resources.GetString("label17.ToolTip"));
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            toolTip.SetToolTip(label16, resources.GetString("label16.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            toolTip.SetToolTip(label10, resources.GetString("label10.ToolTip"));
            // 
            // _chkUnderline
            // 
            resources.ApplyResources(_chkUnderline, "_chkUnderline");
            _chkUnderline.Name = "_chkUnderline";
            toolTip.SetToolTip(_chkUnderline, resources.GetString("_chkUnderline.ToolTip"));
            _chkUnderline.UseVisualStyleBackColor = true;
            _chkUnderline.CheckedChanged += new EventHandler(OnUnderlineEnabled);
            // 
            // chkShortNamesMaterial
            // 
            resources.ApplyResources(chkShortNamesMaterial, "chkShortNamesMaterial");
            chkShortNamesMaterial.Name = "chkShortNamesMaterial";
            toolTip.SetToolTip(chkShortNamesMaterial, resources.GetString("chkShortNamesMaterial.ToolTip"));
            chkShortNamesMaterial.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            resources.ApplyResources(groupBox9, "groupBox9");
            groupBox9.Controls.Add(rdbShape1Cut);
            groupBox9.Controls.Add(rdbShape4Cuts);
            groupBox9.Controls.Add(rdbShapeNoCuts);
            groupBox9.Controls.Add(rdbShapeClearCorn);
            groupBox9.Name = "groupBox9";
            groupBox9.TabStop = false;
            toolTip.SetToolTip(groupBox9, resources.GetString("groupBox9.ToolTip"));
            // 
            // rdbShape1Cut
            // 
            resources.ApplyResources(rdbShape1Cut, "rdbShape1Cut");
            rdbShape1Cut.Name = "rdbShape1Cut";
            rdbShape1Cut.TabStop = true;
            toolTip.SetToolTip(rdbShape1Cut, resources.GetString("rdbShape1Cut.ToolTip"));
            rdbShape1Cut.UseVisualStyleBackColor = true;
            // 
            // rdbShape4Cuts
            // 
            resources.ApplyResources(rdbShape4Cuts, "rdbShape4Cuts");
            rdbShape4Cuts.Name = "rdbShape4Cuts";
            rdbShape4Cuts.TabStop = true;
            toolTip.SetToolTip(rdbShape4Cuts, resources.GetString("rdbShape4Cuts.ToolTip"));
            rdbShape4Cuts.UseVisualStyleBackColor = true;
            // 
            // rdbShapeNoCuts
            // 
            resources.ApplyResources(rdbShapeNoCuts, "rdbShapeNoCuts");
            rdbShapeNoCuts.Name = "rdbShapeNoCuts";
            rdbShapeNoCuts.TabStop = true;
            toolTip.SetToolTip(rdbShapeNoCuts, resources.GetString("rdbShapeNoCuts.ToolTip"));
            rdbShapeNoCuts.UseVisualStyleBackColor = true;
            // 
            // rdbShapeClearCorn
            // 
            resources.ApplyResources(rdbShapeClearCorn, "rdbShapeClearCorn");
            rdbShapeClearCorn.Name = "rdbShapeClearCorn";
            rdbShapeClearCorn.TabStop = true;
            toolTip.SetToolTip(rdbShapeClearCorn, resources.GetString("rdbShapeClearCorn.ToolTip"));
            rdbShapeClearCorn.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(rdbShapeSeparation3);
            groupBox2.Controls.Add(rdbShapeSeparation2);
            groupBox2.Controls.Add(rdbShapeSeparation1);
            groupBox2.Controls.Add(rdbShapeSeparation0);
            groupBox2.Controls.Add(rdbShapeNoSeparation);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            toolTip.SetToolTip(groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // rdbShapeSeparation3
            // 
            resources.ApplyResources(rdbShapeSeparation3, "rdbShapeSeparation3");
            rdbShapeSeparation3.Name = "rdbShapeSeparation3";
            rdbShapeSeparation3.TabStop = true;
            toolTip.SetToolTip(rdbShapeSeparation3, resources.GetString("rdbShapeSeparation3.ToolTip"));
            rdbShapeSeparation3.UseVisualStyleBackColor = true;
            // 
            // rdbShapeSeparation2
            // 
            resources.ApplyResources(rdbShapeSeparation2, "rdbShapeSeparation2");
            rdbShapeSeparation2.Name = "rdbShapeSeparation2";
            rdbShapeSeparation2.TabStop = true;
            toolTip.SetToolTip(rdbShapeSeparation2, resources.GetString("rdbShapeSeparation2.ToolTip"));
            rdbShapeSeparation2.UseVisualStyleBackColor = true;
            // 
            // rdbShapeSeparation1
            // 
            resources.ApplyResources(rdbShapeSeparation1, "rdbShapeSeparation1");
            rdbShapeSeparation1.Name = "rdbShapeSeparation1";
            rdbShapeSeparation1.TabStop = true;
            toolTip.SetToolTip(rdbShapeSeparation1, resources.GetString("rdbShapeSeparation1.ToolTip"));
            rdbShapeSeparation1.UseVisualStyleBackColor = true;
            // 
            // rdbShapeSeparation0
            // 
            resources.ApplyResources(rdbShapeSeparation0, "rdbShapeSeparation0");
            rdbShapeSeparation0.Name = "rdbShapeSeparation0";
            rdbShapeSeparation0.TabStop = true;
            toolTip.SetToolTip(rdbShapeSeparation0, resources.GetString("rdbShapeSeparation0.ToolTip"));
            rdbShapeSeparation0.UseVisualStyleBackColor = true;
            // 
            // rdbShapeNoSeparation
            // 
            resources.ApplyResources(rdbShapeNoSeparation, "rdbShapeNoSeparation");
            rdbShapeNoSeparation.Name = "rdbShapeNoSeparation";
            rdbShapeNoSeparation.TabStop = true;
            toolTip.SetToolTip(rdbShapeNoSeparation, resources.GetString("rdbShapeNoSeparation.ToolTip"));
            rdbShapeNoSeparation.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(rdbSheetSeparation2);
            groupBox1.Controls.Add(rdbSheetSeparation1);
            groupBox1.Controls.Add(rdbSheetSeparation0);
            groupBox1.Controls.Add(rdbSheetNoSeparation);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            toolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // rdbSheetSeparation2
            // 
            resources.ApplyResources(rdbSheetSeparation2, "rdbSheetSeparation2");
            rdbSheetSeparation2.Name = "rdbSheetSeparation2";
            rdbSheetSeparation2.TabStop = true;
            toolTip.SetToolTip(rdbSheetSeparation2, resources.GetString("rdbSheetSeparation2.ToolTip"));
            rdbSheetSeparation2.UseVisualStyleBackColor = true;
            // 
            // rdbSheetSeparation1
            // 
            resources.ApplyResources(rdbSheetSeparation1, "rdbSheetSeparation1");
            rdbSheetSeparation1.Name = "rdbSheetSeparation1";
            rdbSheetSeparation1.TabStop = true;
            toolTip.SetToolTip(rdbSheetSeparation1, resources.GetString("rdbSheetSeparation1.ToolTip"));
            rdbSheetSeparation1.UseVisualStyleBackColor = true;
            // 
            // rdbSheetSeparation0
            // 
            resources.ApplyResources(rdbSheetSeparation0, "rdbSheetSeparation0");
            rdbSheetSeparation0.Name = "rdbSheetSeparation0";
            rdbSheetSeparation0.TabStop = true;
            toolTip.SetToolTip(rdbSheetSeparation0, resources.GetString("rdbSheetSeparation0.ToolTip"));
            rdbSheetSeparation0.UseVisualStyleBackColor = true;
            // 
            // rdbSheetNoSeparation
            // 
            resources.ApplyResources(rdbSheetNoSeparation, "rdbSheetNoSeparation");
            rdbSheetNoSeparation.Name = "rdbSheetNoSeparation";
            rdbSheetNoSeparation.TabStop = true;
            toolTip.SetToolTip(rdbSheetNoSeparation, resources.GetString("rdbSheetNoSeparation.ToolTip"));
            rdbSheetNoSeparation.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            resources.ApplyResources(groupBox6, "groupBox6");
            groupBox6.Controls.Add(btnResetSettings);
            groupBox6.Controls.Add(cmbCovering);
            groupBox6.Controls.Add(cmbLanguage);
            groupBox6.Controls.Add(label6);
            groupBox6.Controls.Add(txtLanguage);
            groupBox6.Controls.Add(udTaskNumber);
            groupBox6.Controls.Add(btnPrintSettings);
            groupBox6.Controls.Add(label5);
            groupBox6.Controls.Add(btnPageSettings);
            groupBox6.Controls.Add(chkViewPrecision);
            groupBox6.Controls.Add(chkViewSplitMaps);
            groupBox6.Name = "groupBox6";
            groupBox6.TabStop = false;
            toolTip.SetToolTip(groupBox6, resources.GetString("groupBox6.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            toolTip.SetToolTip(label6, resources.GetString("label6.ToolTip"));
            // 
            // txtLanguage
            // 
            resources.ApplyResources(txtLanguage, "txtLanguage");
            txtLanguage.Name = "txtLanguage";
            toolTip.SetToolTip(txtLanguage, resources.GetString("txtLanguage.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            toolTip.SetToolTip(label5, resources.GetString("label5.ToolTip"));
            // 
            // tabPageLabels
            // 
            resources.ApplyResources(tabPageLabels, "tabPageLabels");
            tabPageLabels.Controls.Add(chkFrameAround);
            tabPageLabels.Controls.Add(groupBox17);
            tabPageLabels.Controls.Add(edtMissingEdgeSymbol);
            tabPageLabels.Controls.Add(label2);
            tabPageLabels.Controls.Add(chkShortNamesLabels);
            tabPageLabels.Controls.Add(groupBox11);
            tabPageLabels.Controls.Add(groupBox10);
            tabPageLabels.Name = "tabPageLabels";
            toolTip.SetToolTip(tabPageLabels, resources.GetString("tabPageLabels.ToolTip"));
            tabPageLabels.UseVisualStyleBackColor = true;
            // 
            // chkFrameAround
            // 
            resources.ApplyResources(chkFrameAround, "chkFrameAround");
            chkFrameAround.Name = "chkFrameAround";
            toolTip.SetToolTip(chkFrameAround, resources.GetString("chkFrameAround.ToolTip"));
            chkFrameAround.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            resources.ApplyResources(groupBox17, "groupBox17");
            groupBox17.Controls.Add(QR_track);
            groupBox17.Name = "groupBox17";
            groupBox17.TabStop = false;
            toolTip.SetToolTip(groupBox17, resources.GetString("groupBox17.ToolTip"));
            // 
            // QR_track
            // 
            resources.ApplyResources(QR_track, "QR_track");
            QR_track.BackColor = SystemColors.ControlLightLight;
            QR_track.LargeChange = 1;
            QR_track.Maximum = 7;
            QR_track.Minimum = 1;
            QR_track.Name = "QR_track";
            toolTip.SetToolTip(QR_track, resources.GetString("QR_track.ToolTip"));
            QR_track.Value = 1;
            // 
            // edtMissingEdgeSymbol
            // 
            resources.ApplyResources(edtMissingEdgeSymbol, "edtMissingEdgeSymbol");
            edtMissingEdgeSymbol.Name = "edtMissingEdgeSymbol";
            toolTip.SetToolTip(edtMissingEdgeSymbol, resources.GetString("edtMissingEdgeSymbol.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // chkShortNamesLabels
            // 
            resources.ApplyResources(chkShortNamesLabels, "chkShortNamesLabels");
            chkShortNamesLabels.Name = "chkShortNamesLabels";
            toolTip.SetToolTip(chkShortNamesLabels, resources.GetString("chkShortNamesLabels.ToolTip"));
            chkShortNamesLabels.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            resources.ApplyResources(groupBox11, "groupBox11");
            groupBox11.Controls.Add(rbtLabelBackCodeB);
            groupBox11.Controls.Add(rbtLabelBackCode__B);
            groupBox11.Controls.Add(rbtLabelBackCode_B);
            groupBox11.Controls.Add(label22);
            groupBox11.Controls.Add(edtLabelBackEnding);
            groupBox11.Controls.Add(label21);
            groupBox11.Name = "groupBox11";
            groupBox11.TabStop = false;
            toolTip.SetToolTip(groupBox11, resources.GetString("groupBox11.ToolTip"));
            // 
            // rbtLabelBackCodeB
            // 
            resources.ApplyResources(rbtLabelBackCodeB, "rbtLabelBackCodeB");
            rbtLabelBackCodeB.Name = "rbtLabelBackCodeB";
            rbtLabelBackCodeB.TabStop = true;
            toolTip.SetToolTip(rbtLabelBackCodeB, resources.GetString("rbtLabelBackCodeB.ToolTip"));
            rbtLabelBackCodeB.UseVisualStyleBackColor = true;
            // 
            // rbtLabelBackCode__B
            // 
            resources.ApplyResources(rbtLabelBackCode__B, "rbtLabelBackCode__B");
            rbtLabelBackCode__B.Name = "rbtLabelBackCode__B";
            rbtLabelBackCode__B.TabStop = true;
            toolTip.SetToolTip(rbtLabelBackCode__B, resources.GetString("rbtLabelBackCode__B.ToolTip"));
            rbtLabelBackCode__B.UseVisualStyleBackColor = true;
            // 
            // rbtLabelBackCode_B
            // 
            resources.ApplyResources(rbtLabelBackCode_B, "rbtLabelBackCode_B");
            rbtLabelBackCode_B.Name = "rbtLabelBackCode_B";
            rbtLabelBackCode_B.TabStop = true;
            toolTip.SetToolTip(rbtLabelBackCode_B, resources.GetString("rbtLabelBackCode_B.ToolTip"));
            rbtLabelBackCode_B.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            toolTip.SetToolTip(label22, resources.GetString("label22.ToolTip"));
            // 
            // edtLabelBackEnding
            // 
            resources.ApplyResources(edtLabelBackEnding, "edtLabelBackEnding");
            edtLabelBackEnding.Name = "edtLabelBackEnding";
            toolTip.SetToolTip(edtLabelBackEnding, resources.GetString("edtLabelBackEnding.ToolTip"));
            // 
            // label21
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            toolTip.SetToolTip(label21, resources.GetString("label21.ToolTip"));
            // 
            // groupBox10
            // 
            resources.ApplyResources(groupBox10, "groupBox10");
            groupBox10.Controls.Add(edtLabelFaceEnding);
            groupBox10.Controls.Add(label20);
            groupBox10.Name = "groupBox10";
            groupBox10.TabStop = false;
            toolTip.SetToolTip(groupBox10, resources.GetString("groupBox10.ToolTip"));
            // 
            // edtLabelFaceEnding
            // 
            resources.ApplyResources(edtLabelFaceEnding, "edtLabelFaceEnding");
            edtLabelFaceEnding.Name = "edtLabelFaceEnding";
            toolTip.SetToolTip(edtLabelFaceEnding, resources.GetString("edtLabelFaceEnding.ToolTip"));
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            toolTip.SetToolTip(label20, resources.GetString("label20.ToolTip"));
            // 
            // tabPageShowOnMap
            // 
            resources.ApplyResources(tabPageShowOnMap, "tabPageShowOnMap");
            tabPageShowOnMap.Controls.Add(grpShowOnMap);
            tabPageShowOnMap.Name = "tabPageShowOnMap";
            toolTip.SetToolTip(tabPageShowOnMap, resources.GetString("tabPageShowOnMap.ToolTip"));
            tabPageShowOnMap.UseVisualStyleBackColor = true;
            // 
            // grpShowOnMap
            // 
            resources.ApplyResources(grpShowOnMap, "grpShowOnMap");
            grpShowOnMap.Controls.Add(chkBaseCorn);
            grpShowOnMap.Controls.Add(chkDetailContour);
            grpShowOnMap.Controls.Add(rbtNameOnMap);
            grpShowOnMap.Controls.Add(rbtCodeOnMap);
            grpShowOnMap.Controls.Add(rbtNumerOnMap);
            grpShowOnMap.Name = "grpShowOnMap";
            grpShowOnMap.TabStop = false;
            toolTip.SetToolTip(grpShowOnMap, resources.GetString("grpShowOnMap.ToolTip"));
            // 
            // chkBaseCorn
            // 
            resources.ApplyResources(chkBaseCorn, "chkBaseCorn");
            chkBaseCorn.Name = "chkBaseCorn";
            toolTip.SetToolTip(chkBaseCorn, resources.GetString("chkBaseCorn.ToolTip"));
            chkBaseCorn.UseVisualStyleBackColor = true;
            // 
            // chkDetailContour
            // 
            resources.ApplyResources(chkDetailContour, "chkDetailContour");
            chkDetailContour.Name = "chkDetailContour";
            toolTip.SetToolTip(chkDetailContour, resources.GetString("chkDetailContour.ToolTip"));
            chkDetailContour.UseVisualStyleBackColor = true;
            // 
            // rbtNameOnMap
            // 
            resources.ApplyResources(rbtNameOnMap, "rbtNameOnMap");
            rbtNameOnMap.Name = "rbtNameOnMap";
            rbtNameOnMap.TabStop = true;
            toolTip.SetToolTip(rbtNameOnMap, resources.GetString("rbtNameOnMap.ToolTip"));
            rbtNameOnMap.UseVisualStyleBackColor = true;
            // 
            // rbtCodeOnMap
            // 
            resources.ApplyResources(rbtCodeOnMap, "rbtCodeOnMap");
            rbtCodeOnMap.Name = "rbtCodeOnMap";
            rbtCodeOnMap.TabStop = true;
            toolTip.SetToolTip(rbtCodeOnMap, resources.GetString("rbtCodeOnMap.ToolTip"));
            rbtCodeOnMap.UseVisualStyleBackColor = true;
            // 
            // rbtNumerOnMap
            // 
            resources.ApplyResources(rbtNumerOnMap, "rbtNumerOnMap");
            rbtNumerOnMap.Name = "rbtNumerOnMap";
            rbtNumerOnMap.TabStop = true;
            toolTip.SetToolTip(rbtNumerOnMap, resources.GetString("rbtNumerOnMap.ToolTip"));
            rbtNumerOnMap.UseVisualStyleBackColor = true;
            // 
            // tabPageConfirm
            // 
            resources.ApplyResources(tabPageConfirm, "tabPageConfirm");
            tabPageConfirm.Controls.Add(grpCut);
            tabPageConfirm.Controls.Add(groupBox7);
            tabPageConfirm.Controls.Add(groupBox14);
            tabPageConfirm.Controls.Add(groupBox13);
            tabPageConfirm.Controls.Add(groupBox12);
            tabPageConfirm.Name = "tabPageConfirm";
            toolTip.SetToolTip(tabPageConfirm, resources.GetString("tabPageConfirm.ToolTip"));
            tabPageConfirm.UseVisualStyleBackColor = true;
            // 
            // grpCut
            // 
            resources.ApplyResources(grpCut, "grpCut");
            grpCut.Controls.Add(chkAddDateToScrapsComment);
            grpCut.Controls.Add(chkAddTaskNameToScrapsComment);
            grpCut.Name = "grpCut";
            grpCut.TabStop = false;
            toolTip.SetToolTip(grpCut, resources.GetString("grpCut.ToolTip"));
            // 
            // chkAddDateToScrapsComment
            // 
            resources.ApplyResources(chkAddDateToScrapsComment, "chkAddDateToScrapsComment");
            chkAddDateToScrapsComment.Name = "chkAddDateToScrapsComment";
            toolTip.SetToolTip(chkAddDateToScrapsComment, resources.GetString("chkAddDateToScrapsComment.ToolTip"));
            chkAddDateToScrapsComment.UseVisualStyleBackColor = true;
            // 
            // chkAddTaskNameToScrapsComment
            // 
            resources.ApplyResources(chkAddTaskNameToScrapsComment, "chkAddTaskNameToScrapsComment");
            chkAddTaskNameToScrapsComment.Name = "chkAddTaskNameToScrapsComment";
            toolTip.SetToolTip(chkAddTaskNameToScrapsComment, resources.GetString("chkAddTaskNameToScrapsComment.ToolTip"));
            chkAddTaskNameToScrapsComment.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            resources.ApplyResources(groupBox7, "groupBox7");
            groupBox7.Controls.Add(chkEdgeTicknessLabels);
            groupBox7.Controls.Add(chkPrintReport);
            groupBox7.Controls.Add(chkScrapsLabels);
            groupBox7.Controls.Add(chkPrintLabels);
            groupBox7.Name = "groupBox7";
            groupBox7.TabStop = false;
            toolTip.SetToolTip(groupBox7, resources.GetString("groupBox7.ToolTip"));
            // 
            // groupBox14
            // 
            resources.ApplyResources(groupBox14, "groupBox14");
            groupBox14.Controls.Add(edtLabelsDPI);
            groupBox14.Controls.Add(chkScrapImages);
            groupBox14.Controls.Add(label3);
            groupBox14.Controls.Add(chkDetailImages);
            groupBox14.Controls.Add(label4);
            groupBox14.Controls.Add(chkLabelsImages);
            groupBox14.Name = "groupBox14";
            groupBox14.TabStop = false;
            toolTip.SetToolTip(groupBox14, resources.GetString("groupBox14.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            toolTip.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            // 
            // groupBox13
            // 
            resources.ApplyResources(groupBox13, "groupBox13");
            groupBox13.Controls.Add(SetCommonReportFolder);
            groupBox13.Controls.Add(chkSaveCommonReport);
            groupBox13.Controls.Add(commonReportFolder);
            groupBox13.Name = "groupBox13";
            groupBox13.TabStop = false;
            toolTip.SetToolTip(groupBox13, resources.GetString("groupBox13.ToolTip"));
            // 
            // groupBox12
            // 
            resources.ApplyResources(groupBox12, "groupBox12");
            groupBox12.Controls.Add(rbtThreeTurns);
            groupBox12.Controls.Add(rbtOneTurn);
            groupBox12.Controls.Add(chkExportShortEdgesName);
            groupBox12.Controls.Add(chkExportShortMaterialName);
            groupBox12.Controls.Add(chkSaveTaskAs);
            groupBox12.Controls.Add(SetDuplicateFolder);
            groupBox12.Controls.Add(duplicateFolder);
            groupBox12.Name = "groupBox12";
            groupBox12.TabStop = false;
            toolTip.SetToolTip(groupBox12, resources.GetString("groupBox12.ToolTip"));
            // 
            // rbtThreeTurns
            // 
            resources.ApplyResources(rbtThreeTurns, "rbtThreeTurns");
            rbtThreeTurns.Name = "rbtThreeTurns";
            rbtThreeTurns.TabStop = true;
            toolTip.SetToolTip(rbtThreeTurns, resources.GetString("rbtThreeTurns.ToolTip"));
            rbtThreeTurns.UseVisualStyleBackColor = true;
            // 
            // rbtOneTurn
            // 
            resources.ApplyResources(rbtOneTurn, "rbtOneTurn");
            rbtOneTurn.Name = "rbtOneTurn";
            rbtOneTurn.TabStop = true;
            toolTip.SetToolTip(rbtOneTurn, resources.GetString("rbtOneTurn.ToolTip"));
            rbtOneTurn.UseVisualStyleBackColor = true;
            // 
            // chkExportShortEdgesName
            // 
            resources.ApplyResources(chkExportShortEdgesName, "chkExportShortEdgesName");
            chkExportShortEdgesName.Name = "chkExportShortEdgesName";
            toolTip.SetToolTip(chkExportShortEdgesName, resources.GetString("chkExportShortEdgesName.ToolTip"));
            chkExportShortEdgesName.UseVisualStyleBackColor = true;
            // 
            // chkExportShortMaterialName
            // 
            resources.ApplyResources(chkExportShortMaterialName, "chkExportShortMaterialName");
            chkExportShortMaterialName.Name = "chkExportShortMaterialName";
            toolTip.SetToolTip(chkExportShortMaterialName, resources.GetString("chkExportShortMaterialName.ToolTip"));
            chkExportShortMaterialName.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Controls.Add(groupBox16);
            tabPage1.Controls.Add(groupBox15);
            tabPage1.Name = "tabPage1";
            toolTip.SetToolTip(tabPage1, resources.GetString("tabPage1.ToolTip"));
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            resources.ApplyResources(groupBox16, "groupBox16");
            groupBox16.Controls.Add(rbtMapsNotSort);
            groupBox16.Controls.Add(rbtMapsQuantityFilling);
            groupBox16.Controls.Add(rbtMapsFillingQuantity);
            groupBox16.Name = "groupBox16";
            groupBox16.TabStop = false;
            toolTip.SetToolTip(groupBox16, resources.GetString("groupBox16.ToolTip"));
            // 
            // rbtMapsNotSort
            // 
            resources.ApplyResources(rbtMapsNotSort, "rbtMapsNotSort");
            rbtMapsNotSort.Name = "rbtMapsNotSort";
            rbtMapsNotSort.TabStop = true;
            toolTip.SetToolTip(rbtMapsNotSort, resources.GetString("rbtMapsNotSort.ToolTip"));
            rbtMapsNotSort.UseVisualStyleBackColor = true;
            // 
            // rbtMapsQuantityFilling
            // 
            resources.ApplyResources(rbtMapsQuantityFilling, "rbtMapsQuantityFilling");
            rbtMapsQuantityFilling.Name = "rbtMapsQuantityFilling";
            rbtMapsQuantityFilling.TabStop = true;
            toolTip.SetToolTip(rbtMapsQuantityFilling, resources.GetString("rbtMapsQuantityFilling.ToolTip"));
            rbtMapsQuantityFilling.UseVisualStyleBackColor = true;
            // 
            // rbtMapsFillingQuantity
            // 
            resources.ApplyResources(rbtMapsFillingQuantity, "rbtMapsFillingQuantity");
            rbtMapsFillingQuantity.Name = "rbtMapsFillingQuantity";
            rbtMapsFillingQuantity.TabStop = true;
            toolTip.SetToolTip(rbtMapsFillingQuantity, resources.GetString("rbtMapsFillingQuantity.ToolTip"));
            rbtMapsFillingQuantity.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            resources.ApplyResources(groupBox15, "groupBox15");
            groupBox15.Controls.Add(rbtBilletNotSort);
            groupBox15.Controls.Add(rbtBilletScrapLast);
            groupBox15.Controls.Add(rbtBilletScrapFirst);
            groupBox15.Name = "groupBox15";
            groupBox15.TabStop = false;
            toolTip.SetToolTip(groupBox15, resources.GetString("groupBox15.ToolTip"));
            // 
            // rbtBilletNotSort
            // 
            resources.ApplyResources(rbtBilletNotSort, "rbtBilletNotSort");
            rbtBilletNotSort.Name = "rbtBilletNotSort";
            rbtBilletNotSort.TabStop = true;
            toolTip.SetToolTip(rbtBilletNotSort, resources.GetString("rbtBilletNotSort.ToolTip"));
            rbtBilletNotSort.UseVisualStyleBackColor = true;
            // 
            // rbtBilletScrapLast
            // 
            resources.ApplyResources(rbtBilletScrapLast, "rbtBilletScrapLast");
            rbtBilletScrapLast.Name = "rbtBilletScrapLast";
            rbtBilletScrapLast.TabStop = true;
            toolTip.SetToolTip(rbtBilletScrapLast, resources.GetString("rbtBilletScrapLast.ToolTip"));
            rbtBilletScrapLast.UseVisualStyleBackColor = true;
            // 
            // rbtBilletScrapFirst
            // 
            resources.ApplyResources(rbtBilletScrapFirst, "rbtBilletScrapFirst");
            rbtBilletScrapFirst.Name = "rbtBilletScrapFirst";
            rbtBilletScrapFirst.TabStop = true;
            toolTip.SetToolTip(rbtBilletScrapFirst, resources.GetString("rbtBilletScrapFirst.ToolTip"));
            rbtBilletScrapFirst.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.Controls.Add(groupBox18);
            tabPage2.Name = "tabPage2";
            toolTip.SetToolTip(tabPage2, resources.GetString("tabPage2.ToolTip"));
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            resources.ApplyResources(groupBox18, "groupBox18");
            groupBox18.Controls.Add(edtConstant);
            groupBox18.Controls.Add(rbtConst);
            groupBox18.Controls.Add(rbtByEdge);
            groupBox18.Name = "groupBox18";
            groupBox18.TabStop = false;
            toolTip.SetToolTip(groupBox18, resources.GetString("groupBox18.ToolTip"));
            // 
            // edtConstant
            // 
            resources.ApplyResources(edtConstant, "edtConstant");
            edtConstant.Name = "edtConstant";
            toolTip.SetToolTip(edtConstant, resources.GetString("edtConstant.ToolTip"));
            edtConstant.Leave += new EventHandler(OnConstantLeave);
            // 
            // rbtConst
            // 
            resources.ApplyResources(rbtConst, "rbtConst");
            rbtConst.Name = "rbtConst";
            rbtConst.TabStop = true;
            toolTip.SetToolTip(rbtConst, resources.GetString("rbtConst.ToolTip"));
            rbtConst.UseVisualStyleBackColor = true;
            rbtConst.CheckedChanged += new EventHandler(OnAllowance);
            // 
            // rbtByEdge
            // 
            resources.ApplyResources(rbtByEdge, "rbtByEdge");
            rbtByEdge.Name = "rbtByEdge";
            rbtByEdge.TabStop = true;
            toolTip.SetToolTip(rbtByEdge, resources.GetString("rbtByEdge.ToolTip"));
            rbtByEdge.UseVisualStyleBackColor = true;
            rbtByEdge.CheckedChanged += new EventHandler(OnAllowance);
            // 
            // fontDialog
            // 
            fontDialog.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            // 
            // SettingsForm
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnLoadSettings);
            Controls.Add(btnSaveSettings);
            Controls.Add(btnApply);
            Controls.Add(settingsTabCtrl);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            ShowInTaskbar = false;
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            Load += new EventHandler(OnLoad);
            udTaskNumber.EndInit();
            tabPageFonts.ResumeLayout(false);
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            tabPageDisplay.ResumeLayout(false);
            tabPageDisplay.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            settingsTabCtrl.ResumeLayout(false);
            tabPageProgram.ResumeLayout(false);
            tabPageProgram.PerformLayout();
            groupBoxUnderline.ResumeLayout(false);
            groupBoxUnderline.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            tabPageLabels.ResumeLayout(false);
            tabPageLabels.PerformLayout();
            groupBox17.ResumeLayout(false);
            QR_track.EndInit();
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            tabPageShowOnMap.ResumeLayout(false);
            grpShowOnMap.ResumeLayout(false);
            grpShowOnMap.PerformLayout();
            tabPageConfirm.ResumeLayout(false);
            grpCut.ResumeLayout(false);
            grpCut.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox14.ResumeLayout(false);
            groupBox14.PerformLayout();
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            tabPage1.ResumeLayout(false);
            groupBox16.ResumeLayout(false);
            groupBox16.PerformLayout();
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            tabPage2.ResumeLayout(false);
            groupBox18.ResumeLayout(false);
            groupBox18.PerformLayout();
            ResumeLayout(false);
        }
	}
}
