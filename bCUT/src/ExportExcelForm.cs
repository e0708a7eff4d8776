/*
 * Dialog where the user chooses which worksheets to export to Excel, whether to include materials,
 * and the decimal separator. The caller fills the public lstWorkSheets list, shows the dialog
 * modally, and after OK reads the choices through IsMarkedToExport. The OK button is enabled only
 * while at least one sheet is checked. ValidateOK sets this for the initial contents, and
 * OnSheetsCheck keeps it current on every change. The materials flag and the separator are loaded
 * from application settings when the dialog is built and written back only on OK.
 */
using System.Windows.Forms;
using System.Reflection;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
	/// <summary>
	/// Who to export to Excel form.
	/// </summary>
	public class ExportExcelForm : Form
	{
		/// <summary>
		/// Restores the saved state: a stored '.' selects the first separator item and any other
		/// character selects the second.
		/// </summary>
		public ExportExcelForm ()
		{
			InitializeComponent();
			chkExportMaterials.Checked = Settings.Default.ExportExcelMaterials;
			cmbSeparator.SelectedIndex = Settings.Default.ExportExcelSeparator == '.' ? 0 : 1;
		}

		//=====================================================
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		public CheckedListBox lstWorkSheets;

		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private CyteRel.WinApp.Controls.HeaderLabel headerLabel1;
		
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private CheckBox chkExportMaterials;
		
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private Button btnOK;
		
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private Button btnCancel;
		
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private ToolTip toolTip;
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private Button btnUncheckAll;
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private Button btnCheckAll;
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private System.Windows.Forms.Label lblExcelSeparator;
		[Obfuscation(Exclude=true, ApplyToMembers=true)]
		private System.Windows.Forms.ComboBox cmbSeparator;

		/// <summary>
		/// Call after filling the list; the ItemCheck handler only runs on later changes, so it
		/// cannot set the initial button state.
		/// </summary>
		public void ValidateOK ()
		{
			this.btnOK.Enabled = lstWorkSheets.Items.Count > 0 && MarkedSheetsCount > 0;
		}

		public int SheetsCount
		{
			get
			{ return lstWorkSheets.Items.Count; }
		}
		/// <summary>
		/// Scans every item on each read, so the cost grows with the number of sheets.
		/// </summary>
		public int MarkedSheetsCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < lstWorkSheets.Items.Count; i++)
				{
					if (lstWorkSheets.GetItemChecked(i))
					{ count++; }
				}
				return count;
			}
		}

		/// <summary>
		/// i is an item index in lstWorkSheets, in the order the caller added the sheets.
		/// </summary>
		public bool IsMarkedToExport (int i)
		{
			return lstWorkSheets.GetItemChecked(i);
		}

		private void OnCheckAll (object sender, System.EventArgs e)
		{
			for (int i = 0; i < lstWorkSheets.Items.Count; i++)
			{ lstWorkSheets.SetItemChecked(i, true); }
		}

		private void OnUncheckAll (object sender, System.EventArgs e)
		{
			for (int i = 0; i < lstWorkSheets.Items.Count; i++)
			{ lstWorkSheets.SetItemChecked(i, false); }
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so CheckedItems.Count is the old count and
		/// e.NewValue the new state. With 2 checked, unchecking one still leaves 1. With 1 checked,
		/// unchecking it disables OK, and checking another item enables it.
		/// </summary>
		private void OnSheetsCheck (object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			int checkedCount = lstWorkSheets.CheckedItems.Count;
			// NOTE: если выделено больше одного, то OK, иначе если нажата галка, то OK.
			if (checkedCount > 1)
			{ btnOK.Enabled = true; }
			else
			{ btnOK.Enabled = (e.NewValue == CheckState.Checked); }
		}

		/// <summary>
		/// Index 0 is stored as '.', and any other index, including -1 when nothing is selected, is
		/// stored as ','.
		/// </summary>
		void SaveSettings ()
		{
			Settings.Default.ExportExcelMaterials = chkExportMaterials.Checked;
			Settings.Default.ExportExcelSeparator = cmbSeparator.SelectedIndex == 0 ? '.' : ',';
			Settings.Default.Save();
		}

		/// <summary>
		/// Only this path saves settings; Cancel or Escape closes the dialog through btnCancel
		/// without saving.
		/// </summary>
		private void OnOK (object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			SaveSettings();
			this.Close();
		}

		//=====================================================
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose (bool disposing)
		{
			// components owns the ToolTip created with it, so disposing the container releases the
			// tooltip too.
			if (disposing)
			{
				if (components != null)
				{ components.Dispose(); }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Требуемый метод для поддержки конструктора - не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (ExportExcelForm));
			this.lstWorkSheets = new System.Windows.Forms.CheckedListBox();
			this.headerLabel1 = new CyteRel.WinApp.Controls.HeaderLabel();
			this.chkExportMaterials = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnUncheckAll = new System.Windows.Forms.Button();
			this.btnCheckAll = new System.Windows.Forms.Button();
			this.lblExcelSeparator = new System.Windows.Forms.Label();
			this.cmbSeparator = new System.Windows.Forms.ComboBox();
			// Layout is suspended while controls are configured and applied once at the end.
			this.SuspendLayout();
			// 
			// lstWorkSheets
			// 
			this.lstWorkSheets.AccessibleDescription = null;
			this.lstWorkSheets.AccessibleName = null;
			// Location, size and text come from the form's localized resources rather than being
			// set in code.
			resources.ApplyResources (this.lstWorkSheets, "lstWorkSheets");
			this.lstWorkSheets.BackgroundImage = null;
			// A single click toggles a sheet's check box, and each toggle raises ItemCheck.
			this.lstWorkSheets.CheckOnClick = true;
			this.lstWorkSheets.Font = null;
			this.lstWorkSheets.FormattingEnabled = true;
			this.lstWorkSheets.Name = "lstWorkSheets";
			this.toolTip.SetToolTip(this.lstWorkSheets, resources.GetString ("lstWorkSheets.ToolTip"));
			// Keeps btnOK's enabled state in step with user checks.
			this.lstWorkSheets.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler (this.OnSheetsCheck);
			// 
			// headerLabel1
			// 
			this.headerLabel1.AccessibleDescription = null;
			this.headerLabel1.AccessibleName = null;
			resources.ApplyResources (this.headerLabel1, "headerLabel1");
			this.headerLabel1.BackgroundImage = null;
			this.headerLabel1.Font = null;
			this.headerLabel1.Name = "headerLabel1";
			this.headerLabel1.TabStop = false;
			this.toolTip.SetToolTip(this.headerLabel1, resources.GetString ("headerLabel1.ToolTip"));
			// 
			// chkExportMaterials
			// 
			this.chkExportMaterials.AccessibleDescription = null;
			this.chkExportMaterials.AccessibleName = null;
			resources.ApplyResources (this.chkExportMaterials, "chkExportMaterials");
			this.chkExportMaterials.BackgroundImage = null;
			this.chkExportMaterials.Font = null;
			this.chkExportMaterials.Name = "chkExportMaterials";
			this.toolTip.SetToolTip(this.chkExportMaterials, resources.GetString ("chkExportMaterials.ToolTip"));
			this.chkExportMaterials.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources (this.btnOK, "btnOK");
			this.btnOK.BackgroundImage = null;
			this.btnOK.Font = null;
			this.btnOK.Name = "btnOK";
			this.toolTip.SetToolTip(this.btnOK, resources.GetString ("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler (this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources (this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			// Clicking Cancel closes the modal dialog with DialogResult.Cancel without running any
			// handler.
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.toolTip.SetToolTip(this.btnCancel, resources.GetString ("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnUncheckAll
			// 
			this.btnUncheckAll.AccessibleDescription = null;
			this.btnUncheckAll.AccessibleName = null;
			resources.ApplyResources (this.btnUncheckAll, "btnUncheckAll");
			this.btnUncheckAll.BackgroundImage = null;
			this.btnUncheckAll.Font = null;
			this.btnUncheckAll.Name = "btnUncheckAll";
			this.toolTip.SetToolTip(this.btnUncheckAll, resources.GetString ("btnUncheckAll.ToolTip"));
			this.btnUncheckAll.UseVisualStyleBackColor = true;
			this.btnUncheckAll.Click += new System.EventHandler (this.OnUncheckAll);
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.AccessibleDescription = null;
			this.btnCheckAll.AccessibleName = null;
			resources.ApplyResources (this.btnCheckAll, "btnCheckAll");
			this.btnCheckAll.BackgroundImage = null;
			this.btnCheckAll.Font = null;
			this.btnCheckAll.Name = "btnCheckAll";
			this.toolTip.SetToolTip(this.btnCheckAll, resources.GetString ("btnCheckAll.ToolTip"));
			this.btnCheckAll.UseVisualStyleBackColor = true;
			this.btnCheckAll.Click += new System.EventHandler (this.OnCheckAll);
			// 
			// lblExcelSeparator
			// 
			this.lblExcelSeparator.AccessibleDescription = null;
			this.lblExcelSeparator.AccessibleName = null;
			resources.ApplyResources (this.lblExcelSeparator, "lblExcelSeparator");
			this.lblExcelSeparator.Font = null;
			this.lblExcelSeparator.Name = "lblExcelSeparator";
			this.toolTip.SetToolTip(this.lblExcelSeparator, resources.GetString ("lblExcelSeparator.ToolTip"));
			// 
			// cmbSeparator
			// 
			this.cmbSeparator.AccessibleDescription = null;
			this.cmbSeparator.AccessibleName = null;
			resources.ApplyResources (this.cmbSeparator, "cmbSeparator");
			this.cmbSeparator.BackgroundImage = null;
			this.cmbSeparator.Font = null;
			this.cmbSeparator.FormattingEnabled = true;
			// Item order must match the index mapping used in the constructor and SaveSettings:
			// first '.', second ','.
			this.cmbSeparator.Items.AddRange (new object[] {
            resources.GetString ("cmbSeparator.Items"),
            resources.GetString ("cmbSeparator.Items1")});
			this.cmbSeparator.Name = "cmbSeparator";
			this.toolTip.SetToolTip(this.cmbSeparator, resources.GetString ("cmbSeparator.ToolTip"));
			// 
			// ExportExcelForm
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources (this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.btnCancel;
			// Add order sets z-order: controls added earlier are drawn above those added later.
			this.Controls.Add (this.cmbSeparator);
			this.Controls.Add (this.lblExcelSeparator);
			this.Controls.Add (this.btnUncheckAll);
			this.Controls.Add (this.btnCheckAll);
			this.Controls.Add (this.btnOK);
			this.Controls.Add (this.btnCancel);
			this.Controls.Add (this.chkExportMaterials);
			this.Controls.Add (this.lstWorkSheets);
			this.Controls.Add (this.headerLabel1);
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportExcelForm";
			this.ShowIcon = false;
			this.toolTip.SetToolTip(this, resources.GetString ("$this.ToolTip"));
			// ResumeLayout(false) skips an immediate layout pass, and PerformLayout then lays
			// everything out once.
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
