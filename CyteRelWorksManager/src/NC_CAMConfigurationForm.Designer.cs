using System.ComponentModel;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
    public partial class NC_CAMConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
    {
        #region InitializeComponent

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(NC_CAMConfigurationForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.rbtCounterclockwiseIn = new System.Windows.Forms.RadioButton();
            this.rbtClockwiseIn = new System.Windows.Forms.RadioButton();
            this.rbtArc = new System.Windows.Forms.RadioButton();
            this.rbtLines = new System.Windows.Forms.RadioButton();
            this.rbtCounterclockwiseOut = new System.Windows.Forms.RadioButton();
            this.rbtClockwiseOut = new System.Windows.Forms.RadioButton();
            this.rbtOutDeepeningZigzag = new System.Windows.Forms.RadioButton();
            this.rbtOutDeepeningLine = new System.Windows.Forms.RadioButton();
            this.rbtInnerDeepeningZigzag = new System.Windows.Forms.RadioButton();
            this.rbtInnerDeepeningLine = new System.Windows.Forms.RadioButton();
            this.edtOutAllowance = new System.Windows.Forms.TextBox();
            this.edtInAllowance = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbTicketRotation = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.edtMinScrap = new System.Windows.Forms.TextBox();
            this.chkRectScrap = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.edtLifting = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.chkFileAsFolder = new System.Windows.Forms.CheckBox();
            this.chkCreateFolder = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.chkGenerateLabels = new System.Windows.Forms.CheckBox();
            this.chkSawcut = new System.Windows.Forms.CheckBox();
            this.chkOuterContourMilling = new System.Windows.Forms.CheckBox();
            this.chkInnerContourMilling = new System.Windows.Forms.CheckBox();
            this.chkFaceDrilling = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.rbtBackSide = new System.Windows.Forms.RadioButton();
            this.rbtFronSide = new System.Windows.Forms.RadioButton();
            this.grpAddToFileName = new System.Windows.Forms.GroupBox();
            this.chkTaskYear = new System.Windows.Forms.CheckBox();
            this.chkTaskMonth = new System.Windows.Forms.CheckBox();
            this.chkTaskDay = new System.Windows.Forms.CheckBox();
            this.chkMaterialName = new System.Windows.Forms.CheckBox();
            this.chkTaskName = new System.Windows.Forms.CheckBox();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.txtLabel = new System.Windows.Forms.Label();
            this.edtLabelTemplate = new System.Windows.Forms.TextBox();
            this.txtFolder = new System.Windows.Forms.Label();
            this.edtProgramFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkMilling = new System.Windows.Forms.CheckBox();
            this.ToolList = new System.Windows.Forms.ListView();
            this.edtWorkingFeed = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.edtRotationSpeed = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.edtDiameter = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.edtSpindleNumber = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.edtToolName = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.edtLastSpeed = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edtAdditionalDepth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.edtInLast = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.innerUD = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.edtZigzagInner = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.chkInsideStepsDeepening = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInnerContour = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.edtOutLast = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.outUD = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.edtZigzagOut = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.chkOusideStepsDeepening = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.rbtBySquare = new System.Windows.Forms.RadioButton();
            this.rbtByPerimeter = new System.Windows.Forms.RadioButton();
            this.rbtBySize = new System.Windows.Forms.RadioButton();
            this.rbtNoSorting = new System.Windows.Forms.RadioButton();
            this.rbtSmallFirst = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.edtSmallEnlarge = new System.Windows.Forms.TextBox();
            this.chkEnlarge = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.edtSmallDetailLast = new System.Windows.Forms.TextBox();
            this.lblLastStep = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.smallUD = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSmallDetailSize = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbOutsideContour = new System.Windows.Forms.ComboBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkPickUpTool = new System.Windows.Forms.CheckBox();
            this.chkSteps = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.edtDrillinStep = new System.Windows.Forms.TextBox();
            this.labelMillStep = new System.Windows.Forms.Label();
            this.labelMillDrilling = new System.Windows.Forms.Label();
            this.cmbDrillingTool = new System.Windows.Forms.ComboBox();
            this.rbtDrillingByMill = new System.Windows.Forms.RadioButton();
            this.rbtDrillingByDrill = new System.Windows.Forms.RadioButton();
            this.chkThroughFromFront = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbtDiameter = new System.Windows.Forms.RadioButton();
            this.rbtMinimalMovement = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.edtAddDrillingDepth = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.rbrOneLabel = new System.Windows.Forms.RadioButton();
            this.rbrCopyLabels = new System.Windows.Forms.RadioButton();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.rbtFolder = new System.Windows.Forms.RadioButton();
            this.rbtStructure = new System.Windows.Forms.RadioButton();
            this.grpSlots = new System.Windows.Forms.GroupBox();
            this.rbtSlotsInDetail = new System.Windows.Forms.RadioButton();
            this.rbtSlotsFirst = new System.Windows.Forms.RadioButton();
            this.cmbSlot = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.grpSawcats = new System.Windows.Forms.GroupBox();
            this.rbtSawCatsInDetail = new System.Windows.Forms.RadioButton();
            this.rbtSawCatsFirst = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.cmbXsawcut = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpDrilling = new System.Windows.Forms.GroupBox();
            this.chkDrillingM33 = new System.Windows.Forms.CheckBox();
            this.chkDrillingM13 = new System.Windows.Forms.CheckBox();
            this.cmbExtension = new System.Windows.Forms.ComboBox();
            this.chkCompensation = new System.Windows.Forms.CheckBox();
            this.chkPersent = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.grpAddToFileName.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.innerUD)).BeginInit();
            this.groupBox15.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outUD)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallUD)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.grpSlots.SuspendLayout();
            this.grpSawcats.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpDrilling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // btnCopy
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.errorProvider.SetError(this.btnCopy, resources.GetString("btnCopy.Error"));
            this.errorProvider.SetIconAlignment(this.btnCopy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCopy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnCopy, ((int)(resources.GetObject("btnCopy.IconPadding"))));
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.OnCopyTool);
            // btnEdit
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.errorProvider.SetError(this.btnEdit, resources.GetString("btnEdit.Error"));
            this.errorProvider.SetIconAlignment(this.btnEdit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnEdit, ((int)(resources.GetObject("btnEdit.IconPadding"))));
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.OnEditTool);
            // btnDel
            resources.ApplyResources(this.btnDel, "btnDel");
            this.errorProvider.SetError(this.btnDel, resources.GetString("btnDel.Error"));
            this.errorProvider.SetIconAlignment(this.btnDel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDel, ((int)(resources.GetObject("btnDel.IconPadding"))));
            this.btnDel.Name = "btnDel";
            this.toolTip.SetToolTip(this.btnDel, resources.GetString("btnDel.ToolTip"));
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.OnDelTool);
            // btnAdd
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.errorProvider.SetError(this.btnAdd, resources.GetString("btnAdd.Error"));
            this.errorProvider.SetIconAlignment(this.btnAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAdd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnAdd, ((int)(resources.GetObject("btnAdd.IconPadding"))));
            this.btnAdd.Name = "btnAdd";
            this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddTool);
            // rbtCounterclockwiseIn
            resources.ApplyResources(this.rbtCounterclockwiseIn, "rbtCounterclockwiseIn");
            this.errorProvider.SetError(this.rbtCounterclockwiseIn, resources.GetString("rbtCounterclockwiseIn.Error"));
            this.errorProvider.SetIconAlignment(this.rbtCounterclockwiseIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtCounterclockwiseIn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtCounterclockwiseIn, ((int)(resources.GetObject("rbtCounterclockwiseIn.IconPadding"))));
            this.rbtCounterclockwiseIn.Image = global::CyteRel.Works.Manager.Properties.Resources.Counterclockwise;
            this.rbtCounterclockwiseIn.Name = "rbtCounterclockwiseIn";
            this.rbtCounterclockwiseIn.TabStop = true;
            this.toolTip.SetToolTip(this.rbtCounterclockwiseIn, resources.GetString("rbtCounterclockwiseIn.ToolTip"));
            this.rbtCounterclockwiseIn.UseVisualStyleBackColor = true;
            // rbtClockwiseIn
            resources.ApplyResources(this.rbtClockwiseIn, "rbtClockwiseIn");
            this.errorProvider.SetError(this.rbtClockwiseIn, resources.GetString("rbtClockwiseIn.Error"));
            this.errorProvider.SetIconAlignment(this.rbtClockwiseIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtClockwiseIn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtClockwiseIn, ((int)(resources.GetObject("rbtClockwiseIn.IconPadding"))));
            this.rbtClockwiseIn.Image = global::CyteRel.Works.Manager.Properties.Resources.Clockwise;
            this.rbtClockwiseIn.Name = "rbtClockwiseIn";
            this.rbtClockwiseIn.TabStop = true;
            this.toolTip.SetToolTip(this.rbtClockwiseIn, resources.GetString("rbtClockwiseIn.ToolTip"));
            this.rbtClockwiseIn.UseVisualStyleBackColor = true;
            // rbtArc
            resources.ApplyResources(this.rbtArc, "rbtArc");
            this.errorProvider.SetError(this.rbtArc, resources.GetString("rbtArc.Error"));
            this.errorProvider.SetIconAlignment(this.rbtArc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtArc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtArc, ((int)(resources.GetObject("rbtArc.IconPadding"))));
            this.rbtArc.Image = global::CyteRel.Works.Manager.Properties.Resources.ArcPath;
            this.rbtArc.Name = "rbtArc";
            this.rbtArc.TabStop = true;
            this.toolTip.SetToolTip(this.rbtArc, resources.GetString("rbtArc.ToolTip"));
            this.rbtArc.UseVisualStyleBackColor = true;
            this.rbtArc.CheckedChanged += new System.EventHandler(this.OnRoundContour);
            // rbtLines
            resources.ApplyResources(this.rbtLines, "rbtLines");
            this.errorProvider.SetError(this.rbtLines, resources.GetString("rbtLines.Error"));
            this.errorProvider.SetIconAlignment(this.rbtLines, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtLines.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtLines, ((int)(resources.GetObject("rbtLines.IconPadding"))));
            this.rbtLines.Image = global::CyteRel.Works.Manager.Properties.Resources.LinePath;
            this.rbtLines.Name = "rbtLines";
            this.rbtLines.TabStop = true;
            this.toolTip.SetToolTip(this.rbtLines, resources.GetString("rbtLines.ToolTip"));
            this.rbtLines.UseVisualStyleBackColor = true;
            this.rbtLines.CheckedChanged += new System.EventHandler(this.OnRoundContour);
            // rbtCounterclockwiseOut
            resources.ApplyResources(this.rbtCounterclockwiseOut, "rbtCounterclockwiseOut");
            this.errorProvider.SetError(this.rbtCounterclockwiseOut, resources.GetString("rbtCounterclockwiseOut.Error"));
            this.errorProvider.SetIconAlignment(this.rbtCounterclockwiseOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtCounterclockwiseOut.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtCounterclockwiseOut, ((int)(resources.GetObject("rbtCounterclockwiseOut.IconPadding"))));
            this.rbtCounterclockwiseOut.Image = global::CyteRel.Works.Manager.Properties.Resources.Counterclockwise;
            this.rbtCounterclockwiseOut.Name = "rbtCounterclockwiseOut";
            this.rbtCounterclockwiseOut.TabStop = true;
            this.toolTip.SetToolTip(this.rbtCounterclockwiseOut, resources.GetString("rbtCounterclockwiseOut.ToolTip"));
            this.rbtCounterclockwiseOut.UseVisualStyleBackColor = true;
            // rbtClockwiseOut
            resources.ApplyResources(this.rbtClockwiseOut, "rbtClockwiseOut");
            this.errorProvider.SetError(this.rbtClockwiseOut, resources.GetString("rbtClockwiseOut.Error"));
            this.errorProvider.SetIconAlignment(this.rbtClockwiseOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtClockwiseOut.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtClockwiseOut, ((int)(resources.GetObject("rbtClockwiseOut.IconPadding"))));
            this.rbtClockwiseOut.Image = global::CyteRel.Works.Manager.Properties.Resources.Clockwise;
            this.rbtClockwiseOut.Name = "rbtClockwiseOut";
            this.rbtClockwiseOut.TabStop = true;
            this.toolTip.SetToolTip(this.rbtClockwiseOut, resources.GetString("rbtClockwiseOut.ToolTip"));
            this.rbtClockwiseOut.UseVisualStyleBackColor = true;
            // rbtOutDeepeningZigzag
            resources.ApplyResources(this.rbtOutDeepeningZigzag, "rbtOutDeepeningZigzag");
            this.errorProvider.SetError(this.rbtOutDeepeningZigzag, resources.GetString("rbtOutDeepeningZigzag.Error"));
            this.errorProvider.SetIconAlignment(this.rbtOutDeepeningZigzag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtOutDeepeningZigzag.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtOutDeepeningZigzag, ((int)(resources.GetObject("rbtOutDeepeningZigzag.IconPadding"))));
            this.rbtOutDeepeningZigzag.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningZigzag;
            this.rbtOutDeepeningZigzag.Name = "rbtOutDeepeningZigzag";
            this.rbtOutDeepeningZigzag.TabStop = true;
            this.toolTip.SetToolTip(this.rbtOutDeepeningZigzag, resources.GetString("rbtOutDeepeningZigzag.ToolTip"));
            this.rbtOutDeepeningZigzag.UseVisualStyleBackColor = true;
            this.rbtOutDeepeningZigzag.CheckedChanged += new System.EventHandler(this.OnOutDeeping);
            // rbtOutDeepeningLine
            resources.ApplyResources(this.rbtOutDeepeningLine, "rbtOutDeepeningLine");
            this.errorProvider.SetError(this.rbtOutDeepeningLine, resources.GetString("rbtOutDeepeningLine.Error"));
            this.errorProvider.SetIconAlignment(this.rbtOutDeepeningLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtOutDeepeningLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtOutDeepeningLine, ((int)(resources.GetObject("rbtOutDeepeningLine.IconPadding"))));
            this.rbtOutDeepeningLine.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningLine;
            this.rbtOutDeepeningLine.Name = "rbtOutDeepeningLine";
            this.rbtOutDeepeningLine.TabStop = true;
            this.toolTip.SetToolTip(this.rbtOutDeepeningLine, resources.GetString("rbtOutDeepeningLine.ToolTip"));
            this.rbtOutDeepeningLine.UseVisualStyleBackColor = true;
            this.rbtOutDeepeningLine.CheckedChanged += new System.EventHandler(this.OnOutDeeping);
            // rbtInnerDeepeningZigzag
            resources.ApplyResources(this.rbtInnerDeepeningZigzag, "rbtInnerDeepeningZigzag");
            this.errorProvider.SetError(this.rbtInnerDeepeningZigzag, resources.GetString("rbtInnerDeepeningZigzag.Error"));
            this.errorProvider.SetIconAlignment(this.rbtInnerDeepeningZigzag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtInnerDeepeningZigzag.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtInnerDeepeningZigzag, ((int)(resources.GetObject("rbtInnerDeepeningZigzag.IconPadding"))));
            this.rbtInnerDeepeningZigzag.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningZigzag;
            this.rbtInnerDeepeningZigzag.Name = "rbtInnerDeepeningZigzag";
            this.rbtInnerDeepeningZigzag.TabStop = true;
            this.toolTip.SetToolTip(this.rbtInnerDeepeningZigzag, resources.GetString("rbtInnerDeepeningZigzag.ToolTip"));
            this.rbtInnerDeepeningZigzag.UseVisualStyleBackColor = true;
            this.rbtInnerDeepeningZigzag.CheckedChanged += new System.EventHandler(this.OnInnerDeeping);
            // rbtInnerDeepeningLine
            resources.ApplyResources(this.rbtInnerDeepeningLine, "rbtInnerDeepeningLine");
            this.errorProvider.SetError(this.rbtInnerDeepeningLine, resources.GetString("rbtInnerDeepeningLine.Error"));
            this.errorProvider.SetIconAlignment(this.rbtInnerDeepeningLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtInnerDeepeningLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtInnerDeepeningLine, ((int)(resources.GetObject("rbtInnerDeepeningLine.IconPadding"))));
            this.rbtInnerDeepeningLine.Image = global::CyteRel.Works.Manager.Properties.Resources.DeepeningLine;
            this.rbtInnerDeepeningLine.Name = "rbtInnerDeepeningLine";
            this.rbtInnerDeepeningLine.TabStop = true;
            this.toolTip.SetToolTip(this.rbtInnerDeepeningLine, resources.GetString("rbtInnerDeepeningLine.ToolTip"));
            this.rbtInnerDeepeningLine.UseVisualStyleBackColor = true;
            this.rbtInnerDeepeningLine.CheckedChanged += new System.EventHandler(this.OnInnerDeeping);
            // edtOutAllowance
            resources.ApplyResources(this.edtOutAllowance, "edtOutAllowance");
            this.errorProvider.SetError(this.edtOutAllowance, resources.GetString("edtOutAllowance.Error"));
            this.errorProvider.SetIconAlignment(this.edtOutAllowance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtOutAllowance.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtOutAllowance, ((int)(resources.GetObject("edtOutAllowance.IconPadding"))));
            this.edtOutAllowance.Name = "edtOutAllowance";
            this.toolTip.SetToolTip(this.edtOutAllowance, resources.GetString("edtOutAllowance.ToolTip"));
            this.edtOutAllowance.Leave += new System.EventHandler(this.OnLeaveDouble);
            // edtInAllowance
            resources.ApplyResources(this.edtInAllowance, "edtInAllowance");
            this.errorProvider.SetError(this.edtInAllowance, resources.GetString("edtInAllowance.Error"));
            this.errorProvider.SetIconAlignment(this.edtInAllowance, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtInAllowance.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtInAllowance, ((int)(resources.GetObject("edtInAllowance.IconPadding"))));
            this.edtInAllowance.Name = "edtInAllowance";
            this.toolTip.SetToolTip(this.edtInAllowance, resources.GetString("edtInAllowance.ToolTip"));
            this.edtInAllowance.Leave += new System.EventHandler(this.OnLeaveDouble);
            // tabControl1
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            // tabPage1
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.cmbTicketRotation);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.edtMinScrap);
            this.tabPage1.Controls.Add(this.chkRectScrap);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.edtLifting);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.chkFileAsFolder);
            this.tabPage1.Controls.Add(this.chkCreateFolder);
            this.tabPage1.Controls.Add(this.groupBox12);
            this.tabPage1.Controls.Add(this.groupBox11);
            this.tabPage1.Controls.Add(this.grpAddToFileName);
            this.tabPage1.Controls.Add(this.btnTemplate);
            this.tabPage1.Controls.Add(this.txtLabel);
            this.tabPage1.Controls.Add(this.edtLabelTemplate);
            this.tabPage1.Controls.Add(this.txtFolder);
            this.tabPage1.Controls.Add(this.edtProgramFolder);
            this.tabPage1.Controls.Add(this.btnBrowse);
            this.tabPage1.Name = "tabPage1";
            this.toolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // label6
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // cmbTicketRotation
            resources.ApplyResources(this.cmbTicketRotation, "cmbTicketRotation");
            this.errorProvider.SetError(this.cmbTicketRotation, resources.GetString("cmbTicketRotation.Error"));
            this.cmbTicketRotation.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbTicketRotation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTicketRotation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbTicketRotation, ((int)(resources.GetObject("cmbTicketRotation.IconPadding"))));
            this.cmbTicketRotation.Items.AddRange(new object[] {
            resources.GetString("cmbTicketRotation.Items"),
            resources.GetString("cmbTicketRotation.Items1"),
            resources.GetString("cmbTicketRotation.Items2"),
            resources.GetString("cmbTicketRotation.Items3")});
            this.cmbTicketRotation.Name = "cmbTicketRotation";
            this.toolTip.SetToolTip(this.cmbTicketRotation, resources.GetString("cmbTicketRotation.ToolTip"));
            // label19
            resources.ApplyResources(this.label19, "label19");
            this.errorProvider.SetError(this.label19, resources.GetString("label19.Error"));
            this.errorProvider.SetIconAlignment(this.label19, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label19.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label19, ((int)(resources.GetObject("label19.IconPadding"))));
            this.label19.Name = "label19";
            this.toolTip.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // label17
            resources.ApplyResources(this.label17, "label17");
            this.errorProvider.SetError(this.label17, resources.GetString("label17.Error"));
            this.errorProvider.SetIconAlignment(this.label17, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label17.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label17, ((int)(resources.GetObject("label17.IconPadding"))));
            this.label17.Name = "label17";
            this.toolTip.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // edtMinScrap
            resources.ApplyResources(this.edtMinScrap, "edtMinScrap");
            this.errorProvider.SetError(this.edtMinScrap, resources.GetString("edtMinScrap.Error"));
            this.errorProvider.SetIconAlignment(this.edtMinScrap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtMinScrap.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtMinScrap, ((int)(resources.GetObject("edtMinScrap.IconPadding"))));
            this.edtMinScrap.Name = "edtMinScrap";
            this.toolTip.SetToolTip(this.edtMinScrap, resources.GetString("edtMinScrap.ToolTip"));
            this.edtMinScrap.Leave += new System.EventHandler(this.OnLeaveDouble);
            // chkRectScrap
            resources.ApplyResources(this.chkRectScrap, "chkRectScrap");
            this.errorProvider.SetError(this.chkRectScrap, resources.GetString("chkRectScrap.Error"));
            this.errorProvider.SetIconAlignment(this.chkRectScrap, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkRectScrap.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkRectScrap, ((int)(resources.GetObject("chkRectScrap.IconPadding"))));
            this.chkRectScrap.Name = "chkRectScrap";
            this.toolTip.SetToolTip(this.chkRectScrap, resources.GetString("chkRectScrap.ToolTip"));
            this.chkRectScrap.UseVisualStyleBackColor = true;
            this.chkRectScrap.CheckedChanged += new System.EventHandler(this.OnMinScrap);
            // label8
            resources.ApplyResources(this.label8, "label8");
            this.errorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.errorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // edtLifting
            resources.ApplyResources(this.edtLifting, "edtLifting");
            this.errorProvider.SetError(this.edtLifting, resources.GetString("edtLifting.Error"));
            this.errorProvider.SetIconAlignment(this.edtLifting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLifting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtLifting, ((int)(resources.GetObject("edtLifting.IconPadding"))));
            this.edtLifting.Name = "edtLifting";
            this.toolTip.SetToolTip(this.edtLifting, resources.GetString("edtLifting.ToolTip"));
            this.edtLifting.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label38
            resources.ApplyResources(this.label38, "label38");
            this.errorProvider.SetError(this.label38, resources.GetString("label38.Error"));
            this.errorProvider.SetIconAlignment(this.label38, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label38.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label38, ((int)(resources.GetObject("label38.IconPadding"))));
            this.label38.Name = "label38";
            this.toolTip.SetToolTip(this.label38, resources.GetString("label38.ToolTip"));
            // chkFileAsFolder
            resources.ApplyResources(this.chkFileAsFolder, "chkFileAsFolder");
            this.errorProvider.SetError(this.chkFileAsFolder, resources.GetString("chkFileAsFolder.Error"));
            this.errorProvider.SetIconAlignment(this.chkFileAsFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkFileAsFolder.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkFileAsFolder, ((int)(resources.GetObject("chkFileAsFolder.IconPadding"))));
            this.chkFileAsFolder.Name = "chkFileAsFolder";
            this.toolTip.SetToolTip(this.chkFileAsFolder, resources.GetString("chkFileAsFolder.ToolTip"));
            this.chkFileAsFolder.UseVisualStyleBackColor = true;
            // chkCreateFolder
            resources.ApplyResources(this.chkCreateFolder, "chkCreateFolder");
            this.errorProvider.SetError(this.chkCreateFolder, resources.GetString("chkCreateFolder.Error"));
            this.errorProvider.SetIconAlignment(this.chkCreateFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCreateFolder.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCreateFolder, ((int)(resources.GetObject("chkCreateFolder.IconPadding"))));
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.toolTip.SetToolTip(this.chkCreateFolder, resources.GetString("chkCreateFolder.ToolTip"));
            this.chkCreateFolder.UseVisualStyleBackColor = true;
            // groupBox12
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Controls.Add(this.chkGenerateLabels);
            this.groupBox12.Controls.Add(this.chkSawcut);
            this.groupBox12.Controls.Add(this.chkOuterContourMilling);
            this.groupBox12.Controls.Add(this.chkInnerContourMilling);
            this.groupBox12.Controls.Add(this.chkFaceDrilling);
            this.errorProvider.SetError(this.groupBox12, resources.GetString("groupBox12.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox12.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox12, ((int)(resources.GetObject("groupBox12.IconPadding"))));
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox12, resources.GetString("groupBox12.ToolTip"));
            // chkGenerateLabels
            resources.ApplyResources(this.chkGenerateLabels, "chkGenerateLabels");
            this.errorProvider.SetError(this.chkGenerateLabels, resources.GetString("chkGenerateLabels.Error"));
            this.errorProvider.SetIconAlignment(this.chkGenerateLabels, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkGenerateLabels.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkGenerateLabels, ((int)(resources.GetObject("chkGenerateLabels.IconPadding"))));
            this.chkGenerateLabels.Name = "chkGenerateLabels";
            this.toolTip.SetToolTip(this.chkGenerateLabels, resources.GetString("chkGenerateLabels.ToolTip"));
            this.chkGenerateLabels.UseVisualStyleBackColor = true;
            // chkSawcut
            resources.ApplyResources(this.chkSawcut, "chkSawcut");
            this.errorProvider.SetError(this.chkSawcut, resources.GetString("chkSawcut.Error"));
            this.errorProvider.SetIconAlignment(this.chkSawcut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSawcut.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkSawcut, ((int)(resources.GetObject("chkSawcut.IconPadding"))));
            this.chkSawcut.Name = "chkSawcut";
            this.toolTip.SetToolTip(this.chkSawcut, resources.GetString("chkSawcut.ToolTip"));
            this.chkSawcut.UseVisualStyleBackColor = true;
            // chkOuterContourMilling
            resources.ApplyResources(this.chkOuterContourMilling, "chkOuterContourMilling");
            this.errorProvider.SetError(this.chkOuterContourMilling, resources.GetString("chkOuterContourMilling.Error"));
            this.errorProvider.SetIconAlignment(this.chkOuterContourMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOuterContourMilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkOuterContourMilling, ((int)(resources.GetObject("chkOuterContourMilling.IconPadding"))));
            this.chkOuterContourMilling.Name = "chkOuterContourMilling";
            this.toolTip.SetToolTip(this.chkOuterContourMilling, resources.GetString("chkOuterContourMilling.ToolTip"));
            this.chkOuterContourMilling.UseVisualStyleBackColor = true;
            // chkInnerContourMilling
            resources.ApplyResources(this.chkInnerContourMilling, "chkInnerContourMilling");
            this.errorProvider.SetError(this.chkInnerContourMilling, resources.GetString("chkInnerContourMilling.Error"));
            this.errorProvider.SetIconAlignment(this.chkInnerContourMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkInnerContourMilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkInnerContourMilling, ((int)(resources.GetObject("chkInnerContourMilling.IconPadding"))));
            this.chkInnerContourMilling.Name = "chkInnerContourMilling";
            this.toolTip.SetToolTip(this.chkInnerContourMilling, resources.GetString("chkInnerContourMilling.ToolTip"));
            this.chkInnerContourMilling.UseVisualStyleBackColor = true;
            // chkFaceDrilling
            resources.ApplyResources(this.chkFaceDrilling, "chkFaceDrilling");
            this.errorProvider.SetError(this.chkFaceDrilling, resources.GetString("chkFaceDrilling.Error"));
            this.errorProvider.SetIconAlignment(this.chkFaceDrilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkFaceDrilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkFaceDrilling, ((int)(resources.GetObject("chkFaceDrilling.IconPadding"))));
            this.chkFaceDrilling.Name = "chkFaceDrilling";
            this.toolTip.SetToolTip(this.chkFaceDrilling, resources.GetString("chkFaceDrilling.ToolTip"));
            this.chkFaceDrilling.UseVisualStyleBackColor = true;
            // groupBox11
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Controls.Add(this.rbtBackSide);
            this.groupBox11.Controls.Add(this.rbtFronSide);
            this.errorProvider.SetError(this.groupBox11, resources.GetString("groupBox11.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox11, ((int)(resources.GetObject("groupBox11.IconPadding"))));
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox11, resources.GetString("groupBox11.ToolTip"));
            // rbtBackSide
            resources.ApplyResources(this.rbtBackSide, "rbtBackSide");
            this.errorProvider.SetError(this.rbtBackSide, resources.GetString("rbtBackSide.Error"));
            this.errorProvider.SetIconAlignment(this.rbtBackSide, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBackSide.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtBackSide, ((int)(resources.GetObject("rbtBackSide.IconPadding"))));
            this.rbtBackSide.Name = "rbtBackSide";
            this.rbtBackSide.TabStop = true;
            this.toolTip.SetToolTip(this.rbtBackSide, resources.GetString("rbtBackSide.ToolTip"));
            this.rbtBackSide.UseVisualStyleBackColor = true;
            // rbtFronSide
            resources.ApplyResources(this.rbtFronSide, "rbtFronSide");
            this.errorProvider.SetError(this.rbtFronSide, resources.GetString("rbtFronSide.Error"));
            this.errorProvider.SetIconAlignment(this.rbtFronSide, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtFronSide.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtFronSide, ((int)(resources.GetObject("rbtFronSide.IconPadding"))));
            this.rbtFronSide.Name = "rbtFronSide";
            this.rbtFronSide.TabStop = true;
            this.toolTip.SetToolTip(this.rbtFronSide, resources.GetString("rbtFronSide.ToolTip"));
            this.rbtFronSide.UseVisualStyleBackColor = true;
            // grpAddToFileName
            resources.ApplyResources(this.grpAddToFileName, "grpAddToFileName");
            this.grpAddToFileName.Controls.Add(this.chkTaskYear);
            this.grpAddToFileName.Controls.Add(this.chkTaskMonth);
            this.grpAddToFileName.Controls.Add(this.chkTaskDay);
            this.grpAddToFileName.Controls.Add(this.chkMaterialName);
            this.grpAddToFileName.Controls.Add(this.chkTaskName);
            this.errorProvider.SetError(this.grpAddToFileName, resources.GetString("grpAddToFileName.Error"));
            this.errorProvider.SetIconAlignment(this.grpAddToFileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpAddToFileName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpAddToFileName, ((int)(resources.GetObject("grpAddToFileName.IconPadding"))));
            this.grpAddToFileName.Name = "grpAddToFileName";
            this.grpAddToFileName.TabStop = false;
            this.toolTip.SetToolTip(this.grpAddToFileName, resources.GetString("grpAddToFileName.ToolTip"));
            // chkTaskYear
            resources.ApplyResources(this.chkTaskYear, "chkTaskYear");
            this.errorProvider.SetError(this.chkTaskYear, resources.GetString("chkTaskYear.Error"));
            this.errorProvider.SetIconAlignment(this.chkTaskYear, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskYear.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkTaskYear, ((int)(resources.GetObject("chkTaskYear.IconPadding"))));
            this.chkTaskYear.Name = "chkTaskYear";
            this.toolTip.SetToolTip(this.chkTaskYear, resources.GetString("chkTaskYear.ToolTip"));
            this.chkTaskYear.UseVisualStyleBackColor = true;
            // chkTaskMonth
            resources.ApplyResources(this.chkTaskMonth, "chkTaskMonth");
            this.errorProvider.SetError(this.chkTaskMonth, resources.GetString("chkTaskMonth.Error"));
            this.errorProvider.SetIconAlignment(this.chkTaskMonth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskMonth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkTaskMonth, ((int)(resources.GetObject("chkTaskMonth.IconPadding"))));
            this.chkTaskMonth.Name = "chkTaskMonth";
            this.toolTip.SetToolTip(this.chkTaskMonth, resources.GetString("chkTaskMonth.ToolTip"));
            this.chkTaskMonth.UseVisualStyleBackColor = true;
            // chkTaskDay
            resources.ApplyResources(this.chkTaskDay, "chkTaskDay");
            this.errorProvider.SetError(this.chkTaskDay, resources.GetString("chkTaskDay.Error"));
            this.errorProvider.SetIconAlignment(this.chkTaskDay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskDay.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkTaskDay, ((int)(resources.GetObject("chkTaskDay.IconPadding"))));
            this.chkTaskDay.Name = "chkTaskDay";
            this.toolTip.SetToolTip(this.chkTaskDay, resources.GetString("chkTaskDay.ToolTip"));
            this.chkTaskDay.UseVisualStyleBackColor = true;
            // chkMaterialName
            resources.ApplyResources(this.chkMaterialName, "chkMaterialName");
            this.errorProvider.SetError(this.chkMaterialName, resources.GetString("chkMaterialName.Error"));
            this.errorProvider.SetIconAlignment(this.chkMaterialName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkMaterialName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkMaterialName, ((int)(resources.GetObject("chkMaterialName.IconPadding"))));
            this.chkMaterialName.Name = "chkMaterialName";
            this.toolTip.SetToolTip(this.chkMaterialName, resources.GetString("chkMaterialName.ToolTip"));
            this.chkMaterialName.UseVisualStyleBackColor = true;
            // chkTaskName
            resources.ApplyResources(this.chkTaskName, "chkTaskName");
            this.errorProvider.SetError(this.chkTaskName, resources.GetString("chkTaskName.Error"));
            this.errorProvider.SetIconAlignment(this.chkTaskName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkTaskName, ((int)(resources.GetObject("chkTaskName.IconPadding"))));
            this.chkTaskName.Name = "chkTaskName";
            this.toolTip.SetToolTip(this.chkTaskName, resources.GetString("chkTaskName.ToolTip"));
            this.chkTaskName.UseVisualStyleBackColor = true;
            // btnTemplate
            resources.ApplyResources(this.btnTemplate, "btnTemplate");
            this.errorProvider.SetError(this.btnTemplate, resources.GetString("btnTemplate.Error"));
            this.errorProvider.SetIconAlignment(this.btnTemplate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnTemplate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnTemplate, ((int)(resources.GetObject("btnTemplate.IconPadding"))));
            this.btnTemplate.Name = "btnTemplate";
            this.toolTip.SetToolTip(this.btnTemplate, resources.GetString("btnTemplate.ToolTip"));
            this.btnTemplate.UseVisualStyleBackColor = true;
            this.btnTemplate.Click += new System.EventHandler(this.BrowseTemplate);
            // txtLabel
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.errorProvider.SetError(this.txtLabel, resources.GetString("txtLabel.Error"));
            this.errorProvider.SetIconAlignment(this.txtLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtLabel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtLabel, ((int)(resources.GetObject("txtLabel.IconPadding"))));
            this.txtLabel.Name = "txtLabel";
            this.toolTip.SetToolTip(this.txtLabel, resources.GetString("txtLabel.ToolTip"));
            // edtLabelTemplate
            resources.ApplyResources(this.edtLabelTemplate, "edtLabelTemplate");
            this.errorProvider.SetError(this.edtLabelTemplate, resources.GetString("edtLabelTemplate.Error"));
            this.errorProvider.SetIconAlignment(this.edtLabelTemplate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLabelTemplate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtLabelTemplate, ((int)(resources.GetObject("edtLabelTemplate.IconPadding"))));
            this.edtLabelTemplate.Name = "edtLabelTemplate";
            this.toolTip.SetToolTip(this.edtLabelTemplate, resources.GetString("edtLabelTemplate.ToolTip"));
            // txtFolder
            resources.ApplyResources(this.txtFolder, "txtFolder");
            this.errorProvider.SetError(this.txtFolder, resources.GetString("txtFolder.Error"));
            this.errorProvider.SetIconAlignment(this.txtFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtFolder.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtFolder, ((int)(resources.GetObject("txtFolder.IconPadding"))));
            this.txtFolder.Name = "txtFolder";
            this.toolTip.SetToolTip(this.txtFolder, resources.GetString("txtFolder.ToolTip"));
            // edtProgramFolder
            resources.ApplyResources(this.edtProgramFolder, "edtProgramFolder");
            this.errorProvider.SetError(this.edtProgramFolder, resources.GetString("edtProgramFolder.Error"));
            this.errorProvider.SetIconAlignment(this.edtProgramFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtProgramFolder.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtProgramFolder, ((int)(resources.GetObject("edtProgramFolder.IconPadding"))));
            this.edtProgramFolder.Name = "edtProgramFolder";
            this.toolTip.SetToolTip(this.edtProgramFolder, resources.GetString("edtProgramFolder.ToolTip"));
            // btnBrowse
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.errorProvider.SetError(this.btnBrowse, resources.GetString("btnBrowse.Error"));
            this.errorProvider.SetIconAlignment(this.btnBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnBrowse.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnBrowse, ((int)(resources.GetObject("btnBrowse.IconPadding"))));
            this.btnBrowse.Name = "btnBrowse";
            this.toolTip.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BrowseFolder);
            // tabPage3
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.btnCopy);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Controls.Add(this.btnEdit);
            this.tabPage3.Controls.Add(this.btnDel);
            this.tabPage3.Controls.Add(this.btnAdd);
            this.tabPage3.Name = "tabPage3";
            this.toolTip.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // groupBox1
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkMilling);
            this.groupBox1.Controls.Add(this.ToolList);
            this.groupBox1.Controls.Add(this.edtWorkingFeed);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.edtRotationSpeed);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.edtDiameter);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.edtSpindleNumber);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.edtToolName);
            this.groupBox1.Controls.Add(this.label25);
            this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // chkMilling
            resources.ApplyResources(this.chkMilling, "chkMilling");
            this.errorProvider.SetError(this.chkMilling, resources.GetString("chkMilling.Error"));
            this.errorProvider.SetIconAlignment(this.chkMilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkMilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkMilling, ((int)(resources.GetObject("chkMilling.IconPadding"))));
            this.chkMilling.Name = "chkMilling";
            this.toolTip.SetToolTip(this.chkMilling, resources.GetString("chkMilling.ToolTip"));
            this.chkMilling.UseVisualStyleBackColor = true;
            // ToolList
            resources.ApplyResources(this.ToolList, "ToolList");
            this.errorProvider.SetError(this.ToolList, resources.GetString("ToolList.Error"));
            this.ToolList.HideSelection = false;
            this.errorProvider.SetIconAlignment(this.ToolList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ToolList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ToolList, ((int)(resources.GetObject("ToolList.IconPadding"))));
            this.ToolList.Name = "ToolList";
            this.toolTip.SetToolTip(this.ToolList, resources.GetString("ToolList.ToolTip"));
            this.ToolList.UseCompatibleStateImageBehavior = false;
            this.ToolList.View = System.Windows.Forms.View.List;
            this.ToolList.SelectedIndexChanged += new System.EventHandler(this.OnIndexChanged);
            // edtWorkingFeed
            resources.ApplyResources(this.edtWorkingFeed, "edtWorkingFeed");
            this.errorProvider.SetError(this.edtWorkingFeed, resources.GetString("edtWorkingFeed.Error"));
            this.errorProvider.SetIconAlignment(this.edtWorkingFeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtWorkingFeed.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtWorkingFeed, ((int)(resources.GetObject("edtWorkingFeed.IconPadding"))));
            this.edtWorkingFeed.Name = "edtWorkingFeed";
            this.edtWorkingFeed.ReadOnly = true;
            this.toolTip.SetToolTip(this.edtWorkingFeed, resources.GetString("edtWorkingFeed.ToolTip"));
            // label30
            resources.ApplyResources(this.label30, "label30");
            this.errorProvider.SetError(this.label30, resources.GetString("label30.Error"));
            this.errorProvider.SetIconAlignment(this.label30, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label30.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label30, ((int)(resources.GetObject("label30.IconPadding"))));
            this.label30.Name = "label30";
            this.toolTip.SetToolTip(this.label30, resources.GetString("label30.ToolTip"));
            // edtRotationSpeed
            resources.ApplyResources(this.edtRotationSpeed, "edtRotationSpeed");
            this.errorProvider.SetError(this.edtRotationSpeed, resources.GetString("edtRotationSpeed.Error"));
            this.errorProvider.SetIconAlignment(this.edtRotationSpeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtRotationSpeed.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtRotationSpeed, ((int)(resources.GetObject("edtRotationSpeed.IconPadding"))));
            this.edtRotationSpeed.Name = "edtRotationSpeed";
            this.edtRotationSpeed.ReadOnly = true;
            this.toolTip.SetToolTip(this.edtRotationSpeed, resources.GetString("edtRotationSpeed.ToolTip"));
            // label29
            resources.ApplyResources(this.label29, "label29");
            this.errorProvider.SetError(this.label29, resources.GetString("label29.Error"));
            this.errorProvider.SetIconAlignment(this.label29, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label29.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label29, ((int)(resources.GetObject("label29.IconPadding"))));
            this.label29.Name = "label29";
            this.toolTip.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
            // edtDiameter
            resources.ApplyResources(this.edtDiameter, "edtDiameter");
            this.errorProvider.SetError(this.edtDiameter, resources.GetString("edtDiameter.Error"));
            this.errorProvider.SetIconAlignment(this.edtDiameter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtDiameter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtDiameter, ((int)(resources.GetObject("edtDiameter.IconPadding"))));
            this.edtDiameter.Name = "edtDiameter";
            this.edtDiameter.ReadOnly = true;
            this.toolTip.SetToolTip(this.edtDiameter, resources.GetString("edtDiameter.ToolTip"));
            // label27
            resources.ApplyResources(this.label27, "label27");
            this.errorProvider.SetError(this.label27, resources.GetString("label27.Error"));
            this.errorProvider.SetIconAlignment(this.label27, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label27.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label27, ((int)(resources.GetObject("label27.IconPadding"))));
            this.label27.Name = "label27";
            this.toolTip.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            // edtSpindleNumber
            resources.ApplyResources(this.edtSpindleNumber, "edtSpindleNumber");
            this.errorProvider.SetError(this.edtSpindleNumber, resources.GetString("edtSpindleNumber.Error"));
            this.errorProvider.SetIconAlignment(this.edtSpindleNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSpindleNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtSpindleNumber, ((int)(resources.GetObject("edtSpindleNumber.IconPadding"))));
            this.edtSpindleNumber.Name = "edtSpindleNumber";
            this.edtSpindleNumber.ReadOnly = true;
            this.toolTip.SetToolTip(this.edtSpindleNumber, resources.GetString("edtSpindleNumber.ToolTip"));
            // label26
            resources.ApplyResources(this.label26, "label26");
            this.errorProvider.SetError(this.label26, resources.GetString("label26.Error"));
            this.errorProvider.SetIconAlignment(this.label26, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label26.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label26, ((int)(resources.GetObject("label26.IconPadding"))));
            this.label26.Name = "label26";
            this.toolTip.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
            // edtToolName
            resources.ApplyResources(this.edtToolName, "edtToolName");
            this.errorProvider.SetError(this.edtToolName, resources.GetString("edtToolName.Error"));
            this.errorProvider.SetIconAlignment(this.edtToolName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtToolName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtToolName, ((int)(resources.GetObject("edtToolName.IconPadding"))));
            this.edtToolName.Name = "edtToolName";
            this.edtToolName.ReadOnly = true;
            this.toolTip.SetToolTip(this.edtToolName, resources.GetString("edtToolName.ToolTip"));
            // label25
            resources.ApplyResources(this.label25, "label25");
            this.errorProvider.SetError(this.label25, resources.GetString("label25.Error"));
            this.errorProvider.SetIconAlignment(this.label25, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label25.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label25, ((int)(resources.GetObject("label25.IconPadding"))));
            this.label25.Name = "label25";
            this.toolTip.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
            // tabPage4
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.edtLastSpeed);
            this.tabPage4.Controls.Add(this.label42);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this.edtAdditionalDepth);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Name = "tabPage4";
            this.toolTip.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            this.tabPage4.UseVisualStyleBackColor = true;
            // edtLastSpeed
            resources.ApplyResources(this.edtLastSpeed, "edtLastSpeed");
            this.errorProvider.SetError(this.edtLastSpeed, resources.GetString("edtLastSpeed.Error"));
            this.errorProvider.SetIconAlignment(this.edtLastSpeed, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtLastSpeed.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtLastSpeed, ((int)(resources.GetObject("edtLastSpeed.IconPadding"))));
            this.edtLastSpeed.Name = "edtLastSpeed";
            this.toolTip.SetToolTip(this.edtLastSpeed, resources.GetString("edtLastSpeed.ToolTip"));
            this.edtLastSpeed.Leave += new System.EventHandler(this.OnLastStepSpeed);
            // label42
            resources.ApplyResources(this.label42, "label42");
            this.errorProvider.SetError(this.label42, resources.GetString("label42.Error"));
            this.errorProvider.SetIconAlignment(this.label42, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label42.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label42, ((int)(resources.GetObject("label42.IconPadding"))));
            this.label42.Name = "label42";
            this.toolTip.SetToolTip(this.label42, resources.GetString("label42.ToolTip"));
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // edtAdditionalDepth
            resources.ApplyResources(this.edtAdditionalDepth, "edtAdditionalDepth");
            this.errorProvider.SetError(this.edtAdditionalDepth, resources.GetString("edtAdditionalDepth.Error"));
            this.errorProvider.SetIconAlignment(this.edtAdditionalDepth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtAdditionalDepth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtAdditionalDepth, ((int)(resources.GetObject("edtAdditionalDepth.IconPadding"))));
            this.edtAdditionalDepth.Name = "edtAdditionalDepth";
            this.toolTip.SetToolTip(this.edtAdditionalDepth, resources.GetString("edtAdditionalDepth.ToolTip"));
            this.edtAdditionalDepth.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label7
            resources.ApplyResources(this.label7, "label7");
            this.errorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.errorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            this.toolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // groupBox3
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.edtInAllowance);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.label31);
            this.groupBox3.Controls.Add(this.edtInLast);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.innerUD);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.edtZigzagInner);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.groupBox15);
            this.groupBox3.Controls.Add(this.chkInsideStepsDeepening);
            this.groupBox3.Controls.Add(this.groupBox8);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cmbInnerContour);
            this.errorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // label39
            resources.ApplyResources(this.label39, "label39");
            this.errorProvider.SetError(this.label39, resources.GetString("label39.Error"));
            this.errorProvider.SetIconAlignment(this.label39, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label39.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label39, ((int)(resources.GetObject("label39.IconPadding"))));
            this.label39.Name = "label39";
            this.toolTip.SetToolTip(this.label39, resources.GetString("label39.ToolTip"));
            // label40
            resources.ApplyResources(this.label40, "label40");
            this.errorProvider.SetError(this.label40, resources.GetString("label40.Error"));
            this.errorProvider.SetIconAlignment(this.label40, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label40.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label40, ((int)(resources.GetObject("label40.IconPadding"))));
            this.label40.Name = "label40";
            this.toolTip.SetToolTip(this.label40, resources.GetString("label40.ToolTip"));
            // label31
            resources.ApplyResources(this.label31, "label31");
            this.errorProvider.SetError(this.label31, resources.GetString("label31.Error"));
            this.errorProvider.SetIconAlignment(this.label31, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label31.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label31, ((int)(resources.GetObject("label31.IconPadding"))));
            this.label31.Name = "label31";
            this.toolTip.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
            // edtInLast
            resources.ApplyResources(this.edtInLast, "edtInLast");
            this.errorProvider.SetError(this.edtInLast, resources.GetString("edtInLast.Error"));
            this.errorProvider.SetIconAlignment(this.edtInLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtInLast.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtInLast, ((int)(resources.GetObject("edtInLast.IconPadding"))));
            this.edtInLast.Name = "edtInLast";
            this.toolTip.SetToolTip(this.edtInLast, resources.GetString("edtInLast.ToolTip"));
            this.edtInLast.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label32
            resources.ApplyResources(this.label32, "label32");
            this.errorProvider.SetError(this.label32, resources.GetString("label32.Error"));
            this.errorProvider.SetIconAlignment(this.label32, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label32.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label32, ((int)(resources.GetObject("label32.IconPadding"))));
            this.label32.Name = "label32";
            this.toolTip.SetToolTip(this.label32, resources.GetString("label32.ToolTip"));
            // label20
            resources.ApplyResources(this.label20, "label20");
            this.errorProvider.SetError(this.label20, resources.GetString("label20.Error"));
            this.errorProvider.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label20, ((int)(resources.GetObject("label20.IconPadding"))));
            this.label20.Name = "label20";
            this.toolTip.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // innerUD
            resources.ApplyResources(this.innerUD, "innerUD");
            this.errorProvider.SetError(this.innerUD, resources.GetString("innerUD.Error"));
            this.errorProvider.SetIconAlignment(this.innerUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("innerUD.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.innerUD, ((int)(resources.GetObject("innerUD.IconPadding"))));
            this.innerUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.innerUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.innerUD.Name = "innerUD";
            this.toolTip.SetToolTip(this.innerUD, resources.GetString("innerUD.ToolTip"));
            this.innerUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.innerUD.ValueChanged += new System.EventHandler(this.OnInnerStep);
            // label15
            resources.ApplyResources(this.label15, "label15");
            this.errorProvider.SetError(this.label15, resources.GetString("label15.Error"));
            this.errorProvider.SetIconAlignment(this.label15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label15.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label15, ((int)(resources.GetObject("label15.IconPadding"))));
            this.label15.Name = "label15";
            this.toolTip.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // edtZigzagInner
            resources.ApplyResources(this.edtZigzagInner, "edtZigzagInner");
            this.errorProvider.SetError(this.edtZigzagInner, resources.GetString("edtZigzagInner.Error"));
            this.errorProvider.SetIconAlignment(this.edtZigzagInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtZigzagInner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtZigzagInner, ((int)(resources.GetObject("edtZigzagInner.IconPadding"))));
            this.edtZigzagInner.Name = "edtZigzagInner";
            this.toolTip.SetToolTip(this.edtZigzagInner, resources.GetString("edtZigzagInner.ToolTip"));
            this.edtZigzagInner.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label16
            resources.ApplyResources(this.label16, "label16");
            this.errorProvider.SetError(this.label16, resources.GetString("label16.Error"));
            this.errorProvider.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label16, ((int)(resources.GetObject("label16.IconPadding"))));
            this.label16.Name = "label16";
            this.toolTip.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // groupBox15
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Controls.Add(this.rbtInnerDeepeningZigzag);
            this.groupBox15.Controls.Add(this.rbtInnerDeepeningLine);
            this.errorProvider.SetError(this.groupBox15, resources.GetString("groupBox15.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox15.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox15, ((int)(resources.GetObject("groupBox15.IconPadding"))));
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox15, resources.GetString("groupBox15.ToolTip"));
            // chkInsideStepsDeepening
            resources.ApplyResources(this.chkInsideStepsDeepening, "chkInsideStepsDeepening");
            this.errorProvider.SetError(this.chkInsideStepsDeepening, resources.GetString("chkInsideStepsDeepening.Error"));
            this.errorProvider.SetIconAlignment(this.chkInsideStepsDeepening, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkInsideStepsDeepening.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkInsideStepsDeepening, ((int)(resources.GetObject("chkInsideStepsDeepening.IconPadding"))));
            this.chkInsideStepsDeepening.Name = "chkInsideStepsDeepening";
            this.toolTip.SetToolTip(this.chkInsideStepsDeepening, resources.GetString("chkInsideStepsDeepening.ToolTip"));
            this.chkInsideStepsDeepening.UseVisualStyleBackColor = true;
            // groupBox8
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.rbtCounterclockwiseIn);
            this.groupBox8.Controls.Add(this.rbtClockwiseIn);
            this.errorProvider.SetError(this.groupBox8, resources.GetString("groupBox8.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox8.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox8, ((int)(resources.GetObject("groupBox8.IconPadding"))));
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox8, resources.GetString("groupBox8.ToolTip"));
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // cmbInnerContour
            resources.ApplyResources(this.cmbInnerContour, "cmbInnerContour");
            this.errorProvider.SetError(this.cmbInnerContour, resources.GetString("cmbInnerContour.Error"));
            this.cmbInnerContour.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbInnerContour, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbInnerContour.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbInnerContour, ((int)(resources.GetObject("cmbInnerContour.IconPadding"))));
            this.cmbInnerContour.Name = "cmbInnerContour";
            this.toolTip.SetToolTip(this.cmbInnerContour, resources.GetString("cmbInnerContour.ToolTip"));
            this.cmbInnerContour.SelectedIndexChanged += new System.EventHandler(this.InsideMillingToolChanged);
            // groupBox2
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.edtOutAllowance);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.edtOutLast);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.outUD);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.edtZigzagOut);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.groupBox14);
            this.groupBox2.Controls.Add(this.groupBox13);
            this.groupBox2.Controls.Add(this.chkOusideStepsDeepening);
            this.groupBox2.Controls.Add(this.groupBox10);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.cmbOutsideContour);
            this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // label37
            resources.ApplyResources(this.label37, "label37");
            this.errorProvider.SetError(this.label37, resources.GetString("label37.Error"));
            this.errorProvider.SetIconAlignment(this.label37, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label37.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label37, ((int)(resources.GetObject("label37.IconPadding"))));
            this.label37.Name = "label37";
            this.toolTip.SetToolTip(this.label37, resources.GetString("label37.ToolTip"));
            // label36
            resources.ApplyResources(this.label36, "label36");
            this.errorProvider.SetError(this.label36, resources.GetString("label36.Error"));
            this.errorProvider.SetIconAlignment(this.label36, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label36.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label36, ((int)(resources.GetObject("label36.IconPadding"))));
            this.label36.Name = "label36";
            this.toolTip.SetToolTip(this.label36, resources.GetString("label36.ToolTip"));
            // label24
            resources.ApplyResources(this.label24, "label24");
            this.errorProvider.SetError(this.label24, resources.GetString("label24.Error"));
            this.errorProvider.SetIconAlignment(this.label24, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label24.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label24, ((int)(resources.GetObject("label24.IconPadding"))));
            this.label24.Name = "label24";
            this.toolTip.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
            // edtOutLast
            resources.ApplyResources(this.edtOutLast, "edtOutLast");
            this.errorProvider.SetError(this.edtOutLast, resources.GetString("edtOutLast.Error"));
            this.errorProvider.SetIconAlignment(this.edtOutLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtOutLast.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtOutLast, ((int)(resources.GetObject("edtOutLast.IconPadding"))));
            this.edtOutLast.Name = "edtOutLast";
            this.toolTip.SetToolTip(this.edtOutLast, resources.GetString("edtOutLast.ToolTip"));
            this.edtOutLast.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label28
            resources.ApplyResources(this.label28, "label28");
            this.errorProvider.SetError(this.label28, resources.GetString("label28.Error"));
            this.errorProvider.SetIconAlignment(this.label28, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label28.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label28, ((int)(resources.GetObject("label28.IconPadding"))));
            this.label28.Name = "label28";
            this.toolTip.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
            // label18
            resources.ApplyResources(this.label18, "label18");
            this.errorProvider.SetError(this.label18, resources.GetString("label18.Error"));
            this.errorProvider.SetIconAlignment(this.label18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label18.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label18, ((int)(resources.GetObject("label18.IconPadding"))));
            this.label18.Name = "label18";
            this.toolTip.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // outUD
            resources.ApplyResources(this.outUD, "outUD");
            this.errorProvider.SetError(this.outUD, resources.GetString("outUD.Error"));
            this.errorProvider.SetIconAlignment(this.outUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("outUD.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.outUD, ((int)(resources.GetObject("outUD.IconPadding"))));
            this.outUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.outUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outUD.Name = "outUD";
            this.toolTip.SetToolTip(this.outUD, resources.GetString("outUD.ToolTip"));
            this.outUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outUD.ValueChanged += new System.EventHandler(this.OnOutSteps);
            // label14
            resources.ApplyResources(this.label14, "label14");
            this.errorProvider.SetError(this.label14, resources.GetString("label14.Error"));
            this.errorProvider.SetIconAlignment(this.label14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label14.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label14, ((int)(resources.GetObject("label14.IconPadding"))));
            this.label14.Name = "label14";
            this.toolTip.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // edtZigzagOut
            resources.ApplyResources(this.edtZigzagOut, "edtZigzagOut");
            this.errorProvider.SetError(this.edtZigzagOut, resources.GetString("edtZigzagOut.Error"));
            this.errorProvider.SetIconAlignment(this.edtZigzagOut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtZigzagOut.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtZigzagOut, ((int)(resources.GetObject("edtZigzagOut.IconPadding"))));
            this.edtZigzagOut.Name = "edtZigzagOut";
            this.toolTip.SetToolTip(this.edtZigzagOut, resources.GetString("edtZigzagOut.ToolTip"));
            this.edtZigzagOut.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label12
            resources.ApplyResources(this.label12, "label12");
            this.errorProvider.SetError(this.label12, resources.GetString("label12.Error"));
            this.errorProvider.SetIconAlignment(this.label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label12, ((int)(resources.GetObject("label12.IconPadding"))));
            this.label12.Name = "label12";
            this.toolTip.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // groupBox14
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Controls.Add(this.rbtOutDeepeningZigzag);
            this.groupBox14.Controls.Add(this.rbtOutDeepeningLine);
            this.errorProvider.SetError(this.groupBox14, resources.GetString("groupBox14.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox14, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox14.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox14, ((int)(resources.GetObject("groupBox14.IconPadding"))));
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox14, resources.GetString("groupBox14.ToolTip"));
            // groupBox13
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Controls.Add(this.rbtArc);
            this.groupBox13.Controls.Add(this.rbtLines);
            this.errorProvider.SetError(this.groupBox13, resources.GetString("groupBox13.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox13.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox13, ((int)(resources.GetObject("groupBox13.IconPadding"))));
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox13, resources.GetString("groupBox13.ToolTip"));
            // chkOusideStepsDeepening
            resources.ApplyResources(this.chkOusideStepsDeepening, "chkOusideStepsDeepening");
            this.errorProvider.SetError(this.chkOusideStepsDeepening, resources.GetString("chkOusideStepsDeepening.Error"));
            this.errorProvider.SetIconAlignment(this.chkOusideStepsDeepening, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOusideStepsDeepening.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkOusideStepsDeepening, ((int)(resources.GetObject("chkOusideStepsDeepening.IconPadding"))));
            this.chkOusideStepsDeepening.Name = "chkOusideStepsDeepening";
            this.toolTip.SetToolTip(this.chkOusideStepsDeepening, resources.GetString("chkOusideStepsDeepening.ToolTip"));
            this.chkOusideStepsDeepening.UseVisualStyleBackColor = true;
            // groupBox10
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Controls.Add(this.rbtBySquare);
            this.groupBox10.Controls.Add(this.rbtByPerimeter);
            this.groupBox10.Controls.Add(this.rbtBySize);
            this.groupBox10.Controls.Add(this.rbtNoSorting);
            this.groupBox10.Controls.Add(this.rbtSmallFirst);
            this.errorProvider.SetError(this.groupBox10, resources.GetString("groupBox10.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox10.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox10, ((int)(resources.GetObject("groupBox10.IconPadding"))));
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox10, resources.GetString("groupBox10.ToolTip"));
            // rbtBySquare
            resources.ApplyResources(this.rbtBySquare, "rbtBySquare");
            this.errorProvider.SetError(this.rbtBySquare, resources.GetString("rbtBySquare.Error"));
            this.errorProvider.SetIconAlignment(this.rbtBySquare, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBySquare.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtBySquare, ((int)(resources.GetObject("rbtBySquare.IconPadding"))));
            this.rbtBySquare.Name = "rbtBySquare";
            this.rbtBySquare.TabStop = true;
            this.toolTip.SetToolTip(this.rbtBySquare, resources.GetString("rbtBySquare.ToolTip"));
            this.rbtBySquare.UseVisualStyleBackColor = true;
            // rbtByPerimeter
            resources.ApplyResources(this.rbtByPerimeter, "rbtByPerimeter");
            this.errorProvider.SetError(this.rbtByPerimeter, resources.GetString("rbtByPerimeter.Error"));
            this.errorProvider.SetIconAlignment(this.rbtByPerimeter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtByPerimeter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtByPerimeter, ((int)(resources.GetObject("rbtByPerimeter.IconPadding"))));
            this.rbtByPerimeter.Name = "rbtByPerimeter";
            this.rbtByPerimeter.TabStop = true;
            this.toolTip.SetToolTip(this.rbtByPerimeter, resources.GetString("rbtByPerimeter.ToolTip"));
            this.rbtByPerimeter.UseVisualStyleBackColor = true;
            // rbtBySize
            resources.ApplyResources(this.rbtBySize, "rbtBySize");
            this.errorProvider.SetError(this.rbtBySize, resources.GetString("rbtBySize.Error"));
            this.errorProvider.SetIconAlignment(this.rbtBySize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtBySize.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtBySize, ((int)(resources.GetObject("rbtBySize.IconPadding"))));
            this.rbtBySize.Name = "rbtBySize";
            this.rbtBySize.TabStop = true;
            this.toolTip.SetToolTip(this.rbtBySize, resources.GetString("rbtBySize.ToolTip"));
            this.rbtBySize.UseVisualStyleBackColor = true;
            // rbtNoSorting
            resources.ApplyResources(this.rbtNoSorting, "rbtNoSorting");
            this.errorProvider.SetError(this.rbtNoSorting, resources.GetString("rbtNoSorting.Error"));
            this.errorProvider.SetIconAlignment(this.rbtNoSorting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtNoSorting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtNoSorting, ((int)(resources.GetObject("rbtNoSorting.IconPadding"))));
            this.rbtNoSorting.Name = "rbtNoSorting";
            this.rbtNoSorting.TabStop = true;
            this.toolTip.SetToolTip(this.rbtNoSorting, resources.GetString("rbtNoSorting.ToolTip"));
            this.rbtNoSorting.UseVisualStyleBackColor = true;
            // rbtSmallFirst
            resources.ApplyResources(this.rbtSmallFirst, "rbtSmallFirst");
            this.errorProvider.SetError(this.rbtSmallFirst, resources.GetString("rbtSmallFirst.Error"));
            this.errorProvider.SetIconAlignment(this.rbtSmallFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSmallFirst.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtSmallFirst, ((int)(resources.GetObject("rbtSmallFirst.IconPadding"))));
            this.rbtSmallFirst.Name = "rbtSmallFirst";
            this.rbtSmallFirst.TabStop = true;
            this.toolTip.SetToolTip(this.rbtSmallFirst, resources.GetString("rbtSmallFirst.ToolTip"));
            this.rbtSmallFirst.UseVisualStyleBackColor = true;
            // groupBox9
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Controls.Add(this.label41);
            this.groupBox9.Controls.Add(this.edtSmallEnlarge);
            this.groupBox9.Controls.Add(this.chkEnlarge);
            this.groupBox9.Controls.Add(this.label9);
            this.groupBox9.Controls.Add(this.edtSmallDetailLast);
            this.groupBox9.Controls.Add(this.lblLastStep);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Controls.Add(this.smallUD);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.edtSmallDetailSize);
            this.groupBox9.Controls.Add(this.label4);
            this.errorProvider.SetError(this.groupBox9, resources.GetString("groupBox9.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox9.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox9, ((int)(resources.GetObject("groupBox9.IconPadding"))));
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox9, resources.GetString("groupBox9.ToolTip"));
            // label41
            resources.ApplyResources(this.label41, "label41");
            this.errorProvider.SetError(this.label41, resources.GetString("label41.Error"));
            this.errorProvider.SetIconAlignment(this.label41, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label41.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label41, ((int)(resources.GetObject("label41.IconPadding"))));
            this.label41.Name = "label41";
            this.toolTip.SetToolTip(this.label41, resources.GetString("label41.ToolTip"));
            // edtSmallEnlarge
            resources.ApplyResources(this.edtSmallEnlarge, "edtSmallEnlarge");
            this.errorProvider.SetError(this.edtSmallEnlarge, resources.GetString("edtSmallEnlarge.Error"));
            this.errorProvider.SetIconAlignment(this.edtSmallEnlarge, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallEnlarge.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtSmallEnlarge, ((int)(resources.GetObject("edtSmallEnlarge.IconPadding"))));
            this.edtSmallEnlarge.Name = "edtSmallEnlarge";
            this.toolTip.SetToolTip(this.edtSmallEnlarge, resources.GetString("edtSmallEnlarge.ToolTip"));
            this.edtSmallEnlarge.Leave += new System.EventHandler(this.OnLeaveDouble);
            // chkEnlarge
            resources.ApplyResources(this.chkEnlarge, "chkEnlarge");
            this.errorProvider.SetError(this.chkEnlarge, resources.GetString("chkEnlarge.Error"));
            this.errorProvider.SetIconAlignment(this.chkEnlarge, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkEnlarge.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkEnlarge, ((int)(resources.GetObject("chkEnlarge.IconPadding"))));
            this.chkEnlarge.Name = "chkEnlarge";
            this.toolTip.SetToolTip(this.chkEnlarge, resources.GetString("chkEnlarge.ToolTip"));
            this.chkEnlarge.UseVisualStyleBackColor = true;
            this.chkEnlarge.CheckedChanged += new System.EventHandler(this.OnEnlarge);
            // label9
            resources.ApplyResources(this.label9, "label9");
            this.errorProvider.SetError(this.label9, resources.GetString("label9.Error"));
            this.errorProvider.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            this.toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // edtSmallDetailLast
            resources.ApplyResources(this.edtSmallDetailLast, "edtSmallDetailLast");
            this.errorProvider.SetError(this.edtSmallDetailLast, resources.GetString("edtSmallDetailLast.Error"));
            this.errorProvider.SetIconAlignment(this.edtSmallDetailLast, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallDetailLast.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtSmallDetailLast, ((int)(resources.GetObject("edtSmallDetailLast.IconPadding"))));
            this.edtSmallDetailLast.Name = "edtSmallDetailLast";
            this.toolTip.SetToolTip(this.edtSmallDetailLast, resources.GetString("edtSmallDetailLast.ToolTip"));
            this.edtSmallDetailLast.Leave += new System.EventHandler(this.OnLeaveDouble);
            // lblLastStep
            resources.ApplyResources(this.lblLastStep, "lblLastStep");
            this.errorProvider.SetError(this.lblLastStep, resources.GetString("lblLastStep.Error"));
            this.errorProvider.SetIconAlignment(this.lblLastStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLastStep.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblLastStep, ((int)(resources.GetObject("lblLastStep.IconPadding"))));
            this.lblLastStep.Name = "lblLastStep";
            this.toolTip.SetToolTip(this.lblLastStep, resources.GetString("lblLastStep.ToolTip"));
            // label10
            resources.ApplyResources(this.label10, "label10");
            this.errorProvider.SetError(this.label10, resources.GetString("label10.Error"));
            this.errorProvider.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            this.toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // smallUD
            resources.ApplyResources(this.smallUD, "smallUD");
            this.errorProvider.SetError(this.smallUD, resources.GetString("smallUD.Error"));
            this.errorProvider.SetIconAlignment(this.smallUD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("smallUD.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.smallUD, ((int)(resources.GetObject("smallUD.IconPadding"))));
            this.smallUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.smallUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.smallUD.Name = "smallUD";
            this.toolTip.SetToolTip(this.smallUD, resources.GetString("smallUD.ToolTip"));
            this.smallUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.smallUD.ValueChanged += new System.EventHandler(this.OnSmallSteps);
            // label5
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // edtSmallDetailSize
            resources.ApplyResources(this.edtSmallDetailSize, "edtSmallDetailSize");
            this.errorProvider.SetError(this.edtSmallDetailSize, resources.GetString("edtSmallDetailSize.Error"));
            this.errorProvider.SetIconAlignment(this.edtSmallDetailSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtSmallDetailSize.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtSmallDetailSize, ((int)(resources.GetObject("edtSmallDetailSize.IconPadding"))));
            this.edtSmallDetailSize.Name = "edtSmallDetailSize";
            this.toolTip.SetToolTip(this.edtSmallDetailSize, resources.GetString("edtSmallDetailSize.ToolTip"));
            this.edtSmallDetailSize.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // groupBox4
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.rbtCounterclockwiseOut);
            this.groupBox4.Controls.Add(this.rbtClockwiseOut);
            this.errorProvider.SetError(this.groupBox4, resources.GetString("groupBox4.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox4, ((int)(resources.GetObject("groupBox4.IconPadding"))));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // cmbOutsideContour
            resources.ApplyResources(this.cmbOutsideContour, "cmbOutsideContour");
            this.errorProvider.SetError(this.cmbOutsideContour, resources.GetString("cmbOutsideContour.Error"));
            this.cmbOutsideContour.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbOutsideContour, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbOutsideContour.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbOutsideContour, ((int)(resources.GetObject("cmbOutsideContour.IconPadding"))));
            this.cmbOutsideContour.Name = "cmbOutsideContour";
            this.toolTip.SetToolTip(this.cmbOutsideContour, resources.GetString("cmbOutsideContour.ToolTip"));
            this.cmbOutsideContour.SelectedIndexChanged += new System.EventHandler(this.OutsideMillingToolChanged);
            // tabPage5
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Controls.Add(this.groupBox6);
            this.tabPage5.Controls.Add(this.chkThroughFromFront);
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.groupBox5);
            this.tabPage5.Name = "tabPage5";
            this.toolTip.SetToolTip(this.tabPage5, resources.GetString("tabPage5.ToolTip"));
            this.tabPage5.UseVisualStyleBackColor = true;
            // groupBox6
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.chkPickUpTool);
            this.groupBox6.Controls.Add(this.chkSteps);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.edtDrillinStep);
            this.groupBox6.Controls.Add(this.labelMillStep);
            this.groupBox6.Controls.Add(this.labelMillDrilling);
            this.groupBox6.Controls.Add(this.cmbDrillingTool);
            this.groupBox6.Controls.Add(this.rbtDrillingByMill);
            this.groupBox6.Controls.Add(this.rbtDrillingByDrill);
            this.errorProvider.SetError(this.groupBox6, resources.GetString("groupBox6.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox6, ((int)(resources.GetObject("groupBox6.IconPadding"))));
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
            // chkPickUpTool
            resources.ApplyResources(this.chkPickUpTool, "chkPickUpTool");
            this.errorProvider.SetError(this.chkPickUpTool, resources.GetString("chkPickUpTool.Error"));
            this.errorProvider.SetIconAlignment(this.chkPickUpTool, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPickUpTool.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkPickUpTool, ((int)(resources.GetObject("chkPickUpTool.IconPadding"))));
            this.chkPickUpTool.Name = "chkPickUpTool";
            this.toolTip.SetToolTip(this.chkPickUpTool, resources.GetString("chkPickUpTool.ToolTip"));
            this.chkPickUpTool.UseVisualStyleBackColor = true;
            // chkSteps
            resources.ApplyResources(this.chkSteps, "chkSteps");
            this.errorProvider.SetError(this.chkSteps, resources.GetString("chkSteps.Error"));
            this.errorProvider.SetIconAlignment(this.chkSteps, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSteps.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkSteps, ((int)(resources.GetObject("chkSteps.IconPadding"))));
            this.chkSteps.Name = "chkSteps";
            this.toolTip.SetToolTip(this.chkSteps, resources.GetString("chkSteps.ToolTip"));
            this.chkSteps.UseVisualStyleBackColor = true;
            this.chkSteps.CheckedChanged += new System.EventHandler(this.OnStepDrilling);
            // label13
            resources.ApplyResources(this.label13, "label13");
            this.errorProvider.SetError(this.label13, resources.GetString("label13.Error"));
            this.errorProvider.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding"))));
            this.label13.Name = "label13";
            this.toolTip.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // edtDrillinStep
            resources.ApplyResources(this.edtDrillinStep, "edtDrillinStep");
            this.errorProvider.SetError(this.edtDrillinStep, resources.GetString("edtDrillinStep.Error"));
            this.errorProvider.SetIconAlignment(this.edtDrillinStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtDrillinStep.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtDrillinStep, ((int)(resources.GetObject("edtDrillinStep.IconPadding"))));
            this.edtDrillinStep.Name = "edtDrillinStep";
            this.toolTip.SetToolTip(this.edtDrillinStep, resources.GetString("edtDrillinStep.ToolTip"));
            this.edtDrillinStep.Leave += new System.EventHandler(this.OnLeaveDouble);
            // labelMillStep
            resources.ApplyResources(this.labelMillStep, "labelMillStep");
            this.errorProvider.SetError(this.labelMillStep, resources.GetString("labelMillStep.Error"));
            this.errorProvider.SetIconAlignment(this.labelMillStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMillStep.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMillStep, ((int)(resources.GetObject("labelMillStep.IconPadding"))));
            this.labelMillStep.Name = "labelMillStep";
            this.toolTip.SetToolTip(this.labelMillStep, resources.GetString("labelMillStep.ToolTip"));
            // labelMillDrilling
            resources.ApplyResources(this.labelMillDrilling, "labelMillDrilling");
            this.errorProvider.SetError(this.labelMillDrilling, resources.GetString("labelMillDrilling.Error"));
            this.errorProvider.SetIconAlignment(this.labelMillDrilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelMillDrilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelMillDrilling, ((int)(resources.GetObject("labelMillDrilling.IconPadding"))));
            this.labelMillDrilling.Name = "labelMillDrilling";
            this.toolTip.SetToolTip(this.labelMillDrilling, resources.GetString("labelMillDrilling.ToolTip"));
            // cmbDrillingTool
            resources.ApplyResources(this.cmbDrillingTool, "cmbDrillingTool");
            this.errorProvider.SetError(this.cmbDrillingTool, resources.GetString("cmbDrillingTool.Error"));
            this.cmbDrillingTool.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbDrillingTool, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbDrillingTool.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbDrillingTool, ((int)(resources.GetObject("cmbDrillingTool.IconPadding"))));
            this.cmbDrillingTool.Name = "cmbDrillingTool";
            this.toolTip.SetToolTip(this.cmbDrillingTool, resources.GetString("cmbDrillingTool.ToolTip"));
            this.cmbDrillingTool.SelectedIndexChanged += new System.EventHandler(this.DrillingMillingToolChanged);
            // rbtDrillingByMill
            resources.ApplyResources(this.rbtDrillingByMill, "rbtDrillingByMill");
            this.errorProvider.SetError(this.rbtDrillingByMill, resources.GetString("rbtDrillingByMill.Error"));
            this.errorProvider.SetIconAlignment(this.rbtDrillingByMill, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDrillingByMill.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtDrillingByMill, ((int)(resources.GetObject("rbtDrillingByMill.IconPadding"))));
            this.rbtDrillingByMill.Name = "rbtDrillingByMill";
            this.rbtDrillingByMill.TabStop = true;
            this.toolTip.SetToolTip(this.rbtDrillingByMill, resources.GetString("rbtDrillingByMill.ToolTip"));
            this.rbtDrillingByMill.UseVisualStyleBackColor = true;
            this.rbtDrillingByMill.CheckedChanged += new System.EventHandler(this.OnDrillingTool);
            // rbtDrillingByDrill
            resources.ApplyResources(this.rbtDrillingByDrill, "rbtDrillingByDrill");
            this.errorProvider.SetError(this.rbtDrillingByDrill, resources.GetString("rbtDrillingByDrill.Error"));
            this.errorProvider.SetIconAlignment(this.rbtDrillingByDrill, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDrillingByDrill.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtDrillingByDrill, ((int)(resources.GetObject("rbtDrillingByDrill.IconPadding"))));
            this.rbtDrillingByDrill.Name = "rbtDrillingByDrill";
            this.rbtDrillingByDrill.TabStop = true;
            this.toolTip.SetToolTip(this.rbtDrillingByDrill, resources.GetString("rbtDrillingByDrill.ToolTip"));
            this.rbtDrillingByDrill.UseVisualStyleBackColor = true;
            this.rbtDrillingByDrill.CheckedChanged += new System.EventHandler(this.OnDrillingTool);
            // chkThroughFromFront
            resources.ApplyResources(this.chkThroughFromFront, "chkThroughFromFront");
            this.errorProvider.SetError(this.chkThroughFromFront, resources.GetString("chkThroughFromFront.Error"));
            this.errorProvider.SetIconAlignment(this.chkThroughFromFront, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkThroughFromFront.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkThroughFromFront, ((int)(resources.GetObject("chkThroughFromFront.IconPadding"))));
            this.chkThroughFromFront.Name = "chkThroughFromFront";
            this.toolTip.SetToolTip(this.chkThroughFromFront, resources.GetString("chkThroughFromFront.ToolTip"));
            this.chkThroughFromFront.UseVisualStyleBackColor = true;
            // groupBox7
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.rbtDiameter);
            this.groupBox7.Controls.Add(this.rbtMinimalMovement);
            this.errorProvider.SetError(this.groupBox7, resources.GetString("groupBox7.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox7.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox7, ((int)(resources.GetObject("groupBox7.IconPadding"))));
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
            // rbtDiameter
            resources.ApplyResources(this.rbtDiameter, "rbtDiameter");
            this.errorProvider.SetError(this.rbtDiameter, resources.GetString("rbtDiameter.Error"));
            this.errorProvider.SetIconAlignment(this.rbtDiameter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtDiameter.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtDiameter, ((int)(resources.GetObject("rbtDiameter.IconPadding"))));
            this.rbtDiameter.Name = "rbtDiameter";
            this.rbtDiameter.TabStop = true;
            this.toolTip.SetToolTip(this.rbtDiameter, resources.GetString("rbtDiameter.ToolTip"));
            this.rbtDiameter.UseVisualStyleBackColor = true;
            // rbtMinimalMovement
            resources.ApplyResources(this.rbtMinimalMovement, "rbtMinimalMovement");
            this.errorProvider.SetError(this.rbtMinimalMovement, resources.GetString("rbtMinimalMovement.Error"));
            this.errorProvider.SetIconAlignment(this.rbtMinimalMovement, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtMinimalMovement.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtMinimalMovement, ((int)(resources.GetObject("rbtMinimalMovement.IconPadding"))));
            this.rbtMinimalMovement.Name = "rbtMinimalMovement";
            this.rbtMinimalMovement.TabStop = true;
            this.toolTip.SetToolTip(this.rbtMinimalMovement, resources.GetString("rbtMinimalMovement.ToolTip"));
            this.rbtMinimalMovement.UseVisualStyleBackColor = true;
            // groupBox5
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.edtAddDrillingDepth);
            this.groupBox5.Controls.Add(this.label23);
            this.errorProvider.SetError(this.groupBox5, resources.GetString("groupBox5.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox5, ((int)(resources.GetObject("groupBox5.IconPadding"))));
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            // label11
            resources.ApplyResources(this.label11, "label11");
            this.errorProvider.SetError(this.label11, resources.GetString("label11.Error"));
            this.errorProvider.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
            this.label11.Name = "label11";
            this.toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // edtAddDrillingDepth
            resources.ApplyResources(this.edtAddDrillingDepth, "edtAddDrillingDepth");
            this.errorProvider.SetError(this.edtAddDrillingDepth, resources.GetString("edtAddDrillingDepth.Error"));
            this.errorProvider.SetIconAlignment(this.edtAddDrillingDepth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtAddDrillingDepth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.edtAddDrillingDepth, ((int)(resources.GetObject("edtAddDrillingDepth.IconPadding"))));
            this.edtAddDrillingDepth.Name = "edtAddDrillingDepth";
            this.toolTip.SetToolTip(this.edtAddDrillingDepth, resources.GetString("edtAddDrillingDepth.ToolTip"));
            this.edtAddDrillingDepth.Leave += new System.EventHandler(this.OnLeaveDouble);
            // label23
            resources.ApplyResources(this.label23, "label23");
            this.errorProvider.SetError(this.label23, resources.GetString("label23.Error"));
            this.errorProvider.SetIconAlignment(this.label23, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label23.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label23, ((int)(resources.GetObject("label23.IconPadding"))));
            this.label23.Name = "label23";
            this.toolTip.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // tabPage6
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Controls.Add(this.groupBox17);
            this.tabPage6.Controls.Add(this.grpSlots);
            this.tabPage6.Controls.Add(this.grpSawcats);
            this.tabPage6.Name = "tabPage6";
            this.toolTip.SetToolTip(this.tabPage6, resources.GetString("tabPage6.ToolTip"));
            this.tabPage6.UseVisualStyleBackColor = true;
            // groupBox17
            resources.ApplyResources(this.groupBox17, "groupBox17");
            this.groupBox17.Controls.Add(this.groupBox18);
            this.groupBox17.Controls.Add(this.groupBox16);
            this.errorProvider.SetError(this.groupBox17, resources.GetString("groupBox17.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox17, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox17.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox17, ((int)(resources.GetObject("groupBox17.IconPadding"))));
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox17, resources.GetString("groupBox17.ToolTip"));
            // groupBox18
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Controls.Add(this.rbrOneLabel);
            this.groupBox18.Controls.Add(this.rbrCopyLabels);
            this.errorProvider.SetError(this.groupBox18, resources.GetString("groupBox18.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox18.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox18, ((int)(resources.GetObject("groupBox18.IconPadding"))));
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox18, resources.GetString("groupBox18.ToolTip"));
            // rbrOneLabel
            resources.ApplyResources(this.rbrOneLabel, "rbrOneLabel");
            this.errorProvider.SetError(this.rbrOneLabel, resources.GetString("rbrOneLabel.Error"));
            this.errorProvider.SetIconAlignment(this.rbrOneLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbrOneLabel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbrOneLabel, ((int)(resources.GetObject("rbrOneLabel.IconPadding"))));
            this.rbrOneLabel.Name = "rbrOneLabel";
            this.rbrOneLabel.TabStop = true;
            this.toolTip.SetToolTip(this.rbrOneLabel, resources.GetString("rbrOneLabel.ToolTip"));
            this.rbrOneLabel.UseVisualStyleBackColor = true;
            // rbrCopyLabels
            resources.ApplyResources(this.rbrCopyLabels, "rbrCopyLabels");
            this.errorProvider.SetError(this.rbrCopyLabels, resources.GetString("rbrCopyLabels.Error"));
            this.errorProvider.SetIconAlignment(this.rbrCopyLabels, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbrCopyLabels.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbrCopyLabels, ((int)(resources.GetObject("rbrCopyLabels.IconPadding"))));
            this.rbrCopyLabels.Name = "rbrCopyLabels";
            this.rbrCopyLabels.TabStop = true;
            this.toolTip.SetToolTip(this.rbrCopyLabels, resources.GetString("rbrCopyLabels.ToolTip"));
            this.rbrCopyLabels.UseVisualStyleBackColor = true;
            // groupBox16
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Controls.Add(this.rbtFolder);
            this.groupBox16.Controls.Add(this.rbtStructure);
            this.errorProvider.SetError(this.groupBox16, resources.GetString("groupBox16.Error"));
            this.errorProvider.SetIconAlignment(this.groupBox16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox16.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.groupBox16, ((int)(resources.GetObject("groupBox16.IconPadding"))));
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            this.toolTip.SetToolTip(this.groupBox16, resources.GetString("groupBox16.ToolTip"));
            // rbtFolder
            resources.ApplyResources(this.rbtFolder, "rbtFolder");
            this.errorProvider.SetError(this.rbtFolder, resources.GetString("rbtFolder.Error"));
            this.errorProvider.SetIconAlignment(this.rbtFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtFolder.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtFolder, ((int)(resources.GetObject("rbtFolder.IconPadding"))));
            this.rbtFolder.Name = "rbtFolder";
            this.rbtFolder.TabStop = true;
            this.toolTip.SetToolTip(this.rbtFolder, resources.GetString("rbtFolder.ToolTip"));
            this.rbtFolder.UseVisualStyleBackColor = true;
            // rbtStructure
            resources.ApplyResources(this.rbtStructure, "rbtStructure");
            this.errorProvider.SetError(this.rbtStructure, resources.GetString("rbtStructure.Error"));
            this.errorProvider.SetIconAlignment(this.rbtStructure, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtStructure.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtStructure, ((int)(resources.GetObject("rbtStructure.IconPadding"))));
            this.rbtStructure.Name = "rbtStructure";
            this.rbtStructure.TabStop = true;
            this.toolTip.SetToolTip(this.rbtStructure, resources.GetString("rbtStructure.ToolTip"));
            this.rbtStructure.UseVisualStyleBackColor = true;
            // grpSlots
            resources.ApplyResources(this.grpSlots, "grpSlots");
            this.grpSlots.Controls.Add(this.rbtSlotsInDetail);
            this.grpSlots.Controls.Add(this.rbtSlotsFirst);
            this.grpSlots.Controls.Add(this.cmbSlot);
            this.grpSlots.Controls.Add(this.label21);
            this.errorProvider.SetError(this.grpSlots, resources.GetString("grpSlots.Error"));
            this.errorProvider.SetIconAlignment(this.grpSlots, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSlots.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpSlots, ((int)(resources.GetObject("grpSlots.IconPadding"))));
            this.grpSlots.Name = "grpSlots";
            this.grpSlots.TabStop = false;
            this.toolTip.SetToolTip(this.grpSlots, resources.GetString("grpSlots.ToolTip"));
            // rbtSlotsInDetail
            resources.ApplyResources(this.rbtSlotsInDetail, "rbtSlotsInDetail");
            this.errorProvider.SetError(this.rbtSlotsInDetail, resources.GetString("rbtSlotsInDetail.Error"));
            this.errorProvider.SetIconAlignment(this.rbtSlotsInDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSlotsInDetail.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtSlotsInDetail, ((int)(resources.GetObject("rbtSlotsInDetail.IconPadding"))));
            this.rbtSlotsInDetail.Name = "rbtSlotsInDetail";
            this.rbtSlotsInDetail.TabStop = true;
            this.toolTip.SetToolTip(this.rbtSlotsInDetail, resources.GetString("rbtSlotsInDetail.ToolTip"));
            this.rbtSlotsInDetail.UseVisualStyleBackColor = true;
            // rbtSlotsFirst
            resources.ApplyResources(this.rbtSlotsFirst, "rbtSlotsFirst");
            this.errorProvider.SetError(this.rbtSlotsFirst, resources.GetString("rbtSlotsFirst.Error"));
            this.errorProvider.SetIconAlignment(this.rbtSlotsFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSlotsFirst.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtSlotsFirst, ((int)(resources.GetObject("rbtSlotsFirst.IconPadding"))));
            this.rbtSlotsFirst.Name = "rbtSlotsFirst";
            this.rbtSlotsFirst.TabStop = true;
            this.toolTip.SetToolTip(this.rbtSlotsFirst, resources.GetString("rbtSlotsFirst.ToolTip"));
            this.rbtSlotsFirst.UseVisualStyleBackColor = true;
            // cmbSlot
            resources.ApplyResources(this.cmbSlot, "cmbSlot");
            this.errorProvider.SetError(this.cmbSlot, resources.GetString("cmbSlot.Error"));
            this.cmbSlot.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbSlot, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSlot.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbSlot, ((int)(resources.GetObject("cmbSlot.IconPadding"))));
            this.cmbSlot.Name = "cmbSlot";
            this.toolTip.SetToolTip(this.cmbSlot, resources.GetString("cmbSlot.ToolTip"));
            this.cmbSlot.SelectedValueChanged += new System.EventHandler(this.SlotToolChanged);
            // label21
            resources.ApplyResources(this.label21, "label21");
            this.errorProvider.SetError(this.label21, resources.GetString("label21.Error"));
            this.errorProvider.SetIconAlignment(this.label21, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label21.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label21, ((int)(resources.GetObject("label21.IconPadding"))));
            this.label21.Name = "label21";
            this.toolTip.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // grpSawcats
            resources.ApplyResources(this.grpSawcats, "grpSawcats");
            this.grpSawcats.Controls.Add(this.rbtSawCatsInDetail);
            this.grpSawcats.Controls.Add(this.rbtSawCatsFirst);
            this.grpSawcats.Controls.Add(this.label22);
            this.grpSawcats.Controls.Add(this.cmbXsawcut);
            this.errorProvider.SetError(this.grpSawcats, resources.GetString("grpSawcats.Error"));
            this.errorProvider.SetIconAlignment(this.grpSawcats, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSawcats.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpSawcats, ((int)(resources.GetObject("grpSawcats.IconPadding"))));
            this.grpSawcats.Name = "grpSawcats";
            this.grpSawcats.TabStop = false;
            this.toolTip.SetToolTip(this.grpSawcats, resources.GetString("grpSawcats.ToolTip"));
            // rbtSawCatsInDetail
            resources.ApplyResources(this.rbtSawCatsInDetail, "rbtSawCatsInDetail");
            this.errorProvider.SetError(this.rbtSawCatsInDetail, resources.GetString("rbtSawCatsInDetail.Error"));
            this.errorProvider.SetIconAlignment(this.rbtSawCatsInDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSawCatsInDetail.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtSawCatsInDetail, ((int)(resources.GetObject("rbtSawCatsInDetail.IconPadding"))));
            this.rbtSawCatsInDetail.Name = "rbtSawCatsInDetail";
            this.rbtSawCatsInDetail.TabStop = true;
            this.toolTip.SetToolTip(this.rbtSawCatsInDetail, resources.GetString("rbtSawCatsInDetail.ToolTip"));
            this.rbtSawCatsInDetail.UseVisualStyleBackColor = true;
            // rbtSawCatsFirst
            resources.ApplyResources(this.rbtSawCatsFirst, "rbtSawCatsFirst");
            this.errorProvider.SetError(this.rbtSawCatsFirst, resources.GetString("rbtSawCatsFirst.Error"));
            this.errorProvider.SetIconAlignment(this.rbtSawCatsFirst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtSawCatsFirst.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbtSawCatsFirst, ((int)(resources.GetObject("rbtSawCatsFirst.IconPadding"))));
            this.rbtSawCatsFirst.Name = "rbtSawCatsFirst";
            this.rbtSawCatsFirst.TabStop = true;
            this.toolTip.SetToolTip(this.rbtSawCatsFirst, resources.GetString("rbtSawCatsFirst.ToolTip"));
            this.rbtSawCatsFirst.UseVisualStyleBackColor = true;
            // label22
            resources.ApplyResources(this.label22, "label22");
            this.errorProvider.SetError(this.label22, resources.GetString("label22.Error"));
            this.errorProvider.SetIconAlignment(this.label22, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label22.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label22, ((int)(resources.GetObject("label22.IconPadding"))));
            this.label22.Name = "label22";
            this.toolTip.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // cmbXsawcut
            resources.ApplyResources(this.cmbXsawcut, "cmbXsawcut");
            this.errorProvider.SetError(this.cmbXsawcut, resources.GetString("cmbXsawcut.Error"));
            this.cmbXsawcut.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbXsawcut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbXsawcut.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbXsawcut, ((int)(resources.GetObject("cmbXsawcut.IconPadding"))));
            this.cmbXsawcut.Name = "cmbXsawcut";
            this.toolTip.SetToolTip(this.cmbXsawcut, resources.GetString("cmbXsawcut.ToolTip"));
            this.cmbXsawcut.SelectedIndexChanged += new System.EventHandler(this.xSawcutToolChanged);
            // tabPage2
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.grpDrilling);
            this.tabPage2.Controls.Add(this.cmbExtension);
            this.tabPage2.Controls.Add(this.chkCompensation);
            this.tabPage2.Controls.Add(this.chkPersent);
            this.tabPage2.Name = "tabPage2";
            this.toolTip.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // grpDrilling
            resources.ApplyResources(this.grpDrilling, "grpDrilling");
            this.grpDrilling.Controls.Add(this.chkDrillingM33);
            this.grpDrilling.Controls.Add(this.chkDrillingM13);
            this.errorProvider.SetError(this.grpDrilling, resources.GetString("grpDrilling.Error"));
            this.errorProvider.SetIconAlignment(this.grpDrilling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDrilling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpDrilling, ((int)(resources.GetObject("grpDrilling.IconPadding"))));
            this.grpDrilling.Name = "grpDrilling";
            this.grpDrilling.TabStop = false;
            this.toolTip.SetToolTip(this.grpDrilling, resources.GetString("grpDrilling.ToolTip"));
            // chkDrillingM33
            resources.ApplyResources(this.chkDrillingM33, "chkDrillingM33");
            this.errorProvider.SetError(this.chkDrillingM33, resources.GetString("chkDrillingM33.Error"));
            this.errorProvider.SetIconAlignment(this.chkDrillingM33, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkDrillingM33.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkDrillingM33, ((int)(resources.GetObject("chkDrillingM33.IconPadding"))));
            this.chkDrillingM33.Name = "chkDrillingM33";
            this.toolTip.SetToolTip(this.chkDrillingM33, resources.GetString("chkDrillingM33.ToolTip"));
            this.chkDrillingM33.UseVisualStyleBackColor = true;
            // chkDrillingM13
            resources.ApplyResources(this.chkDrillingM13, "chkDrillingM13");
            this.errorProvider.SetError(this.chkDrillingM13, resources.GetString("chkDrillingM13.Error"));
            this.errorProvider.SetIconAlignment(this.chkDrillingM13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkDrillingM13.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkDrillingM13, ((int)(resources.GetObject("chkDrillingM13.IconPadding"))));
            this.chkDrillingM13.Name = "chkDrillingM13";
            this.toolTip.SetToolTip(this.chkDrillingM13, resources.GetString("chkDrillingM13.ToolTip"));
            this.chkDrillingM13.UseVisualStyleBackColor = true;
            // cmbExtension
            resources.ApplyResources(this.cmbExtension, "cmbExtension");
            this.errorProvider.SetError(this.cmbExtension, resources.GetString("cmbExtension.Error"));
            this.cmbExtension.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cmbExtension, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbExtension.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbExtension, ((int)(resources.GetObject("cmbExtension.IconPadding"))));
            this.cmbExtension.Items.AddRange(new object[] {
            resources.GetString("cmbExtension.Items"),
            resources.GetString("cmbExtension.Items1")});
            this.cmbExtension.Name = "cmbExtension";
            this.toolTip.SetToolTip(this.cmbExtension, resources.GetString("cmbExtension.ToolTip"));
            // chkCompensation
            resources.ApplyResources(this.chkCompensation, "chkCompensation");
            this.errorProvider.SetError(this.chkCompensation, resources.GetString("chkCompensation.Error"));
            this.errorProvider.SetIconAlignment(this.chkCompensation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCompensation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCompensation, ((int)(resources.GetObject("chkCompensation.IconPadding"))));
            this.chkCompensation.Name = "chkCompensation";
            this.toolTip.SetToolTip(this.chkCompensation, resources.GetString("chkCompensation.ToolTip"));
            this.chkCompensation.UseVisualStyleBackColor = true;
            // chkPersent
            resources.ApplyResources(this.chkPersent, "chkPersent");
            this.errorProvider.SetError(this.chkPersent, resources.GetString("chkPersent.Error"));
            this.errorProvider.SetIconAlignment(this.chkPersent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPersent.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkPersent, ((int)(resources.GetObject("chkPersent.IconPadding"))));
            this.chkPersent.Name = "chkPersent";
            this.toolTip.SetToolTip(this.chkPersent, resources.GetString("chkPersent.ToolTip"));
            this.chkPersent.UseVisualStyleBackColor = true;
            // errorProvider
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // NC_CAMConfigurationForm
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NC_CAMConfigurationForm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.grpAddToFileName.ResumeLayout(false);
            this.grpAddToFileName.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.innerUD)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outUD)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smallUD)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.grpSlots.ResumeLayout(false);
            this.grpSlots.PerformLayout();
            this.grpSawcats.ResumeLayout(false);
            this.grpSawcats.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.grpDrilling.ResumeLayout(false);
            this.grpDrilling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
