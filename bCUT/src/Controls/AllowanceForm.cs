/*
 * Shows the settings of an IAutoAllowance in a dialog and writes them back only when OK is
 * pressed. The constructor copies each setting into the check boxes, the fixed-value editor and
 * the two radio buttons. OnOK copies them back and closes with DialogResult.OK, while OnCancel
 * closes without touching the object. Each change to the fixed value, and each toggle of its check
 * box, passes the editor's state string to OnInputError, and OnToggleError keeps OK disabled while
 * HasErrors is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using CyteRel.WinApp;
using CyteRel.Works.Communication;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class AllowanceForm : ErrorHandlingForm
    {
        #region NestedTypes
        #region Data 
        /// <summary>
        /// Edited in place: only OnOK writes to it, so a cancelled dialog leaves the caller's
        /// object as it was.
        /// </summary>
        IAutoAllowance _autoAllowance;
        #endregion //Data
        #endregion //NestedTypes

        private System.ComponentModel.IContainer components;

        #region CreateDispose
        public AllowanceForm(IAutoAllowance autoAllowance)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Initialize fields:
            _autoAllowance = autoAllowance;

            chkMachine.Checked = _autoAllowance.UseRegime;
            chkMaterial.Checked = _autoAllowance.UseEdges;
            chkAddFixed.Checked = _autoAllowance.AddValue;

            // These run after InitializeComponent, so precision 3 replaces the designer's 0 and
            // the unit comes from the application settings.
            edtFixedValue.Precision = 3;
            edtFixedValue.Unit = Settings.DefaultLengthUnit;
            
            edtFixedValue.Initialize(_autoAllowance.DeltaValue, drarebex.ui.EV_MODE.LINEAR, MeasureSystem.Length.CreateDefault(0));
            SetErrorIconInternal(edtFixedValue);           

            // Every mode other than Summarize selects the Merge button, so the dialog always opens
            // with exactly one of the two checked.
            if (_autoAllowance.Mode == AllowanceCalcMode.Summarize)
            {
                rbSummarize.Checked = true;
            }
            else
                rbMerge.Checked = true;

            // Runs OnAddFixedChecked once when the form loads, after the editor has been
            // initialized, so its enabled state matches the check box and its value is validated
            // before the user acts.
            Load += OnAddFixedChecked;
        }
        #endregion // CreateDispose

        #region Handlers

        /// <summary>
        /// Save changes
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        void OnOK(object sender, EventArgs e)
        {
            _autoAllowance.UseRegime = chkMachine.Checked;
            _autoAllowance.UseEdges = chkMaterial.Checked;
            _autoAllowance.AddValue = chkAddFixed.Checked;
            _autoAllowance.DeltaValue = edtFixedValue.Value;
            // Summarize is stored only when its button is checked; any other state stores Merge,
            // mirroring the constructor.
            _autoAllowance.Mode = rbSummarize.Checked ? AllowanceCalcMode.Summarize : AllowanceCalcMode.Merge;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Discard changes and close the form
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        void OnCancel(object sender, EventArgs e)
        {
            // Nothing is copied to _autoAllowance here, which is what discards the edits.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void OnAddFixedChecked(object sender, EventArgs e)
        {
            // A disabled editor is then validated with an empty message in OnTextChanged, which
            // clears any error it had so a value that is not used cannot keep OK disabled.
            edtFixedValue.Enabled = chkAddFixed.Checked;            

            OnTextChanged(edtFixedValue, EventArgs.Empty);
        }

        /// <summary>
        /// Validates text box data on text change
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        void OnTextChanged(object sender, EventArgs e)
        {
            string msg = string.Empty;
            // A direct cast, so the sender must be a NamedValueEditor; it is wired to
            // edtFixedValue.ValueChanged and called with edtFixedValue from OnAddFixedChecked.
            drarebex.ui.NamedValueEditor edit = (drarebex.ui.NamedValueEditor)sender;

            if (edit.Enabled)
                msg = edit.GetStateString();
         
            // An empty message is passed on as well, so the same call both sets and clears the
            // editor's error.
            OnInputError(edit, msg);
        }
        #endregion // Handlers

        #region Overrides
        protected override void OnToggleError()
        {
            // Runs through the base form's error handling; OK stays enabled only while no input
            // reports an error.
            btnOK.Enabled = !this.HasErrors;
        }

        #endregion // Overrides

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllowanceForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbMerge = new System.Windows.Forms.RadioButton();
            this.rbSummarize = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.edtFixedValue = new drarebex.ui.NamedValueEditor();
            this.chkAddFixed = new System.Windows.Forms.CheckBox();
            this.chkMaterial = new System.Windows.Forms.CheckBox();
            this.chkMachine = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.rbMerge);
            this.groupBox1.Controls.Add(this.rbSummarize);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbMerge
            // 
            this.rbMerge.AccessibleDescription = null;
            this.rbMerge.AccessibleName = null;
            resources.ApplyResources(this.rbMerge, "rbMerge");
            this.rbMerge.BackgroundImage = null;
            this.rbMerge.Font = null;
            this.rbMerge.Name = "rbMerge";
            this.rbMerge.UseVisualStyleBackColor = true;
            // 
            // rbSummarize
            // 
            this.rbSummarize.AccessibleDescription = null;
            this.rbSummarize.AccessibleName = null;
            resources.ApplyResources(this.rbSummarize, "rbSummarize");
            this.rbSummarize.BackgroundImage = null;
            this.rbSummarize.Checked = true;
            this.rbSummarize.Font = null;
            this.rbSummarize.Name = "rbSummarize";
            this.rbSummarize.TabStop = true;
            this.rbSummarize.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.edtFixedValue);
            this.groupBox2.Controls.Add(this.chkAddFixed);
            this.groupBox2.Controls.Add(this.chkMaterial);
            this.groupBox2.Controls.Add(this.chkMachine);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // edtFixedValue
            // 
            this.edtFixedValue.AccessibleDescription = null;
            this.edtFixedValue.AccessibleName = null;
            resources.ApplyResources(this.edtFixedValue, "edtFixedValue");
            this.edtFixedValue.BackgroundImage = null;
            this.edtFixedValue.Name = "edtFixedValue";
            this.edtFixedValue.Precision = 0;
            this.edtFixedValue.ReadOnly = false;
            this.edtFixedValue.State = drarebex.ui.TDVR.DATA_FORM;
            this.edtFixedValue.ValueChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // chkAddFixed
            // 
            this.chkAddFixed.AccessibleDescription = null;
            this.chkAddFixed.AccessibleName = null;
            resources.ApplyResources(this.chkAddFixed, "chkAddFixed");
            this.chkAddFixed.BackgroundImage = null;
            this.chkAddFixed.Font = null;
            this.chkAddFixed.Name = "chkAddFixed";
            this.chkAddFixed.UseVisualStyleBackColor = true;
            this.chkAddFixed.CheckedChanged += new System.EventHandler(this.OnAddFixedChecked);
            // 
            // chkMaterial
            // 
            this.chkMaterial.AccessibleDescription = null;
            this.chkMaterial.AccessibleName = null;
            resources.ApplyResources(this.chkMaterial, "chkMaterial");
            this.chkMaterial.BackgroundImage = null;
            this.chkMaterial.Font = null;
            this.chkMaterial.Name = "chkMaterial";
            this.chkMaterial.UseVisualStyleBackColor = true;
            // 
            // chkMachine
            // 
            this.chkMachine.AccessibleDescription = null;
            this.chkMachine.AccessibleName = null;
            resources.ApplyResources(this.chkMachine, "chkMachine");
            this.chkMachine.BackgroundImage = null;
            this.chkMachine.Font = null;
            this.chkMachine.Name = "chkMachine";
            this.chkMachine.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // AllowanceForm
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AllowanceForm";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion //Windows Form Designer generated code

        [Obfuscation(Exclude = true)]
        private GroupBox groupBox1;
        [Obfuscation(Exclude = true)]
        private GroupBox groupBox2;
        [Obfuscation(Exclude = true)]
        private RadioButton rbMerge;
        [Obfuscation(Exclude = true)]
        private RadioButton rbSummarize;
        [Obfuscation(Exclude = true)]
        private CheckBox chkAddFixed;
        [Obfuscation(Exclude = true)]
        private CheckBox chkMaterial;
        [Obfuscation(Exclude = true)]
        private CheckBox chkMachine;
        [Obfuscation(Exclude = true)]
        private drarebex.ui.NamedValueEditor edtFixedValue;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
    }
}
