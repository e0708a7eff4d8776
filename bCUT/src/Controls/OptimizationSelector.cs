/*
 * A drop-down editor for sawing optimization options: cutting method, first-cut direction, stripe
 * mode, band layout, turn limit, package size, search depth and filling. The constructor builds
 * the controls, creates a fresh SawingSettings and loads the saved application Settings into the
 * controls. Callers can then replace the shown values through the Optimization setter,
 * SetDirection or SetLaserCut. Only OnOK, through WriteProperties, copies the controls back into
 * the SawingSettings object and saves Settings. Paired track bar and numeric controls for depth
 * and filling are kept in step by their change handlers.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using CyteRel.WinApp.Controls;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    class OptimizationSelector : DropDownControl
    {
        /// <summary>
        /// WriteProperties fills this object on OK. When the Optimization setter has replaced it,
        /// the caller's own instance is the one that gets changed.
        /// </summary>
        private SawingSettings _optimization;
        #region Components

        private System.ComponentModel.IContainer components = null;
        [Obfuscation(Exclude = true)]
        private Panel panelOptimization;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private Label label1;
        [Obfuscation(Exclude = true)]
        private CheckBox chkUseStripe;
        [Obfuscation(Exclude = true)]
        private ListBox optimizationMethods;
        [Obfuscation(Exclude = true)]
        private ComboBox cmbFirstCut;
        [Obfuscation(Exclude = true)]
        private Label txtFirstCut;
        [Obfuscation(Exclude = true)]
        private GroupBox grpTurns;
        [Obfuscation(Exclude = true)]
        private CheckBox chkTurns;
        [Obfuscation(Exclude = true)]
        private Label lblMaxTurns;
        [Obfuscation(Exclude = true)]
        private NumericUpDown udTurns;
        [Obfuscation(Exclude = true)]
        private TrackBar trackDepth;
        [Obfuscation(Exclude = true)]
        private Label label2;
        [Obfuscation(Exclude = true)]
        private ComboBox cmbStripesLayout;
        [Obfuscation(Exclude = true)]
        private Label label3;
        [Obfuscation(Exclude = true)]
        private Label label4;
        [Obfuscation(Exclude = true)]
        private CheckBox chkPackage;
        [Obfuscation(Exclude = true)]
        private GroupBox grpPackage;
        [Obfuscation(Exclude = true)]
        private NumericUpDown numPackage;
        [Obfuscation(Exclude = true)]
        private NumericUpDown numDepth;
        private NumericUpDown numFilling;
        private TrackBar trackFilling;
        private Label label5;

        #endregion

        public OptimizationSelector() : base()
        {
            // Must run before OnInit, which reads and writes the controls created here.
            InitializeComponent();
            _optimization = new CyteRel.Works.Manufacturing.SawingSettings();
            OnInit();

            btnOK.Enabled = true;
        }

        #region Browse

        private void OnInit()
        {
            // Stored indices go straight into SelectedIndex, so they must fit the item lists:
            // three first-cut entries, four methods and four stripe layouts.
            cmbFirstCut.SelectedIndex = Settings.Default.FirstCutIndex;
            optimizationMethods.SelectedIndex = Settings.Default.OptimisationIndex;
            chkUseStripe.Checked = Settings.Default.StipeMode;
            cmbStripesLayout.SelectedIndex = Settings.Default.BandMode;
            chkTurns.Checked = Settings.Default.CheckTurns;
            // NumericUpDown rejects values outside its Minimum..Maximum, so the stored MaxTurns
            // must lie in 1–1000.
            udTurns.Value = Settings.Default.MaxTurns;
            udTurns.Enabled = chkTurns.Checked;
            // Setting trackDepth.Value raises ValueChanged, which makes OnDepth copy the value
            // into numDepth. The next line sets numDepth to the same value again.
            trackDepth.Value = Settings.Default.FixDepth;
            numDepth.Value = Settings.Default.FixDepth;
            chkPackage.Checked = Settings.Default.OnlyPack;
            numPackage.Value = Settings.Default.SheetInPackage;
            // Setting Value in code does not raise Scroll, so numFilling is synced separately
            // below.
            trackFilling.Value = (int)Settings.Default.Filling;
            int filling = (int)Settings.Default.Filling;
            // numFilling has a minimum of 1. A stored 0 becomes 80 here, and setting numFilling
            // then raises OnFillingChange, which moves the track bar from 0 to 80 as well.
            if (filling <= 0) filling = 80;
            numFilling.Value = filling;
            // Method index 2 disables the depth controls and the stripe checkbox, the same rule
            // MethodChanged applies on later selections.
            bool enable = optimizationMethods.SelectedIndex != 2;
            Enable(enable);
        }
        /// <summary>
        /// Laser mode disables the sawing-only controls and forces first-cut index 0. Turning it
        /// off re-enables them all, whatever Enable last set for chkUseStripe.
        /// </summary>
        public void SetLaserCut(bool on)
        {
            chkTurns.Enabled = !on;
            lblMaxTurns.Enabled = !on;
            grpPackage.Enabled = !on;
            chkUseStripe.Enabled = !on;
            cmbStripesLayout.Enabled = !on;
            cmbFirstCut.Enabled = !on;
            trackFilling.Enabled =!on;
            numFilling.Enabled = !on;
            if (on)
            {
                cmbFirstCut.SelectedIndex = 0;
            }
        }
        
        public int MaxNumPackage
        {
            // Write-only: lowers the package limit and pulls the current value down to it. For
            // example, a value of 500 with a new maximum of 200 becomes 200.
            set
            {
                numPackage.Maximum = value;
                if(numPackage.Value > numPackage.Maximum) numPackage.Value = numPackage.Maximum;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public SawingSettings Optimization
        {
            // Only first cut, method and stripe mode are taken from the object. The remaining
            // controls keep the values loaded from Settings.
            set
            {
                _optimization = value;
                cmbFirstCut.SelectedIndex = (int) _optimization.FirstCut;
                optimizationMethods.SelectedIndex = (int) _optimization.CuttingMethod;
                chkUseStripe.Checked = _optimization.StripeMode;
                ReadProperties();
            }
        }

        internal void SetDirection(SawingSettings.Direction direction, bool lockDirection)
        {
            // The enum is cast straight to an index, so its numeric values must match the combo
            // item order. Locking disables the combo until UnlockDirection or SetLaserCut(false)
            // runs.
            cmbFirstCut.SelectedIndex = (int) direction;
            cmbFirstCut.Enabled = !lockDirection;
            ReadProperties();
        }

        internal void UnlockDirection()
        {
            cmbFirstCut.Enabled = true;
        }

        #endregion Browse

        #region Drop down control methods

        protected override Control GetDropDownControl()
        {
            return panelOptimization;
        }

        public override void OnOK(object sender, EventArgs e)
        {
            // Does nothing while OK is disabled. The base handler runs before the values are
            // written back.
            if (btnOK.Enabled)
            {
                base.OnOK(sender, e);
                WriteProperties();
            }
        }

        public override void OnCancel(object sender, EventArgs e)
        {
            // Only closes the drop-down. Nothing is written back and the controls are not reset,
            // so edits stay visible on the next open.
            base.CloseDropDown();
        }

        #endregion

        #region Settings

        /// <summary>
        /// Refreshes only the caption; it reads nothing into the controls.
        /// </summary>
        private void ReadProperties()
        {
            DisplayText = OptimizationDescription;
        }

        private void WriteProperties()
        {
            // The casts rely on the list orders matching the enum values. Only these five fields
            // reach _optimization; turns, package and filling go only to Settings.
            _optimization.FirstCut = (SawingSettings.Direction)cmbFirstCut.SelectedIndex;
            _optimization.CuttingMethod = (SawingSettings.Optimization)optimizationMethods.SelectedIndex;
            _optimization.StripeMode = chkUseStripe.Checked;
            _optimization.FixDepth = trackDepth.Value;
            Settings.Default.FixDepth = trackDepth.Value;

            _optimization.BandsMode = (SawingSettings.SortBands)cmbStripesLayout.SelectedIndex;
            Settings.Default.FirstCutIndex = cmbFirstCut.SelectedIndex;
            Settings.Default.OptimisationIndex = optimizationMethods.SelectedIndex;
            Settings.Default.StipeMode = chkUseStripe.Checked;
            DisplayText = OptimizationDescription;

            Settings.Default.BandMode = cmbStripesLayout.SelectedIndex;
            Settings.Default.CheckTurns = chkTurns.Checked;
            Settings.Default.MaxTurns = (uint)udTurns.Value;
            Settings.Default.OnlyPack = chkPackage.Checked;
            Settings.Default.SheetInPackage = (uint) numPackage.Value;

            Settings.Default.Filling = (uint)trackFilling.Value;
            // Persists every value written above as the defaults for the next OnInit.
            Settings.Default.Save();
        }

        #endregion

        #region Properties

        [System.ComponentModel.Browsable(false)]
        string OptimizationDescription
        {
            get
            {
                // Yields, for example, "method text — direction text". It throws
                // NullReferenceException if no method is selected.
                return optimizationMethods.SelectedItem.ToString() + " — " +
                    cmbFirstCut.Text;
            }

        }

        public static SawingSettings.Direction DefaultDirection
        {
            // These static defaults read Settings directly, so callers can use them without an
            // instance.
            get{ return (SawingSettings.Direction)Settings.Default.FirstCutIndex;}
        }

        public static SawingSettings.Optimization DefaultOptimization
        {
            get{ return (SawingSettings.Optimization)Settings.Default.OptimisationIndex;}
        }

        public static bool DefaultStipeMode
        {
            get{ return Settings.Default.StipeMode;}
        }

        public static SawingSettings.SortBands DefaultBandMode
        {
            get
            {
                // Maps 0–3 explicitly, and any other stored number falls back to None. The other
                // defaults cast without such a check.
                switch (Settings.Default.BandMode)
                {
                    case 0:
                        return SawingSettings.SortBands.None;
                    case 1:
                        return SawingSettings.SortBands.Length;
                    case 2:
                        return SawingSettings.SortBands.Width;
                    case 3:
                        return SawingSettings.SortBands.Area;
                    default:
                        return SawingSettings.SortBands.None;
                }
            }
        }
        #endregion




        private void chkTurns_CheckedChanged(object sender, System.EventArgs e)
        {
            udTurns.Enabled = chkTurns.Checked;
        }

        /// <summary>
        /// A track bar value of 0 is raised to 1 to match numFilling's minimum. Setting numFilling
        /// re-enters this handler through ValueChanged, but the inequality checks stop the two
        /// controls from updating each other again.
        /// </summary>
        private void OnFillingChange(object sender, EventArgs e)
        {
            // Trace: dragging the track to 0 gives val 1, the track is set to 1, numFilling is set
            // to 1, and the nested call finds the track already at 1.
            int val = 1;
            if (sender == trackFilling)
            {
                val = Math.Max(trackFilling.Value, 1);
                if (trackFilling.Value != val) trackFilling.Value = val;
                if ((int)numFilling.Value != val)
                {
                    numFilling.Value = val;
                    return;
                }
            }
            else if(sender == numFilling)
            {
                val = (int)numFilling.Value;
                if (trackFilling.Value != val) trackFilling.Value = val;
            }
        }

        private void OnDepth(object sender, EventArgs e)
        {
            // trackDepth raises both Scroll and ValueChanged into this handler. The equality
            // checks make repeat calls no-ops and keep the two depth controls from looping.
            int val = 5;
            if (sender == trackDepth)
            {
                val = trackDepth.Value;
                if ((int)numDepth.Value != val)
                {
                    numDepth.Value = val;
                    return;
                }
            }
            else if (sender == numDepth)
            {
                val = (int)numDepth.Value;
                if (trackDepth.Value != val) trackDepth.Value = val;
            }
        }

        private void MethodChanged(object sender, EventArgs e)
        {
            bool enable = optimizationMethods.SelectedIndex != 2;
            Enable(enable);
        }
        /// <summary>
        /// Only the depth controls, their label and the stripe checkbox follow the method choice.
        /// </summary>
        private void Enable(bool en)
        {
            trackDepth.Enabled = en;
            numDepth.Enabled = en;
            label2.Enabled = en;
            chkUseStripe.Enabled = en;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Container components are disposed only on explicit disposal. base.Dispose runs in
            // both cases and releases the control and its children.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizationSelector));
            panelOptimization = new System.Windows.Forms.Panel();
            numFilling = new System.Windows.Forms.NumericUpDown();
            trackFilling = new System.Windows.Forms.TrackBar();
            label5 = new System.Windows.Forms.Label();
            numDepth = new System.Windows.Forms.NumericUpDown();
            grpPackage = new System.Windows.Forms.GroupBox();
            numPackage = new System.Windows.Forms.NumericUpDown();
            chkPackage = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            cmbStripesLayout = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            trackDepth = new System.Windows.Forms.TrackBar();
            grpTurns = new System.Windows.Forms.GroupBox();
            udTurns = new System.Windows.Forms.NumericUpDown();
            lblMaxTurns = new System.Windows.Forms.Label();
            chkTurns = new System.Windows.Forms.CheckBox();
            cmbFirstCut = new System.Windows.Forms.ComboBox();
            txtFirstCut = new System.Windows.Forms.Label();
            chkUseStripe = new System.Windows.Forms.CheckBox();
            optimizationMethods = new System.Windows.Forms.ListBox();
            label1 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            panelOptimization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numFilling).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackFilling).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numDepth).BeginInit();
            grpPackage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numPackage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackDepth).BeginInit();
            grpTurns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)udTurns).BeginInit();
            SuspendLayout();
            // 
            // panelOptimization
            // 
            resources.ApplyResources(panelOptimization, "panelOptimization");
            panelOptimization.Controls.Add(numFilling);
            panelOptimization.Controls.Add(trackFilling);
            panelOptimization.Controls.Add(label5);
            panelOptimization.Controls.Add(numDepth);
            panelOptimization.Controls.Add(grpPackage);
            panelOptimization.Controls.Add(cmbStripesLayout);
            panelOptimization.Controls.Add(label3);
            panelOptimization.Controls.Add(label2);
            panelOptimization.Controls.Add(trackDepth);
            panelOptimization.Controls.Add(grpTurns);
            panelOptimization.Controls.Add(cmbFirstCut);
            panelOptimization.Controls.Add(txtFirstCut);
            panelOptimization.Controls.Add(chkUseStripe);
            panelOptimization.Controls.Add(optimizationMethods);
            panelOptimization.Controls.Add(label1);
            panelOptimization.Controls.Add(btnOK);
            panelOptimization.Controls.Add(btnCancel);
            panelOptimization.Name = "panelOptimization";
            // 
            // numFilling
            // 
            resources.ApplyResources(numFilling, "numFilling");
            numFilling.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numFilling.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numFilling.Name = "numFilling";
            numFilling.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numFilling.ValueChanged += OnFillingChange;
            // 
            // trackFilling
            // 
            resources.ApplyResources(trackFilling, "trackFilling");
            trackFilling.Maximum = 99;
            trackFilling.Name = "trackFilling";
            trackFilling.TickFrequency = 5;
            trackFilling.Scroll += OnFillingChange;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Name = "label5";
            // 
            // numDepth
            // 
            resources.ApplyResources(numDepth, "numDepth");
            numDepth.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
            numDepth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numDepth.Name = "numDepth";
            numDepth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numDepth.ValueChanged += OnDepth;
            // 
            // grpPackage
            // 
            resources.ApplyResources(grpPackage, "grpPackage");
            grpPackage.Controls.Add(numPackage);
            grpPackage.Controls.Add(chkPackage);
            grpPackage.Controls.Add(label4);
            grpPackage.Name = "grpPackage";
            grpPackage.TabStop = false;
            // 
            // numPackage
            // 
            resources.ApplyResources(numPackage, "numPackage");
            numPackage.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numPackage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numPackage.Name = "numPackage";
            numPackage.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkPackage
            // 
            resources.ApplyResources(chkPackage, "chkPackage");
            chkPackage.Name = "chkPackage";
            chkPackage.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // cmbStripesLayout
            // 
            resources.ApplyResources(cmbStripesLayout, "cmbStripesLayout");
            cmbStripesLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStripesLayout.FormattingEnabled = true;
            cmbStripesLayout.Items.AddRange(new object[] { resources.GetString("cmbStripesLayout.Items"), resources.GetString("cmbStripesLayout.Items1"), resources.GetString("cmbStripesLayout.Items2"), resources.GetString("cmbStripesLayout.Items3") });
            cmbStripesLayout.Name = "cmbStripesLayout";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Name = "label2";
            // 
            // trackDepth
            // 
            resources.ApplyResources(trackDepth, "trackDepth");
            trackDepth.LargeChange = 1;
            trackDepth.Maximum = 7;
            trackDepth.Minimum = 1;
            trackDepth.Name = "trackDepth";
            trackDepth.Value = 5;
            trackDepth.Scroll += OnDepth;
            trackDepth.ValueChanged += OnDepth;
            // 
            // grpTurns
            // 
            resources.ApplyResources(grpTurns, "grpTurns");
            grpTurns.Controls.Add(udTurns);
            grpTurns.Controls.Add(lblMaxTurns);
            grpTurns.Controls.Add(chkTurns);
            grpTurns.Name = "grpTurns";
            grpTurns.TabStop = false;
            // 
            // udTurns
            // 
            resources.ApplyResources(udTurns, "udTurns");
            udTurns.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            udTurns.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            udTurns.Name = "udTurns";
            udTurns.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblMaxTurns
            // 
            resources.ApplyResources(lblMaxTurns, "lblMaxTurns");
            lblMaxTurns.Name = "lblMaxTurns";
            // 
            // chkTurns
            // 
            resources.ApplyResources(chkTurns, "chkTurns");
            chkTurns.Name = "chkTurns";
            chkTurns.UseVisualStyleBackColor = true;
            chkTurns.CheckedChanged += new System.EventHandler(chkTurns_CheckedChanged);
            // 
            // cmbFirstCut
            // 
            resources.ApplyResources(cmbFirstCut, "cmbFirstCut");
            cmbFirstCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFirstCut.FormattingEnabled = true;
            cmbFirstCut.Items.AddRange(new object[] { resources.GetString("cmbFirstCut.Items"), resources.GetString("cmbFirstCut.Items1"), resources.GetString("cmbFirstCut.Items2") });
            cmbFirstCut.Name = "cmbFirstCut";
            // 
            // txtFirstCut
            // 
            resources.ApplyResources(txtFirstCut, "txtFirstCut");
            txtFirstCut.ForeColor = System.Drawing.Color.Black;
            txtFirstCut.Name = "txtFirstCut";
            // 
            // chkUseStripe
            // 
            resources.ApplyResources(chkUseStripe, "chkUseStripe");
            chkUseStripe.Name = "chkUseStripe";
            chkUseStripe.UseVisualStyleBackColor = true;
            // 
            // optimizationMethods
            // 
            resources.ApplyResources(optimizationMethods, "optimizationMethods");
            optimizationMethods.FormattingEnabled = true;
            optimizationMethods.Items.AddRange(new object[] { resources.GetString("optimizationMethods.Items"), resources.GetString("optimizationMethods.Items1"), resources.GetString("optimizationMethods.Items2"), resources.GetString("optimizationMethods.Items3") });
            optimizationMethods.Name = "optimizationMethods";
            optimizationMethods.SelectedIndexChanged += MethodChanged;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += OnOK;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += OnCancel;
            // 
            // OptimizationSelector
            // 
            resources.ApplyResources(this, "$this");
            AnchorSize = new System.Drawing.Size(538, 314);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelOptimization);
            Name = "OptimizationSelector";
            panelOptimization.ResumeLayout(false);
            panelOptimization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numFilling).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackFilling).EndInit();
            ((System.ComponentModel.ISupportInitialize)numDepth).EndInit();
            grpPackage.ResumeLayout(false);
            grpPackage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numPackage).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackDepth).EndInit();
            grpTurns.ResumeLayout(false);
            grpTurns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)udTurns).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
