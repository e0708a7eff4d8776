/*
 * A settings dialog for the KDT output options, backed by
 * CyteRel.Works.Server.Properties.ServerSettings.Default. The constructor copies the stored KDT
 * values into the controls, and OnOK writes the folder and checkbox values back and saves them.
 * The two template browse handlers save their setting at once, outside the OK/Cancel flow. The
 * OnLabels and OnCreateFolder CheckedChanged handlers chain together: printing labels forces
 * folder creation, and turning folder creation off forces the file-as-folder option. Text
 * validation results go to the base form through OnInputError.
 */
using System;
using System.Drawing;
using CyteRel.Works.Manager.Properties;
using System.Windows.Forms;
using System.Text;

namespace CyteRel.Works.Manager
{
	public class KDT_CAMConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
	{
        public KDT_CAMConfigurationForm()
		{
			InitializeComponent();
			// InitializeComponent has already wired the CheckedChanged handlers, so these
			// assignments can run OnLabels and OnCreateFolder while loading. They run only when a
			// value differs from the designer default.
			chkTaskName.Checked =CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskName;
			chkMaterialName.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddMaterialName;
			chkTaskDay.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskDay;
			chkTaskMonth.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskMonth;
			chkTaskYear.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskYear;
			edtProgramFolder.Text = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTTaskFolder;
			edtLabelTemplate.Text = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTLabelTemplate;
			edtScrapTemplate.Text = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTScrapTemplate;
			chkPrintScrapLabels.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTPrintScrapLabels;
			chkPrintDetailLabels.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTPrintDetailLabels;
			chkFileAsFolder.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTFileAsFolder;
			chkCreateFolder.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTCreateFolder;
		}
		/// <summary>
		/// Reads and writes the text box directly, so setting it raises TextChanged and runs
		/// OnTextChanged validation.
		/// </summary>
		public string ProgramFolder
		{
			get { return edtProgramFolder.Text; }
			set { edtProgramFolder.Text = value; }
		}

		#region Event Handlers

		 /// <summary>
		 /// The dialog opens at the current folder. Cancelling leaves ProgramFolder unchanged.
		 /// </summary>
		 void BrowseFolder(object sender, System.EventArgs e)
		{
			var dialog = new FolderBrowserDialog();
			dialog.ShowNewFolderButton = true;
			dialog.SelectedPath = ProgramFolder;
			if (dialog.ShowDialog()==DialogResult.OK)
				ProgramFolder= dialog.SelectedPath;
		}

        /// <summary>
        /// A null or empty name returns with nothing changed. Otherwise the scrap template is
        /// stored and saved at once, so it persists even if the form is later cancelled. The text
        /// box is then refreshed from the stored value.
        /// </summary>
        void BrowseScrap(object sender, System.EventArgs e)
		{
            CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
			string fileName = label.OpenXml(CyteRel.Works.Server.Properties.ServerSettings.Default.KDTScrapTemplate, true);
			if (string.IsNullOrEmpty(fileName))
				return;

			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTScrapTemplate = fileName;
			CyteRel.Works.Server.Properties.ServerSettings.Default.Save();
			edtScrapTemplate.Text = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTScrapTemplate;
		}

        /// <summary>
        /// Same flow as BrowseScrap, applied to the detail label template setting.
        /// </summary>
        void BrowseTemplate(object sender, System.EventArgs e)
        {
            CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
            string fileName = label.OpenXml(CyteRel.Works.Server.Properties.ServerSettings.Default.KDTLabelTemplate, true);
            if (string.IsNullOrEmpty(fileName))
                return;

            CyteRel.Works.Server.Properties.ServerSettings.Default.KDTLabelTemplate = fileName;
            CyteRel.Works.Server.Properties.ServerSettings.Default.Save();
            edtLabelTemplate.Text = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTLabelTemplate;
        }

		/// <summary>
		/// An empty error string means the input passed. In InitializeComponent only
		/// edtProgramFolder is wired to this handler.
		/// </summary>
		void OnTextChanged(object sender, System.EventArgs e)
		{
			string error = String.Empty;
			if (sender == edtProgramFolder)
			{
				// The program folder only has to be non-empty. Its characters are not checked.
				if (string.IsNullOrEmpty(edtProgramFolder.Text))
					error = Strings.EmptyFieldError;
			}
			else if (sender is TextBox)
			{
				var edt = sender as TextBox;
				if (string.IsNullOrEmpty((sender as TextBox).Text))
					error = Strings.EmptyFieldError;

				// Any character other than a digit, comma or period sets ParseNumberError and
				// overrides EmptyFieldError. For example, "1,5" passes and "1a" fails. Empty text
				// skips the loop and keeps EmptyFieldError.
				foreach(char ch in edt.Text )
				{
					if ((ch != ',') && (ch != '.'))
						if ((ch < '0') || (ch > '9'))
							error = Strings.ParseNumberError;
				}
			}
			else if (sender is drarebex.ui.UnNamedValueEditor)
			{
				var edt = (sender as drarebex.ui.UnNamedValueEditor);
				// Disabled editors are not checked, so error stays empty for them.
				if (edt.Enabled)
					edt.Check(ref error);
			}
			base.OnInputError(sender, error);
		}
		void OnOK(object sender, System.EventArgs e)
		{
			// Template paths are not written here because the browse handlers have already saved
			// them. Cancel has no handler, so folder and checkbox edits are dropped when the form
			// is cancelled.
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTTaskFolder = edtProgramFolder.Text;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskName = chkTaskName.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddMaterialName = chkMaterialName.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskDay = chkTaskDay.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskMonth = chkTaskMonth.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTAddTaskYear = chkTaskYear.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTPrintScrapLabels = chkPrintScrapLabels.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTPrintDetailLabels = chkPrintDetailLabels.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTFileAsFolder = chkFileAsFolder.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.KDTCreateFolder = chkCreateFolder.Checked;
			CyteRel.Works.Server.Properties.ServerSettings.Default.Save();
		}

