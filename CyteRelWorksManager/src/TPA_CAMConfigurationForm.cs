/*
 * A modal dialog for the TPA CAM output options: the constructor loads them from
 * ServerSettings.Default into its controls, and clicking OK writes every control back and saves.
 * Cancel writes nothing back, but a label template picked through the template browse button is
 * saved at once, so it stays even if the dialog is then cancelled. Edits to the program folder box
 * are checked, and the result is reported through the base form's OnInputError.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.WinApp;
using CyteRel.Works.Server.Properties;
using Strings = CyteRel.Works.Manager.Properties.Strings;
using CyteRel.Works.Manager.Properties;

namespace CyteRel.Works.Manager
{
    public class TPA_CAMConfigurationForm : ErrorHandlingForm
    {
        #region Constructors

        public TPA_CAMConfigurationForm()
        {
            // Must run first, because the controls are created here; setting the folder text
            // afterwards already fires OnTextChanged, so an empty stored folder is flagged as soon
            // as the form opens.
            this.InitializeComponent();

            this.chkTaskName.Checked = ServerSettings.Default.TPAAddTaskName;
            this.chkMaterialName.Checked = ServerSettings.Default.TPAAddMaterialName;
            this.chkTaskDay.Checked = ServerSettings.Default.TPAAddTaskDay;
            this.chkTaskMonth.Checked = ServerSettings.Default.TPAAddTaskMonth;
            this.chkTaskYear.Checked = ServerSettings.Default.TPAAddTaskYear;
            this.edtProgramFolder.Text = ServerSettings.Default.TPATaskFolder;
            this.edtLabelTemplate.Text = ServerSettings.Default.TPALabelTemplate;
            this.chkDrilling.Checked = ServerSettings.Default.TPADrilling;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Setting this changes the text box, which fires TextChanged and revalidates the folder.
        /// </summary>
        public string ProgramFolder
        {
            get { return this.edtProgramFolder.Text; }
            set { this.edtProgramFolder.Text = value; }
        }

        #endregion

        #region Operations

        private void BrowseFolder(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.ShowNewFolderButton = true;
            // The dialog opens at the current folder; if it is cancelled, the field keeps its old
            // value.
            folder.SelectedPath = this.ProgramFolder;
            if (folder.ShowDialog() == DialogResult.OK)
                this.ProgramFolder = folder.SelectedPath;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // An empty string means no error; it is always passed on, so a valid entry clears an
            // earlier error.
            string error = string.Empty;

            if (sender == this.edtProgramFolder)
            {
                if (string.IsNullOrEmpty(this.edtProgramFolder.Text))
                    error = Strings.EmptyFieldError;
            }
            else if (sender is TextBox)
            {
                TextBox edt = sender as TextBox;
                if (string.IsNullOrEmpty(((TextBox)sender).Text))
                    error = Strings.EmptyFieldError;

                // Each character must be a digit, comma or period: "12,5" passes, while "1a" gives
                // ParseNumberError. Empty text has no characters, so the empty-field error set
                // above stays.
                CharEnumerator chars = edt.Text.GetEnumerator();
                while (chars.MoveNext())
                    if (chars.Current != ',' && chars.Current != '.')
                        if ((chars.Current < '0') || (chars.Current > '9'))
                            error = Strings.ParseNumberError;
            }
            else if (sender is UnNamedValueEditor)
            {
                UnNamedValueEditor editor = (UnNamedValueEditor)sender;
                // A disabled editor is not checked, so it reports no error.
                if (editor.Enabled)
                    editor.Check(ref error);
            }

            base.OnInputError(sender, error);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Runs on the OK click, before the dialog closes with DialogResult.OK; Save persists
            // all eight values together.
            ServerSettings.Default.TPATaskFolder = this.edtProgramFolder.Text;
            ServerSettings.Default.TPAAddTaskName = this.chkTaskName.Checked;
            ServerSettings.Default.TPAAddMaterialName = this.chkMaterialName.Checked;
            ServerSettings.Default.TPAAddTaskDay = this.chkTaskDay.Checked;
            ServerSettings.Default.TPAAddTaskMonth = this.chkTaskMonth.Checked;
            ServerSettings.Default.TPAAddTaskYear = this.chkTaskYear.Checked;
            ServerSettings.Default.TPALabelTemplate = this.edtLabelTemplate.Text;
            ServerSettings.Default.TPADrilling = this.chkDrilling.Checked;
            ServerSettings.Default.Save();
        }

        #endregion

        private void BrowseTemplate(object sender, EventArgs e)
        {
            // OpenXml starts from the stored template; a null or empty result means nothing was
            // chosen, and nothing changes.
            string filename = new CyteRel.WinApp.Label.Label().OpenXml(ServerSettings.Default.TPALabelTemplate, true);
            if (string.IsNullOrEmpty(filename))
                return;

            ServerSettings.Default.TPALabelTemplate = filename;
            ServerSettings.Default.Save();

            // The text box is refreshed from the stored setting, so it shows exactly what was
            // saved.
            this.edtLabelTemplate.Text = ServerSettings.Default.TPALabelTemplate;
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing)
                if (components != null)
                    this.components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets control layout and text from the form's resources and wires the OK, browse and
        /// folder-change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TPA_CAMConfigurationForm));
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
            this.edtLabelTemplate = new System.Windows.Forms.TextBox();
            this.txtLabel = new System.Windows.Forms.Label();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.chkDrilling = new System.Windows.Forms.CheckBox();
            this.grpAddToFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFolder
            // 
            resources.ApplyResources(this.txtFolder, "txtFolder");
            this.txtFolder.Name = "txtFolder";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // edtProgramFolder
            // 
            resources.ApplyResources(this.edtProgramFolder, "edtProgramFolder");
            this.edtProgramFolder.Name = "edtProgramFolder";
            this.edtProgramFolder.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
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
            // 
            // chkTaskYear
            // 
            resources.ApplyResources(this.chkTaskYear, "chkTaskYear");
            this.chkTaskYear.Name = "chkTaskYear";
            this.chkTaskYear.UseVisualStyleBackColor = true;
            // 
            // chkTaskMonth
            // 
            resources.ApplyResources(this.chkTaskMonth, "chkTaskMonth");
            this.chkTaskMonth.Name = "chkTaskMonth";
            this.chkTaskMonth.UseVisualStyleBackColor = true;
            // 
            // chkTaskDay
            // 
            resources.ApplyResources(this.chkTaskDay, "chkTaskDay");
            this.chkTaskDay.Name = "chkTaskDay";
            this.chkTaskDay.UseVisualStyleBackColor = true;
            // 
            // chkMaterialName
            // 
            resources.ApplyResources(this.chkMaterialName, "chkMaterialName");
            this.chkMaterialName.Name = "chkMaterialName";
            this.chkMaterialName.UseVisualStyleBackColor = true;
            // 
            // chkTaskName
            // 
            resources.ApplyResources(this.chkTaskName, "chkTaskName");
            this.chkTaskName.Name = "chkTaskName";
            this.chkTaskName.UseVisualStyleBackColor = true;
            // 
            // edtLabelTemplate
            // 
            resources.ApplyResources(this.edtLabelTemplate, "edtLabelTemplate");
            this.edtLabelTemplate.Name = "edtLabelTemplate";
            // 
            // txtLabel
            // 
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.txtLabel.Name = "txtLabel";
            // 
            // btnTemplate
            // 
            resources.ApplyResources(this.btnTemplate, "btnTemplate");
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.UseVisualStyleBackColor = true;
            this.btnTemplate.Click += new System.EventHandler(this.BrowseTemplate);
            // 
            // chkDrilling
            // 
            resources.ApplyResources(this.chkDrilling, "chkDrilling");
            this.chkDrilling.Name = "chkDrilling";
            this.chkDrilling.UseVisualStyleBackColor = true;
            // 
            // TPA_CAMConfigurationForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkDrilling);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.edtLabelTemplate);
            this.Controls.Add(this.grpAddToFileName);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.edtProgramFolder);
            this.Controls.Add(this.btnBrowse);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TPA_CAMConfigurationForm";
            this.grpAddToFileName.ResumeLayout(false);
            this.grpAddToFileName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Attributes
        private IContainer components;
        private Label txtFolder;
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
        private TextBox edtLabelTemplate;
        private Label txtLabel;
        private Button btnTemplate;
        private CheckBox chkDrilling;

        #endregion
    }
}
