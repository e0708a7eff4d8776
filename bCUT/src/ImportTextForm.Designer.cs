using System.Reflection;

namespace CyteRel.bCUT
{
  partial class ImportTextForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTextForm));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.cmbSeparator = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.chkMaterialGrp = new CyteRel.WinApp.Controls.CheckGroupBox();
      this.grpBillet = new System.Windows.Forms.GroupBox();
      this.txtCustomLength = new System.Windows.Forms.Label();
      this.edtIsotropicPos = new System.Windows.Forms.TextBox();
      this.txtName = new System.Windows.Forms.Label();
      this.edtThicknessPos = new System.Windows.Forms.TextBox();
      this.txtCustomWidth = new System.Windows.Forms.Label();
      this.edtNamePos = new System.Windows.Forms.TextBox();
      this.edtWidthPos = new System.Windows.Forms.TextBox();
      this.txtThickness = new System.Windows.Forms.Label();
      this.edtLengthPos = new System.Windows.Forms.TextBox();
      this.txtCustomIsotropic = new System.Windows.Forms.Label();
      this.chkBilletSize = new System.Windows.Forms.CheckBox();
      this.grpScrap = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.edtScrapWidth = new System.Windows.Forms.TextBox();
      this.edtScrapLength = new System.Windows.Forms.TextBox();
      this.txtMaterialRow = new System.Windows.Forms.Label();
      this.grpWane = new System.Windows.Forms.GroupBox();
      this.txtWaneBottom = new System.Windows.Forms.Label();
      this.txtWaneTop = new System.Windows.Forms.Label();
      this.edtWaneTop = new System.Windows.Forms.TextBox();
      this.edtWaneBottom = new System.Windows.Forms.TextBox();
      this.edtWaneRight = new System.Windows.Forms.TextBox();
      this.txtWaneLeft = new System.Windows.Forms.Label();
      this.txtWaneRight = new System.Windows.Forms.Label();
      this.edtWaneLeft = new System.Windows.Forms.TextBox();
      this.udMaterialRow = new System.Windows.Forms.NumericUpDown();
      this.grpDetails = new System.Windows.Forms.GroupBox();
      this.chkGroupDetails = new System.Windows.Forms.CheckBox();
      this.chkUnicode = new System.Windows.Forms.CheckBox();
      this.rbAdd = new System.Windows.Forms.RadioButton();
      this.headerLabelImportMode = new CyteRel.WinApp.Controls.HeaderLabel();
      this.rbReplace = new System.Windows.Forms.RadioButton();
      this.udSets = new System.Windows.Forms.NumericUpDown();
      this.LabelSets = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.headerLabelImportRows = new CyteRel.WinApp.Controls.HeaderLabel();
      this.chkFirstEmpty = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.detailsTextGrid = new CyteRel.bCUT.Controls.IconicGrid();
      this.columnLength = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.columnWidth = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.columnCount = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.columnRotate = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.columnLengthAllowance = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.columnWidthAllowance = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.dataGridViewIconTextBoxColumn7 = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.dataGridViewIconTextBoxColumn8 = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.dataGridViewIconTextBoxColumn9 = new CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn();
      this.udRowFrom = new System.Windows.Forms.NumericUpDown();
      this.cmbDefaults = new System.Windows.Forms.ComboBox();
      this.udRowTo = new System.Windows.Forms.NumericUpDown();
      this.label5 = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.btnEdgeMachineInfo = new System.Windows.Forms.Button();
      this.cmbEdgeMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
      this.chkSetFilenameAddNumber = new System.Windows.Forms.CheckBox();
      this.cmbMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
      this.btnPanelSawInfo = new System.Windows.Forms.Button();
      this.txtMachine = new System.Windows.Forms.Label();
      this.chkSetFilenameAsTaskName = new System.Windows.Forms.CheckBox();
      this.label7 = new System.Windows.Forms.Label();
      this.chkMaterialGrp.SuspendLayout();
      this.grpBillet.SuspendLayout();
      this.grpScrap.SuspendLayout();
      this.grpWane.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udMaterialRow)).BeginInit();
      this.grpDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udSets)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailsTextGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udRowFrom)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udRowTo)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.OnOK);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.OnCancel);
      // 
      // cmbSeparator
      // 
      resources.ApplyResources(this.cmbSeparator, "cmbSeparator");
      this.cmbSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSeparator.FormattingEnabled = true;
      this.cmbSeparator.Items.AddRange(new object[] {
            resources.GetString("cmbSeparator.Items"),
            resources.GetString("cmbSeparator.Items1"),
            resources.GetString("cmbSeparator.Items2"),
            resources.GetString("cmbSeparator.Items3")});
      this.cmbSeparator.Name = "cmbSeparator";
      this.toolTip1.SetToolTip(this.cmbSeparator, resources.GetString("cmbSeparator.ToolTip"));
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
      // 
      // chkMaterialGrp
      // 
      resources.ApplyResources(this.chkMaterialGrp, "chkMaterialGrp");
      this.chkMaterialGrp.Controls.Add(this.grpBillet);
      this.chkMaterialGrp.Controls.Add(this.chkBilletSize);
      this.chkMaterialGrp.Controls.Add(this.grpScrap);
      this.chkMaterialGrp.Controls.Add(this.txtMaterialRow);
      this.chkMaterialGrp.Controls.Add(this.grpWane);
      this.chkMaterialGrp.Controls.Add(this.udMaterialRow);
      this.chkMaterialGrp.Name = "chkMaterialGrp";
      this.chkMaterialGrp.TabStop = false;
      this.toolTip1.SetToolTip(this.chkMaterialGrp, resources.GetString("chkMaterialGrp.ToolTip"));
      // 
      // grpBillet
      // 
      resources.ApplyResources(this.grpBillet, "grpBillet");
      this.grpBillet.Controls.Add(this.txtCustomLength);
      this.grpBillet.Controls.Add(this.edtIsotropicPos);
      this.grpBillet.Controls.Add(this.txtName);
      this.grpBillet.Controls.Add(this.edtThicknessPos);
      this.grpBillet.Controls.Add(this.txtCustomWidth);
      this.grpBillet.Controls.Add(this.edtNamePos);
      this.grpBillet.Controls.Add(this.edtWidthPos);
      this.grpBillet.Controls.Add(this.txtThickness);
      this.grpBillet.Controls.Add(this.edtLengthPos);
      this.grpBillet.Controls.Add(this.txtCustomIsotropic);
      this.grpBillet.Name = "grpBillet";
      this.grpBillet.TabStop = false;
      this.toolTip1.SetToolTip(this.grpBillet, resources.GetString("grpBillet.ToolTip"));
      // 
      // txtCustomLength
      // 
      resources.ApplyResources(this.txtCustomLength, "txtCustomLength");
      this.txtCustomLength.Name = "txtCustomLength";
      this.toolTip1.SetToolTip(this.txtCustomLength, resources.GetString("txtCustomLength.ToolTip"));
      // 
      // edtIsotropicPos
      // 
      resources.ApplyResources(this.edtIsotropicPos, "edtIsotropicPos");
      this.edtIsotropicPos.Name = "edtIsotropicPos";
      this.toolTip1.SetToolTip(this.edtIsotropicPos, resources.GetString("edtIsotropicPos.ToolTip"));
      // 
      // txtName
      // 
      resources.ApplyResources(this.txtName, "txtName");
      this.txtName.Name = "txtName";
      this.toolTip1.SetToolTip(this.txtName, resources.GetString("txtName.ToolTip"));
      // 
      // edtThicknessPos
      // 
      resources.ApplyResources(this.edtThicknessPos, "edtThicknessPos");
      this.edtThicknessPos.Name = "edtThicknessPos";
      this.toolTip1.SetToolTip(this.edtThicknessPos, resources.GetString("edtThicknessPos.ToolTip"));
      // 
      // txtCustomWidth
      // 
      resources.ApplyResources(this.txtCustomWidth, "txtCustomWidth");
      this.txtCustomWidth.Name = "txtCustomWidth";
      this.toolTip1.SetToolTip(this.txtCustomWidth, resources.GetString("txtCustomWidth.ToolTip"));
      // 
      // edtNamePos
      // 
      resources.ApplyResources(this.edtNamePos, "edtNamePos");
      this.edtNamePos.Name = "edtNamePos";
      this.toolTip1.SetToolTip(this.edtNamePos, resources.GetString("edtNamePos.ToolTip"));
      // 
      // edtWidthPos
      // 
      resources.ApplyResources(this.edtWidthPos, "edtWidthPos");
      this.edtWidthPos.Name = "edtWidthPos";
      this.toolTip1.SetToolTip(this.edtWidthPos, resources.GetString("edtWidthPos.ToolTip"));
      // 
      // txtThickness
      // 
      resources.ApplyResources(this.txtThickness, "txtThickness");
      this.txtThickness.Name = "txtThickness";
      this.toolTip1.SetToolTip(this.txtThickness, resources.GetString("txtThickness.ToolTip"));
      // 
      // edtLengthPos
      // 
      resources.ApplyResources(this.edtLengthPos, "edtLengthPos");
      this.edtLengthPos.Name = "edtLengthPos";
      this.toolTip1.SetToolTip(this.edtLengthPos, resources.GetString("edtLengthPos.ToolTip"));
      // 
      // txtCustomIsotropic
      // 
      resources.ApplyResources(this.txtCustomIsotropic, "txtCustomIsotropic");
      this.txtCustomIsotropic.Name = "txtCustomIsotropic";
      this.toolTip1.SetToolTip(this.txtCustomIsotropic, resources.GetString("txtCustomIsotropic.ToolTip"));
      // 
      // chkBilletSize
      // 
      resources.ApplyResources(this.chkBilletSize, "chkBilletSize");
      this.chkBilletSize.Name = "chkBilletSize";
      this.toolTip1.SetToolTip(this.chkBilletSize, resources.GetString("chkBilletSize.ToolTip"));
      this.chkBilletSize.UseVisualStyleBackColor = true;
      // 
      // grpScrap
      // 
      resources.ApplyResources(this.grpScrap, "grpScrap");
      this.grpScrap.Controls.Add(this.label2);
      this.grpScrap.Controls.Add(this.label3);
      this.grpScrap.Controls.Add(this.edtScrapWidth);
      this.grpScrap.Controls.Add(this.edtScrapLength);
      this.grpScrap.Name = "grpScrap";
      this.grpScrap.TabStop = false;
      this.toolTip1.SetToolTip(this.grpScrap, resources.GetString("grpScrap.ToolTip"));
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
      // 
      // edtScrapWidth
      // 
      resources.ApplyResources(this.edtScrapWidth, "edtScrapWidth");
      this.edtScrapWidth.Name = "edtScrapWidth";
      this.toolTip1.SetToolTip(this.edtScrapWidth, resources.GetString("edtScrapWidth.ToolTip"));
      // 
      // edtScrapLength
      // 
      resources.ApplyResources(this.edtScrapLength, "edtScrapLength");
      this.edtScrapLength.Name = "edtScrapLength";
      this.toolTip1.SetToolTip(this.edtScrapLength, resources.GetString("edtScrapLength.ToolTip"));
      // 
      // txtMaterialRow
      // 
      resources.ApplyResources(this.txtMaterialRow, "txtMaterialRow");
      this.txtMaterialRow.Name = "txtMaterialRow";
      this.toolTip1.SetToolTip(this.txtMaterialRow, resources.GetString("txtMaterialRow.ToolTip"));
      // 
      // grpWane
      // 
      resources.ApplyResources(this.grpWane, "grpWane");
      this.grpWane.Controls.Add(this.txtWaneBottom);
      this.grpWane.Controls.Add(this.txtWaneTop);
      this.grpWane.Controls.Add(this.edtWaneTop);
      this.grpWane.Controls.Add(this.edtWaneBottom);
      this.grpWane.Controls.Add(this.edtWaneRight);
      this.grpWane.Controls.Add(this.txtWaneLeft);
      this.grpWane.Controls.Add(this.txtWaneRight);
      this.grpWane.Controls.Add(this.edtWaneLeft);
      this.grpWane.Name = "grpWane";
      this.grpWane.TabStop = false;
      this.toolTip1.SetToolTip(this.grpWane, resources.GetString("grpWane.ToolTip"));
      // 
      // txtWaneBottom
      // 
      resources.ApplyResources(this.txtWaneBottom, "txtWaneBottom");
      this.txtWaneBottom.Name = "txtWaneBottom";
      this.toolTip1.SetToolTip(this.txtWaneBottom, resources.GetString("txtWaneBottom.ToolTip"));
      // 
      // txtWaneTop
      // 
      resources.ApplyResources(this.txtWaneTop, "txtWaneTop");
      this.txtWaneTop.Name = "txtWaneTop";
      this.toolTip1.SetToolTip(this.txtWaneTop, resources.GetString("txtWaneTop.ToolTip"));
      // 
      // edtWaneTop
      // 
      resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
      this.edtWaneTop.Name = "edtWaneTop";
      this.toolTip1.SetToolTip(this.edtWaneTop, resources.GetString("edtWaneTop.ToolTip"));
      // 
      // edtWaneBottom
      // 
      resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
      this.edtWaneBottom.Name = "edtWaneBottom";
      this.toolTip1.SetToolTip(this.edtWaneBottom, resources.GetString("edtWaneBottom.ToolTip"));
      // 
      // edtWaneRight
      // 
      resources.ApplyResources(this.edtWaneRight, "edtWaneRight");
      this.edtWaneRight.Name = "edtWaneRight";
      this.toolTip1.SetToolTip(this.edtWaneRight, resources.GetString("edtWaneRight.ToolTip"));
      // 
      // txtWaneLeft
      // 
      resources.ApplyResources(this.txtWaneLeft, "txtWaneLeft");
      this.txtWaneLeft.Name = "txtWaneLeft";
      this.toolTip1.SetToolTip(this.txtWaneLeft, resources.GetString("txtWaneLeft.ToolTip"));
      // 
      // txtWaneRight
      // 
      resources.ApplyResources(this.txtWaneRight, "txtWaneRight");
      this.txtWaneRight.Name = "txtWaneRight";
      this.toolTip1.SetToolTip(this.txtWaneRight, resources.GetString("txtWaneRight.ToolTip"));
      // 
      // edtWaneLeft
      // 
      resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
      this.edtWaneLeft.Name = "edtWaneLeft";
      this.toolTip1.SetToolTip(this.edtWaneLeft, resources.GetString("edtWaneLeft.ToolTip"));
      // 
      // udMaterialRow
      // 
      resources.ApplyResources(this.udMaterialRow, "udMaterialRow");
      this.udMaterialRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udMaterialRow.Name = "udMaterialRow";
      this.toolTip1.SetToolTip(this.udMaterialRow, resources.GetString("udMaterialRow.ToolTip"));
      this.udMaterialRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // grpDetails
      // 
      resources.ApplyResources(this.grpDetails, "grpDetails");
      this.grpDetails.Controls.Add(this.chkGroupDetails);
      this.grpDetails.Controls.Add(this.chkUnicode);
      this.grpDetails.Controls.Add(this.rbAdd);
      this.grpDetails.Controls.Add(this.headerLabelImportMode);
      this.grpDetails.Controls.Add(this.rbReplace);
      this.grpDetails.Controls.Add(this.label1);
      this.grpDetails.Controls.Add(this.udSets);
      this.grpDetails.Controls.Add(this.cmbSeparator);
      this.grpDetails.Controls.Add(this.LabelSets);
      this.grpDetails.Controls.Add(this.label6);
      this.grpDetails.Controls.Add(this.headerLabelImportRows);
      this.grpDetails.Controls.Add(this.chkFirstEmpty);
      this.grpDetails.Controls.Add(this.label4);
      this.grpDetails.Controls.Add(this.detailsTextGrid);
      this.grpDetails.Controls.Add(this.udRowFrom);
      this.grpDetails.Controls.Add(this.cmbDefaults);
      this.grpDetails.Controls.Add(this.udRowTo);
      this.grpDetails.Controls.Add(this.label5);
      this.grpDetails.Name = "grpDetails";
      this.grpDetails.TabStop = false;
      this.toolTip1.SetToolTip(this.grpDetails, resources.GetString("grpDetails.ToolTip"));
      // 
      // chkGroupDetails
      // 
      resources.ApplyResources(this.chkGroupDetails, "chkGroupDetails");
      this.chkGroupDetails.Name = "chkGroupDetails";
      this.toolTip1.SetToolTip(this.chkGroupDetails, resources.GetString("chkGroupDetails.ToolTip"));
      this.chkGroupDetails.UseVisualStyleBackColor = true;
      // 
      // chkUnicode
      // 
      resources.ApplyResources(this.chkUnicode, "chkUnicode");
      this.chkUnicode.Name = "chkUnicode";
      this.toolTip1.SetToolTip(this.chkUnicode, resources.GetString("chkUnicode.ToolTip"));
      this.chkUnicode.UseVisualStyleBackColor = true;
      // 
      // rbAdd
      // 
      resources.ApplyResources(this.rbAdd, "rbAdd");
      this.rbAdd.Name = "rbAdd";
      this.toolTip1.SetToolTip(this.rbAdd, resources.GetString("rbAdd.ToolTip"));
      this.rbAdd.UseVisualStyleBackColor = true;
      // 
      // headerLabelImportMode
      // 
      resources.ApplyResources(this.headerLabelImportMode, "headerLabelImportMode");
      this.headerLabelImportMode.Name = "headerLabelImportMode";
      this.headerLabelImportMode.TabStop = false;
      this.toolTip1.SetToolTip(this.headerLabelImportMode, resources.GetString("headerLabelImportMode.ToolTip"));
      // 
      // rbReplace
      // 
      resources.ApplyResources(this.rbReplace, "rbReplace");
      this.rbReplace.Checked = true;
      this.rbReplace.Name = "rbReplace";
      this.rbReplace.TabStop = true;
      this.toolTip1.SetToolTip(this.rbReplace, resources.GetString("rbReplace.ToolTip"));
      this.rbReplace.UseVisualStyleBackColor = true;
      // 
      // udSets
      // 
      resources.ApplyResources(this.udSets, "udSets");
      this.udSets.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.udSets.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udSets.Name = "udSets";
      this.toolTip1.SetToolTip(this.udSets, resources.GetString("udSets.ToolTip"));
      this.udSets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // LabelSets
      // 
      resources.ApplyResources(this.LabelSets, "LabelSets");
      this.LabelSets.Name = "LabelSets";
      this.toolTip1.SetToolTip(this.LabelSets, resources.GetString("LabelSets.ToolTip"));
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
      // 
      // headerLabelImportRows
      // 
      resources.ApplyResources(this.headerLabelImportRows, "headerLabelImportRows");
      this.headerLabelImportRows.Name = "headerLabelImportRows";
      this.headerLabelImportRows.TabStop = false;
      this.toolTip1.SetToolTip(this.headerLabelImportRows, resources.GetString("headerLabelImportRows.ToolTip"));
      // 
      // chkFirstEmpty
      // 
      resources.ApplyResources(this.chkFirstEmpty, "chkFirstEmpty");
      this.chkFirstEmpty.Checked = true;
      this.chkFirstEmpty.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkFirstEmpty.Name = "chkFirstEmpty";
      this.toolTip1.SetToolTip(this.chkFirstEmpty, resources.GetString("chkFirstEmpty.ToolTip"));
      this.chkFirstEmpty.UseVisualStyleBackColor = true;
      this.chkFirstEmpty.Click += new System.EventHandler(this.chkFirstEmpty_CheckedChanged);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
      // 
      // detailsTextGrid
      // 
      resources.ApplyResources(this.detailsTextGrid, "detailsTextGrid");
      this.detailsTextGrid.AllowUserToAddRows = false;
      this.detailsTextGrid.AllowUserToDeleteRows = false;
      this.detailsTextGrid.AllowUserToResizeColumns = false;
      this.detailsTextGrid.AllowUserToResizeRows = false;
      this.detailsTextGrid.BackgroundColor = System.Drawing.SystemColors.Control;
      this.detailsTextGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.detailsTextGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.detailsTextGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnLength,
            this.columnWidth,
            this.columnCount,
            this.columnRotate,
            this.columnLengthAllowance,
            this.columnWidthAllowance,
            this.dataGridViewIconTextBoxColumn7,
            this.dataGridViewIconTextBoxColumn8,
            this.dataGridViewIconTextBoxColumn9});
      this.detailsTextGrid.MultiSelect = false;
      this.detailsTextGrid.Name = "detailsTextGrid";
      this.detailsTextGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
      this.detailsTextGrid.RowHeadersVisible = false;
      this.detailsTextGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.detailsTextGrid.ShowEditingIcon = false;
      this.toolTip1.SetToolTip(this.detailsTextGrid, resources.GetString("detailsTextGrid.ToolTip"));
      // 
      // columnLength
      // 
      this.columnLength.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnLength.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnLength, "columnLength");
      this.columnLength.Icon = null;
      this.columnLength.Name = "columnLength";
      // 
      // columnWidth
      // 
      this.columnWidth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnWidth.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnWidth, "columnWidth");
      this.columnWidth.Icon = null;
      this.columnWidth.Name = "columnWidth";
      // 
      // columnCount
      // 
      this.columnCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnCount.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnCount, "columnCount");
      this.columnCount.Icon = null;
      this.columnCount.Name = "columnCount";
      // 
      // columnRotate
      // 
      this.columnRotate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnRotate.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnRotate, "columnRotate");
      this.columnRotate.Icon = null;
      this.columnRotate.Name = "columnRotate";
      // 
      // columnLengthAllowance
      // 
      this.columnLengthAllowance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnLengthAllowance.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnLengthAllowance, "columnLengthAllowance");
      this.columnLengthAllowance.Icon = null;
      this.columnLengthAllowance.Name = "columnLengthAllowance";
      // 
      // columnWidthAllowance
      // 
      this.columnWidthAllowance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.columnWidthAllowance.FillWeight = 77.03883F;
      resources.ApplyResources(this.columnWidthAllowance, "columnWidthAllowance");
      this.columnWidthAllowance.Icon = null;
      this.columnWidthAllowance.Name = "columnWidthAllowance";
      // 
      // dataGridViewIconTextBoxColumn7
      // 
      this.dataGridViewIconTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewIconTextBoxColumn7.FillWeight = 77.03883F;
      resources.ApplyResources(this.dataGridViewIconTextBoxColumn7, "dataGridViewIconTextBoxColumn7");
      this.dataGridViewIconTextBoxColumn7.Icon = null;
      this.dataGridViewIconTextBoxColumn7.Name = "dataGridViewIconTextBoxColumn7";
      // 
      // dataGridViewIconTextBoxColumn8
      // 
      this.dataGridViewIconTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewIconTextBoxColumn8.FillWeight = 77.03883F;
      resources.ApplyResources(this.dataGridViewIconTextBoxColumn8, "dataGridViewIconTextBoxColumn8");
      this.dataGridViewIconTextBoxColumn8.Icon = null;
      this.dataGridViewIconTextBoxColumn8.Name = "dataGridViewIconTextBoxColumn8";
      // 
      // dataGridViewIconTextBoxColumn9
      // 
      this.dataGridViewIconTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.dataGridViewIconTextBoxColumn9.FillWeight = 77.03883F;
      resources.ApplyResources(this.dataGridViewIconTextBoxColumn9, "dataGridViewIconTextBoxColumn9");
      this.dataGridViewIconTextBoxColumn9.Icon = null;
      this.dataGridViewIconTextBoxColumn9.Name = "dataGridViewIconTextBoxColumn9";
      // 
      // udRowFrom
      // 
      resources.ApplyResources(this.udRowFrom, "udRowFrom");
      this.udRowFrom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.udRowFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udRowFrom.Name = "udRowFrom";
      this.toolTip1.SetToolTip(this.udRowFrom, resources.GetString("udRowFrom.ToolTip"));
      this.udRowFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // cmbDefaults
      // 
      resources.ApplyResources(this.cmbDefaults, "cmbDefaults");
      this.cmbDefaults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDefaults.FormattingEnabled = true;
      this.cmbDefaults.Items.AddRange(new object[] {
            resources.GetString("cmbDefaults.Items"),
            resources.GetString("cmbDefaults.Items1"),
            resources.GetString("cmbDefaults.Items2")});
      this.cmbDefaults.Name = "cmbDefaults";
      this.toolTip1.SetToolTip(this.cmbDefaults, resources.GetString("cmbDefaults.ToolTip"));
      this.cmbDefaults.SelectedIndexChanged += new System.EventHandler(this.cmbDefaults_SelectedIndexChanged);
      // 
      // udRowTo
      // 
      resources.ApplyResources(this.udRowTo, "udRowTo");
      this.udRowTo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.udRowTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.udRowTo.Name = "udRowTo";
      this.toolTip1.SetToolTip(this.udRowTo, resources.GetString("udRowTo.ToolTip"));
      this.udRowTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
      // 
      // btnEdgeMachineInfo
      // 
      resources.ApplyResources(this.btnEdgeMachineInfo, "btnEdgeMachineInfo");
      this.btnEdgeMachineInfo.Image = CyteRel.bCUT.Properties.Resources.information;
      this.btnEdgeMachineInfo.Name = "btnEdgeMachineInfo";
      this.toolTip1.SetToolTip(this.btnEdgeMachineInfo, resources.GetString("btnEdgeMachineInfo.ToolTip"));
      this.btnEdgeMachineInfo.UseVisualStyleBackColor = true;
      this.btnEdgeMachineInfo.Click += new System.EventHandler(this.OnShowEdgeCoveringMachineInfo);
      // 
      // cmbEdgeMachine
      // 
      resources.ApplyResources(this.cmbEdgeMachine, "cmbEdgeMachine");
      this.cmbEdgeMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEdgeMachine.FormattingEnabled = true;
      this.cmbEdgeMachine.Name = "cmbEdgeMachine";
      this.cmbEdgeMachine.SuitableType = null;
      this.toolTip1.SetToolTip(this.cmbEdgeMachine, resources.GetString("cmbEdgeMachine.ToolTip"));
      // 
      // chkSetFilenameAddNumber
      // 
      resources.ApplyResources(this.chkSetFilenameAddNumber, "chkSetFilenameAddNumber");
      this.chkSetFilenameAddNumber.Name = "chkSetFilenameAddNumber";
      this.toolTip1.SetToolTip(this.chkSetFilenameAddNumber, resources.GetString("chkSetFilenameAddNumber.ToolTip"));
      this.chkSetFilenameAddNumber.UseVisualStyleBackColor = true;
      // 
      // cmbMachine
      // 
      resources.ApplyResources(this.cmbMachine, "cmbMachine");
      this.cmbMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbMachine.FormattingEnabled = true;
      this.cmbMachine.Name = "cmbMachine";
      this.cmbMachine.SuitableType = null;
      this.toolTip1.SetToolTip(this.cmbMachine, resources.GetString("cmbMachine.ToolTip"));
      // 
      // btnPanelSawInfo
      // 
      resources.ApplyResources(this.btnPanelSawInfo, "btnPanelSawInfo");
      this.btnPanelSawInfo.Image = CyteRel.bCUT.Properties.Resources.information;
      this.btnPanelSawInfo.Name = "btnPanelSawInfo";
      this.toolTip1.SetToolTip(this.btnPanelSawInfo, resources.GetString("btnPanelSawInfo.ToolTip"));
      this.btnPanelSawInfo.UseVisualStyleBackColor = true;
      this.btnPanelSawInfo.Click += new System.EventHandler(this.OnShowSawMachineInfo);
      // 
      // txtMachine
      // 
      resources.ApplyResources(this.txtMachine, "txtMachine");
      this.txtMachine.Name = "txtMachine";
      this.toolTip1.SetToolTip(this.txtMachine, resources.GetString("txtMachine.ToolTip"));
      // 
      // chkSetFilenameAsTaskName
      // 
      resources.ApplyResources(this.chkSetFilenameAsTaskName, "chkSetFilenameAsTaskName");
      this.chkSetFilenameAsTaskName.Name = "chkSetFilenameAsTaskName";
      this.toolTip1.SetToolTip(this.chkSetFilenameAsTaskName, resources.GetString("chkSetFilenameAsTaskName.ToolTip"));
      this.chkSetFilenameAsTaskName.UseVisualStyleBackColor = true;
      this.chkSetFilenameAsTaskName.CheckedChanged += new System.EventHandler(this.OnTaskName);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
      // 
      // ImportTextForm
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.chkSetFilenameAddNumber);
      this.Controls.Add(this.btnEdgeMachineInfo);
      this.Controls.Add(this.cmbEdgeMachine);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.chkSetFilenameAsTaskName);
      this.Controls.Add(this.cmbMachine);
      this.Controls.Add(this.btnPanelSawInfo);
      this.Controls.Add(this.txtMachine);
      this.Controls.Add(this.grpDetails);
      this.Controls.Add(this.chkMaterialGrp);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportTextForm";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.Load += new System.EventHandler(this.OnLoad);
      this.chkMaterialGrp.ResumeLayout(false);
      this.chkMaterialGrp.PerformLayout();
      this.grpBillet.ResumeLayout(false);
      this.grpBillet.PerformLayout();
      this.grpScrap.ResumeLayout(false);
      this.grpScrap.PerformLayout();
      this.grpWane.ResumeLayout(false);
      this.grpWane.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udMaterialRow)).EndInit();
      this.grpDetails.ResumeLayout(false);
      this.grpDetails.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udSets)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailsTextGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udRowFrom)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udRowTo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnOK;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnCancel;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.ComboBox cmbSeparator;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label1;
    [Obfuscation(Exclude = true)]
    private CyteRel.WinApp.Controls.CheckGroupBox chkMaterialGrp;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.CheckBox chkBilletSize;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtMaterialRow;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpBillet;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtCustomLength;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtIsotropicPos;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtName;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtThicknessPos;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtCustomWidth;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtNamePos;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtWidthPos;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtThickness;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtLengthPos;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtCustomIsotropic;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.NumericUpDown udMaterialRow;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpScrap;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label2;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label3;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtScrapWidth;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtScrapLength;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpWane;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtWaneBottom;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtWaneTop;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtWaneTop;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtWaneBottom;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtWaneRight;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtWaneLeft;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtWaneRight;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.TextBox edtWaneLeft;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.GroupBox grpDetails;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.RadioButton rbAdd;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.RadioButton rbReplace;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.IconicGrid detailsTextGrid;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.CheckBox chkFirstEmpty;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.NumericUpDown udRowFrom;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.ComboBox cmbDefaults;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.NumericUpDown udRowTo;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label5;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.CheckBox chkUnicode;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.ToolTip toolTip1;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.NumericUpDown udSets;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label LabelSets;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label6;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label label4;
    [Obfuscation(Exclude = true)]
    private CyteRel.WinApp.Controls.HeaderLabel headerLabelImportRows;
    [Obfuscation(Exclude = true)]
    private CyteRel.WinApp.Controls.HeaderLabel headerLabelImportMode;
    [Obfuscation(Exclude = true)]
    private CyteRel.WinApp.MvcControls.MvcComboBox cmbMachine;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Button btnPanelSawInfo;
    [Obfuscation(Exclude = true)]
    private System.Windows.Forms.Label txtMachine;
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnLength;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnWidth;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnCount;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnRotate;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnLengthAllowance;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn columnWidthAllowance;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn dataGridViewIconTextBoxColumn7;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn dataGridViewIconTextBoxColumn8;
    [Obfuscation(Exclude = true)]
    private CyteRel.bCUT.Controls.DataGridViewIconTextBoxColumn dataGridViewIconTextBoxColumn9;
    private System.Windows.Forms.CheckBox chkSetFilenameAsTaskName;
    private System.Windows.Forms.CheckBox chkGroupDetails;
    private System.Windows.Forms.Button btnEdgeMachineInfo;
    private CyteRel.WinApp.MvcControls.MvcComboBox cmbEdgeMachine;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckBox chkSetFilenameAddNumber;
  }
}
