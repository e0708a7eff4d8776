namespace CyteRel.bCUT
{
  partial class FindTaskForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindTaskForm));
      this.chkTaskName = new System.Windows.Forms.CheckBox();
      this.chkTaskDeskription = new System.Windows.Forms.CheckBox();
      this.chkSheetMaterial = new System.Windows.Forms.CheckBox();
      this.chkShapeMaterial = new System.Windows.Forms.CheckBox();
      this.chkSawMachine = new System.Windows.Forms.CheckBox();
      this.chkEdgeMachine = new System.Windows.Forms.CheckBox();
      this.chkCuttingMethod = new System.Windows.Forms.CheckBox();
      this.chkFirstCut = new System.Windows.Forms.CheckBox();
      this.chkTurns = new System.Windows.Forms.CheckBox();
      this.txtTaskName = new System.Windows.Forms.TextBox();
      this.txtTaskDeskription = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnShapeMaterial = new System.Windows.Forms.Button();
      this.btnSheetMaterial = new System.Windows.Forms.Button();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.cmbEdgeMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
      this.cmbSawMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.cmbStripes = new System.Windows.Forms.ComboBox();
      this.chkStripes = new System.Windows.Forms.CheckBox();
      this.cmbTurns = new System.Windows.Forms.ComboBox();
      this.cmbFirstCut = new System.Windows.Forms.ComboBox();
      this.cmbCuttingMethod = new System.Windows.Forms.ComboBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.chkScraps = new System.Windows.Forms.CheckBox();
      this.cmbScraps = new System.Windows.Forms.ComboBox();
      this.headerLabel1 = new CyteRel.WinApp.Controls.HeaderLabel();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.rBtPeriod = new System.Windows.Forms.RadioButton();
      this.rBtnAll = new System.Windows.Forms.RadioButton();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // chkTaskName
      // 
      this.chkTaskName.AccessibleDescription = null;
      this.chkTaskName.AccessibleName = null;
      resources.ApplyResources(this.chkTaskName, "chkTaskName");
      this.chkTaskName.BackgroundImage = null;
      this.errorProvider.SetError(this.chkTaskName, resources.GetString("chkTaskName.Error"));
      this.chkTaskName.Font = null;
      this.errorProvider.SetIconAlignment(this.chkTaskName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskName.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkTaskName, ((int)(resources.GetObject("chkTaskName.IconPadding"))));
      this.chkTaskName.Name = "chkTaskName";
      this.toolTip.SetToolTip(this.chkTaskName, resources.GetString("chkTaskName.ToolTip"));
      this.chkTaskName.UseVisualStyleBackColor = true;
      this.chkTaskName.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkTaskDeskription
      // 
      this.chkTaskDeskription.AccessibleDescription = null;
      this.chkTaskDeskription.AccessibleName = null;
      resources.ApplyResources(this.chkTaskDeskription, "chkTaskDeskription");
      this.chkTaskDeskription.BackgroundImage = null;
      this.errorProvider.SetError(this.chkTaskDeskription, resources.GetString("chkTaskDeskription.Error"));
      this.chkTaskDeskription.Font = null;
      this.errorProvider.SetIconAlignment(this.chkTaskDeskription, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTaskDeskription.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkTaskDeskription, ((int)(resources.GetObject("chkTaskDeskription.IconPadding"))));
      this.chkTaskDeskription.Name = "chkTaskDeskription";
      this.toolTip.SetToolTip(this.chkTaskDeskription, resources.GetString("chkTaskDeskription.ToolTip"));
      this.chkTaskDeskription.UseVisualStyleBackColor = true;
      this.chkTaskDeskription.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkSheetMaterial
      // 
      this.chkSheetMaterial.AccessibleDescription = null;
      this.chkSheetMaterial.AccessibleName = null;
      resources.ApplyResources(this.chkSheetMaterial, "chkSheetMaterial");
      this.chkSheetMaterial.BackgroundImage = null;
      this.errorProvider.SetError(this.chkSheetMaterial, resources.GetString("chkSheetMaterial.Error"));
      this.chkSheetMaterial.Font = null;
      this.errorProvider.SetIconAlignment(this.chkSheetMaterial, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSheetMaterial.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkSheetMaterial, ((int)(resources.GetObject("chkSheetMaterial.IconPadding"))));
      this.chkSheetMaterial.Name = "chkSheetMaterial";
      this.toolTip.SetToolTip(this.chkSheetMaterial, resources.GetString("chkSheetMaterial.ToolTip"));
      this.chkSheetMaterial.UseVisualStyleBackColor = true;
      this.chkSheetMaterial.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkShapeMaterial
      // 
      this.chkShapeMaterial.AccessibleDescription = null;
      this.chkShapeMaterial.AccessibleName = null;
      resources.ApplyResources(this.chkShapeMaterial, "chkShapeMaterial");
      this.chkShapeMaterial.BackgroundImage = null;
      this.errorProvider.SetError(this.chkShapeMaterial, resources.GetString("chkShapeMaterial.Error"));
      this.chkShapeMaterial.Font = null;
      this.errorProvider.SetIconAlignment(this.chkShapeMaterial, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkShapeMaterial.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkShapeMaterial, ((int)(resources.GetObject("chkShapeMaterial.IconPadding"))));
      this.chkShapeMaterial.Name = "chkShapeMaterial";
      this.toolTip.SetToolTip(this.chkShapeMaterial, resources.GetString("chkShapeMaterial.ToolTip"));
      this.chkShapeMaterial.UseVisualStyleBackColor = true;
      this.chkShapeMaterial.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkSawMachine
      // 
      this.chkSawMachine.AccessibleDescription = null;
      this.chkSawMachine.AccessibleName = null;
      resources.ApplyResources(this.chkSawMachine, "chkSawMachine");
      this.chkSawMachine.BackgroundImage = null;
      this.errorProvider.SetError(this.chkSawMachine, resources.GetString("chkSawMachine.Error"));
      this.chkSawMachine.Font = null;
      this.errorProvider.SetIconAlignment(this.chkSawMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSawMachine.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkSawMachine, ((int)(resources.GetObject("chkSawMachine.IconPadding"))));
      this.chkSawMachine.Name = "chkSawMachine";
      this.toolTip.SetToolTip(this.chkSawMachine, resources.GetString("chkSawMachine.ToolTip"));
      this.chkSawMachine.UseVisualStyleBackColor = true;
      this.chkSawMachine.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkEdgeMachine
      // 
      this.chkEdgeMachine.AccessibleDescription = null;
      this.chkEdgeMachine.AccessibleName = null;
      resources.ApplyResources(this.chkEdgeMachine, "chkEdgeMachine");
      this.chkEdgeMachine.BackgroundImage = null;
      this.errorProvider.SetError(this.chkEdgeMachine, resources.GetString("chkEdgeMachine.Error"));
      this.chkEdgeMachine.Font = null;
      this.errorProvider.SetIconAlignment(this.chkEdgeMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkEdgeMachine.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkEdgeMachine, ((int)(resources.GetObject("chkEdgeMachine.IconPadding"))));
      this.chkEdgeMachine.Name = "chkEdgeMachine";
      this.toolTip.SetToolTip(this.chkEdgeMachine, resources.GetString("chkEdgeMachine.ToolTip"));
      this.chkEdgeMachine.UseVisualStyleBackColor = true;
      this.chkEdgeMachine.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkCuttingMethod
      // 
      this.chkCuttingMethod.AccessibleDescription = null;
      this.chkCuttingMethod.AccessibleName = null;
      resources.ApplyResources(this.chkCuttingMethod, "chkCuttingMethod");
      this.chkCuttingMethod.BackgroundImage = null;
      this.errorProvider.SetError(this.chkCuttingMethod, resources.GetString("chkCuttingMethod.Error"));
      this.chkCuttingMethod.Font = null;
      this.errorProvider.SetIconAlignment(this.chkCuttingMethod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCuttingMethod.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkCuttingMethod, ((int)(resources.GetObject("chkCuttingMethod.IconPadding"))));
      this.chkCuttingMethod.Name = "chkCuttingMethod";
      this.toolTip.SetToolTip(this.chkCuttingMethod, resources.GetString("chkCuttingMethod.ToolTip"));
      this.chkCuttingMethod.UseVisualStyleBackColor = true;
      this.chkCuttingMethod.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkFirstCut
      // 
      this.chkFirstCut.AccessibleDescription = null;
      this.chkFirstCut.AccessibleName = null;
      resources.ApplyResources(this.chkFirstCut, "chkFirstCut");
      this.chkFirstCut.BackgroundImage = null;
      this.errorProvider.SetError(this.chkFirstCut, resources.GetString("chkFirstCut.Error"));
      this.chkFirstCut.Font = null;
      this.errorProvider.SetIconAlignment(this.chkFirstCut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkFirstCut.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkFirstCut, ((int)(resources.GetObject("chkFirstCut.IconPadding"))));
      this.chkFirstCut.Name = "chkFirstCut";
      this.toolTip.SetToolTip(this.chkFirstCut, resources.GetString("chkFirstCut.ToolTip"));
      this.chkFirstCut.UseVisualStyleBackColor = true;
      this.chkFirstCut.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // chkTurns
      // 
      this.chkTurns.AccessibleDescription = null;
      this.chkTurns.AccessibleName = null;
      resources.ApplyResources(this.chkTurns, "chkTurns");
      this.chkTurns.BackgroundImage = null;
      this.errorProvider.SetError(this.chkTurns, resources.GetString("chkTurns.Error"));
      this.chkTurns.Font = null;
      this.errorProvider.SetIconAlignment(this.chkTurns, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkTurns.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkTurns, ((int)(resources.GetObject("chkTurns.IconPadding"))));
      this.chkTurns.Name = "chkTurns";
      this.toolTip.SetToolTip(this.chkTurns, resources.GetString("chkTurns.ToolTip"));
      this.chkTurns.UseVisualStyleBackColor = true;
      this.chkTurns.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // txtTaskName
      // 
      this.txtTaskName.AccessibleDescription = null;
      this.txtTaskName.AccessibleName = null;
      resources.ApplyResources(this.txtTaskName, "txtTaskName");
      this.txtTaskName.BackgroundImage = null;
      this.errorProvider.SetError(this.txtTaskName, resources.GetString("txtTaskName.Error"));
      this.txtTaskName.Font = null;
      this.errorProvider.SetIconAlignment(this.txtTaskName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtTaskName.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.txtTaskName, ((int)(resources.GetObject("txtTaskName.IconPadding"))));
      this.txtTaskName.Name = "txtTaskName";
      this.toolTip.SetToolTip(this.txtTaskName, resources.GetString("txtTaskName.ToolTip"));
      this.txtTaskName.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // txtTaskDeskription
      // 
      this.txtTaskDeskription.AccessibleDescription = null;
      this.txtTaskDeskription.AccessibleName = null;
      resources.ApplyResources(this.txtTaskDeskription, "txtTaskDeskription");
      this.txtTaskDeskription.BackgroundImage = null;
      this.errorProvider.SetError(this.txtTaskDeskription, resources.GetString("txtTaskDeskription.Error"));
      this.txtTaskDeskription.Font = null;
      this.errorProvider.SetIconAlignment(this.txtTaskDeskription, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtTaskDeskription.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.txtTaskDeskription, ((int)(resources.GetObject("txtTaskDeskription.IconPadding"))));
      this.txtTaskDeskription.Name = "txtTaskDeskription";
      this.toolTip.SetToolTip(this.txtTaskDeskription, resources.GetString("txtTaskDeskription.ToolTip"));
      this.txtTaskDeskription.TextChanged += new System.EventHandler(this.OnTextChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = null;
      this.groupBox1.AccessibleName = null;
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.BackgroundImage = null;
      this.groupBox1.Controls.Add(this.chkTaskName);
      this.groupBox1.Controls.Add(this.chkTaskDeskription);
      this.groupBox1.Controls.Add(this.txtTaskName);
      this.groupBox1.Controls.Add(this.txtTaskDeskription);
      this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
      this.groupBox1.Font = null;
      this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
      // 
      // groupBox2
      // 
      this.groupBox2.AccessibleDescription = null;
      this.groupBox2.AccessibleName = null;
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.BackgroundImage = null;
      this.groupBox2.Controls.Add(this.btnShapeMaterial);
      this.groupBox2.Controls.Add(this.btnSheetMaterial);
      this.groupBox2.Controls.Add(this.chkSheetMaterial);
      this.groupBox2.Controls.Add(this.chkShapeMaterial);
      this.errorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
      this.groupBox2.Font = null;
      this.errorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
      // 
      // btnShapeMaterial
      // 
      this.btnShapeMaterial.AccessibleDescription = null;
      this.btnShapeMaterial.AccessibleName = null;
      resources.ApplyResources(this.btnShapeMaterial, "btnShapeMaterial");
      this.btnShapeMaterial.BackgroundImage = null;
      this.errorProvider.SetError(this.btnShapeMaterial, resources.GetString("btnShapeMaterial.Error"));
      this.btnShapeMaterial.Font = null;
      this.errorProvider.SetIconAlignment(this.btnShapeMaterial, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnShapeMaterial.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.btnShapeMaterial, ((int)(resources.GetObject("btnShapeMaterial.IconPadding"))));
      this.btnShapeMaterial.Name = "btnShapeMaterial";
      this.toolTip.SetToolTip(this.btnShapeMaterial, resources.GetString("btnShapeMaterial.ToolTip"));
      this.btnShapeMaterial.UseVisualStyleBackColor = true;
      this.btnShapeMaterial.Click += new System.EventHandler(this.OnSelectEdgeMaterials);
      // 
      // btnSheetMaterial
      // 
      this.btnSheetMaterial.AccessibleDescription = null;
      this.btnSheetMaterial.AccessibleName = null;
      resources.ApplyResources(this.btnSheetMaterial, "btnSheetMaterial");
      this.btnSheetMaterial.BackgroundImage = null;
      this.errorProvider.SetError(this.btnSheetMaterial, resources.GetString("btnSheetMaterial.Error"));
      this.btnSheetMaterial.Font = null;
      this.errorProvider.SetIconAlignment(this.btnSheetMaterial, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSheetMaterial.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.btnSheetMaterial, ((int)(resources.GetObject("btnSheetMaterial.IconPadding"))));
      this.btnSheetMaterial.Name = "btnSheetMaterial";
      this.toolTip.SetToolTip(this.btnSheetMaterial, resources.GetString("btnSheetMaterial.ToolTip"));
      this.btnSheetMaterial.UseVisualStyleBackColor = true;
      this.btnSheetMaterial.Click += new System.EventHandler(this.OnSelectMaterial);
      // 
      // groupBox3
      // 
      this.groupBox3.AccessibleDescription = null;
      this.groupBox3.AccessibleName = null;
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.BackgroundImage = null;
      this.groupBox3.Controls.Add(this.cmbEdgeMachine);
      this.groupBox3.Controls.Add(this.cmbSawMachine);
      this.groupBox3.Controls.Add(this.chkSawMachine);
      this.groupBox3.Controls.Add(this.chkEdgeMachine);
      this.errorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
      this.groupBox3.Font = null;
      this.errorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      this.toolTip.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
      // 
      // cmbEdgeMachine
      // 
      this.cmbEdgeMachine.AccessibleDescription = null;
      this.cmbEdgeMachine.AccessibleName = null;
      resources.ApplyResources(this.cmbEdgeMachine, "cmbEdgeMachine");
      this.cmbEdgeMachine.BackgroundImage = null;
      this.cmbEdgeMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbEdgeMachine, resources.GetString("cmbEdgeMachine.Error"));
      this.cmbEdgeMachine.Font = null;
      this.cmbEdgeMachine.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbEdgeMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbEdgeMachine.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbEdgeMachine, ((int)(resources.GetObject("cmbEdgeMachine.IconPadding"))));
      this.cmbEdgeMachine.Name = "cmbEdgeMachine";
      this.cmbEdgeMachine.SuitableType = null;
      this.toolTip.SetToolTip(this.cmbEdgeMachine, resources.GetString("cmbEdgeMachine.ToolTip"));
      // 
      // cmbSawMachine
      // 
      this.cmbSawMachine.AccessibleDescription = null;
      this.cmbSawMachine.AccessibleName = null;
      resources.ApplyResources(this.cmbSawMachine, "cmbSawMachine");
      this.cmbSawMachine.BackgroundImage = null;
      this.cmbSawMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbSawMachine, resources.GetString("cmbSawMachine.Error"));
      this.cmbSawMachine.Font = null;
      this.cmbSawMachine.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbSawMachine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbSawMachine.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbSawMachine, ((int)(resources.GetObject("cmbSawMachine.IconPadding"))));
      this.cmbSawMachine.Name = "cmbSawMachine";
      this.cmbSawMachine.SuitableType = null;
      this.toolTip.SetToolTip(this.cmbSawMachine, resources.GetString("cmbSawMachine.ToolTip"));
      // 
      // groupBox4
      // 
      this.groupBox4.AccessibleDescription = null;
      this.groupBox4.AccessibleName = null;
      resources.ApplyResources(this.groupBox4, "groupBox4");
      this.groupBox4.BackgroundImage = null;
      this.groupBox4.Controls.Add(this.cmbStripes);
      this.groupBox4.Controls.Add(this.chkStripes);
      this.groupBox4.Controls.Add(this.cmbTurns);
      this.groupBox4.Controls.Add(this.cmbFirstCut);
      this.groupBox4.Controls.Add(this.cmbCuttingMethod);
      this.groupBox4.Controls.Add(this.chkFirstCut);
      this.groupBox4.Controls.Add(this.chkCuttingMethod);
      this.groupBox4.Controls.Add(this.chkTurns);
      this.errorProvider.SetError(this.groupBox4, resources.GetString("groupBox4.Error"));
      this.groupBox4.Font = null;
      this.errorProvider.SetIconAlignment(this.groupBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox4.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.groupBox4, ((int)(resources.GetObject("groupBox4.IconPadding"))));
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.TabStop = false;
      this.toolTip.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
      // 
      // cmbStripes
      // 
      this.cmbStripes.AccessibleDescription = null;
      this.cmbStripes.AccessibleName = null;
      resources.ApplyResources(this.cmbStripes, "cmbStripes");
      this.cmbStripes.BackgroundImage = null;
      this.cmbStripes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbStripes, resources.GetString("cmbStripes.Error"));
      this.cmbStripes.Font = null;
      this.cmbStripes.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbStripes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbStripes.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbStripes, ((int)(resources.GetObject("cmbStripes.IconPadding"))));
      this.cmbStripes.Items.AddRange(new object[] {
            resources.GetString("cmbStripes.Items"),
            resources.GetString("cmbStripes.Items1"),
            resources.GetString("cmbStripes.Items2"),
            resources.GetString("cmbStripes.Items3")});
      this.cmbStripes.Name = "cmbStripes";
      this.toolTip.SetToolTip(this.cmbStripes, resources.GetString("cmbStripes.ToolTip"));
      // 
      // chkStripes
      // 
      this.chkStripes.AccessibleDescription = null;
      this.chkStripes.AccessibleName = null;
      resources.ApplyResources(this.chkStripes, "chkStripes");
      this.chkStripes.BackgroundImage = null;
      this.errorProvider.SetError(this.chkStripes, resources.GetString("chkStripes.Error"));
      this.chkStripes.Font = null;
      this.errorProvider.SetIconAlignment(this.chkStripes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkStripes.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkStripes, ((int)(resources.GetObject("chkStripes.IconPadding"))));
      this.chkStripes.Name = "chkStripes";
      this.toolTip.SetToolTip(this.chkStripes, resources.GetString("chkStripes.ToolTip"));
      this.chkStripes.UseVisualStyleBackColor = true;
      this.chkStripes.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // cmbTurns
      // 
      this.cmbTurns.AccessibleDescription = null;
      this.cmbTurns.AccessibleName = null;
      resources.ApplyResources(this.cmbTurns, "cmbTurns");
      this.cmbTurns.BackgroundImage = null;
      this.cmbTurns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbTurns, resources.GetString("cmbTurns.Error"));
      this.cmbTurns.Font = null;
      this.cmbTurns.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbTurns, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbTurns.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbTurns, ((int)(resources.GetObject("cmbTurns.IconPadding"))));
      this.cmbTurns.Items.AddRange(new object[] {
            resources.GetString("cmbTurns.Items"),
            resources.GetString("cmbTurns.Items1")});
      this.cmbTurns.Name = "cmbTurns";
      this.toolTip.SetToolTip(this.cmbTurns, resources.GetString("cmbTurns.ToolTip"));
      // 
      // cmbFirstCut
      // 
      this.cmbFirstCut.AccessibleDescription = null;
      this.cmbFirstCut.AccessibleName = null;
      resources.ApplyResources(this.cmbFirstCut, "cmbFirstCut");
      this.cmbFirstCut.BackgroundImage = null;
      this.cmbFirstCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbFirstCut, resources.GetString("cmbFirstCut.Error"));
      this.cmbFirstCut.Font = null;
      this.cmbFirstCut.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbFirstCut, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbFirstCut.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbFirstCut, ((int)(resources.GetObject("cmbFirstCut.IconPadding"))));
      this.cmbFirstCut.Items.AddRange(new object[] {
            resources.GetString("cmbFirstCut.Items"),
            resources.GetString("cmbFirstCut.Items1"),
            resources.GetString("cmbFirstCut.Items2")});
      this.cmbFirstCut.Name = "cmbFirstCut";
      this.toolTip.SetToolTip(this.cmbFirstCut, resources.GetString("cmbFirstCut.ToolTip"));
      // 
      // cmbCuttingMethod
      // 
      this.cmbCuttingMethod.AccessibleDescription = null;
      this.cmbCuttingMethod.AccessibleName = null;
      resources.ApplyResources(this.cmbCuttingMethod, "cmbCuttingMethod");
      this.cmbCuttingMethod.BackgroundImage = null;
      this.cmbCuttingMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbCuttingMethod, resources.GetString("cmbCuttingMethod.Error"));
      this.cmbCuttingMethod.Font = null;
      this.cmbCuttingMethod.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbCuttingMethod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbCuttingMethod.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbCuttingMethod, ((int)(resources.GetObject("cmbCuttingMethod.IconPadding"))));
      this.cmbCuttingMethod.Items.AddRange(new object[] {
            resources.GetString("cmbCuttingMethod.Items"),
            resources.GetString("cmbCuttingMethod.Items1"),
            resources.GetString("cmbCuttingMethod.Items2"),
            resources.GetString("cmbCuttingMethod.Items3")});
      this.cmbCuttingMethod.Name = "cmbCuttingMethod";
      this.toolTip.SetToolTip(this.cmbCuttingMethod, resources.GetString("cmbCuttingMethod.ToolTip"));
      // 
      // btnOK
      // 
      this.btnOK.AccessibleDescription = null;
      this.btnOK.AccessibleName = null;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.BackgroundImage = null;
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
      this.btnOK.Font = null;
      this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
      this.btnOK.Name = "btnOK";
      this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.OnOK);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleDescription = null;
      this.btnCancel.AccessibleName = null;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackgroundImage = null;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.errorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
      this.btnCancel.Font = null;
      this.errorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
      this.btnCancel.Name = "btnCancel";
      this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // chkScraps
      // 
      this.chkScraps.AccessibleDescription = null;
      this.chkScraps.AccessibleName = null;
      resources.ApplyResources(this.chkScraps, "chkScraps");
      this.chkScraps.BackgroundImage = null;
      this.errorProvider.SetError(this.chkScraps, resources.GetString("chkScraps.Error"));
      this.chkScraps.Font = null;
      this.errorProvider.SetIconAlignment(this.chkScraps, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkScraps.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.chkScraps, ((int)(resources.GetObject("chkScraps.IconPadding"))));
      this.chkScraps.Name = "chkScraps";
      this.toolTip.SetToolTip(this.chkScraps, resources.GetString("chkScraps.ToolTip"));
      this.chkScraps.UseVisualStyleBackColor = true;
      this.chkScraps.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
      // 
      // cmbScraps
      // 
      this.cmbScraps.AccessibleDescription = null;
      this.cmbScraps.AccessibleName = null;
      resources.ApplyResources(this.cmbScraps, "cmbScraps");
      this.cmbScraps.BackgroundImage = null;
      this.cmbScraps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.errorProvider.SetError(this.cmbScraps, resources.GetString("cmbScraps.Error"));
      this.cmbScraps.Font = null;
      this.cmbScraps.FormattingEnabled = true;
      this.errorProvider.SetIconAlignment(this.cmbScraps, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbScraps.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.cmbScraps, ((int)(resources.GetObject("cmbScraps.IconPadding"))));
      this.cmbScraps.Items.AddRange(new object[] {
            resources.GetString("cmbScraps.Items"),
            resources.GetString("cmbScraps.Items1")});
      this.cmbScraps.Name = "cmbScraps";
      this.toolTip.SetToolTip(this.cmbScraps, resources.GetString("cmbScraps.ToolTip"));
      // 
      // headerLabel1
      // 
      this.headerLabel1.AccessibleDescription = null;
      this.headerLabel1.AccessibleName = null;
      resources.ApplyResources(this.headerLabel1, "headerLabel1");
      this.headerLabel1.BackgroundImage = null;
      this.errorProvider.SetError(this.headerLabel1, resources.GetString("headerLabel1.Error"));
      this.headerLabel1.Font = null;
      this.headerLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.errorProvider.SetIconAlignment(this.headerLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("headerLabel1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.headerLabel1, ((int)(resources.GetObject("headerLabel1.IconPadding"))));
      this.headerLabel1.Name = "headerLabel1";
      this.headerLabel1.TabStop = false;
      this.toolTip.SetToolTip(this.headerLabel1, resources.GetString("headerLabel1.ToolTip"));
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      resources.ApplyResources(this.errorProvider, "errorProvider");
      // 
      // rBtPeriod
      // 
      this.rBtPeriod.AccessibleDescription = null;
      this.rBtPeriod.AccessibleName = null;
      resources.ApplyResources(this.rBtPeriod, "rBtPeriod");
      this.rBtPeriod.BackgroundImage = null;
      this.errorProvider.SetError(this.rBtPeriod, resources.GetString("rBtPeriod.Error"));
      this.rBtPeriod.Font = null;
      this.errorProvider.SetIconAlignment(this.rBtPeriod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rBtPeriod.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.rBtPeriod, ((int)(resources.GetObject("rBtPeriod.IconPadding"))));
      this.rBtPeriod.Name = "rBtPeriod";
      this.rBtPeriod.TabStop = true;
      this.toolTip.SetToolTip(this.rBtPeriod, resources.GetString("rBtPeriod.ToolTip"));
      this.rBtPeriod.UseVisualStyleBackColor = true;
      this.rBtPeriod.Click += new System.EventHandler(this.OnSelectDates);
      // 
      // rBtnAll
      // 
      this.rBtnAll.AccessibleDescription = null;
      this.rBtnAll.AccessibleName = null;
      resources.ApplyResources(this.rBtnAll, "rBtnAll");
      this.rBtnAll.BackgroundImage = null;
      this.errorProvider.SetError(this.rBtnAll, resources.GetString("rBtnAll.Error"));
      this.rBtnAll.Font = null;
      this.errorProvider.SetIconAlignment(this.rBtnAll, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rBtnAll.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.rBtnAll, ((int)(resources.GetObject("rBtnAll.IconPadding"))));
      this.rBtnAll.Name = "rBtnAll";
      this.rBtnAll.TabStop = true;
      this.toolTip.SetToolTip(this.rBtnAll, resources.GetString("rBtnAll.ToolTip"));
      this.rBtnAll.UseVisualStyleBackColor = true;
      this.rBtnAll.Click += new System.EventHandler(this.OnAll);
      // 
      // FindTaskForm
      // 
      this.AcceptButton = this.btnOK;
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.rBtPeriod);
      this.Controls.Add(this.rBtnAll);
      this.Controls.Add(this.headerLabel1);
      this.Controls.Add(this.cmbScraps);
      this.Controls.Add(this.chkScraps);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.groupBox4);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Icon = null;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FindTaskForm";
      this.ShowIcon = false;
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClose);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
