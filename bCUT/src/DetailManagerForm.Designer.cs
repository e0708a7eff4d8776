using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
	partial class DetailManagerForm
	{
		/// <summary>
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не модифицируйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailManagerForm));
			this.btnClose = new System.Windows.Forms.Button();
			this.cmbFrom = new System.Windows.Forms.ComboBox();
			this.cmbTo = new System.Windows.Forms.ComboBox();
			this.btnMoveRight = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSynchronize = new System.Windows.Forms.Button();
			this.btnMoveLeft = new System.Windows.Forms.Button();
			this.listTo = new System.Windows.Forms.ListView();
			this.Detail = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.listFrom = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnUnCheckAllLeft = new System.Windows.Forms.Button();
			this.btnCheckAllLeft = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnUnCheckAllRight = new System.Windows.Forms.Button();
			this.btnCheckAllRight = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.OnClose);
			// 
			// cmbFrom
			// 
			resources.ApplyResources(this.cmbFrom, "cmbFrom");
			this.cmbFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFrom.FormattingEnabled = true;
			this.cmbFrom.Name = "cmbFrom";
			this.toolTip1.SetToolTip(this.cmbFrom, resources.GetString("cmbFrom.ToolTip"));
			// 
			// cmbTo
			// 
			resources.ApplyResources(this.cmbTo, "cmbTo");
			this.cmbTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTo.FormattingEnabled = true;
			this.cmbTo.Name = "cmbTo";
			this.toolTip1.SetToolTip(this.cmbTo, resources.GetString("cmbTo.ToolTip"));
			// 
			// btnMoveRight
			// 
			this.btnMoveRight.Image = global::CyteRel.bCUT.Properties.Resources.arrow_right;
			resources.ApplyResources(this.btnMoveRight, "btnMoveRight");
			this.btnMoveRight.Name = "btnMoveRight";
			this.toolTip1.SetToolTip(this.btnMoveRight, resources.GetString("btnMoveRight.ToolTip"));
			this.btnMoveRight.UseVisualStyleBackColor = true;
			this.btnMoveRight.Click += new System.EventHandler(this.OnMoveDetailsRight);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.cmbFrom, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cmbTo, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.listTo, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.listFrom, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btnSynchronize);
			this.panel1.Controls.Add(this.btnMoveLeft);
			this.panel1.Controls.Add(this.btnMoveRight);
			this.panel1.Name = "panel1";
			// 
			// btnSynchronize
			// 
			this.btnSynchronize.Image = global::CyteRel.bCUT.Properties.Resources.arrow_left_right;
			resources.ApplyResources(this.btnSynchronize, "btnSynchronize");
			this.btnSynchronize.Name = "btnSynchronize";
			this.toolTip1.SetToolTip(this.btnSynchronize, resources.GetString("btnSynchronize.ToolTip"));
			this.btnSynchronize.UseVisualStyleBackColor = true;
			this.btnSynchronize.Click += new System.EventHandler(this.OnSynchronizeDetails);
			// 
			// btnMoveLeft
			// 
			this.btnMoveLeft.Image = global::CyteRel.bCUT.Properties.Resources.arrow_left;
			resources.ApplyResources(this.btnMoveLeft, "btnMoveLeft");
			this.btnMoveLeft.Name = "btnMoveLeft";
			this.toolTip1.SetToolTip(this.btnMoveLeft, resources.GetString("btnMoveLeft.ToolTip"));
			this.btnMoveLeft.UseVisualStyleBackColor = true;
			this.btnMoveLeft.Click += new System.EventHandler(this.OnMoveDetailsLeft);
			// 
			// listTo
			// 
			this.listTo.CheckBoxes = true;
			this.listTo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.Detail});
			resources.ApplyResources(this.listTo, "listTo");
			this.listTo.GridLines = true;
			this.listTo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listTo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
						((System.Windows.Forms.ListViewItem)(resources.GetObject("listTo.Items")))});
			this.listTo.Name = "listTo";
			this.listTo.UseCompatibleStateImageBehavior = false;
			this.listTo.View = System.Windows.Forms.View.Details;
			this.listTo.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnRightItemChecked);
			// 
			// Detail
			// 
			resources.ApplyResources(this.Detail, "Detail");
			// 
			// listFrom
			// 
			this.listFrom.CheckBoxes = true;
			this.listFrom.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.columnHeader1});
			resources.ApplyResources(this.listFrom, "listFrom");
			this.listFrom.FullRowSelect = true;
			this.listFrom.GridLines = true;
			this.listFrom.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listFrom.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
						((System.Windows.Forms.ListViewItem)(resources.GetObject("listFrom.Items")))});
			this.listFrom.MultiSelect = false;
			this.listFrom.Name = "listFrom";
			this.listFrom.UseCompatibleStateImageBehavior = false;
			this.listFrom.View = System.Windows.Forms.View.Details;
			this.listFrom.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnLeftItemChecked);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.btnUnCheckAllLeft);
			this.panel2.Controls.Add(this.btnCheckAllLeft);
			this.panel2.Name = "panel2";
			// 
			// btnUnCheckAllLeft
			// 
			this.btnUnCheckAllLeft.Image = global::CyteRel.bCUT.Properties.Resources.CheckBoxUnChecked_x24;
			resources.ApplyResources(this.btnUnCheckAllLeft, "btnUnCheckAllLeft");
			this.btnUnCheckAllLeft.Name = "btnUnCheckAllLeft";
			this.toolTip1.SetToolTip(this.btnUnCheckAllLeft, resources.GetString("btnUnCheckAllLeft.ToolTip"));
			this.btnUnCheckAllLeft.UseVisualStyleBackColor = true;
			this.btnUnCheckAllLeft.Click += new System.EventHandler(this.OnCheckAll);
			// 
			// btnCheckAllLeft
			// 
			this.btnCheckAllLeft.Image = global::CyteRel.bCUT.Properties.Resources.CheckBoxChecked_x24;
			resources.ApplyResources(this.btnCheckAllLeft, "btnCheckAllLeft");
			this.btnCheckAllLeft.Name = "btnCheckAllLeft";
			this.toolTip1.SetToolTip(this.btnCheckAllLeft, resources.GetString("btnCheckAllLeft.ToolTip"));
			this.btnCheckAllLeft.UseVisualStyleBackColor = true;
			this.btnCheckAllLeft.Click += new System.EventHandler(this.OnCheckAll);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.btnUnCheckAllRight);
			this.panel3.Controls.Add(this.btnCheckAllRight);
			this.panel3.Name = "panel3";
			// 
			// btnUnCheckAllRight
			// 
			this.btnUnCheckAllRight.Image = global::CyteRel.bCUT.Properties.Resources.CheckBoxUnChecked_x24;
			resources.ApplyResources(this.btnUnCheckAllRight, "btnUnCheckAllRight");
			this.btnUnCheckAllRight.Name = "btnUnCheckAllRight";
			this.toolTip1.SetToolTip(this.btnUnCheckAllRight, resources.GetString("btnUnCheckAllRight.ToolTip"));
			this.btnUnCheckAllRight.UseVisualStyleBackColor = true;
			this.btnUnCheckAllRight.Click += new System.EventHandler(this.OnCheckAll);
			// 
			// btnCheckAllRight
			// 
			this.btnCheckAllRight.Image = global::CyteRel.bCUT.Properties.Resources.CheckBoxChecked_x24;
			resources.ApplyResources(this.btnCheckAllRight, "btnCheckAllRight");
			this.btnCheckAllRight.Name = "btnCheckAllRight";
			this.toolTip1.SetToolTip(this.btnCheckAllRight, resources.GetString("btnCheckAllRight.ToolTip"));
			this.btnCheckAllRight.UseVisualStyleBackColor = true;
			this.btnCheckAllRight.Click += new System.EventHandler(this.OnCheckAll);
			// 
			// DetailManagerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.btnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DetailManagerForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion

		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnClose;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ComboBox cmbFrom;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ComboBox cmbTo;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnMoveRight;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ListView listTo;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ColumnHeader Detail;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ListView listFrom;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ColumnHeader columnHeader1;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Panel panel1;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnSynchronize;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnMoveLeft;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Panel panel2;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Panel panel3;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnUnCheckAllLeft;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnCheckAllLeft;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnUnCheckAllRight;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnCheckAllRight;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
