/*
 * Property panel for a physical material: name, density, isotropic and composite flags, and face
 * appearance. Values move through a PhysicalMaterialModifier from CreateModifier: UpdateFields
 * copies them into the controls and ApplyChanges writes them back. OnTextChanged checks the name
 * and appearance, reports an error text or an empty string to OnInputError, and then calls
 * ProcessTextChanges. OnLoad runs both checks once so an empty form shows its errors right away.
 * The appearance control is connected to the context when its group box is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CyteRel.Works.Communication;
using CyteRel.Works.Server;
using drarebex.ui;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manager
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class PhysicalMaterialProperties : EntityPropertyControl
    {
        #region Attributes

        private IContainer components;
        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Forms.Label txtMaterialName;
        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Forms.CheckBox chkIsotropic;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.TextBox edtMaterialName;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.GroupBox grpAppearance;
        [System.Reflection.Obfuscation(Exclude = true)]
        private ToolTip toolTip1;
        [System.Reflection.Obfuscation(Exclude = true)]
        public drarebex.ui.NamedValueEditor edtDensity;
        [System.Reflection.Obfuscation(Exclude = true)]
        public AppearanceCtrl ctrlFaceAppearance;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Label txtDensity;
        [System.Reflection.Obfuscation(Exclude = true)]
        public System.Windows.Forms.CheckBox chkComposite;
        #endregion

        #region Constructor
        /// <summary>
        /// The base constructor runs first, so _context is already set when InitializeComponent
        /// adds grpAppearance and OnControlAdded uses it.
        /// </summary>
        public PhysicalMaterialProperties(IUserContext context, Guid user)
            : base(context, user)
        {
            InitializeComponent();
            // Density is configured after InitializeComponent because the editor exists only after
            // that call.
            edtDensity.Unit = CyteRel.Works.Core.Measures.MeasureSystem.Density.MeasureUnit;
            edtDensity.Initialize(CyteRel.Works.Core.Measures.MeasureSystem.Density.CreateDefault(680000), EV_MODE.ChangeByFocus, CyteRel.Works.Core.Measures.MeasureSystem.Density.CreateDefault(0));
            edtDensity.Precision = 0;
        }
        #endregion

        #region Other handlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Validates the initial name and appearance before the user edits anything.
            OnTextChanged(edtMaterialName, EventArgs.Empty);
            OnTextChanged(ctrlFaceAppearance, EventArgs.Empty);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // True when InitializeComponent adds the group box, which by then already contains
            // ctrlFaceAppearance.
            if (e.Control == grpAppearance)
            {
                ctrlFaceAppearance.AttachView(_context);
                // Plain assignment, so any earlier handler on the control is replaced.
                ctrlFaceAppearance._appearanceChanged = new EventHandler(OnAppearanceChanged);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
        }
        #endregion

        #region Message handlers
        protected override void UpdateFields()
        {
            // Fields are filled only for an existing entity with a modifier; otherwise the
            // controls keep their designer and constructor values.
            if (IsEditing && _modifier != null)
            {
                PhysicalMaterialModifier pb = (PhysicalMaterialModifier)_modifier;
                edtDensity.Value = pb.Density;
                edtMaterialName.Text = pb.Name;
                chkIsotropic.Checked = pb.Isotropic;
                chkComposite.Checked = pb.Composite;
                ctrlFaceAppearance.Appearance = pb.FaceAppearance;
                // An empty user Guid returns before the enabled state is set, so the controls stay
                // as they are.
                if (_userGuid == Guid.Empty) return;
                bool enabled = GetEnable();
                edtDensity.Enabled = enabled;
                edtMaterialName.Enabled = enabled;
                chkIsotropic.Enabled = enabled;
                chkComposite.Enabled = enabled;
                txtDensity.Enabled = enabled;
                txtMaterialName.Enabled = enabled;
                ctrlFaceAppearance.Enabled = enabled;
            }
        }

        protected override void ApplyChanges()
        {
            // The cast relies on _modifier having come from CreateModifier.
            PhysicalMaterialModifier pb = (PhysicalMaterialModifier)_modifier;
            pb.Isotropic = chkIsotropic.Checked;
            pb.Composite = chkComposite.Checked;
            pb.Density = edtDensity.Value;
            pb.Name = edtMaterialName.Text;
            pb.FaceAppearance = ctrlFaceAppearance.Appearance;
        }

        protected override IModifier CreateModifier()
        {
            return new PhysicalMaterialModifier(_context, EntityId);
        }

        /// <summary>
        /// New materials are built by PhysicalMaterialBuilder through the base CreateNewEntity.
        /// </summary>
        public override IUnique NewEntity()
        {
            return this.CreateNewEntity(new PhysicalMaterialBuilder());
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Passes an empty description when the value is valid. Senders other than the two checked
        /// controls skip validation but still reach ProcessTextChanges.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            string description = string.Empty;
            if (sender == edtMaterialName)
            {
                if (string.IsNullOrEmpty(edtMaterialName.Text))
                {
                    description = Manager.Properties.Strings.EmptyMaterialNameError;
                }
                OnInputError(sender, description);
            }
            else if (sender == ctrlFaceAppearance)
            {
                if (ctrlFaceAppearance.Appearance == null)
                {
                    description = Manager.Properties.Strings.EmptyAppearanceError;
                }
                OnInputError(sender, description);
            }
            ProcessTextChanges(sender, e);
        }

        /// <summary>
        /// Turns the appearance control's change callback into the same validation as a text edit.
        /// </summary>
        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            OnTextChanged(ctrlFaceAppearance, EventArgs.Empty);
        }
        #endregion

        #region Dispose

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
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhysicalMaterialProperties));
            this.txtMaterialName = new System.Windows.Forms.Label();
            this.chkIsotropic = new System.Windows.Forms.CheckBox();
            this.edtMaterialName = new System.Windows.Forms.TextBox();
            this.grpAppearance = new System.Windows.Forms.GroupBox();
            this.ctrlFaceAppearance = new AppearanceCtrl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkComposite = new System.Windows.Forms.CheckBox();
            this.edtDensity = new drarebex.ui.NamedValueEditor();
            this.txtDensity = new System.Windows.Forms.Label();
            this.grpAppearance.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMaterialName
            // 
            resources.ApplyResources(this.txtMaterialName, "txtMaterialName");
            this.txtMaterialName.Name = "txtMaterialName";
            // 
            // chkIsotropic
            // 
            resources.ApplyResources(this.chkIsotropic, "chkIsotropic");
            this.chkIsotropic.Name = "chkIsotropic";
            this.toolTip1.SetToolTip(this.chkIsotropic, resources.GetString("chkIsotropic.ToolTip"));
            this.chkIsotropic.UseVisualStyleBackColor = true;
            // 
            // edtMaterialName
            // 
            resources.ApplyResources(this.edtMaterialName, "edtMaterialName");
            this.edtMaterialName.Name = "edtMaterialName";
            this.toolTip1.SetToolTip(this.edtMaterialName, resources.GetString("edtMaterialName.ToolTip"));
            this.edtMaterialName.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // grpAppearance
            // 
            resources.ApplyResources(this.grpAppearance, "grpAppearance");
            this.grpAppearance.Controls.Add(this.ctrlFaceAppearance);
            this.grpAppearance.Name = "grpAppearance";
            this.grpAppearance.TabStop = false;
            // 
            // ctrlFaceAppearance
            // 
            resources.ApplyResources(this.ctrlFaceAppearance, "ctrlFaceAppearance");
            this.ctrlFaceAppearance.AppearanceImage = null;
            this.ctrlFaceAppearance.Name = "ctrlFaceAppearance";
            // 
            // chkComposite
            // 
            resources.ApplyResources(this.chkComposite, "chkComposite");
            this.chkComposite.Name = "chkComposite";
            this.toolTip1.SetToolTip(this.chkComposite, resources.GetString("chkComposite.ToolTip"));
            this.chkComposite.UseVisualStyleBackColor = true;
            // 
            // edtDensity
            // 
            resources.ApplyResources(this.edtDensity, "edtDensity");
            this.edtDensity.Name = "edtDensity";
            this.edtDensity.Precision = 0;
            this.edtDensity.ReadOnly = false;
            this.edtDensity.State = drarebex.ui.TDVR.Normal;
            this.toolTip1.SetToolTip(this.edtDensity, resources.GetString("edtDensity.ToolTip"));
            // 
            // txtDensity
            // 
            resources.ApplyResources(this.txtDensity, "txtDensity");
            this.txtDensity.Name = "txtDensity";
            // 
            // PhysicalMaterialProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDensity);
            this.Controls.Add(this.edtDensity);
            this.Controls.Add(this.grpAppearance);
            this.Controls.Add(this.edtMaterialName);
            this.Controls.Add(this.chkComposite);
            this.Controls.Add(this.chkIsotropic);
            this.Controls.Add(this.txtMaterialName);
            this.MinimumSize = new System.Drawing.Size(188, 230);
            this.Name = "PhysicalMaterialProperties";
            this.grpAppearance.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
