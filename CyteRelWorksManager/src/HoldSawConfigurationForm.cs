/*
 * Edits and saves the hold saw settings: the output folder, which task details go into file names,
 * the label and scrap template files, and the label-printing and folder options. The constructor
 * loads every control from ServerSettings.Default. OnOK writes the folder and all checkboxes back
 * and saves them. The two template browse handlers save their own paths as soon as a file is
 * picked, so Cancel does not undo them. OnLabels and OnCreateFolder chain together, so turning on
 * label printing forces folder creation, and turning off folder creation forces file-as-folder.
 */
using drarebex.ui;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
public class HoldSawConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
{
    private System.Windows.Forms.Label txtFolder;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox edtProgramFolder;
    private System.Windows.Forms.Button btnBrowse;
    private GroupBox grpAddToFileName;
    private CheckBox chkTaskYear;
    private CheckBox chkTaskMonth;
    private CheckBox chkTaskDay;
    private CheckBox chkMaterialName;
    private CheckBox chkTaskName;
    private ToolTip toolTip;
    private Label txtLabel;
    private TextBox edtLabelTemplate;
    private Button btnTemplate;
    private Label label1;
    private TextBox edtScrapTemplate;
    private Button btnScrap;
    private CheckBox chkPrintScrapLabels;
    private GroupBox groupBox1;
    private CheckBox chkPrintDetailLabels;
    private CheckBox chkFileAsFolder;
    private CheckBox chkCreateFolder;
    /// <summary>
    /// Owns the tooltip and is released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The CheckedChanged and TextChanged handlers are wired inside InitializeComponent, so loading
    /// the values below already fires OnLabels, OnCreateFolder and OnTextChanged.
    /// </summary>
    public HoldSawConfigurationForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        chkTaskName.Checked = ServerSettings.Default.HoldSawAddTaskName;
        chkMaterialName.Checked = ServerSettings.Default.HoldSawAddMaterialName;
        chkTaskDay.Checked = ServerSettings.Default.HoldSawAddTaskDay;
        chkTaskMonth.Checked = ServerSettings.Default.HoldSawAddTaskMonth;
        chkTaskYear.Checked = ServerSettings.Default.HoldSawAddTaskYear;
        edtProgramFolder.Text = ServerSettings.Default.HoldSawTaskFolder;
        edtLabelTemplate.Text = ServerSettings.Default.HoldSawLabelTemplate;
        edtScrapTemplate.Text = ServerSettings.Default.HoldSawScrapTemplate;

