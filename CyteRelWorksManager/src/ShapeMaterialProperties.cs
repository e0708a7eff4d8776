/*
 * Property page for a shape material. It extends StructuralMaterialProperties with thickness,
 * width, scrap length, flexibility and mapping fields, plus a list of billets that belong to the
 * material. The constructors build the controls and seed the three length editors, either with
 * fixed values or from a ShapeMaterial on a selected catalogue node. UpdateFields copies the
 * edited asset into the controls, and ApplyChanges writes them back into the ShapeMaterialModifier
 * made by CreateModifier. That modifier's material is handed to billetView, so its IsSuitable
 * filter lists only billets of this material; billet add, edit and delete go through _context and
 * then notify AssetTree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using drarebex;
using drarebex.ui;

using Works = CyteRel.Works;
using Core = CyteRel.Works.Core;
using Assets = CyteRel.Works.Assets;
using Server = CyteRel.Works.Server;
using Serv = CyteRel.Works.Server;
using Manufacturing = CyteRel.Works.Manufacturing;
using ShapeRender = CyteRel.Render;

using CyteRel.Works.Manager.Properties;
using CyteRel.WinApp;
using CatalogueTree = CyteRel.WinApp.MvcControls.CatalogueTree;
using MvcControls = CyteRel.WinApp.MvcControls;
using CyteRel.WinApp.MvcControls;

namespace CyteRel.Works.Manager
{
	[Obfuscation(Exclude=true, ApplyToMembers=false)]
	class ShapeMaterialProperties : StructuralMaterialProperties
	{
		/// <summary>
		/// Container that owns toolTip1; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		[Obfuscation(Exclude=true)]
		private BilletView billetView;
		[Obfuscation(Exclude=true)]
		private ColumnHeader columnHeader1;
		[Obfuscation(Exclude=true)]
		private ColumnHeader columnHeader2;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnBilletProperties;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnDeleteBillet;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.Button btnAddBillet;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtThickness;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.GroupBox grpThickness;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkThicknessInName;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkIgnoreThickness;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.CheckBox chkFlexible;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.ToolTip toolTip1;
		[Obfuscation(Exclude=true)]
		private CyteRel.WinApp.Controls.HeaderLabel headerLabel3;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtShapeWidth;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.GroupBox groupBox1;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtScrapLength;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label1;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.TextBox edtMapping;

		/// <summary>
		/// Passes a null context and Guid.Empty; with no context, OnControlAdded never attaches
		/// billetView.
		/// </summary>
		public ShapeMaterialProperties()
		: this(null, Guid.Empty)
		{
		}

		public ShapeMaterialProperties(Works.Communication.IUserContext context, Guid user) : base(context, user)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Seeds the editors before any data is loaded; when IsEditing, UpdateFields later
			// overwrites them with the edited material's values.
			UI.InitLengthEditor(edtThickness, 1, drarebex.ui.EV_MODE.ABCDEN, 0.1);
			UI.InitLengthEditor(edtShapeWidth, 16, drarebex.ui.EV_MODE.ABCDEN, 0.1);
			UI.InitLengthEditor(edtScrapLength, 0, drarebex.ui.EV_MODE.ABCDEN, 0);
		}

		/// <summary>
		/// Выбирает в комбо-боксе элемент с заданным текстом
		/// </summary>
		private void SelectInBox(MvcComboBox box, string toSel)
		{
			// Compares each item's ToString with the text by exact string equality and selects the
			// first match; if nothing matches, the current selection is left unchanged.
			int count = box.Items.Count;
			for(int i=0; i < count; i++)
			{
				string items = box.Items[i].ToString();
				if (toSel == items)
				{
					box.SelectedIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// Reads the CatalogueObserver from the node's Tag; if the node is not an item, or its
		/// object is not a ShapeMaterial, it falls back to the same starting values as the other
		/// constructor. edtMapping is not filled here.
		/// </summary>
		public ShapeMaterialProperties(Works.Communication.IUserContext context, Guid user, TreeNode selected) : base(context, user)
		{
			InitializeComponent();

			var observer = selected.Tag as CatalogueTree.CatalogueObserver;
			if (!observer.IsItem)
			{
				UI.InitLengthEditor(edtThickness, 1, drarebex.ui.EV_MODE.ABCDEN, 0.1);
				UI.InitLengthEditor(edtShapeWidth, 16, drarebex.ui.EV_MODE.ABCDEN, 0.1);
				UI.InitLengthEditor(edtScrapLength, 0, drarebex.ui.EV_MODE.ABCDEN, 0);
				return;
			}
			var sm = observer.Item.Object as Serv.ShapeMaterial;
			if (sm == null)
			{
				UI.InitLengthEditor(edtThickness, 1, drarebex.ui.EV_MODE.ABCDEN, 0.1);
				UI.InitLengthEditor(edtShapeWidth, 16, drarebex.ui.EV_MODE.ABCDEN, 0.1);
				UI.InitLengthEditor(edtScrapLength, 0, drarebex.ui.EV_MODE.ABCDEN, 0);
				return;
			}

			// The material's thickness, width and scrap length are passed as millimetre values.
			UI.InitLengthEditor(edtThickness, sm.Thickness.ToMillimeter, drarebex.ui.EV_MODE.ABCDEN, 0.1);
			UI.InitLengthEditor(edtShapeWidth, sm.Width.ToMillimeter, drarebex.ui.EV_MODE.ABCDEN, 0.1);
			UI.InitLengthEditor(edtScrapLength, sm.ScrapLength.Value.ToMillimeter, drarebex.ui.EV_MODE.ABCDEN, 0);
			chkFlexible.Checked = sm.Flexible;
			chkIgnoreThickness.Checked = sm.IgnoreThickness;
			chkThicknessInName.Checked = sm.ThicknessInName;
			SelectInBox(cmbPhysicalMaterials, sm.PhysicalMaterial.Name);
			SelectInBox(cmbManufacturer, sm.Manufacturer.Name);
		}

		/// <summary>
		/// Raises precision to 1 before base.OnLoad, replacing the 0 set in InitializeComponent;
		/// edtScrapLength keeps precision 0.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			edtThickness.Precision = 1;
			edtShapeWidth.Precision = 1;

			base.OnLoad (e);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// billetView is attached only once it has joined this control's Controls and a context
			// exists; SuitableType narrows the observed model objects to IShapeBillet.
			if (_context != null && e.Control == billetView)
			{
				billetView.SuitableType = typeof(Manufacturing.IShapeBillet);
				billetView.Items.Clear(); // the designer's sample row has no observer
				_context.AttachView(billetView);
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);

			// Mirrors the attach in OnControlAdded so the context stops updating the removed view.
			if (e.Control == billetView)
			{
				_context.DetachView(billetView);
			}
		}

		protected override void UpdateFields()
		{
			base.UpdateFields ();

			if (IsEditing)
			{
				// Reads the edited object as an IShapeMaterial; these fields are filled only while
				// editing, and a new entity keeps its constructor values.
				Assets.IShapeMaterial mat = EditObject<Assets.IShapeMaterial>();
				chkIgnoreThickness.Checked = mat.IgnoreThickness;
				chkThicknessInName.Checked = mat.ThicknessInName;
				edtThickness.Value = mat.Thickness;
				edtShapeWidth.Value = mat.Width;
				edtScrapLength.Value = mat.ScrapLength.Value;
				chkFlexible.Checked = mat.Flexible;
				edtMapping.Text = mat.mappingName;
			}
			// The billet list is refreshed whether or not an existing material is being edited.
			_context.UpdateView(billetView);

			billetView.Enabled = IsEditing;
			btnAddBillet.Enabled = IsEditing;
			btnDeleteBillet.Enabled = IsEditing;
			btnBilletProperties.Enabled = IsEditing;

			// The rights decide the fields; the billet controls also need a material that exists
			// (a new one has none to hang a billet on yet).
			bool enable = GetEnable();

			chkThicknessInName.Enabled = enable;
			chkIgnoreThickness.Enabled = enable;
			edtThickness.Enabled = enable;
			edtShapeWidth.Enabled = enable;
			edtScrapLength.Enabled = enable;
			chkFlexible.Enabled = enable;

			// Final state: the billet controls are enabled only when both GetEnable and IsEditing
			// are true, which replaces the IsEditing-only values set above.
			billetView.Enabled = enable && IsEditing;
			btnAddBillet.Enabled = enable && IsEditing;
			btnDeleteBillet.Enabled = enable && IsEditing;
			btnBilletProperties.Enabled = enable && IsEditing;
		}

		protected override void ApplyChanges()
		{
			base.ApplyChanges();

			// The cast holds because CreateModifier returns a ShapeMaterialModifier;
			// base.ApplyChanges runs first, so the shared fields are written before the
			// shape-specific ones.
			Serv.ShapeMaterialModifier mod = (Serv.ShapeMaterialModifier) _modifier;
			mod.IgnoreThickness = chkIgnoreThickness.Checked;
			mod.Thickness = edtThickness.Value;
			mod.ScrapLength = new Core.Measures.LinearDimension(edtScrapLength.Value);
		    mod.Width = edtShapeWidth.Value;
			mod.Flexible = chkFlexible.Checked;
			mod.MappingName = edtMapping.Text;

			mod.Coverable = this.chkCoverable.Checked;
			// The appearance is stored only while chkSheepsCovered is checked; otherwise null is
			// written, which clears any stored appearance.
			if (chkSheepsCovered.Checked == true)
			{
				mod.SurfaceAppearance = ctrlAppearance.Appearance;
			}
			else
			{
				mod.SurfaceAppearance = null;
			}

			mod.ThicknessInName = chkThicknessInName.Checked;
		}

		protected override Core.IModifier CreateModifier()
		{
			// Gives billetView the modifier's material, so IsSuitable matches billets against this
			// exact object.
			Serv.ShapeMaterialModifier mod = new Serv.ShapeMaterialModifier(_context, EntityId);
			billetView.Material = (Assets.IShapeMaterial) mod.Material;
			return mod;
		}

		public override Core.IUnique NewEntity()
		{
			return CreateNewEntity(new Serv.ShapeMaterialBuilder());
		}

		protected override IEnumerable<Assets.IAsset> AssetKind
		{
			get
			{
				return new Assets.IAsset [] { Serv.ShapeMaterialType.Instanse };
			}
		}

		/// <summary>
		/// Handles ValueChanged of edtThickness and edtShapeWidth and CheckedChanged of
		/// chkThicknessInName. Each editor reports its own message when invalid, or clears it with
		/// an empty string, and base handling always runs afterwards.
		/// </summary>
		protected override void OnTextChanged(object sender, EventArgs e)
		{
			if (sender == this.edtThickness)
			{
				if  (!edtThickness.IsValid)
				{
					OnInputError(sender, Properties.Strings.InvalidThickness);
				}
				else
				{
					OnInputError(sender, string.Empty);
                }
			}

			if (sender == this.edtShapeWidth)
			{
				if (!edtShapeWidth.IsValid)
				{
					OnInputError(sender, Properties.Strings.InvalidWidth);
				}
				else
				{
					OnInputError(sender, string.Empty);
				}
			}

			base.OnTextChanged(sender, e);
		}

		protected override string DefaultName
		{
			get
			{
				// Example: with a base name "Board", thickness in name checked, and thickness and
				// width formatted as 20 and 100, the result is "Board 20×100"; unchecked, it is
				// "Board×100". An empty or null base name is returned unchanged.
				string name = base.DefaultName;
				if (!string.IsNullOrEmpty(name))
				{
					System.Text.StringBuilder buffer = new System.Text.StringBuilder(name);
					if (chkThicknessInName.Checked)
						buffer.AppendFormat(" {0:T}", edtThickness.Value);

					buffer.AppendFormat("×{0:T}", edtShapeWidth.Value);

					return buffer.ToString();
				}

				return name;
			}
		}

		#region Billets

		/// <summary>
		/// The dialog receives billetView.BilletExists so it can test for a duplicate length and
		/// wane combination. On OK, the billet is built for this material, created through the
		/// context and registered with AssetTree; on Cancel, nothing happens.
		/// </summary>
		private void OnAddBillet(object sender, EventArgs e)
		{
			ShapeBilletProperties shape = new ShapeBilletProperties();
			shape._BilletExists = billetView.BilletExists;
			if (shape.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Serv.ShapeBilletBuilder modifier = new Serv.ShapeBilletBuilder();
				modifier._material = billetView.Material;
				modifier._length = shape.Length;
				modifier._startWane = shape.StartWane;
				modifier._endWane = shape.EndWane;
				//Обновляем объект в сервере
				Manufacturing.IShapeBillet objShape = (Manufacturing.IShapeBillet) modifier.NewEntity();
				_context.CreateEntity(objShape);
				AssetTree.AddNewEntity(objShape.ID, Serv.EntitiesGuid.ShapeBilletType);
			}
		}

		/// <summary>
		/// Only the first selected item is edited; the method returns when nothing is selected or
		/// the item has no observer.
		/// </summary>
		private void OnEditBillet(object sender, EventArgs e)
		{
			if (billetView.SelectedItems.Count < 1)
				return;

			ListViewItem item = billetView.SelectedItems[0];
			Manufacturing.IShapeBillet billet = (Manufacturing.IShapeBillet) billetView.GetItemObject(item);
			if (billet == null)
				return;

			ShapeBilletProperties shapeProp = new ShapeBilletProperties(billet);
			shapeProp._BilletExists = billetView.BilletExists;

			if (shapeProp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				Serv.ShapeBilletModifier modifier = new Serv.ShapeBilletModifier(_context, billet.ID);
				modifier._length = shapeProp.Length;
				modifier._startWane = shapeProp.StartWane;
				modifier._endWane = shapeProp.EndWane;
				//Обновляем объект в сервере
				_context.ModifyEntity(billet.ID, modifier);
				// AssetTree is told about the billet's material ID rather than the billet's own
				// ID.
				AssetTree.AddModifiedEntity(billet.Material.ID, Serv.EntitiesGuid.ShapeBilletType);
			}
		}

		private void OnDelBillet(object sender, EventArgs e)
		{
			var cse = billetView.SelectedItems;

			try
			{
				// Walks the selection from the end, so items leaving the selection during deletion
				// do not shift the indexes still to be visited.
				for (int i = cse.Count- 1; i >= 0; i--)
				{
					ListViewItem item = cse[i];
					Manufacturing.IShapeBillet billet = (Manufacturing.IShapeBillet) billetView.GetItemObject(item);
					var errTxt = string.Empty;
					// A refused delete reports errTxt and the loop continues; an exception ends
					// the loop and is shown in a message box.
					if (!_context.DeleteEntity(billet, out errTxt))
					{
						Report.Error(errTxt);
                    }
					else
					{
						AssetTree.AddModifiedEntity(billet.Material.ID, Serv.EntitiesGuid.ShapeBilletType);
                    }
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// A double-click on the list acts like the edit button.
		/// </summary>
		private void OnShapeDoubleClick(object sender, EventArgs e)
		{
			this.OnEditBillet(sender, e);
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finaliser.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShapeMaterialProperties));
			this.billetView = new BilletView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.chkFlexible = new System.Windows.Forms.CheckBox();
			this.grpThickness = new System.Windows.Forms.GroupBox();
			this.chkThicknessInName = new System.Windows.Forms.CheckBox();
			this.chkIgnoreThickness = new System.Windows.Forms.CheckBox();
			this.edtThickness = new drarebex.ui.NamedValueEditor();
			this.btnBilletProperties = new System.Windows.Forms.Button();
			this.btnDeleteBillet = new System.Windows.Forms.Button();
			this.btnAddBillet = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.edtScrapLength = new drarebex.ui.NamedValueEditor();
			this.headerLabel3 = new CyteRel.WinApp.Controls.HeaderLabel();
			this.edtShapeWidth = new drarebex.ui.NamedValueEditor();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.edtMapping = new System.Windows.Forms.TextBox();
			this.grpThickness.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkCoverable
			// 
			resources.ApplyResources(this.chkCoverable, "chkCoverable");
			this.toolTip1.SetToolTip(this.chkCoverable, resources.GetString("chkCoverable.ToolTip"));
			// 
			// chkSheepsCovered
			// 
			resources.ApplyResources(this.chkSheepsCovered, "chkSheepsCovered");
			this.toolTip1.SetToolTip(this.chkSheepsCovered, resources.GetString("chkSheepsCovered.ToolTip"));
			// 
			// ctrlAppearance
			// 
			resources.ApplyResources(this.ctrlAppearance, "ctrlAppearance");
			this.toolTip1.SetToolTip(this.ctrlAppearance, resources.GetString("ctrlAppearance.ToolTip"));
			// 
			// colorCodePicker
			// 
			resources.ApplyResources(this.colorCodePicker, "colorCodePicker");
			this.toolTip1.SetToolTip(this.colorCodePicker, resources.GetString("colorCodePicker.ToolTip"));
			// 
			// cmbPhysicalMaterials
			// 
			resources.ApplyResources(this.cmbPhysicalMaterials, "cmbPhysicalMaterials");
			this.toolTip1.SetToolTip(this.cmbPhysicalMaterials, resources.GetString("cmbPhysicalMaterials.ToolTip"));
			// 
			// cmbManufacturer
			// 
			resources.ApplyResources(this.cmbManufacturer, "cmbManufacturer");
			this.toolTip1.SetToolTip(this.cmbManufacturer, resources.GetString("cmbManufacturer.ToolTip"));
			// 
			// edtName
			// 
			resources.ApplyResources(this.edtName, "edtName");
			this.toolTip1.SetToolTip(this.edtName, resources.GetString("edtName.ToolTip"));
			// 
			// billetView
			// 
			resources.ApplyResources(this.billetView, "billetView");
			this.billetView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.billetView.FullRowSelect = true;
			this.billetView.GridLines = true;
			this.billetView.HideSelection = false;
			this.billetView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("billetView.Items")))});
			this.billetView.Material = null;
			this.billetView.Name = "billetView";
			this.billetView.SuitableType = null;
			this.toolTip1.SetToolTip(this.billetView, resources.GetString("billetView.ToolTip"));
			this.billetView.UseCompatibleStateImageBehavior = false;
			this.billetView.View = System.Windows.Forms.View.Details;
			this.billetView.DoubleClick += new System.EventHandler(this.OnShapeDoubleClick);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// chkFlexible
			// 
			resources.ApplyResources(this.chkFlexible, "chkFlexible");
			this.chkFlexible.Name = "chkFlexible";
			this.toolTip1.SetToolTip(this.chkFlexible, resources.GetString("chkFlexible.ToolTip"));
			this.chkFlexible.UseVisualStyleBackColor = true;
			// 
			// grpThickness
			// 
			resources.ApplyResources(this.grpThickness, "grpThickness");
			this.grpThickness.Controls.Add(this.chkThicknessInName);
			this.grpThickness.Controls.Add(this.chkIgnoreThickness);
			this.grpThickness.Controls.Add(this.edtThickness);
			this.grpThickness.Name = "grpThickness";
			this.grpThickness.TabStop = false;
			this.toolTip1.SetToolTip(this.grpThickness, resources.GetString("grpThickness.ToolTip"));
			// 
			// chkThicknessInName
			// 
			resources.ApplyResources(this.chkThicknessInName, "chkThicknessInName");
			this.chkThicknessInName.Checked = true;
			this.chkThicknessInName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkThicknessInName.Name = "chkThicknessInName";
			this.toolTip1.SetToolTip(this.chkThicknessInName, resources.GetString("chkThicknessInName.ToolTip"));
			this.chkThicknessInName.UseVisualStyleBackColor = true;
			this.chkThicknessInName.CheckedChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// chkIgnoreThickness
			// 
			resources.ApplyResources(this.chkIgnoreThickness, "chkIgnoreThickness");
			this.chkIgnoreThickness.Name = "chkIgnoreThickness";
			this.toolTip1.SetToolTip(this.chkIgnoreThickness, resources.GetString("chkIgnoreThickness.ToolTip"));
			this.chkIgnoreThickness.UseVisualStyleBackColor = true;
			// 
			// edtThickness
			// 
			resources.ApplyResources(this.edtThickness, "edtThickness");
			this.edtThickness.Name = "edtThickness";
			this.edtThickness.Precision = 0;
			this.edtThickness.ReadOnly = false;
			this.edtThickness.State = drarebex.ui.TDVR.Default;
			this.toolTip1.SetToolTip(this.edtThickness, resources.GetString("edtThickness.ToolTip"));
			this.edtThickness.ValueChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// btnBilletProperties
			// 
			resources.ApplyResources(this.btnBilletProperties, "btnBilletProperties");
			this.btnBilletProperties.Image = global::CyteRel.Works.Manager.Properties.Resources.pencil;
			this.btnBilletProperties.Name = "btnBilletProperties";
			this.toolTip1.SetToolTip(this.btnBilletProperties, resources.GetString("btnBilletProperties.ToolTip"));
			this.btnBilletProperties.UseVisualStyleBackColor = true;
			this.btnBilletProperties.Click += new System.EventHandler(this.OnEditBillet);
			// 
			// btnDeleteBillet
			// 
			resources.ApplyResources(this.btnDeleteBillet, "btnDeleteBillet");
			this.btnDeleteBillet.Image = global::CyteRel.Works.Manager.Properties.Resources.delete;
			this.btnDeleteBillet.Name = "btnDeleteBillet";
			this.toolTip1.SetToolTip(this.btnDeleteBillet, resources.GetString("btnDeleteBillet.ToolTip"));
			this.btnDeleteBillet.UseVisualStyleBackColor = true;
			this.btnDeleteBillet.Click += new System.EventHandler(this.OnDelBillet);
			// 
			// btnAddBillet
			// 
			resources.ApplyResources(this.btnAddBillet, "btnAddBillet");
			this.btnAddBillet.Image = global::CyteRel.Works.Manager.Properties.Resources.add;
			this.btnAddBillet.Name = "btnAddBillet";
			this.toolTip1.SetToolTip(this.btnAddBillet, resources.GetString("btnAddBillet.ToolTip"));
			this.btnAddBillet.UseVisualStyleBackColor = true;
			this.btnAddBillet.Click += new System.EventHandler(this.OnAddBillet);
			// 
			// edtScrapLength
			// 
			resources.ApplyResources(this.edtScrapLength, "edtScrapLength");
			this.edtScrapLength.Name = "edtScrapLength";
			this.edtScrapLength.Precision = 0;
			this.edtScrapLength.ReadOnly = false;
			this.edtScrapLength.State = drarebex.ui.TDVR.Default;
			this.toolTip1.SetToolTip(this.edtScrapLength, resources.GetString("edtScrapLength.ToolTip"));
			// 
			// headerLabel3
			// 
			resources.ApplyResources(this.headerLabel3, "headerLabel3");
			this.headerLabel3.Name = "headerLabel3";
			this.headerLabel3.TabStop = false;
			this.toolTip1.SetToolTip(this.headerLabel3, resources.GetString("headerLabel3.ToolTip"));
			// 
			// edtShapeWidth
			// 
			resources.ApplyResources(this.edtShapeWidth, "edtShapeWidth");
			this.edtShapeWidth.Name = "edtShapeWidth";
			this.edtShapeWidth.Precision = 0;
			this.edtShapeWidth.ReadOnly = false;
			this.edtShapeWidth.State = drarebex.ui.TDVR.Default;
			this.toolTip1.SetToolTip(this.edtShapeWidth, resources.GetString("edtShapeWidth.ToolTip"));
			this.edtShapeWidth.ValueChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.edtScrapLength);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// edtMapping
			// 
			resources.ApplyResources(this.edtMapping, "edtMapping");
			this.edtMapping.Name = "edtMapping";
			this.toolTip1.SetToolTip(this.edtMapping, resources.GetString("edtMapping.ToolTip"));
			// 
			// ShapeMaterialProperties
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.edtMapping);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.edtShapeWidth);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnBilletProperties);
			this.Controls.Add(this.chkFlexible);
			this.Controls.Add(this.btnDeleteBillet);
			this.Controls.Add(this.grpThickness);
			this.Controls.Add(this.btnAddBillet);
			this.Controls.Add(this.headerLabel3);
			this.Controls.Add(this.billetView);
			this.Name = "ShapeMaterialProperties";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Controls.SetChildIndex(this.cmbManufacturer, 0);
			this.Controls.SetChildIndex(this.colorCodePicker, 0);
			this.Controls.SetChildIndex(this.billetView, 0);
			this.Controls.SetChildIndex(this.headerLabel3, 0);
			this.Controls.SetChildIndex(this.btnAddBillet, 0);
			this.Controls.SetChildIndex(this.grpThickness, 0);
			this.Controls.SetChildIndex(this.btnDeleteBillet, 0);
			this.Controls.SetChildIndex(this.chkFlexible, 0);
			this.Controls.SetChildIndex(this.btnBilletProperties, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.edtName, 0);
			this.Controls.SetChildIndex(this.edtShapeWidth, 0);
			this.Controls.SetChildIndex(this.cmbPhysicalMaterials, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.edtMapping, 0);
			this.grpThickness.ResumeLayout(false);
			this.grpThickness.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// List view of the billets for one material; each row's Tag holds the BilletObserver that
		/// BilletView creates for the row's model object.
		/// </summary>
		public class BilletView : MvcControls.MvcListView
		{
			// единицы измерения для отображения размеров в заготовках пиломатериалов
			private readonly Core.Measures.IMeasureUnit _displayUnit;
			private Assets.IShapeMaterial _material;

			public BilletView()
			{
				// The display unit is taken once at construction, and all rows format sizes with
				// it.
				_displayUnit = UI.DefaultLengthUnit;
			}

			public Core.Measures.IMeasureUnit DisplayUnit
			{
				get { return _displayUnit; }
			}

			public Assets.IShapeMaterial Material
			{
				get { return _material; }
				set { _material = value; }
			}

			public override bool IsSuitable(Core.ModelObject obj)
			{
				// Uses reference equality on Material, so while _material is null only billets
				// whose Material is also null qualify.
				return obj is Manufacturing.IShapeBillet && ((Manufacturing.IShapeBillet)obj).Material == _material;
			}

			public override Core.Observer CreateObserverFor(Core.ModelObject obj)
			{
				return new BilletObserver();
			}

			public Core.ModelObject GetItemObject(ListViewItem item)
			{
				// A null Tag yields null; a Tag that is not a BilletObserver makes the cast throw.
				BilletObserver obs = (BilletObserver)item.Tag;
				if (obs != null)
					return obs.ModelObject;
				return null;
			}

			public BilletObserver GetObserver(ListViewItem item)
			{
				return (BilletObserver)item.Tag;
			}

			public bool BilletExists(Core.Measures.MeasuredValue length, Core.Measures.MeasuredValue startWane, Core.Measures.MeasuredValue endWane)
			{
				// Linear scan; a row counts as a match only when length, start wane and end wane
				// all compare Equal, and rows without a model object are skipped.
				for(int i = 0; i < Items.Count; i++)
				{
					ListViewItem item = Items[i];
					Manufacturing.IShapeBillet billet = (Manufacturing.IShapeBillet) GetItemObject(item);
					if (billet != null)
					{
                        if (billet.Length.Equals(length))
                        {
                            if (billet.StartWane.Equals(startWane))
                            {
                                if (billet.EndWane.Equals(endWane))
                                {
                                    return true;
                                }
                            }
                        }
					}
				}
				return false;
			}

			/// <summary>
			/// Row text: the first column is the length in "I" format, and the second is start and
			/// end wane in "C" format joined by "×", all in the view's display unit.
			/// </summary>
			public class BilletObserver : ListViewObserver
			{
				public override string ToString()
				{
					BilletView view = (BilletView)MvcView;
					return ((Manufacturing.IShapeBillet)ModelObject).Length.ToString(view._displayUnit, "I");
				}

				protected override string[] ItemColumns(ref bool defected, ref bool locked)
				{
					BilletView view = (BilletView)MvcView;
					Manufacturing.IShapeBillet billet = (Manufacturing.IShapeBillet)ModelObject;

					return new string [] { ToString(), String.Format("{0}×{1}", billet.StartWane.ToString(view._displayUnit, "C"), billet.EndWane.ToString(view._displayUnit, "C")) };
				}
			}
		}
	}

}
