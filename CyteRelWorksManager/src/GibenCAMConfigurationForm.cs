/*
 * Shows a settings dialog for the file names of generated programs. The constructor copies saved
 * flags, name sizes and trim sides from ServerSettings.Default into the controls, then calls the
 * enable and trim handlers so that dependent controls and icons match the loaded values. While the
 * dialog is open, the name checkboxes enable or disable their size controls, and the trim
 * checkboxes swap their image and tooltip. Folder text is checked on every edit and the result
 * goes to OnInputError. OnOK writes the controls back and saves, while the folder travels only
 * through ProgramFolder.
 */
#region

using System;
using System.Windows.Forms;

using drarebex.ui;
using CyteRel.Works.Manager.Properties;
using CyteRel.WinApp;

// ReSharper disable LocalizableElement

#endregion

namespace CyteRel.Works.Manager;

public class GibenCAMConfigurationForm : ErrorHandlingForm
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Label txtFolder;

	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.TextBox edtProgramFolder;
	private System.Windows.Forms.Button btnBrowse;

	private System.Windows.Forms.GroupBox grpAddToFileName;
	private System.Windows.Forms.CheckBox chkTaskYear;
	private System.Windows.Forms.CheckBox chkTaskMonth;
	private System.Windows.Forms.CheckBox chkTaskDay;
	private System.Windows.Forms.CheckBox chkMaterialName;
	private System.Windows.Forms.CheckBox chkTaskName;

	/// <summary>
	/// Checked shows the TrimHead image and TrimHeadPart tooltip, and unchecked shows the TrimTail
	/// ones; OnOK stores this state as a bool.
	/// </summary>
	private System.Windows.Forms.CheckBox chkMaterialLettersTrim;
	private System.Windows.Forms.CheckBox chkTaskLettersTrim;

	private System.Windows.Forms.Label lblMaterialLetters;
	private System.Windows.Forms.NumericUpDown UDmaterialSize;
	private System.Windows.Forms.Label lblTaskLetters;
	private System.Windows.Forms.NumericUpDown UDtaskSize;
	private System.Windows.Forms.Label lblMaterialNotMore;

	private System.Windows.Forms.Label lblTaskNotMore;
	private System.Windows.Forms.ToolTip toolTip;

	/// <summary>
	/// The handlers are wired inside InitializeComponent, so setting Checked raises CheckedChanged
	/// only when the loaded value differs from the designer value. The explicit calls keep enable
	/// state and trim images in step even when no event fires, for example a task trim box loaded
	/// as false would keep its designer TrimHead image without them.
	/// </summary>
	public GibenCAMConfigurationForm()
	{
		InitializeComponent();
		chkTaskName.Checked = Server.Properties.ServerSettings.Default.GibenAddTaskName;
		chkMaterialName.Checked = Server.Properties.ServerSettings.Default.GibenAddMaterialName;
		chkTaskDay.Checked = Server.Properties.ServerSettings.Default.GibenAddTaskDay;
		chkTaskMonth.Checked = Server.Properties.ServerSettings.Default.GibenAddTaskMonth;
		chkTaskYear.Checked = Server.Properties.ServerSettings.Default.GibenAddTaskYear;

		// NumericUpDown.Value throws ArgumentOutOfRangeException if the stored int lies outside
		// the Minimum and Maximum applied from resources.
		UDtaskSize.Value = Server.Properties.ServerSettings.Default.GibenTaskNameSize;
		UDmaterialSize.Value = Server.Properties.ServerSettings.Default.GibenMaterialNameSize;

		OnTaskNameChkChanged(null, EventArgs.Empty);
		chkMaterialNameCheckedChanged(null, EventArgs.Empty);

		chkMaterialLettersTrim.Checked = Server.Properties.ServerSettings.Default.GibenMaterialLettersTrim;
		chkTaskLettersTrim.Checked = Server.Properties.ServerSettings.Default.GibenTaskLettersTrim;
		OnTrimChanged(chkTaskLettersTrim, EventArgs.Empty);
		OnTrimChanged(chkMaterialLettersTrim, EventArgs.Empty);
	}

	public string ProgramFolder 
	{
		get { return edtProgramFolder.Text; }
		set { edtProgramFolder.Text = value; }
	}

	/// <summary>
	/// The dialog opens at the current folder, and Cancel leaves the text unchanged; setting
	/// ProgramFolder raises TextChanged and so revalidates.
	/// </summary>
	private void BrowseFolder(object sender, EventArgs e)
	{
		FolderBrowserDialog f = new FolderBrowserDialog();
		f.ShowNewFolderButton = true;
		f.SelectedPath = ProgramFolder;
		if (f.ShowDialog() == DialogResult.OK) {
			ProgramFolder = f.SelectedPath;
		}
	}

	/// <summary>
	/// Builds an error string that stays empty when the input is valid and always reports it, even
	/// when empty, so an earlier error can be cleared.
	/// </summary>
	private void OnTextChanged(object sender, EventArgs e)
	{
		string error = string.Empty;
		if (sender == edtProgramFolder) {
			if (string.IsNullOrEmpty(edtProgramFolder.Text)) {
				error = Strings.EmptyFieldError;
			}
		}
		else if (sender is TextBox) {
			TextBox Control = sender as TextBox;

			if (string.IsNullOrEmpty((sender as TextBox).Text)) {
				error = Strings.EmptyFieldError;
			}

			// Check if text is a number
			System.CharEnumerator charEnumerator;
			charEnumerator = Control.Text.GetEnumerator();
			while(charEnumerator.MoveNext()) {
				if(charEnumerator.Current != ',' &&	charEnumerator.Current != '.') {
					if(charEnumerator.Current < '0' || charEnumerator.Current > '9') {
						error = Strings.ParseNumberError;
					}
				}
			}
		}
		else if (sender is UnNamedValueEditor) {
			UnNamedValueEditor Editor = (UnNamedValueEditor)sender;
			
			// A disabled editor is not checked, so it reports an empty error.
			if (Editor.Enabled) {
				Editor.Check(ref error);
			}
		}
		OnInputError(sender, error);
	}

	/// <summary>
	/// The file-name checkboxes, name sizes and trim sides are written here before Save. The folder
	/// is left to the caller through ProgramFolder.
	/// </summary>
	private void OnOK(object sender, EventArgs e)
	{
		Server.Properties.ServerSettings.Default.GibenAddTaskName = chkTaskName.Checked;
		Server.Properties.ServerSettings.Default.GibenAddMaterialName = chkMaterialName.Checked;
		Server.Properties.ServerSettings.Default.GibenAddTaskDay = chkTaskDay.Checked;
		Server.Properties.ServerSettings.Default.GibenAddTaskMonth = chkTaskMonth.Checked;
		Server.Properties.ServerSettings.Default.GibenAddTaskYear = chkTaskYear.Checked;
		// The cast to int drops any fractional part of the decimal Value.
		Server.Properties.ServerSettings.Default.GibenTaskNameSize = (int)UDtaskSize.Value;
		Server.Properties.ServerSettings.Default.GibenMaterialNameSize = (int)UDmaterialSize.Value;
		Server.Properties.ServerSettings.Default.GibenMaterialLettersTrim = chkMaterialLettersTrim.Checked;
		Server.Properties.ServerSettings.Default.GibenTaskLettersTrim = chkTaskLettersTrim.Checked;
		
		Server.Properties.ServerSettings.Default.Save();
	}
	
	/// <summary>
	/// The size box, its labels and the trim box follow the task-name checkbox;
	/// chkMaterialNameCheckedChanged does the same for the material controls.
	/// </summary>
	private void OnTaskNameChkChanged(object sender, EventArgs e)
	{
		bool IsChecked = chkTaskName.Checked;
		lblTaskNotMore.Enabled = IsChecked;
		UDtaskSize.Enabled = IsChecked;
		lblTaskLetters.Enabled = IsChecked;
		chkTaskLettersTrim.Enabled = IsChecked;
	}
	
	private void chkMaterialNameCheckedChanged(object sender, EventArgs e)
	{
		bool IsChecked = chkMaterialName.Checked;
		lblMaterialNotMore.Enabled = IsChecked;
		UDmaterialSize.Enabled = IsChecked;
		lblMaterialLetters.Enabled = IsChecked;
		chkMaterialLettersTrim.Enabled = IsChecked;
	}

	/// <summary>
	/// Shared by both trim checkboxes; a sender that is not a CheckBox, such as null, changes
	/// nothing.
	/// </summary>
	private void OnTrimChanged(object sender, EventArgs e)
	{
		CheckBox Control = sender as CheckBox;
		if (Control == null)
		{
			return;
		}
		
		if (Control.Checked)
		{
			Control.Image = Resources.TrimHead;
			toolTip.SetToolTip(Control, Strings.TrimHeadPart); 
		}
		else
		{
			Control.Image = Resources.TrimTail;
			toolTip.SetToolTip(Control, Strings.TrimTailPart);
		}
	}
	
	/// <summary>
	/// components owns the ToolTip, so disposing it frees the tooltip as well.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Texts and layout come from the form's resources. btnOK and btnCancel carry a DialogResult,
	/// so a click closes the dialog, and OnOK runs from the Click event before it closes.
	/// </summary>
	private void InitializeComponent()
	{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GibenCAMConfigurationForm));
			this.txtFolder = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.edtProgramFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.grpAddToFileName = new System.Windows.Forms.GroupBox();
			this.lblMaterialNotMore = new System.Windows.Forms.Label();
			this.lblTaskNotMore = new System.Windows.Forms.Label();
			this.chkMaterialLettersTrim = new System.Windows.Forms.CheckBox();
			this.chkTaskLettersTrim = new System.Windows.Forms.CheckBox();
			this.lblMaterialLetters = new System.Windows.Forms.Label();
			this.UDmaterialSize = new System.Windows.Forms.NumericUpDown();
			this.lblTaskLetters = new System.Windows.Forms.Label();
			this.UDtaskSize = new System.Windows.Forms.NumericUpDown();
			this.chkTaskYear = new System.Windows.Forms.CheckBox();
			this.chkTaskMonth = new System.Windows.Forms.CheckBox();
			this.chkTaskDay = new System.Windows.Forms.CheckBox();
			this.chkMaterialName = new System.Windows.Forms.CheckBox();
			this.chkTaskName = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.grpAddToFileName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UDmaterialSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UDtaskSize)).BeginInit();
			this.SuspendLayout();
			// 
			// txtFolder
			// 
			resources.ApplyResources(this.txtFolder, "txtFolder");
			this.txtFolder.Name = "txtFolder";
			this.toolTip.SetToolTip(this.txtFolder, resources.GetString("txtFolder.ToolTip"));
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// edtProgramFolder
			// 
			resources.ApplyResources(this.edtProgramFolder, "edtProgramFolder");
			this.edtProgramFolder.Name = "edtProgramFolder";
			this.toolTip.SetToolTip(this.edtProgramFolder, resources.GetString("edtProgramFolder.ToolTip"));
			this.edtProgramFolder.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.toolTip.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BrowseFolder);
			// 
			// grpAddToFileName
			// 
			resources.ApplyResources(this.grpAddToFileName, "grpAddToFileName");
			this.grpAddToFileName.Controls.Add(this.lblMaterialNotMore);
			this.grpAddToFileName.Controls.Add(this.lblTaskNotMore);
			this.grpAddToFileName.Controls.Add(this.chkMaterialLettersTrim);
			this.grpAddToFileName.Controls.Add(this.chkTaskLettersTrim);
			this.grpAddToFileName.Controls.Add(this.lblMaterialLetters);
			this.grpAddToFileName.Controls.Add(this.UDmaterialSize);
			this.grpAddToFileName.Controls.Add(this.lblTaskLetters);
			this.grpAddToFileName.Controls.Add(this.UDtaskSize);
			this.grpAddToFileName.Controls.Add(this.chkTaskYear);
			this.grpAddToFileName.Controls.Add(this.chkTaskMonth);
			this.grpAddToFileName.Controls.Add(this.chkTaskDay);
			this.grpAddToFileName.Controls.Add(this.chkMaterialName);
			this.grpAddToFileName.Controls.Add(this.chkTaskName);
			this.grpAddToFileName.Name = "grpAddToFileName";
			this.grpAddToFileName.TabStop = false;
			this.toolTip.SetToolTip(this.grpAddToFileName, resources.GetString("grpAddToFileName.ToolTip"));
			// 
			// lblMaterialNotMore
			// 
			resources.ApplyResources(this.lblMaterialNotMore, "lblMaterialNotMore");
			this.lblMaterialNotMore.Name = "lblMaterialNotMore";
			this.toolTip.SetToolTip(this.lblMaterialNotMore, resources.GetString("lblMaterialNotMore.ToolTip"));
			// 
			// lblTaskNotMore
			// 
			resources.ApplyResources(this.lblTaskNotMore, "lblTaskNotMore");
			this.lblTaskNotMore.Name = "lblTaskNotMore";
			this.toolTip.SetToolTip(this.lblTaskNotMore, resources.GetString("lblTaskNotMore.ToolTip"));
			// 
			// chkMaterialLettersTrim
			// 
			resources.ApplyResources(this.chkMaterialLettersTrim, "chkMaterialLettersTrim");
			this.chkMaterialLettersTrim.Image = global::CyteRel.Works.Manager.Properties.Resources.TrimTail;
			this.chkMaterialLettersTrim.Name = "chkMaterialLettersTrim";
			this.toolTip.SetToolTip(this.chkMaterialLettersTrim, resources.GetString("chkMaterialLettersTrim.ToolTip"));
			this.chkMaterialLettersTrim.UseVisualStyleBackColor = true;
			this.chkMaterialLettersTrim.CheckedChanged += new System.EventHandler(this.OnTrimChanged);
			// 
			// chkTaskLettersTrim
			// 
			resources.ApplyResources(this.chkTaskLettersTrim, "chkTaskLettersTrim");
			this.chkTaskLettersTrim.Image = global::CyteRel.Works.Manager.Properties.Resources.TrimHead;
			this.chkTaskLettersTrim.Name = "chkTaskLettersTrim";
			this.toolTip.SetToolTip(this.chkTaskLettersTrim, resources.GetString("chkTaskLettersTrim.ToolTip"));
			this.chkTaskLettersTrim.UseVisualStyleBackColor = true;
			this.chkTaskLettersTrim.CheckedChanged += new System.EventHandler(this.OnTrimChanged);
			// 
			// lblMaterialLetters
			// 
			resources.ApplyResources(this.lblMaterialLetters, "lblMaterialLetters");
			this.lblMaterialLetters.Name = "lblMaterialLetters";
			this.toolTip.SetToolTip(this.lblMaterialLetters, resources.GetString("lblMaterialLetters.ToolTip"));
			// 
			// UDmaterialSize
			// 
			resources.ApplyResources(this.UDmaterialSize, "UDmaterialSize");
			this.UDmaterialSize.Name = "UDmaterialSize";
			this.toolTip.SetToolTip(this.UDmaterialSize, resources.GetString("UDmaterialSize.ToolTip"));
			// 
			// lblTaskLetters
			// 
			resources.ApplyResources(this.lblTaskLetters, "lblTaskLetters");
			this.lblTaskLetters.Name = "lblTaskLetters";
			this.toolTip.SetToolTip(this.lblTaskLetters, resources.GetString("lblTaskLetters.ToolTip"));
			// 
			// UDtaskSize
			// 
			resources.ApplyResources(this.UDtaskSize, "UDtaskSize");
			this.UDtaskSize.Name = "UDtaskSize";
			this.toolTip.SetToolTip(this.UDtaskSize, resources.GetString("UDtaskSize.ToolTip"));
			// 
			// chkTaskYear
			// 
			resources.ApplyResources(this.chkTaskYear, "chkTaskYear");
			this.chkTaskYear.Name = "chkTaskYear";
			this.toolTip.SetToolTip(this.chkTaskYear, resources.GetString("chkTaskYear.ToolTip"));
			this.chkTaskYear.UseVisualStyleBackColor = true;
			// 
			// chkTaskMonth
			// 
			resources.ApplyResources(this.chkTaskMonth, "chkTaskMonth");
			this.chkTaskMonth.Name = "chkTaskMonth";
			this.toolTip.SetToolTip(this.chkTaskMonth, resources.GetString("chkTaskMonth.ToolTip"));
			this.chkTaskMonth.UseVisualStyleBackColor = true;
			// 
			// chkTaskDay
			// 
			resources.ApplyResources(this.chkTaskDay, "chkTaskDay");
			this.chkTaskDay.Name = "chkTaskDay";
			this.toolTip.SetToolTip(this.chkTaskDay, resources.GetString("chkTaskDay.ToolTip"));
			this.chkTaskDay.UseVisualStyleBackColor = true;
			// 
			// chkMaterialName
			// 
			resources.ApplyResources(this.chkMaterialName, "chkMaterialName");
			this.chkMaterialName.Name = "chkMaterialName";
			this.toolTip.SetToolTip(this.chkMaterialName, resources.GetString("chkMaterialName.ToolTip"));
			this.chkMaterialName.UseVisualStyleBackColor = true;
			this.chkMaterialName.CheckedChanged += new System.EventHandler(this.chkMaterialNameCheckedChanged);
			// 
			// chkTaskName
			// 
			resources.ApplyResources(this.chkTaskName, "chkTaskName");
			this.chkTaskName.Name = "chkTaskName";
			this.toolTip.SetToolTip(this.chkTaskName, resources.GetString("chkTaskName.ToolTip"));
			this.chkTaskName.UseVisualStyleBackColor = true;
			this.chkTaskName.CheckedChanged += new System.EventHandler(this.OnTaskNameChkChanged);
			// 
			// GibenCAMConfigurationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.grpAddToFileName);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.edtProgramFolder);
			this.Controls.Add(this.btnBrowse);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GibenCAMConfigurationForm";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.grpAddToFileName.ResumeLayout(false);
			this.grpAddToFileName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.UDmaterialSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UDtaskSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
	}
	
}
