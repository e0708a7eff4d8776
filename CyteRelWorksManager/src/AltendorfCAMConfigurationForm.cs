/*
 * Loads saw CAM settings from the shared server settings into this dialog's controls, validates
 * edits field by field, and writes every value back and saves when OK is clicked. Lengths go into
 * millimetre measured-value editors, while the two ratios and the resolution are plain text boxes
 * that an arithmetic parser reads only on OK. A chain of checkbox handlers orders the vacuum
 * clamps: the vacuum switch gates the fixed pair, the pair gates the first extra clamp, and each
 * extra clamp gates the next. Each distance editor is enabled only while its clamp allows it. Text
 * and leave handlers report errors to the base form, and the OnToggleError override keeps OK
 * disabled while any error remains.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using drarebex;
using drarebex.ui;

using CyteRel.WinApp;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manager
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
	public class AltendorfCAMConfigurationForm : CyteRel.WinApp.ErrorHandlingForm
	{
		private System.ComponentModel.IContainer components;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.TextBox edtProgramFolder;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnBrowse;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnCancel;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnOK;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label txtFolder;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.GroupBox groupBox1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.TextBox textBoxRatio;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtMaxRipFence;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label3;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label2;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label4;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.TextBox textBoxRatioWW;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.GroupBox groupBox2;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.PictureBox pictureBox1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVacuum;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtSawDist;
		/// <summary>
		/// chkVac0..chkVac5 pair with edtDist0..edtDist5 by index; chkVac0 and chkVac1 form the
		/// fixed pair, and chkVac2..chkVac5 store as AltendorfV1..AltendorfV4.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac0;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist0;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist2;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist3;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist4;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtDist5;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac2;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac3;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac4;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkVac5;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.ToolTip toolTip1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.ErrorProvider errorProvider1;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkLabelsPreview;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label5;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label6;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.TextBox txtDPI;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.GroupBox groupBox4;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label7;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label9;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtLeftFenceMax;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label10;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label8;
		[System.Reflection.Obfuscation(Exclude=true)]
		private UnNamedValueEditor edtLeftFenceMin;
		[System.Reflection.Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkTrimCut;

		/// <summary>
		/// Standard dialog constructor
		/// </summary>
		public AltendorfCAMConfigurationForm()
		{
			// Must run first, because every line below writes into controls it creates. Setting
			// Text and Checked below also raises the handlers it wires whenever a value changes.
			InitializeComponent();

			// OnOk writes back into this same shared instance, so load and save keys must stay
			// matched.
			CyteRel.Works.Server.Properties.ServerSettings s = CyteRel.Works.Server.Properties.ServerSettings.Default;

			edtMaxRipFence.Value = new MeasuredValue(s.AltendorfRipFence, MeasureSystem.Millimeter);

			// left fence for label handling
			edtLeftFenceMin.Value = new MeasuredValue(s.LeftFenceMin, MeasureSystem.Millimeter);
			edtLeftFenceMax.Value = new MeasuredValue(s.LeftFenceMax, MeasureSystem.Millimeter);

			// "f" gives two decimals in the current culture, e.g. 1.5 becomes "1.50" or "1,50";
			// OnTextChanged accepts either separator.
			textBoxRatio.Text     = string.Format("{0:f}", s.AltendorfLWRatio);
			textBoxRatioWW.Text   = string.Format("{0:f}", s.AltendorfWWRatio);
			// F0 shows whole digits only, e.g. 300 becomes "300".
			txtDPI.Text           = string.Format("{0:F0}", s.AltendorfDPI);

			edtSawDist.Value = new MeasuredValue(s.AltendorfSawDist, MeasureSystem.Millimeter);

			edtDist0.Value = new MeasuredValue(s.AltendorfVDist0, MeasureSystem.Millimeter);
			edtDist1.Value = new MeasuredValue(s.AltendorfVDist1, MeasureSystem.Millimeter);
			edtDist2.Value = new MeasuredValue(s.AltendorfVDist2, MeasureSystem.Millimeter);
			edtDist3.Value = new MeasuredValue(s.AltendorfVDist3, MeasureSystem.Millimeter);
			edtDist4.Value = new MeasuredValue(s.AltendorfVDist4, MeasureSystem.Millimeter);
			edtDist5.Value = new MeasuredValue(s.AltendorfVDist5, MeasureSystem.Millimeter);

			chkVacuum.Checked   = s.AltendorfVacuumEnable;
			// Both halves of the pair share one stored flag, so chkVac0 and chkVac1 load together
			// and their editors are enabled together.
			bool vpair = s.AltendorfVPair;
			chkVac0.Checked  = vpair;
			edtDist0.Enabled = vpair;
			chkVac1.Checked  = vpair;
			edtDist1.Enabled = vpair;
			chkVac2.Checked  = s.AltendorfV1;
			chkVac3.Checked  = s.AltendorfV2;
			chkVac4.Checked  = s.AltendorfV3;
			chkVac5.Checked  = s.AltendorfV4;
			chkLabelsPreview.Checked = s.AltendorfLabelsPreview;

			// Runs the clamp cascade once so the enabled states of chkVac3..chkVac5 and
			// edtDist2..edtDist5 match the loaded checks. A box loaded with a value it already had
			// raises no CheckedChanged event.
			OnToggleVac2(null, EventArgs.Empty);
			chkTrimCut.Checked = s.AltendorfTrimCut;
			// Called last so the vacuum switch overrides the states set above: when off, every
			// clamp is cleared and disabled. When on, the pair is forced checked whatever
			// AltendorfVPair held.
			DoEnable(chkVacuum.Checked);
		}

		/// <remarks>
		/// Accessor for the dialog icon.
		/// </remarks>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Icon DialogIcon
		{
			// Set-only; lets the caller give the dialog its icon.
			set { Icon = value; }
		}

		/// <summary>
		/// Accessor for the program output folder name
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ProgramFolder
		{
			// OnOk does not store this value, so this property is the only way the folder leaves
			// the form.
			get { return edtProgramFolder.Text; }
			set { edtProgramFolder.Text = value; }
		}

		/// <summary>
		/// disable ok button whenever there is an error
		/// </summary>
		protected override void OnToggleError()
		{
			// OnOk therefore cannot run while the base form records an error for any control.
			btnOK.Enabled = !HasErrors;
		}

		/// <remarks>
		/// Browse for a folder
		/// </remarks>
		private void BrowseFolder(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			// The dialog opens in the current folder. On cancel the box is left unchanged; on OK,
			// setting ProgramFolder raises TextChanged and revalidates the box.
			dlg.SelectedPath = ProgramFolder;
			if (dlg.ShowDialog() == DialogResult.OK) {
				ProgramFolder = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// Text edit changed
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			// An empty string means no error, and passing it to OnInputError clears any earlier
			// error for the sender.
			string errorText = string.Empty;

			if( sender == edtProgramFolder ) {
				if( string.IsNullOrEmpty(edtProgramFolder.Text) ) {
					errorText = CyteRel.Works.Manager.Properties.Strings.EmptyFieldError;
				}
			} else if(sender is TextBox) {
				TextBox edit = sender as TextBox;
				if( string.IsNullOrEmpty((sender as TextBox).Text) ) {
					errorText = CyteRel.Works.Manager.Properties.Strings.EmptyFieldError;
				}
				// Every character must be a digit, comma or period, so "1.5" passes while "-2" or
				// "1e3" sets the parse error. An empty box keeps the empty-field error because the
				// loop does not run.
				CharEnumerator enmrtr = edit.Text.GetEnumerator();
				while (enmrtr.MoveNext()) {
					if (enmrtr.Current != ',' && enmrtr.Current != '.')
						if (enmrtr.Current < '0' || enmrtr.Current > '9') {
							errorText = CyteRel.Works.Manager.Properties.Strings.ParseNumberError;
						}
				}
			} else if(sender is UnNamedValueEditor) {
				UnNamedValueEditor ves = (UnNamedValueEditor)sender;
				// Disabled editors are not checked, so a switched-off clamp clears its error
				// instead of blocking OK.
				if( ves.Enabled ) {
					ves.Check(ref errorText);
				}
			}
			OnInputError(sender, errorText);
		}
		/// <summary>
		/// When focus leaves an enabled editor, its text is parsed into its value and the editor's
		/// state string becomes the error. Disabled editors and other senders clear their error.
		/// </summary>
		private void OnLeave(object sender, EventArgs e)
		{
			string errorText = string.Empty;

			if(sender is UnNamedValueEditor) {
				UnNamedValueEditor ves = (UnNamedValueEditor)sender;
				if( ves.Enabled ) {
					ves.Parse();
					errorText = ves.GetStateString();
				}
			}

			OnInputError(sender, errorText);
		}

		/// <remarks>
		/// this are 4 Vacuums = 2 fixators (chkVac0 / chkVac1)
		/// </remarks>
		private void OnFixator(object sender, EventArgs e)
		{
			// checked_ is false whenever chkVac0 is disabled. chkVac1 only mirrors chkVac0 and is
			// never user-editable.
			bool checked_ = chkVac0.Checked && chkVac0.Enabled;
			edtDist0.Enabled = true; // the double fixator is always visible
			chkVac1.Checked = checked_;
			chkVac1.Enabled = false;
			edtDist1.Enabled = checked_;
		}

		/// <summary>
		/// Acts as the vacuum master switch. Clearing a checked clamp box raises its
		/// CheckedChanged, so the cascade also disables the matching distance editors.
		/// </summary>
		private void DoEnable(bool on)
		{
			edtSawDist.Enabled = on;
			if( on ) {
				// If this changes the value, it raises OnTogglePair, which enables chkVac2.
				chkVac0.Checked = true;
				chkVac0.Enabled = true;
				chkVac1.Checked = true;
				chkVac1.Enabled = false;
				OnFixator(chkVac0, EventArgs.Empty);
			} else {
				chkVac0.Checked = false;
				chkVac0.Enabled = false;
				chkVac1.Checked = false;
				chkVac1.Enabled = false;
				chkVac2.Checked = false;
				chkVac2.Enabled = false;
				chkVac3.Checked = false;
				chkVac3.Enabled = false;
				chkVac4.Checked = false;
				chkVac4.Enabled = false;
				chkVac5.Checked = false;
				chkVac5.Enabled = false;
			}
			// Overrides what OnFixator set, so with vacuum on both pair distances are enabled, and
			// with it off both are disabled.
			edtDist0.Enabled = on;
			edtDist1.Enabled = on;
		}

		private void OnToggleFixators(object sender, EventArgs e)
		{
			bool on = chkVacuum.Checked;
			DoEnable(on);
		}

		private void OnTogglePair(object sender, EventArgs e)
		{
			// chkVac2 is usable only while the pair is on. Turning the pair off clears chkVac2,
			// and through OnToggleVac2 that clears chkVac3..chkVac5.
			bool on = chkVac0.Checked;
			chkVac1.Checked = on;
			chkVac2.Enabled = on;
			if( !on ) { chkVac2.Checked = on; }
		}


		/// <summary>
		/// Each step enables the next box only while this one is checked, clears it when this one
		/// is off, and then calls the next step directly. For example, unchecking chkVac2 clears
		/// chkVac3..chkVac5 and disables edtDist2..edtDist5, even where a box raised no event.
		/// </summary>
		private void OnToggleVac2(object sender, EventArgs e)
		{
			bool on = chkVac2.Checked;
			chkVac3.Enabled = on;
			if( !on ) { chkVac3.Checked = on; }
			edtDist2.Enabled = on;
			OnToggleVac3(null, EventArgs.Empty);
		}
		private void OnToggleVac3(object sender, EventArgs e)
		{
			bool on = chkVac3.Checked;
			chkVac4.Enabled = on;
			if( !on ) { chkVac4.Checked = on; }
			edtDist3.Enabled = on;
			OnToggleVac4(null, EventArgs.Empty);
		}
		private void OnToggleVac4(object sender, EventArgs e)
		{
			bool on = chkVac4.Checked;
			chkVac5.Enabled = on;
			if( !on ) { chkVac5.Checked = on; }
			edtDist4.Enabled = on;
			OnToggleVac5(null, EventArgs.Empty);
		}
		private void OnToggleVac5(object sender, EventArgs e)
		{
			edtDist5.Enabled = chkVac5.Checked;
		}

		/// <remarks>
		/// Store the settings
		/// </remarks>
		private void OnOk(object sender, EventArgs e)
		{
			// Every field is written, including the last values of disabled distance editors, and
			// then Save persists the shared instance.
			CyteRel.Works.Server.Properties.ServerSettings s = CyteRel.Works.Server.Properties.ServerSettings.Default;
			s.AltendorfRipFence = edtMaxRipFence.DoubleValue;

			// left fence for label handling
			s.LeftFenceMin = edtLeftFenceMin.DoubleValue;
			s.LeftFenceMax = edtLeftFenceMax.DoubleValue;

			drarebex.ui.ArithmeticParser parser = new drarebex.ui.ArithmeticParser();
			s.AltendorfLWRatio = parser.Parse(textBoxRatio.Text);
			s.AltendorfWWRatio   = parser.Parse(textBoxRatioWW.Text);
			// The parser result is a double; the cast drops the fraction, e.g. 299.7 is stored as
			// 299.
			s.AltendorfDPI        = (uint)parser.Parse(txtDPI.Text);

			s.AltendorfVacuumEnable = chkVacuum.Checked;
			s.AltendorfSawDist     = edtSawDist.DoubleValue;
			s.AltendorfVPair      = chkVac0.Checked;
			s.AltendorfV1         = chkVac2.Checked;
			s.AltendorfV2         = chkVac3.Checked;
			s.AltendorfV3         = chkVac4.Checked;
			s.AltendorfV4         = chkVac5.Checked;
			s.AltendorfVDist0     = edtDist0.DoubleValue;
			s.AltendorfVDist1     = edtDist1.DoubleValue;
			s.AltendorfVDist2     = edtDist2.DoubleValue;
			s.AltendorfVDist3     = edtDist3.DoubleValue;
			s.AltendorfVDist4     = edtDist4.DoubleValue;
			s.AltendorfVDist5     = edtDist5.DoubleValue;
			s.AltendorfLabelsPreview = chkLabelsPreview.Checked;
			s.AltendorfTrimCut       = chkTrimCut.Checked;
			s.Save();
		}

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose. components owns the error provider
			// and tooltip created in InitializeComponent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AltendorfCAMConfigurationForm));
			this.edtProgramFolder = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxRatioWW = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.edtMaxRipFence = new drarebex.ui.UnNamedValueEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxRatio = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.edtDist5 = new drarebex.ui.UnNamedValueEditor();
			this.edtDist4 = new drarebex.ui.UnNamedValueEditor();
			this.edtDist3 = new drarebex.ui.UnNamedValueEditor();
			this.edtDist2 = new drarebex.ui.UnNamedValueEditor();
			this.edtDist1 = new drarebex.ui.UnNamedValueEditor();
			this.chkVacuum = new System.Windows.Forms.CheckBox();
			this.edtSawDist = new drarebex.ui.UnNamedValueEditor();
			this.edtDist0 = new drarebex.ui.UnNamedValueEditor();
			this.chkVac5 = new System.Windows.Forms.CheckBox();
			this.chkVac4 = new System.Windows.Forms.CheckBox();
			this.chkVac3 = new System.Windows.Forms.CheckBox();
			this.chkVac2 = new System.Windows.Forms.CheckBox();
			this.chkVac1 = new System.Windows.Forms.CheckBox();
			this.chkVac0 = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.chkLabelsPreview = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtDPI = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.edtLeftFenceMin = new drarebex.ui.UnNamedValueEditor();
			this.edtLeftFenceMax = new drarebex.ui.UnNamedValueEditor();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chkTrimCut = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtProgramFolder
			// 
			resources.ApplyResources(this.edtProgramFolder, "edtProgramFolder");
			this.edtProgramFolder.Name = "edtProgramFolder";
			this.toolTip1.SetToolTip(this.edtProgramFolder, resources.GetString("edtProgramFolder.ToolTip"));
			this.edtProgramFolder.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.OnOk);
			// 
			// txtFolder
			// 
			resources.ApplyResources(this.txtFolder, "txtFolder");
			this.txtFolder.Name = "txtFolder";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxRatioWW);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.edtMaxRipFence);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxRatio);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// textBoxRatioWW
			// 
			resources.ApplyResources(this.textBoxRatioWW, "textBoxRatioWW");
			this.textBoxRatioWW.Name = "textBoxRatioWW";
			this.textBoxRatioWW.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// edtMaxRipFence
			// 
			this.edtMaxRipFence.DoubleValue = 2D;
			resources.ApplyResources(this.edtMaxRipFence, "edtMaxRipFence");
			this.edtMaxRipFence.Name = "edtMaxRipFence";
			this.edtMaxRipFence.Precision = 1;
			this.edtMaxRipFence.ReadOnly = false;
			this.edtMaxRipFence.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtMaxRipFence, resources.GetString("edtMaxRipFence.ToolTip"));
			this.edtMaxRipFence.ValueChanged += new System.EventHandler(this.OnTextChanged);
			this.edtMaxRipFence.Leave += new System.EventHandler(this.OnLeave);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// textBoxRatio
			// 
			resources.ApplyResources(this.textBoxRatio, "textBoxRatio");
			this.textBoxRatio.Name = "textBoxRatio";
			this.textBoxRatio.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.edtDist5);
			this.groupBox2.Controls.Add(this.edtDist4);
			this.groupBox2.Controls.Add(this.edtDist3);
			this.groupBox2.Controls.Add(this.edtDist2);
			this.groupBox2.Controls.Add(this.edtDist1);
			this.groupBox2.Controls.Add(this.chkVacuum);
			this.groupBox2.Controls.Add(this.edtSawDist);
			this.groupBox2.Controls.Add(this.edtDist0);
			this.groupBox2.Controls.Add(this.chkVac5);
			this.groupBox2.Controls.Add(this.chkVac4);
			this.groupBox2.Controls.Add(this.chkVac3);
			this.groupBox2.Controls.Add(this.chkVac2);
			this.groupBox2.Controls.Add(this.chkVac1);
			this.groupBox2.Controls.Add(this.chkVac0);
			this.groupBox2.Controls.Add(this.pictureBox1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// edtDist5
			// 
			this.edtDist5.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist5, "edtDist5");
			this.edtDist5.Name = "edtDist5";
			this.edtDist5.Precision = 1;
			this.edtDist5.ReadOnly = false;
			this.edtDist5.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist5, resources.GetString("edtDist5.ToolTip"));
			this.edtDist5.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist5.Leave += new System.EventHandler(this.OnLeave);
			// 
			// edtDist4
			// 
			this.edtDist4.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist4, "edtDist4");
			this.edtDist4.Name = "edtDist4";
			this.edtDist4.Precision = 1;
			this.edtDist4.ReadOnly = false;
			this.edtDist4.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist4, resources.GetString("edtDist4.ToolTip"));
			this.edtDist4.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist4.Leave += new System.EventHandler(this.OnLeave);
			// 
			// edtDist3
			// 
			this.edtDist3.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist3, "edtDist3");
			this.edtDist3.Name = "edtDist3";
			this.edtDist3.Precision = 1;
			this.edtDist3.ReadOnly = false;
			this.edtDist3.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist3, resources.GetString("edtDist3.ToolTip"));
			this.edtDist3.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist3.Leave += new System.EventHandler(this.OnLeave);
			// 
			// edtDist2
			// 
			this.edtDist2.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist2, "edtDist2");
			this.edtDist2.Name = "edtDist2";
			this.edtDist2.Precision = 1;
			this.edtDist2.ReadOnly = false;
			this.edtDist2.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist2, resources.GetString("edtDist2.ToolTip"));
			this.edtDist2.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist2.Leave += new System.EventHandler(this.OnLeave);
			// 
			// edtDist1
			// 
			this.edtDist1.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist1, "edtDist1");
			this.edtDist1.Name = "edtDist1";
			this.edtDist1.Precision = 1;
			this.edtDist1.ReadOnly = false;
			this.edtDist1.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist1, resources.GetString("edtDist1.ToolTip"));
			this.edtDist1.ValueChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist1.Leave += new System.EventHandler(this.OnLeave);
			// 
			// chkVacuum
			// 
			resources.ApplyResources(this.chkVacuum, "chkVacuum");
			this.chkVacuum.Name = "chkVacuum";
			this.toolTip1.SetToolTip(this.chkVacuum, resources.GetString("chkVacuum.ToolTip"));
			this.chkVacuum.UseVisualStyleBackColor = true;
			this.chkVacuum.CheckedChanged += new System.EventHandler(this.OnToggleFixators);
			// 
			// edtSawDist
			// 
			this.edtSawDist.DoubleValue = 2D;
			resources.ApplyResources(this.edtSawDist, "edtSawDist");
			this.edtSawDist.Name = "edtSawDist";
			this.edtSawDist.Precision = 1;
			this.edtSawDist.ReadOnly = false;
			this.edtSawDist.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtSawDist, resources.GetString("edtSawDist.ToolTip"));
			this.edtSawDist.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.edtSawDist.Leave += new System.EventHandler(this.OnLeave);
			// 
			// edtDist0
			// 
			this.edtDist0.DoubleValue = 2D;
			resources.ApplyResources(this.edtDist0, "edtDist0");
			this.edtDist0.Name = "edtDist0";
			this.edtDist0.Precision = 1;
			this.edtDist0.ReadOnly = false;
			this.edtDist0.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtDist0, resources.GetString("edtDist0.ToolTip"));
			this.edtDist0.ValueChanged += new System.EventHandler(this.OnTextChanged);
			this.edtDist0.Leave += new System.EventHandler(this.OnLeave);
			// 
			// chkVac5
			// 
			resources.ApplyResources(this.chkVac5, "chkVac5");
			this.chkVac5.Name = "chkVac5";
			this.toolTip1.SetToolTip(this.chkVac5, resources.GetString("chkVac5.ToolTip"));
			this.chkVac5.UseVisualStyleBackColor = true;
			this.chkVac5.CheckedChanged += new System.EventHandler(this.OnToggleVac5);
			// 
			// chkVac4
			// 
			resources.ApplyResources(this.chkVac4, "chkVac4");
			this.chkVac4.Name = "chkVac4";
			this.toolTip1.SetToolTip(this.chkVac4, resources.GetString("chkVac4.ToolTip"));
			this.chkVac4.UseVisualStyleBackColor = true;
			this.chkVac4.CheckedChanged += new System.EventHandler(this.OnToggleVac4);
			// 
			// chkVac3
			// 
			resources.ApplyResources(this.chkVac3, "chkVac3");
			this.chkVac3.Name = "chkVac3";
			this.toolTip1.SetToolTip(this.chkVac3, resources.GetString("chkVac3.ToolTip"));
			this.chkVac3.UseVisualStyleBackColor = true;
			this.chkVac3.CheckedChanged += new System.EventHandler(this.OnToggleVac3);
			// 
			// chkVac2
			// 
			resources.ApplyResources(this.chkVac2, "chkVac2");
			this.chkVac2.Name = "chkVac2";
			this.toolTip1.SetToolTip(this.chkVac2, resources.GetString("chkVac2.ToolTip"));
			this.chkVac2.UseVisualStyleBackColor = true;
			this.chkVac2.CheckedChanged += new System.EventHandler(this.OnToggleVac2);
			// 
			// chkVac1
			// 
			resources.ApplyResources(this.chkVac1, "chkVac1");
			this.chkVac1.Name = "chkVac1";
			this.toolTip1.SetToolTip(this.chkVac1, resources.GetString("chkVac1.ToolTip"));
			this.chkVac1.UseVisualStyleBackColor = true;
			// 
			// chkVac0
			// 
			resources.ApplyResources(this.chkVac0, "chkVac0");
			this.chkVac0.Name = "chkVac0";
			this.toolTip1.SetToolTip(this.chkVac0, resources.GetString("chkVac0.ToolTip"));
			this.chkVac0.UseVisualStyleBackColor = true;
			this.chkVac0.CheckedChanged += new System.EventHandler(this.OnTogglePair);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::CyteRel.Works.Manager.Properties.Resources.altendorf_saw_vacuum;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// chkLabelsPreview
			// 
			resources.ApplyResources(this.chkLabelsPreview, "chkLabelsPreview");
			this.chkLabelsPreview.Name = "chkLabelsPreview";
			this.toolTip1.SetToolTip(this.chkLabelsPreview, resources.GetString("chkLabelsPreview.ToolTip"));
			this.chkLabelsPreview.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtDPI
			// 
			resources.ApplyResources(this.txtDPI, "txtDPI");
			this.txtDPI.Name = "txtDPI";
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Image = global::CyteRel.Works.Manager.Properties.Resources.altendorf_saw_folder;
			this.btnBrowse.Name = "btnBrowse";
			this.toolTip1.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BrowseFolder);
			// 
			// edtLeftFenceMin
			// 
			this.edtLeftFenceMin.DoubleValue = 2D;
			resources.ApplyResources(this.edtLeftFenceMin, "edtLeftFenceMin");
			this.edtLeftFenceMin.Name = "edtLeftFenceMin";
			this.edtLeftFenceMin.Precision = 1;
			this.edtLeftFenceMin.ReadOnly = false;
			this.edtLeftFenceMin.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtLeftFenceMin, resources.GetString("edtLeftFenceMin.ToolTip"));
			// 
			// edtLeftFenceMax
			// 
			this.edtLeftFenceMax.DoubleValue = 2D;
			resources.ApplyResources(this.edtLeftFenceMax, "edtLeftFenceMax");
			this.edtLeftFenceMax.Name = "edtLeftFenceMax";
			this.edtLeftFenceMax.Precision = 1;
			this.edtLeftFenceMax.ReadOnly = false;
			this.edtLeftFenceMax.State = drarebex.ui.TDVR.TDVR_VALID;
			this.toolTip1.SetToolTip(this.edtLeftFenceMax, resources.GetString("edtLeftFenceMax.ToolTip"));
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.edtLeftFenceMax);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.edtLeftFenceMin);
			this.groupBox4.Controls.Add(this.label7);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// chkTrimCut
			// 
			resources.ApplyResources(this.chkTrimCut, "chkTrimCut");
			this.chkTrimCut.Name = "chkTrimCut";
			this.chkTrimCut.UseVisualStyleBackColor = true;
			// 
			// AltendorfCAMConfigurationForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.chkTrimCut);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.txtDPI);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkLabelsPreview);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.edtProgramFolder);
			this.Controls.Add(this.btnBrowse);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AltendorfCAMConfigurationForm";
			this.ShowInTaskbar = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
