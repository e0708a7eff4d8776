/*
 * Edits the settings of an edge covering machine as a panel built on MachineProperties. The
 * constructor builds the controls and gives six measured editors their starting millimeter values.
 * UpdateFields copies a loaded EdgeCoveringMachineModifier into the editors, and ApplyChanges
 * writes them back. The base class supplies the modifier through CreateModifier, reads it through
 * _modifier, and calls these overrides. The curvilinear check box is the inverse of the modifier's
 * Rectilinear flag, and while it is cleared the minimum-radius editor is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Server;
using CyteRel.WinApp.Controls;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manager
{
	[Obfuscation(Exclude=true, ApplyToMembers=false)]
    internal class EdgeCoveringMachineProperties : MachineProperties
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        [Obfuscation(Exclude = true)]private Label txtManufacturer;
        [Obfuscation(Exclude = true)]private DimentionEditor dimentionEditor1;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtMaxLength;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtMinLength;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtMinThickness;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtMaxThickness;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtOverhang;
        [Obfuscation(Exclude=true)]private CheckBox chkCurvilinear;
        [Obfuscation(Exclude=true)]private NamedValueEditor edtMinRadius;
        [Obfuscation(Exclude=true)]private HeaderLabel headerLabel2;
        [Obfuscation(Exclude=true)]private HeaderLabel headerLabel3;
        [Obfuscation(Exclude=true)]private HeaderLabel headerLabel4;

        public EdgeCoveringMachineProperties()
            : this(null, Guid.Empty)
        {
        }

		public EdgeCoveringMachineProperties(IUserContext context,
            Guid user)
            : base(context, user)
		{
			// Must run first, because the Initialize calls below use editors that
			// InitializeComponent creates.
			InitializeComponent();
			// Each editor gets a millimeter value, an update mode and a zero millimeter value;
			// here the value is 3200 mm.
			edtMaxLength.Initialize(new MeasuredValue(3200.0,
                                                      MeasureSystem.Millimeter),
                                   EV_MODE.EM_ON_FOCUS_LOST,
								   new MeasuredValue(0.0,
                                                     MeasureSystem.Millimeter));
			edtMinLength.Initialize(new MeasuredValue(100.0,
                                                      MeasureSystem.Millimeter),
                                    EV_MODE.EM_ON_FOCUS_LOST,
									new MeasuredValue(0.0,
                                                      MeasureSystem.Millimeter));
			edtMaxThickness.Initialize(new MeasuredValue(60.0,
                                                         MeasureSystem.Millimeter),
                                       EV_MODE.EM_ON_FOCUS_LOST,
									   new MeasuredValue(0.0,
                                                         MeasureSystem.Millimeter));
			edtMinThickness.Initialize(new MeasuredValue(10.0,
                                                         MeasureSystem.Millimeter),
                                       EV_MODE.EM_ON_FOCUS_LOST,
									   new MeasuredValue(0.0,
                                                         MeasureSystem.Millimeter));
			edtMinRadius.Initialize(new MeasuredValue(20.0,
                                                      MeasureSystem.Millimeter),
                                     EV_MODE.EM_ON_FOCUS_LOST,
									 new MeasuredValue(0.0,
                                                       MeasureSystem.Millimeter));
            // This is the only editor set to EM_KEY_UP; the other five use EM_ON_FOCUS_LOST.
            edtOverhang.Initialize(new MeasuredValue(10.0,
                                                      MeasureSystem.Millimeter),
                                    EV_MODE.EM_KEY_UP,
                                     new MeasuredValue(0.0,
                                                       MeasureSystem.Millimeter));

			// Unchecked means rectilinear, so ApplyChanges stores Rectilinear = true unless the
			// user ticks the box.
			chkCurvilinear.Checked = false;
			// These three override the designer's Precision of 0 with 1, which the overhang editor
			// already has from the designer.
			edtMaxThickness.Precision = 1;
			edtMinThickness.Precision = 1;
			edtMinRadius.Precision = 1;
		}
		#region Overrides
        /// <summary>
        /// Returns the manufacturer's Produce answer for EdgeCoveringMachineType.Instanse, the same
        /// single asset type that AssetKind exposes.
        /// </summary>
        protected override Boolean IsSuitable(IManufacturer manufacturer)
        {
            return manufacturer.Produce(EdgeCoveringMachineType.Instanse);
        }

		protected override IEnumerable<IAsset> AssetKind
		{
			get
			{
                return new IAsset[] {EdgeCoveringMachineType.Instanse};
			}
		}

		/// <summary>
		/// The base runs first, then the cast requires _modifier to be the
		/// EdgeCoveringMachineModifier that CreateModifier builds; any other type throws
		/// InvalidCastException.
		/// </summary>
		protected override void ApplyChanges()
		{
			base.ApplyChanges();
            EdgeCoveringMachineModifier item = (EdgeCoveringMachineModifier) _modifier;
            item.MaxEdgeLength = edtMaxLength.Value;
            item.MinEdgeLength = edtMinLength.Value;
            item.MaxThickness = edtMaxThickness.Value;
            item.MinThickness = edtMinThickness.Value;
            item.MinRadius = edtMinRadius.Value;
            item.Overhang = edtOverhang.Value;
			// Stored inverted: a checked box gives Rectilinear = false.
			item.Rectilinear = !chkCurvilinear.Checked;
		}

		protected override void UpdateFields()
		{
            base.UpdateFields();
			// When not editing, the editors keep the defaults from the constructor.
			if (IsEditing)
			{
				EdgeCoveringMachineModifier item = (EdgeCoveringMachineModifier) _modifier;
				edtMaxLength.Value = item.MaxEdgeLength;
				edtMaxThickness.Value = item.MaxThickness;
				edtMinLength.Value = item.MinEdgeLength;
				edtMinThickness.Value = item.MinThickness;
				edtMinRadius.Value = item.MinRadius;
                edtOverhang.Value = item.Overhang;

				// Inverted back from Rectilinear, matching ApplyChanges.
				chkCurvilinear.Checked = !item.Rectilinear;
				// A single GetEnable result locks or unlocks all seven controls together.
				Boolean enable = GetEnable();

				edtMaxLength.Enabled = enable;
				edtMaxThickness.Enabled = enable;
				edtMinLength.Enabled = enable;
				edtMinThickness.Enabled = enable;
				edtMinRadius.Enabled = enable;
                edtOverhang.Enabled = enable;
				chkCurvilinear.Enabled = enable;
			}
		}

        /// <summary>
        /// Binds the modifier to the current context and EntityId, so ApplyChanges and UpdateFields
        /// work on the entity this panel shows.
        /// </summary>
        protected override IModifier CreateModifier()
        {
        	return new EdgeCoveringMachineModifier(_context,
            	                                    EntityId);
        }

		public override IUnique NewEntity()
		{
            // A new entity comes from an EdgeCoveringMachineBuilder passed to the base
            // CreateNewEntity.
            return CreateNewEntity(new EdgeCoveringMachineBuilder());
		}
		#endregion
		/// <summary>
		/// Wired to chkCurvilinear.CheckedChanged: a minimum radius can be edited only for
		/// curvilinear machines.
		/// </summary>
		private void OnTypeChanged(object sender, System.EventArgs e)
		{
			edtMinRadius.Enabled = chkCurvilinear.Checked;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed whether or not disposing is true.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdgeCoveringMachineProperties));
            this.txtManufacturer = new System.Windows.Forms.Label();
            this.dimentionEditor1 = new drarebex.ui.DimentionEditor();
            this.edtMaxLength = new drarebex.ui.NamedValueEditor();
            this.edtMinLength = new drarebex.ui.NamedValueEditor();
            this.edtOverhang = new drarebex.ui.NamedValueEditor();
            this.edtMinThickness = new drarebex.ui.NamedValueEditor();
            this.edtMaxThickness = new drarebex.ui.NamedValueEditor();
            this.chkCurvilinear = new System.Windows.Forms.CheckBox();
            this.edtMinRadius = new drarebex.ui.NamedValueEditor();
            this.headerLabel2 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.headerLabel3 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.headerLabel4 = new CyteRel.WinApp.Controls.HeaderLabel();
            this.SuspendLayout();
            // 
            // txtManufacturer
            // 
            this.txtManufacturer.AccessibleDescription = null;
            this.txtManufacturer.AccessibleName = null;
            resources.ApplyResources(this.txtManufacturer, "txtManufacturer");
            this.txtManufacturer.Name = "txtManufacturer";
            // 
            // dimentionEditor1
            // 
            this.dimentionEditor1.AccessibleDescription = null;
            this.dimentionEditor1.AccessibleName = null;
            resources.ApplyResources(this.dimentionEditor1, "dimentionEditor1");
            this.dimentionEditor1.BackgroundImage = null;
            this.dimentionEditor1.Name = "dimentionEditor1";
            this.dimentionEditor1.ReadOnly = false;
            // 
            // edtMaxLength
            // 
            this.edtMaxLength.AccessibleDescription = null;
            this.edtMaxLength.AccessibleName = null;
            resources.ApplyResources(this.edtMaxLength, "edtMaxLength");
            this.edtMaxLength.BackgroundImage = null;
            this.edtMaxLength.Name = "edtMaxLength";
            this.edtMaxLength.Precision = 0;
            this.edtMaxLength.ReadOnly = false;
            this.edtMaxLength.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // edtMinLength
            // 
            this.edtMinLength.AccessibleDescription = null;
            this.edtMinLength.AccessibleName = null;
            resources.ApplyResources(this.edtMinLength, "edtMinLength");
            this.edtMinLength.BackgroundImage = null;
            this.edtMinLength.Name = "edtMinLength";
            this.edtMinLength.Precision = 0;
            this.edtMinLength.ReadOnly = false;
            this.edtMinLength.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // edtOverhang
            // 
            this.edtOverhang.AccessibleDescription = null;
            this.edtOverhang.AccessibleName = null;
            resources.ApplyResources(this.edtOverhang, "edtOverhang");
            this.edtOverhang.BackgroundImage = null;
            this.edtOverhang.Name = "edtOverhang";
            this.edtOverhang.Precision = 1;
            this.edtOverhang.ReadOnly = false;
            this.edtOverhang.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // edtMinThickness
            // 
            this.edtMinThickness.AccessibleDescription = null;
            this.edtMinThickness.AccessibleName = null;
            resources.ApplyResources(this.edtMinThickness, "edtMinThickness");
            this.edtMinThickness.BackgroundImage = null;
            this.edtMinThickness.Name = "edtMinThickness";
            this.edtMinThickness.Precision = 0;
            this.edtMinThickness.ReadOnly = false;
            this.edtMinThickness.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // edtMaxThickness
            // 
            this.edtMaxThickness.AccessibleDescription = null;
            this.edtMaxThickness.AccessibleName = null;
            resources.ApplyResources(this.edtMaxThickness, "edtMaxThickness");
            this.edtMaxThickness.BackgroundImage = null;
            this.edtMaxThickness.Name = "edtMaxThickness";
            this.edtMaxThickness.Precision = 0;
            this.edtMaxThickness.ReadOnly = false;
            this.edtMaxThickness.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // chkCurvilinear
            // 
            this.chkCurvilinear.AccessibleDescription = null;
            this.chkCurvilinear.AccessibleName = null;
            resources.ApplyResources(this.chkCurvilinear, "chkCurvilinear");
            this.chkCurvilinear.BackgroundImage = null;
            this.chkCurvilinear.Font = null;
            this.chkCurvilinear.Name = "chkCurvilinear";
            this.chkCurvilinear.UseVisualStyleBackColor = true;
            this.chkCurvilinear.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
            // 
            // edtMinRadius
            // 
            this.edtMinRadius.AccessibleDescription = null;
            this.edtMinRadius.AccessibleName = null;
            resources.ApplyResources(this.edtMinRadius, "edtMinRadius");
            this.edtMinRadius.BackgroundImage = null;
            this.edtMinRadius.Name = "edtMinRadius";
            this.edtMinRadius.Precision = 0;
            this.edtMinRadius.ReadOnly = false;
            this.edtMinRadius.State = drarebex.ui.TDVR.TDVR_ENABLED;
            // 
            // headerLabel2
            // 
            this.headerLabel2.AccessibleDescription = null;
            this.headerLabel2.AccessibleName = null;
            resources.ApplyResources(this.headerLabel2, "headerLabel2");
            this.headerLabel2.BackgroundImage = null;
            this.headerLabel2.Font = null;
            this.headerLabel2.Name = "headerLabel2";
            this.headerLabel2.TabStop = false;
            // 
            // headerLabel3
            // 
            this.headerLabel3.AccessibleDescription = null;
            this.headerLabel3.AccessibleName = null;
            resources.ApplyResources(this.headerLabel3, "headerLabel3");
            this.headerLabel3.BackgroundImage = null;
            this.headerLabel3.Font = null;
            this.headerLabel3.Name = "headerLabel3";
            this.headerLabel3.TabStop = false;
            // 
            // headerLabel4
            // 
            this.headerLabel4.AccessibleDescription = null;
            this.headerLabel4.AccessibleName = null;
            resources.ApplyResources(this.headerLabel4, "headerLabel4");
            this.headerLabel4.BackgroundImage = null;
            this.headerLabel4.Font = null;
            this.headerLabel4.Name = "headerLabel4";
            this.headerLabel4.TabStop = false;
            // 
            // EdgeCoveringMachineProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.edtMinThickness);
            this.Controls.Add(this.edtOverhang);
            this.Controls.Add(this.edtMaxThickness);
            this.Controls.Add(this.edtMinLength);
            this.Controls.Add(this.headerLabel4);
            this.Controls.Add(this.headerLabel3);
            this.Controls.Add(this.headerLabel2);
            this.Controls.Add(this.edtMaxLength);
            this.Controls.Add(this.edtMinRadius);
            this.Controls.Add(this.chkCurvilinear);
            this.MinimumSize = new System.Drawing.Size(270, 380);
            this.Name = "EdgeCoveringMachineProperties";
            this.Controls.SetChildIndex(this.chkCurvilinear, 0);
            this.Controls.SetChildIndex(this.edtMinRadius, 0);
            this.Controls.SetChildIndex(this.edtMaxLength, 0);
            this.Controls.SetChildIndex(this.headerLabel2, 0);
            this.Controls.SetChildIndex(this.headerLabel3, 0);
            this.Controls.SetChildIndex(this.headerLabel4, 0);
            this.Controls.SetChildIndex(this.edtMinLength, 0);
            this.Controls.SetChildIndex(this.edtMaxThickness, 0);
            this.Controls.SetChildIndex(this.edtOverhang, 0);
            this.Controls.SetChildIndex(this.edtMinThickness, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
