/*
 * A settings dialog for Nanxing output: the constructor copies values from ServerSettings.Default
 * into the controls, and OnOK copies them back and saves. The two template browse handlers write
 * and save their setting at once, so those changes stay even if the dialog is cancelled. OnOK does
 * not read either template text box, so those values change only through the browse buttons.
 * OnTextChanged turns the content of an edited control into an error string for the base form's
 * OnInputError.
 */
using System;
using System.Windows.Forms;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Summary description for NanxingCAMConfigurationForm.
	/// </summary>
	public class NanxingCAMConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
	{
		/// <summary>
		/// Owns the tool tip created in InitializeComponent, and Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label txtFolder;
		private Button btnOK;
		private Button btnCancel;
		private TextBox edtProgramFolder;
		private Button btnBrowse;
		private GroupBox grpAddToFileName;
		private CheckBox chkTaskYear;
		private CheckBox chkTaskMonth;
		private CheckBox chkTaskDay;
		private CheckBox chkMaterialName;
		private CheckBox chkTaskName;
		private ToolTip toolTip;
		private System.Windows.Forms.Label txtLabel;
		private TextBox edtLabelTemplate;
		private Button btnTemplate;
		private System.Windows.Forms.Label label1;
		private TextBox edtScrapTemplate;
		private Button btnScrap;
		private CheckBox chkPrintScrapLabels;
		private GroupBox groupBox1;
		private CheckBox chkFullPath;
		private TextBox edtPathOnMachine;
		private System.Windows.Forms.Label label2;
		private GroupBox groupBox2;
		private RadioButton rbtUTF16;
		private RadioButton rbtUTF8;

		public NanxingCAMConfigurationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These values can only be loaded after InitializeComponent, because the controls do
			// not exist before it runs.
			chkTaskName.Checked = ServerSettings.Default.NanxingAddTaskName;
			chkMaterialName.Checked = ServerSettings.Default.NanxingAddMaterialName;
			chkTaskDay.Checked = ServerSettings.Default.NanxingAddTaskDay;
			chkTaskMonth.Checked = ServerSettings.Default.NanxingAddTaskMonth;
			chkTaskYear.Checked = ServerSettings.Default.NanxingAddTaskYear;
			edtProgramFolder.Text = ServerSettings.Default.NanxingTaskFolder;
			edtLabelTemplate.Text = ServerSettings.Default.NanxingLabelTemplate;
			edtScrapTemplate.Text = ServerSettings.Default.NanxingScrapTemplate;
			chkPrintScrapLabels.Checked = ServerSettings.Default.NanxingPrintScrapLabels;
			chkFullPath.Checked = ServerSettings.Default.NanxingFullPathToLabels;
			edtPathOnMachine.Text = ServerSettings.Default.NanxingPathOnMachine;
			// Both radio buttons are set from the one flag, so the UTF-16 button is checked
			// exactly when UTF-8 is not.
			rbtUTF8.Checked = ServerSettings.Default.NanxingUTF8;
			rbtUTF16.Checked = !ServerSettings.Default.NanxingUTF8;
		}

        /// <summary>
        /// Reads and writes the text box directly, so setting it raises TextChanged and runs the
        /// folder validation.
        /// </summary>
        public string ProgramFolder 
		{
			get { return edtProgramFolder.Text; }
			set { edtProgramFolder.Text = value; }
		}

        /// <summary>
        /// EventHandler to browse for the folder for NC-programs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseFolder(Object sender, EventArgs e)
		{
			FolderBrowserDialog f = new FolderBrowserDialog();
			f.ShowNewFolderButton = true;
			// The dialog opens at the folder currently typed in the box.
			f.SelectedPath = ProgramFolder;
			
			// On cancel the box keeps its current text.
			if(f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				ProgramFolder = f.SelectedPath;
			}
		}

		private void BrowseScrap(Object sender, EventArgs e)
		{
			CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
			// An empty or null result is taken to mean no file was picked, and nothing changes.
			String file = label.OpenXml(ServerSettings.Default.NanxingScrapTemplate, true);

			if (String.IsNullOrEmpty(file))
				return;

			// The setting is saved here at once, not through OnOK.
			ServerSettings.Default.NanxingScrapTemplate = file;
			ServerSettings.Default.Save();
			edtScrapTemplate.Text = ServerSettings.Default.NanxingScrapTemplate;
		}

		private void BrowseTemplate(Object sender, EventArgs e)
		{
			CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
			String file = label.OpenXml(ServerSettings.Default.NanxingLabelTemplate, true);

			if (String.IsNullOrEmpty(file))
				return;

			ServerSettings.Default.NanxingLabelTemplate = file;
			ServerSettings.Default.Save();
			edtLabelTemplate.Text = ServerSettings.Default.NanxingLabelTemplate;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// An empty string means no error.
			String error = String.Empty;

			// The program folder is only checked for being empty; it is not checked for digits.
			if (sender == edtProgramFolder)
			{
				if (String.IsNullOrEmpty(edtProgramFolder.Text))
					error = Properties.Strings.EmptyFieldError;
			}
			else if (sender is TextBox)
			{
				TextBox text = sender as TextBox;

				if (String.IsNullOrEmpty((sender as TextBox).Text))
					error = Properties.Strings.EmptyFieldError;

				// Every character must be a digit, a comma or a period, so "12,5" passes and "12a"
				// fails. The check does not limit how many separators appear, so "1.2.3" also
				// passes. An empty box skips this loop and keeps EmptyFieldError.
				foreach (char c in text.Text)
				{
					if ((c != ',') && (c != '.') && ((c < '0') || (c > '9')))
						error = Properties.Strings.ParseNumberError;
				}
			}
			else if (sender is drarebex.ui.UnNamedValueEditor)
			{
				drarebex.ui.UnNamedValueEditor editor = (drarebex.ui.UnNamedValueEditor)sender;
				// A disabled editor is not checked, so its error stays empty.
				if (editor.Enabled)
					editor.Check(ref error);
			}

			// The error is passed on even when it is empty.
			base.OnInputError(sender, error);
		}

		/// <summary>
		/// Saves values of the different fields on the form
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			// This runs on the OK button, whose DialogResult then closes the dialog. Cancel skips
			// it, so the values edited on the form are not written.
			ServerSettings.Default.NanxingTaskFolder = edtProgramFolder.Text;
			ServerSettings.Default.NanxingAddTaskName = chkTaskName.Checked;
			ServerSettings.Default.NanxingAddMaterialName = chkMaterialName.Checked;
			ServerSettings.Default.NanxingAddTaskDay = chkTaskDay.Checked;
			ServerSettings.Default.NanxingAddTaskMonth = chkTaskMonth.Checked;
			ServerSettings.Default.NanxingAddTaskYear = chkTaskYear.Checked;
			ServerSettings.Default.NanxingPrintScrapLabels = chkPrintScrapLabels.Checked;
			ServerSettings.Default.NanxingFullPathToLabels = chkFullPath.Checked;
			ServerSettings.Default.NanxingPathOnMachine = edtPathOnMachine.Text;
			// There is no separate UTF-16 setting; it is stored as UTF-8 being false.
			ServerSettings.Default.NanxingUTF8 = rbtUTF8.Checked;
			ServerSettings.Default.Save();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container can be null if disposal happens before InitializeComponent has
				// created it.
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NanxingCAMConfigurationForm));
			this.txtFolder = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.edtProgramFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.grpAddToFileName = new System.Windows.Forms.GroupBox();
			this.chkTaskYear = new System.Windows.Forms.CheckBox();
			this.chkTaskMonth = new System.Windows.Forms.CheckBox();
			this.chkTaskDay = new System.Windows.Forms.CheckBox();
			this.chkMaterialName = new System.Windows.Forms.CheckBox();
			this.chkTaskName = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.txtLabel = new System.Windows.Forms.Label();
			this.edtLabelTemplate = new System.Windows.Forms.TextBox();
			this.btnTemplate = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.edtScrapTemplate = new System.Windows.Forms.TextBox();
			this.btnScrap = new System.Windows.Forms.Button();
			this.chkPrintScrapLabels = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkFullPath = new System.Windows.Forms.CheckBox();
			this.edtPathOnMachine = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbtUTF16 = new System.Windows.Forms.RadioButton();
			this.rbtUTF8 = new System.Windows.Forms.RadioButton();
			this.grpAddToFileName.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			this.grpAddToFileName.Controls.Add(this.chkTaskYear);
			this.grpAddToFileName.Controls.Add(this.chkTaskMonth);
			this.grpAddToFileName.Controls.Add(this.chkTaskDay);
			this.grpAddToFileName.Controls.Add(this.chkMaterialName);
			this.grpAddToFileName.Controls.Add(this.chkTaskName);
			this.grpAddToFileName.Name = "grpAddToFileName";
			this.grpAddToFileName.TabStop = false;
			this.toolTip.SetToolTip(this.grpAddToFileName, resources.GetString("grpAddToFileName.ToolTip"));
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
			// 
			// chkTaskName
			// 
			resources.ApplyResources(this.chkTaskName, "chkTaskName");
			this.chkTaskName.Name = "chkTaskName";
			this.toolTip.SetToolTip(this.chkTaskName, resources.GetString("chkTaskName.ToolTip"));
			this.chkTaskName.UseVisualStyleBackColor = true;
			// 
			// txtLabel
			// 
			resources.ApplyResources(this.txtLabel, "txtLabel");
			this.txtLabel.Name = "txtLabel";
			this.toolTip.SetToolTip(this.txtLabel, resources.GetString("txtLabel.ToolTip"));
			// 
			// edtLabelTemplate
			// 
			resources.ApplyResources(this.edtLabelTemplate, "edtLabelTemplate");
			this.edtLabelTemplate.Name = "edtLabelTemplate";
			this.toolTip.SetToolTip(this.edtLabelTemplate, resources.GetString("edtLabelTemplate.ToolTip"));
			// 
			// btnTemplate
			// 
			resources.ApplyResources(this.btnTemplate, "btnTemplate");
			this.btnTemplate.Name = "btnTemplate";
			this.toolTip.SetToolTip(this.btnTemplate, resources.GetString("btnTemplate.ToolTip"));
			this.btnTemplate.UseVisualStyleBackColor = true;
			this.btnTemplate.Click += new System.EventHandler(this.BrowseTemplate);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// edtScrapTemplate
			// 
			resources.ApplyResources(this.edtScrapTemplate, "edtScrapTemplate");
			this.edtScrapTemplate.Name = "edtScrapTemplate";
			this.toolTip.SetToolTip(this.edtScrapTemplate, resources.GetString("edtScrapTemplate.ToolTip"));
			// 
			// btnScrap
			// 
			resources.ApplyResources(this.btnScrap, "btnScrap");
			this.btnScrap.Name = "btnScrap";
			this.toolTip.SetToolTip(this.btnScrap, resources.GetString("btnScrap.ToolTip"));
			this.btnScrap.UseVisualStyleBackColor = true;
			this.btnScrap.Click += new System.EventHandler(this.BrowseScrap);
			// 
			// chkPrintScrapLabels
			// 
			resources.ApplyResources(this.chkPrintScrapLabels, "chkPrintScrapLabels");
			this.chkPrintScrapLabels.Name = "chkPrintScrapLabels";
			this.toolTip.SetToolTip(this.chkPrintScrapLabels, resources.GetString("chkPrintScrapLabels.ToolTip"));
			this.chkPrintScrapLabels.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkPrintScrapLabels);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// chkFullPath
			// 
			resources.ApplyResources(this.chkFullPath, "chkFullPath");
			this.chkFullPath.Name = "chkFullPath";
			this.toolTip.SetToolTip(this.chkFullPath, resources.GetString("chkFullPath.ToolTip"));
			this.chkFullPath.UseVisualStyleBackColor = true;
			// 
			// edtPathOnMachine
			// 
			resources.ApplyResources(this.edtPathOnMachine, "edtPathOnMachine");
			this.edtPathOnMachine.Name = "edtPathOnMachine";
			this.toolTip.SetToolTip(this.edtPathOnMachine, resources.GetString("edtPathOnMachine.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.rbtUTF16);
			this.groupBox2.Controls.Add(this.rbtUTF8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.toolTip.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
			// 
			// rbtUTF16
			// 
			resources.ApplyResources(this.rbtUTF16, "rbtUTF16");
			this.rbtUTF16.Name = "rbtUTF16";
			this.rbtUTF16.TabStop = true;
			this.toolTip.SetToolTip(this.rbtUTF16, resources.GetString("rbtUTF16.ToolTip"));
			this.rbtUTF16.UseVisualStyleBackColor = true;
			// 
			// rbtUTF8
			// 
			resources.ApplyResources(this.rbtUTF8, "rbtUTF8");
			this.rbtUTF8.Name = "rbtUTF8";
			this.rbtUTF8.TabStop = true;
			this.toolTip.SetToolTip(this.rbtUTF8, resources.GetString("rbtUTF8.ToolTip"));
			this.rbtUTF8.UseVisualStyleBackColor = true;
			// 
			// NanxingCAMConfigurationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.edtPathOnMachine);
			this.Controls.Add(this.chkFullPath);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.edtScrapTemplate);
			this.Controls.Add(this.btnScrap);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.edtLabelTemplate);
			this.Controls.Add(this.btnTemplate);
			this.Controls.Add(this.grpAddToFileName);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.edtProgramFolder);
			this.Controls.Add(this.btnBrowse);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NanxingCAMConfigurationForm";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.grpAddToFileName.ResumeLayout(false);
			this.grpAddToFileName.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