		/// <summary>
		/// When either label option is on, folder creation is forced on and locked. When both are
		/// off, the checkbox is unlocked and restored from the stored KDTCreateFolder, not from its
		/// value before being forced.
		/// </summary>
		void OnLabels(object sender, EventArgs e)
		{
			if (chkPrintDetailLabels.Checked || chkPrintScrapLabels.Checked)
			{
				// Changing Checked here raises OnCreateFolder, which unlocks chkFileAsFolder and
				// restores its stored value.
				chkCreateFolder.Checked = true;
				chkCreateFolder.Enabled = false;
			}
			else
			{
				chkCreateFolder.Enabled = true;
				chkCreateFolder.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTCreateFolder;
			}
		}

		/// <summary>
		/// When folder creation is off, file-as-folder is forced on and locked. Turning it back on
		/// unlocks file-as-folder and restores its stored KDTFileAsFolder value.
		/// </summary>
		void OnCreateFolder(object sender, EventArgs e)
		{
			if (!chkCreateFolder.Checked)
			{
				chkFileAsFolder.Checked = true;
				chkFileAsFolder.Enabled = false;
			}
			else
			{
				chkFileAsFolder.Enabled = true;
				chkFileAsFolder.Checked = CyteRel.Works.Server.Properties.ServerSettings.Default.KDTFileAsFolder;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// Holds the ToolTip created in InitializeComponent. Dispose releases it.
        /// </summary>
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
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label txtLabel;
        private System.Windows.Forms.TextBox edtLabelTemplate;
        private System.Windows.Forms.Button btnTemplate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtScrapTemplate;
        private System.Windows.Forms.Button btnScrap;
        private System.Windows.Forms.CheckBox chkPrintScrapLabels;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkPrintDetailLabels;
        private System.Windows.Forms.CheckBox chkFileAsFolder;
        private System.Windows.Forms.CheckBox chkCreateFolder;
		
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KDT_CAMConfigurationForm));
			this.txtFolder = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.edtProgramFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.grpAddToFileName = new System.Windows.Forms.GroupBox();
			this.chkFileAsFolder = new System.Windows.Forms.CheckBox();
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
			this.chkPrintDetailLabels = new System.Windows.Forms.CheckBox();
			this.chkCreateFolder = new System.Windows.Forms.CheckBox();
			this.grpAddToFileName.SuspendLayout();
			this.groupBox1.SuspendLayout();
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
			this.grpAddToFileName.Controls.Add(this.chkFileAsFolder);
			this.grpAddToFileName.Controls.Add(this.chkTaskYear);
			this.grpAddToFileName.Controls.Add(this.chkTaskMonth);
			this.grpAddToFileName.Controls.Add(this.chkTaskDay);
			this.grpAddToFileName.Controls.Add(this.chkMaterialName);
			this.grpAddToFileName.Controls.Add(this.chkTaskName);
			this.grpAddToFileName.Name = "grpAddToFileName";
			this.grpAddToFileName.TabStop = false;
			this.toolTip.SetToolTip(this.grpAddToFileName, resources.GetString("grpAddToFileName.ToolTip"));
			// 
			// chkFileAsFolder
			// 
			resources.ApplyResources(this.chkFileAsFolder, "chkFileAsFolder");
			this.chkFileAsFolder.Name = "chkFileAsFolder";
			this.toolTip.SetToolTip(this.chkFileAsFolder, resources.GetString("chkFileAsFolder.ToolTip"));
			this.chkFileAsFolder.UseVisualStyleBackColor = true;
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
			this.chkPrintScrapLabels.CheckedChanged += new System.EventHandler(this.OnLabels);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.chkPrintDetailLabels);
			this.groupBox1.Controls.Add(this.chkPrintScrapLabels);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// chkPrintDetailLabels
			// 
			resources.ApplyResources(this.chkPrintDetailLabels, "chkPrintDetailLabels");
			this.chkPrintDetailLabels.Name = "chkPrintDetailLabels";
			this.toolTip.SetToolTip(this.chkPrintDetailLabels, resources.GetString("chkPrintDetailLabels.ToolTip"));
			this.chkPrintDetailLabels.UseVisualStyleBackColor = true;
			this.chkPrintDetailLabels.CheckedChanged += new System.EventHandler(this.OnLabels);
			// 
			// chkCreateFolder
			// 
			resources.ApplyResources(this.chkCreateFolder, "chkCreateFolder");
			this.chkCreateFolder.Name = "chkCreateFolder";
			this.toolTip.SetToolTip(this.chkCreateFolder, resources.GetString("chkCreateFolder.ToolTip"));
			this.chkCreateFolder.UseVisualStyleBackColor = true;
			this.chkCreateFolder.CheckedChanged += new System.EventHandler(this.OnCreateFolder);
			// 
			// KDT_CAMConfigurationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.chkCreateFolder);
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
			this.Name = "KDT_CAMConfigurationForm";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.grpAddToFileName.ResumeLayout(false);
			this.grpAddToFileName.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