        // The print checkboxes load before chkCreateFolder, so OnLabels runs first; the assignment
        // of the saved create-folder value comes last.
        chkPrintScrapLabels.Checked = ServerSettings.Default.HoldSawPrintScrapLabels;
        chkPrintDetailLabels.Checked = ServerSettings.Default.HoldSawPrintDetailLabels;
        chkFileAsFolder.Checked = ServerSettings.Default.HoldSawFileAsFolder;
        chkCreateFolder.Checked = ServerSettings.Default.HoldSawCreateFolder;
    }

    /// <summary>
    /// Setting this raises TextChanged on edtProgramFolder, so a new value is validated through
    /// OnTextChanged.
    /// </summary>
    public string ProgramFolder
    {
        get
        {
            return edtProgramFolder.Text;
        }
        set
        {
            edtProgramFolder.Text = value;
        }
    }

    private void BrowseFolder(object sender, EventArgs e)
    {
        FolderBrowserDialog browser = new FolderBrowserDialog();
        browser.ShowNewFolderButton = true;
        // Starts the dialog at the current folder text. A cancelled dialog leaves the field as it
        // was.
        browser.SelectedPath = ProgramFolder;

        if (browser.ShowDialog() == DialogResult.OK)
        {
            ProgramFolder = browser.SelectedPath;
        }
    }

    private void BrowseScrap(object sender, EventArgs e)
    {
        CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
        // The first argument is the currently saved scrap template path. A null or empty result
        // means no file was chosen.
        string fileName = label.OpenXml (ServerSettings.Default.HoldSawScrapTemplate, true);

        if (string.IsNullOrEmpty (fileName))
        {
            return;
        }

        // Persists right away rather than in OnOK, which never writes the template settings.
        ServerSettings.Default.HoldSawScrapTemplate = fileName;
        ServerSettings.Default.Save();
        edtScrapTemplate.Text = ServerSettings.Default.HoldSawScrapTemplate;
    }

    private void BrowseTemplate(object sender, EventArgs e)
    {
        CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
        // Same flow as BrowseScrap, applied to the detail label template setting.
        string fileName = label.OpenXml (ServerSettings.Default.HoldSawLabelTemplate, true);

        if (string.IsNullOrEmpty (fileName))
        {
            return;
        }

        ServerSettings.Default.HoldSawLabelTemplate = fileName;
        ServerSettings.Default.Save();
        edtLabelTemplate.Text = ServerSettings.Default.HoldSawLabelTemplate;
    }

    /// <summary>
    /// Builds one error message and passes it to OnInputError for the sender. An empty string means
    /// the input is valid.
    /// </summary>
    private void OnTextChanged(object sender, EventArgs e)
    {
        string error = string.Empty;

        // The program folder is only required to be non-empty; any characters are accepted.
        if (sender == edtProgramFolder)
        {
            if (string.IsNullOrEmpty(edtProgramFolder.Text))
            {
                error = CyteRel.Works.Manager.Properties.Strings.EmptyFieldError;
            }
        }
        else if (sender is TextBox)
        {
            TextBox box = sender as TextBox;
            if (string.IsNullOrEmpty((sender as TextBox).Text))
            {
                error = CyteRel.Works.Manager.Properties.Strings.EmptyFieldError;
            }

            // Digits, ',' and '.' pass; any other character sets the parse error. Examples: "12,5"
            // passes, "12a" fails. Empty text skips the loop, so the empty-field error stays.
            CharEnumerator enumerator = box.Text.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (enumerator.Current == ',' || enumerator.Current == '.')
                    continue;

                if (enumerator.Current < '0' || enumerator.Current > '9')
                {
                    error = CyteRel.Works.Manager.Properties.Strings.ParseNumberError;
                }
            }
        }
        else if (sender is UnNamedValueEditor)
        {
            UnNamedValueEditor box = (UnNamedValueEditor)sender;

            // Disabled editors are not checked, so they report an empty error.
            if (box.Enabled == true)
            {
                box.Check(ref error);
            }
        }

		OnInputError(sender, error);
	}

    /// <summary>
    /// btnOK carries DialogResult.OK, so the form closes after this runs. Template paths are not
    /// written here.
    /// </summary>
    private void OnOK(object sender, EventArgs e)
    {
        ServerSettings.Default.HoldSawTaskFolder = edtProgramFolder.Text;
        ServerSettings.Default.HoldSawAddTaskName = chkTaskName.Checked;
        ServerSettings.Default.HoldSawAddMaterialName = chkMaterialName.Checked;
        ServerSettings.Default.HoldSawAddTaskDay = chkTaskDay.Checked;
        ServerSettings.Default.HoldSawAddTaskMonth = chkTaskMonth.Checked;
        ServerSettings.Default.HoldSawAddTaskYear = chkTaskYear.Checked;

        ServerSettings.Default.HoldSawPrintScrapLabels = chkPrintScrapLabels.Checked;
        ServerSettings.Default.HoldSawPrintDetailLabels = chkPrintDetailLabels.Checked;
        ServerSettings.Default.HoldSawFileAsFolder = chkFileAsFolder.Checked;
        ServerSettings.Default.HoldSawCreateFolder = chkCreateFolder.Checked;

        ServerSettings.Default.Save();   
    }

    private void OnLabels(object sender, EventArgs e)
    {
        // Either print box forces chkCreateFolder on and locks it. Checking it can fire
        // OnCreateFolder, which then re-enables chkFileAsFolder.
        if (chkPrintDetailLabels.Checked == true || chkPrintScrapLabels.Checked == true)
        {
            chkCreateFolder.Checked = true;
            chkCreateFolder.Enabled = false;
        }
        else
        {
            chkCreateFolder.Enabled = true;
            // Clearing both print boxes restores the saved create-folder choice instead of the
            // last on-screen value.
            chkCreateFolder.Checked = ServerSettings.Default.HoldSawCreateFolder;
        }
    }

    private void OnCreateFolder(object sender, EventArgs e)
    {
        // Without folder creation, file-as-folder is forced on and locked. When creation is
        // re-enabled, the saved file-as-folder value comes back.
        if (chkCreateFolder.Checked == false)
        {
            chkFileAsFolder.Checked = true;
            chkFileAsFolder.Enabled = false;
        }
        else
        {
            chkFileAsFolder.Enabled = true;
            chkFileAsFolder.Checked = ServerSettings.Default.HoldSawFileAsFolder;
        }
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container ();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (HoldSawConfigurationForm));
        this.txtFolder = new System.Windows.Forms.Label ();
        this.btnOK = new System.Windows.Forms.Button ();
        this.btnCancel = new System.Windows.Forms.Button ();
        this.edtProgramFolder = new System.Windows.Forms.TextBox ();
        this.btnBrowse = new System.Windows.Forms.Button ();
        this.grpAddToFileName = new System.Windows.Forms.GroupBox ();
        this.chkFileAsFolder = new System.Windows.Forms.CheckBox ();
        this.chkTaskYear = new System.Windows.Forms.CheckBox ();
        this.chkTaskMonth = new System.Windows.Forms.CheckBox ();
        this.chkTaskDay = new System.Windows.Forms.CheckBox ();
        this.chkMaterialName = new System.Windows.Forms.CheckBox ();
        this.chkTaskName = new System.Windows.Forms.CheckBox ();
        this.toolTip = new System.Windows.Forms.ToolTip (this.components);
        this.txtLabel = new System.Windows.Forms.Label ();
        this.edtLabelTemplate = new System.Windows.Forms.TextBox ();
        this.btnTemplate = new System.Windows.Forms.Button ();
        this.label1 = new System.Windows.Forms.Label ();
        this.edtScrapTemplate = new System.Windows.Forms.TextBox ();
        this.btnScrap = new System.Windows.Forms.Button ();
        this.chkPrintScrapLabels = new System.Windows.Forms.CheckBox ();
        this.groupBox1 = new System.Windows.Forms.GroupBox ();
        this.chkPrintDetailLabels = new System.Windows.Forms.CheckBox ();
        this.chkCreateFolder = new System.Windows.Forms.CheckBox ();
        this.grpAddToFileName.SuspendLayout ();
        this.groupBox1.SuspendLayout ();
        this.SuspendLayout ();
        // 
        // txtFolder
        // 
        resources.ApplyResources (this.txtFolder, "txtFolder");
        this.txtFolder.Name = "txtFolder";
        this.toolTip.SetToolTip (this.txtFolder, resources.GetString ("txtFolder.ToolTip"));
        // 
        // btnOK
        // 
        resources.ApplyResources (this.btnOK, "btnOK");
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Name = "btnOK";
        this.toolTip.SetToolTip (this.btnOK, resources.GetString ("btnOK.ToolTip"));
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler (this.OnOK);
        // 
        // btnCancel
        // 
        resources.ApplyResources (this.btnCancel, "btnCancel");
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Name = "btnCancel";
        this.toolTip.SetToolTip (this.btnCancel, resources.GetString ("btnCancel.ToolTip"));
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // edtProgramFolder
        // 
        resources.ApplyResources (this.edtProgramFolder, "edtProgramFolder");
        this.edtProgramFolder.Name = "edtProgramFolder";
        this.toolTip.SetToolTip (this.edtProgramFolder, resources.GetString ("edtProgramFolder.ToolTip"));
        this.edtProgramFolder.TextChanged += new System.EventHandler (this.OnTextChanged);
        // 
        // btnBrowse
        // 
        resources.ApplyResources (this.btnBrowse, "btnBrowse");
        this.btnBrowse.Name = "btnBrowse";
        this.toolTip.SetToolTip (this.btnBrowse, resources.GetString ("btnBrowse.ToolTip"));
        this.btnBrowse.UseVisualStyleBackColor = true;
        this.btnBrowse.Click += new System.EventHandler (this.BrowseFolder);
        // 
        // grpAddToFileName
        // 
        resources.ApplyResources (this.grpAddToFileName, "grpAddToFileName");
        this.grpAddToFileName.Controls.Add (this.chkFileAsFolder);
        this.grpAddToFileName.Controls.Add (this.chkTaskYear);
        this.grpAddToFileName.Controls.Add (this.chkTaskMonth);
        this.grpAddToFileName.Controls.Add (this.chkTaskDay);
        this.grpAddToFileName.Controls.Add (this.chkMaterialName);
        this.grpAddToFileName.Controls.Add (this.chkTaskName);
        this.grpAddToFileName.Name = "grpAddToFileName";
        this.grpAddToFileName.TabStop = false;
        this.toolTip.SetToolTip (this.grpAddToFileName, resources.GetString ("grpAddToFileName.ToolTip"));
        // 
        // chkFileAsFolder
        // 
        resources.ApplyResources (this.chkFileAsFolder, "chkFileAsFolder");
        this.chkFileAsFolder.Name = "chkFileAsFolder";
        this.toolTip.SetToolTip (this.chkFileAsFolder, resources.GetString ("chkFileAsFolder.ToolTip"));
        this.chkFileAsFolder.UseVisualStyleBackColor = true;
        // 
        // chkTaskYear
        // 
        resources.ApplyResources (this.chkTaskYear, "chkTaskYear");
        this.chkTaskYear.Name = "chkTaskYear";
        this.toolTip.SetToolTip (this.chkTaskYear, resources.GetString ("chkTaskYear.ToolTip"));
        this.chkTaskYear.UseVisualStyleBackColor = true;
        // 
        // chkTaskMonth
        // 
        resources.ApplyResources (this.chkTaskMonth, "chkTaskMonth");
        this.chkTaskMonth.Name = "chkTaskMonth";
        this.toolTip.SetToolTip (this.chkTaskMonth, resources.GetString ("chkTaskMonth.ToolTip"));
        this.chkTaskMonth.UseVisualStyleBackColor = true;
        // 
        // chkTaskDay
        // 
        resources.ApplyResources (this.chkTaskDay, "chkTaskDay");
        this.chkTaskDay.Name = "chkTaskDay";
        this.toolTip.SetToolTip (this.chkTaskDay, resources.GetString ("chkTaskDay.ToolTip"));
        this.chkTaskDay.UseVisualStyleBackColor = true;
        // 
        // chkMaterialName
        // 
        resources.ApplyResources (this.chkMaterialName, "chkMaterialName");
        this.chkMaterialName.Name = "chkMaterialName";
        this.toolTip.SetToolTip (this.chkMaterialName, resources.GetString ("chkMaterialName.ToolTip"));
        this.chkMaterialName.UseVisualStyleBackColor = true;
        // 
        // chkTaskName
        // 
        resources.ApplyResources (this.chkTaskName, "chkTaskName");
        this.chkTaskName.Name = "chkTaskName";
        this.toolTip.SetToolTip (this.chkTaskName, resources.GetString ("chkTaskName.ToolTip"));
        this.chkTaskName.UseVisualStyleBackColor = true;
        // 
        // txtLabel
        // 
        resources.ApplyResources (this.txtLabel, "txtLabel");
        this.txtLabel.Name = "txtLabel";
        this.toolTip.SetToolTip (this.txtLabel, resources.GetString ("txtLabel.ToolTip"));
        // 
        // edtLabelTemplate
        // 
        resources.ApplyResources (this.edtLabelTemplate, "edtLabelTemplate");
        this.edtLabelTemplate.Name = "edtLabelTemplate";
        this.toolTip.SetToolTip (this.edtLabelTemplate, resources.GetString ("edtLabelTemplate.ToolTip"));
        // 
        // btnTemplate
        // 
        resources.ApplyResources (this.btnTemplate, "btnTemplate");
        this.btnTemplate.Name = "btnTemplate";
        this.toolTip.SetToolTip (this.btnTemplate, resources.GetString ("btnTemplate.ToolTip"));
        this.btnTemplate.UseVisualStyleBackColor = true;
        this.btnTemplate.Click += new System.EventHandler (this.BrowseTemplate);
        // 
        // label1
        // 
        resources.ApplyResources (this.label1, "label1");
        this.label1.Name = "label1";
        this.toolTip.SetToolTip (this.label1, resources.GetString ("label1.ToolTip"));
        // 
        // edtScrapTemplate
        // 
        resources.ApplyResources (this.edtScrapTemplate, "edtScrapTemplate");
        this.edtScrapTemplate.Name = "edtScrapTemplate";
        this.toolTip.SetToolTip (this.edtScrapTemplate, resources.GetString ("edtScrapTemplate.ToolTip"));
        // 
        // btnScrap
        // 
        resources.ApplyResources (this.btnScrap, "btnScrap");
        this.btnScrap.Name = "btnScrap";
        this.toolTip.SetToolTip (this.btnScrap, resources.GetString ("btnScrap.ToolTip"));
        this.btnScrap.UseVisualStyleBackColor = true;
        this.btnScrap.Click += new System.EventHandler (this.BrowseScrap);
        // 
        // chkPrintScrapLabels
        // 
        resources.ApplyResources (this.chkPrintScrapLabels, "chkPrintScrapLabels");
        this.chkPrintScrapLabels.Name = "chkPrintScrapLabels";
        this.toolTip.SetToolTip (this.chkPrintScrapLabels, resources.GetString ("chkPrintScrapLabels.ToolTip"));
        this.chkPrintScrapLabels.UseVisualStyleBackColor = true;
        this.chkPrintScrapLabels.CheckedChanged += new System.EventHandler (this.OnLabels);
        // 
        // groupBox1
        // 
        resources.ApplyResources (this.groupBox1, "groupBox1");
        this.groupBox1.Controls.Add (this.chkPrintDetailLabels);
        this.groupBox1.Controls.Add (this.chkPrintScrapLabels);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        this.toolTip.SetToolTip (this.groupBox1, resources.GetString ("groupBox1.ToolTip"));
        // 
        // chkPrintDetailLabels
        // 
        resources.ApplyResources (this.chkPrintDetailLabels, "chkPrintDetailLabels");
        this.chkPrintDetailLabels.Name = "chkPrintDetailLabels";
        this.toolTip.SetToolTip (this.chkPrintDetailLabels, resources.GetString ("chkPrintDetailLabels.ToolTip"));
        this.chkPrintDetailLabels.UseVisualStyleBackColor = true;
        this.chkPrintDetailLabels.CheckedChanged += new System.EventHandler (this.OnLabels);
        // 
        // chkCreateFolder
        // 
        resources.ApplyResources (this.chkCreateFolder, "chkCreateFolder");
        this.chkCreateFolder.Name = "chkCreateFolder";
        this.toolTip.SetToolTip (this.chkCreateFolder, resources.GetString ("chkCreateFolder.ToolTip"));
        this.chkCreateFolder.UseVisualStyleBackColor = true;
        this.chkCreateFolder.CheckedChanged += new System.EventHandler (this.OnCreateFolder);
        // 
        // HoldSawConfigurationForm
        // 
        this.AcceptButton = this.btnOK;
        resources.ApplyResources (this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.Controls.Add (this.chkCreateFolder);
        this.Controls.Add (this.groupBox1);
        this.Controls.Add (this.label1);
        this.Controls.Add (this.edtScrapTemplate);
        this.Controls.Add (this.btnScrap);
        this.Controls.Add (this.txtLabel);
        this.Controls.Add (this.edtLabelTemplate);
        this.Controls.Add (this.btnTemplate);
        this.Controls.Add (this.grpAddToFileName);
        this.Controls.Add (this.txtFolder);
        this.Controls.Add (this.btnOK);
        this.Controls.Add (this.btnCancel);
        this.Controls.Add (this.edtProgramFolder);
        this.Controls.Add (this.btnBrowse);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "HoldSawConfigurationForm";
        this.toolTip.SetToolTip (this, resources.GetString ("$this.ToolTip"));
        this.grpAddToFileName.ResumeLayout (false);
        this.grpAddToFileName.PerformLayout ();
        this.groupBox1.ResumeLayout (false);
        this.groupBox1.PerformLayout ();
        this.ResumeLayout (false);
        this.PerformLayout ();

    }
    #endregion
}
}
