/*
 * Edits a sheet material: loads its thickness, scrap size, mapping name and appearances into
 * controls, and writes them back through a SheetMaterialModifier. It also manages the material's
 * billets and each billet's scraps in two list views. Both views are attached to the user context
 * when added as child controls, and they admit model objects through IsSuitable: the billet view
 * keeps billets of the material set in CreateModifier, and the scrap view keeps scraps of the
 * billet selected in the billet view. Selecting a billet retargets and refreshes the scrap view,
 * then ResetScrapView recomputes row icons and scrap button states. Add, edit and delete handlers
 * open a billet or scrap dialog, push the change to the context and report the entity ID to
 * AssetTree as new or modified.
 */
using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using drarebex.ui;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Communication;

using MvcListView = CyteRel.WinApp.MvcControls.MvcListView;
using Measures = CyteRel.Works.Core.Measures;
using CyteRel.Works.Server;

namespace CyteRel.Works.Manager
{
	#region class SheetProperties

	//================================================================
	//
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class SheetMaterialProperties : StructuralMaterialProperties
	{
		//-----------------------------------------------------------------
		#region class BilletView

		private class BilletView : MvcListView
		{
			//-----------------------------------------------------------------
			#region class BilletObserver

			public class BilletObserver : MvcListView.ListViewObserver
			{
				//-----------------------------------------------------------------
				//
				public override string ToString()
				{
					// The owning view supplies the display unit, so this observer must only be
					// created by a BilletView; the cast throws otherwise.
					BilletView view = (BilletView)MvcView;
					ISheetBillet billet = (ISheetBillet)ModelObject;

					// The user setting DetailViewPrecision picks format "C" when set and "I"
					// otherwise for the dimension text.
					string format = Works.Manager.Properties.Settings.Default.DetailViewPrecision ? "C" : "I";

					return billet.Dimension.ToString(view._displayUnit, format);
				}

				//-----------------------------------------------------------------
				//
				protected override string[] ItemColumns(ref bool defected, ref bool locked)
				{
					BilletView view = (BilletView)MvcView;
					ISheetBillet billet = (ISheetBillet)ModelObject;

					// Each wane side is always formatted with "C" in the view's unit, whatever the
					// precision setting is.
					string top = billet.Wane.Top.FormatAs("C", view._displayUnit);
					string left = billet.Wane.Left.FormatAs("C", view._displayUnit);
					string bottom = billet.Wane.Bottom.FormatAs("C", view._displayUnit);
					string right = billet.Wane.Right.FormatAs("C", view._displayUnit);

					// Two columns, matching the billet view's two headers: the dimension text,
					// then the wane as top×left×bottom×right, the same side order the SheetWane
					// constructor takes.
					return new string[] { ToString(), String.Format("{0}×{1}×{2}×{3}", top, left, bottom, right) };
				}
			}

			#endregion

			/// <summary>
			/// Read once from UI.DefaultLengthUnit at construction, so a later change to that
			/// default does not reach an existing view.
			/// </summary>
			private readonly IMeasureUnit _displayUnit;
			/// <summary>
			/// Filter key for IsSuitable; set from the modifier's material in CreateModifier. While
			/// it is null, only billets whose Material is null pass.
			/// </summary>
			private ISheetMaterial _material;

			//-----------------------------------------------------------------
			//
			public BilletView() : base()
			{
				_displayUnit = UI.DefaultLengthUnit;
			}

			//-----------------------------------------------------------------
			//
			public IMeasureUnit DisplayUnit
			{
				get { return _displayUnit; }
			}

			//-----------------------------------------------------------------
			//
			public ISheetMaterial Material
			{
				set { _material = value; }
				get { return _material; }
			}

			//-----------------------------------------------------------------
			//
			public override bool IsSuitable(ModelObject obj)
			{
				// Scraps are rejected explicitly, so an object that is both an ISheetBillet and an
				// ISheetScrap never appears among billets.
				if (!(obj is ISheetBillet) || obj is ISheetScrap) return false;

				// Reference comparison of interfaces: a billet qualifies only if it points at the
				// same material object held in _material.
				return ((ISheetBillet)obj).Material == _material;
			}

			//-----------------------------------------------------------------
			//
			public override Observer CreateObserverFor(ModelObject obj)
			{
				return new BilletObserver();
			}

			//-----------------------------------------------------------------
			//
			public ModelObject GetItemObject(ListViewItem item)
			{
				// No null check on Tag, so only rows created by the view through an observer may
				// be passed; a row without a tag throws here.
				return ((BilletObserver)item.Tag).ModelObject;
			}

			//-----------------------------------------------------------------
			//
			public BilletObserver GetObserver(ListViewItem item)
			{
				return (BilletObserver)item.Tag;
			}
		}

		#endregion

		//-----------------------------------------------------------------
		#region class ScrapView

		public class ScrapView : MvcListView
		{
			//-----------------------------------------------------------------
			#region class ScrapObserver

			public class ScrapObserver : MvcListView.ListViewObserver
			{
				//-----------------------------------------------------------------
				//
				public override string ToString()
				{
					ScrapView view = (ScrapView)MvcView;
					ISheetScrap scrap = (ISheetScrap)ModelObject;

					string format = Works.Manager.Properties.Settings.Default.DetailViewPrecision ? "C" : "I";

					// Same formatting rule as the billet observer, using the scrap view's own
					// display unit.
					return scrap.Dimension.ToString(view._displayUnit, format);
				}

				//-----------------------------------------------------------------
				//
				protected override string[] ItemColumns(ref bool defected, ref bool locked)
				{
					ScrapView view = (ScrapView)MvcView;
					ISheetScrap scrap = (ISheetScrap)ModelObject;

					string top = scrap.Wane.Top.FormatAs("C", view._displayUnit);
					string left = scrap.Wane.Left.FormatAs("C", view._displayUnit);
					string bottom = scrap.Wane.Bottom.FormatAs("C", view._displayUnit);
					string right = scrap.Wane.Right.FormatAs("C", view._displayUnit);

					// Columns for one scrap row; the clamp below also writes back to the model, so
					// showing a row with a negative reserved quantity resets it to 0.
					string free = scrap.FreeQuantity.ToString();
					if (scrap.ReservedQuantity < 0) scrap.ReservedQuantity = 0;
					string reserved = scrap.ReservedQuantity.ToString();
					string comment = scrap.Comment;

					// These ref flags report defect and lock state to the base list view;
					// ResetScrapView separately turns the same two facts into the row icon.
					defected = scrap.DefectList.Count > 0;
					locked = scrap.LockedCounter > 0;

					// Six columns matching the scrap view headers: an empty first cell for the
					// defect icon column, then dimension, wane, free quantity, reserved quantity
					// and comment.
					return new string[] { string.Empty, ToString(), String.Format("{0}×{1}×{2}×{3}", top, left, bottom, right), free, reserved, comment };
				}
			}

			#endregion

			private readonly IMeasureUnit _displayUnit;
			/// <summary>
			/// The billet whose scraps are listed; null means no billet is selected, and
			/// ResetScrapView then disables the scrap list.
			/// </summary>
			private ISheetBillet _billet;

			//-----------------------------------------------------------------
			//
			public ScrapView() : base()
			{
				_displayUnit = UI.DefaultLengthUnit;
			}

			//-----------------------------------------------------------------
			//
			public IMeasureUnit DisplayUnit
			{
				get { return _displayUnit; }
			}

			//-----------------------------------------------------------------
			//
			public ISheetBillet Billet
			{
				set { _billet = value; }
				get { return _billet; }
			}

			//-----------------------------------------------------------------
			//
			public override bool IsSuitable(ModelObject obj)
			{
				// Filters scraps for the list. Example: free 0 and reserved 2 is shown; free 0 and
				// reserved -1 is hidden; free 3 and reserved -1 has reserved reset to 0 and is
				// shown if it belongs to the current billet.
				if (!(obj is ISheetScrap)) return false;

				ISheetScrap scrap = (ISheetScrap)obj;
				if (scrap.FreeQuantity == 0 && scrap.ReservedQuantity <= 0) return false;
				if (scrap.ReservedQuantity < 0) scrap.ReservedQuantity = 0;

				return scrap.Billet == _billet;
			}

			//-----------------------------------------------------------------
			//
			public override Observer CreateObserverFor(ModelObject obj)
			{
				return new ScrapObserver();
			}

			//-----------------------------------------------------------------
			//
			public ModelObject GetItemObject(ListViewItem item)
			{
				ScrapObserver observer = (ScrapObserver)item.Tag;
				// Unlike BilletView, a row without an observer yields null, so callers must handle
				// a null result.
				if (observer != null) return observer.ModelObject;

				return null;
			}

			//-----------------------------------------------------------------
			//
			public ScrapObserver GetObserver(ListViewItem item)
			{
				return (ScrapObserver)item.Tag;
			}
		}

		#endregion

		//-----------------------------------------------------------------
		//
		private CyteRel.Render.IAppearance _backAppearance;
		/// <summary>
		/// Back and edge appearances have no editing control here; UpdateFields copies them from
		/// the edited material and ApplyChanges writes the same references back unchanged.
		/// </summary>
		private CyteRel.Render.IAppearance _edgeAppearance;

		//
		//-----------------------------------------------------------------




		#region
		public SheetMaterialProperties() : this(null, Guid.Empty)
		{
		}

		/// <summary>
		/// Thickness is set up after InitializeComponent, because the designer code sets Precision
		/// to 0 and would otherwise override the value of 1 set here. The editor starts at 16 mm in
		/// ERV_CLAMPED mode with a 0 mm value passed as the other bound.
		/// </summary>
		public SheetMaterialProperties(IUserContext context, Guid user) : base(context, user)
		{
			InitializeComponent();

			edtThickness.Unit = Measures.MeasureSystem.Millimeter;
			edtThickness.Initialize(new Measures.MeasuredValue(16, Measures.MeasureSystem.Millimeter),
				EV_MODE.ERV_CLAMPED, new Measures.MeasuredValue(0, Measures.MeasureSystem.Millimeter));

			edtThickness.Precision = 1;
		}

		/// <summary>
		/// Pre-fills the form from the catalogue node passed in. A null node, a node that is not an
		/// item, or an item that is not a SheetMaterial each fall back to the 16 mm default and
		/// leave every other control as designed.
		/// </summary>
		public SheetMaterialProperties(IUserContext context, Guid user, TreeNode selected) : base(context, user)
		{
			InitializeComponent();

			edtThickness.Unit = Measures.MeasureSystem.Millimeter;
			edtThickness.Precision = 1;

			if (selected == null)
			{
				edtThickness.Initialize(new Measures.MeasuredValue(16, Measures.MeasureSystem.Millimeter),
					EV_MODE.ERV_CLAMPED, new Measures.MeasuredValue(0, Measures.MeasureSystem.Millimeter));
				return;
			}

			// The as-cast yields null when Tag holds another type, and the IsItem test below reads
			// it without a check, so the node must carry a CatalogueObserver.
			WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = selected.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;

			if (!observer.IsItem)
			{
				edtThickness.Initialize(new Measures.MeasuredValue(16, Measures.MeasureSystem.Millimeter),
					EV_MODE.ERV_CLAMPED, new Measures.MeasuredValue(0, Measures.MeasureSystem.Millimeter));
				return;
			}

			SheetMaterial orig = observer.Item.Object as SheetMaterial;

			if (orig == null)
			{
				edtThickness.Initialize(new Measures.MeasuredValue(16, Measures.MeasureSystem.Millimeter),
					EV_MODE.ERV_CLAMPED, new Measures.MeasuredValue(0, Measures.MeasureSystem.Millimeter));
				return;
			}

			// Thickness is converted to millimetres, the unit the editor was set to above, before
			// it is shown.
			edtThickness.Initialize(new Measures.MeasuredValue(orig.Thickness.ToMillimeter, Measures.MeasureSystem.Millimeter),
				EV_MODE.ERV_CLAMPED, new Measures.MeasuredValue(0, Measures.MeasureSystem.Millimeter));
			chkIgnoreThickness.Checked = orig.IgnoreThickness;
			edtScrapDim.Dimension = orig.ScrapSize;
			ctrlAppearance.Appearance = orig.SurfaceAppearance;

			chkCoverable.Checked = orig.Coverable;
			// The covered box mirrors whether the source has a surface appearance; ApplyChanges
			// later drops the appearance whenever the box is unchecked.
			chkSheepsCovered.Checked = (ctrlAppearance.Appearance != null);

			// Combo selection is made by display text, because the lookup is by name rather than
			// by object.
			SelectInBox(cmbPhysicalMaterials, orig.PhysicalMaterial.Name);
			SelectInBox(cmbManufacturer, orig.Manufacturer.Name);
			colorCodePicker.Color = orig.ColorCode;
		}

		/// <summary>
		/// Selects the first item whose ToString equals toSel, using an ordinal, case-sensitive
		/// comparison. When nothing matches, the current selection is left unchanged.
		/// </summary>
		void SelectInBox(WinApp.MvcControls.MvcComboBox box, string toSel)
		{
			int nCount = box.Items.Count;
			for (int x = 0; x < nCount; x++)
			{
				string toCompare = box.Items[x].ToString();
				if (toSel == toCompare)
				{
					box.SelectedIndex = x;
					return;
				}
			}
		}

		//-----------------------------------------------------------------
		//
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// With no context, as in the parameterless designer constructor, the views are never
			// attached and stay empty.
			if (_context == null) return;

			if (e.Control == billetView)
			{
				// Setting SuitableType and attaching the view to the context lets the context fill
				// it with observers for matching objects; OnControlRemoved undoes the attachment.
				billetView.SuitableType = typeof(ISheetBillet);
				billetView.Items.Clear(); // the designer's sample row has no observer
				_context.AttachView(billetView);
			}
			if (e.Control == scrapView)
			{
				scrapView.SuitableType = typeof(ISheetScrap);
				scrapView.Items.Clear();
				_context.AttachView(scrapView);
			}
		}

		//-----------------------------------------------------------------
		//
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (_context == null) return;

			if (e.Control == billetView) _context.DetachView(billetView);
			if (e.Control == scrapView) _context.DetachView(scrapView);
		}

		//-----------------------------------------------------------------
		//
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		//-----------------------------------------------------------------
		//
		protected override void UpdateFields()
		{
			// Field loading runs only while an object is being edited; the view refresh and
			// enabling below run in both states whenever a context exists.
			base.UpdateFields();

			if (IsEditing)
			{
				ISheetMaterial edited = EditObject<ISheetMaterial>();

				chkIgnoreThickness.Checked = edited.IgnoreThickness;
				edtThickness.Value = edited.Thickness;
				edtScrapDim.Dimension = edited.ScrapSize;
				edtMapping.Text = edited.mappingName;

				_backAppearance = edited.BackAppearance;
				_edgeAppearance = edited.EdgeAppearance;
			}

			if (_context == null) return;

			_context.UpdateView(billetView);
			// Selecting the first row can raise SelectedIndexChanged, which routes to
			// OnBilletViewClick and points the scrap view at that billet.
			if (billetView.Items.Count > 0) billetView.Items[0].Selected = true;
			billetView.Enabled = IsEditing;
			btnAddBillet.Enabled = IsEditing;
			btnBilletProperties.Enabled = IsEditing;
			btnDeleteBillet.Enabled = IsEditing;

			// Recomputes scrap list and button states for the current billet before the rights
			// check below.
			ResetScrapView();

			if (IsEditing)
			{
				// This block runs last, so while editing its rights-based values replace the
				// IsEditing values set above and the scrap states set by ResetScrapView.
				bool haveRights = GetEnable();

				chkIgnoreThickness.Enabled = haveRights;
				chkThicknessInName.Enabled = haveRights;
				edtThickness.Enabled = haveRights;
				edtScrapDim.Enabled = haveRights;

				billetView.Enabled = haveRights;
				btnAddBillet.Enabled = haveRights;
				btnBilletProperties.Enabled = haveRights;
				btnDeleteBillet.Enabled = haveRights;

				scrapView.Enabled = haveRights;
				btnAddScrap.Enabled = haveRights;
				btnDeleteScrap.Enabled = haveRights;
				btnEditScrap.Enabled = haveRights;

				ctrlAppearance.Enabled = haveRights;
			}
		}

		//-----------------------------------------------------------------
		//
		protected override void ApplyChanges()
		{
			base.ApplyChanges();

			// _modifier is the object returned by CreateModifier, so this cast holds as long as
			// that override keeps returning a SheetMaterialModifier.
			SheetMaterialModifier modifier = (SheetMaterialModifier)_modifier;

			modifier.IgnoreThickness = chkIgnoreThickness.Checked;
			modifier.Thickness = edtThickness.Value;
			modifier.ScrapSize = edtScrapDim.Dimension;
			modifier.mappingName = edtMapping.Text;
			modifier.Coverable = chkCoverable.Checked;
			// The appearance control keeps its value even when the covered box is unchecked; only
			// this check decides whether it is saved or cleared to null.
			if (chkSheepsCovered.Checked) modifier.SurfaceAppearance = ctrlAppearance.Appearance;
			else modifier.SurfaceAppearance = null;
			modifier.BackAppearance = _backAppearance;
			modifier.EdgeAppearance = _edgeAppearance;
		}

		//-----------------------------------------------------------------
		//
		protected override IModifier CreateModifier()
		{
			SheetMaterialModifier sheetModifier =
				new SheetMaterialModifier(_context, EntityId);

			// Gives the billet view the material it filters on, so only billets of the edited
			// material are admitted on the next view update.
			billetView.Material = (ISheetMaterial)sheetModifier.Material;

			return sheetModifier;
		}

		public override IUnique NewEntity()
		{
			// New materials are built through SheetMaterialBuilder by the base class's
			// CreateNewEntity.
			return CreateNewEntity(new SheetMaterialBuilder());
		}


		//-----------------------------------------------------------------
		//
		protected override IEnumerable<IAsset> AssetKind
		{
			// This panel handles exactly one asset kind, the sheet material type.
			get { return new IAsset[] { SheetMaterialType.Instanse }; }
		}

		//-----------------------------------------------------------------
		//
		protected override void OnTextChanged(object sender, EventArgs e)
		{
			// Handles both the thickness editor's ValueChanged and the include-thickness
			// checkbox's CheckedChanged events. Only the thickness editor is validated: an invalid
			// value raises the InvalidThickness message, and a valid one clears it with an empty
			// string.
			if (sender == edtThickness)
			{
				if (!edtThickness.IsValid)
				{
					OnInputError(sender, Properties.Strings.InvalidThickness);
				}
				else
				{
					OnInputError(sender, string.Empty);
				}
			}

			// The base handler runs for every sender after the thickness check.
			base.OnTextChanged(sender, e);
		}

		//-----------------------------------------------------------------
		//
		protected override string DefaultName
		{
			get
			{
				string baseName = base.DefaultName;
				// An empty or null base name is returned as is, so the thickness suffix is never
				// added without a name.
				if (string.IsNullOrEmpty(baseName)) return baseName;

				StringBuilder sb = new StringBuilder(baseName);

				if (chkThicknessInName.Checked)
				{
					// With the box checked, a space and the thickness formatted with the "T"
					// format are appended; for base name "Oak" the result is "Oak" followed by
					// that text.
					sb.AppendFormat(" {0:T}", edtThickness.Value);
				}

				return sb.ToString();
			}
		}

		//-----------------------------------------------------------------
		//
		private bool TestExistingBillet(Measures.SquareDimension size,
			Measures.MeasuredValue LeftWane, Measures.MeasuredValue RightWane,
			Measures.MeasuredValue TopWane, Measures.MeasuredValue BottomWane)
		{
			// Returns true only when a listed billet has an equal dimension and all four wane
			// values equal; OnAddBillet uses this to drop exact duplicates without a message.
			ListView.ListViewItemCollection Items = billetView.Items;

			for (int i = 0; i < Items.Count; ++i)
			{
				ListViewItem item = Items[i];

				ISheetBillet existingBillet = (ISheetBillet)billetView.GetItemObject(item);
				if (existingBillet.Dimension.Equals(size))
				{
					if (existingBillet.Wane.Left == LeftWane)
					{
						if (existingBillet.Wane.Right == RightWane)
						{
							if (existingBillet.Wane.Top == TopWane)
							{
								if (existingBillet.Wane.Bottom == BottomWane)
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		//-----------------------------------------------------------------
		//
		private int GetIndexBillet(ISheetBillet newbillet)
		{
			// Finds a row by entity ID; returns -1 when the new billet has not appeared in the
			// view, for example if the context has not added it yet.
			ListView.ListViewItemCollection Items = billetView.Items;

			for (int i = 0; i < Items.Count; ++i)
			{
				ListViewItem item = Items[i];

				ISheetBillet existingBillet = (ISheetBillet)billetView.GetItemObject(item);
				if (existingBillet.ID == newbillet.ID) return i;
			}

			return -1;
		}

		//-----------------------------------------------------------------
		//
		private void OnAddBillet(object sender, EventArgs e)
		{
			SheetBilletProperties dialog = new SheetBilletProperties();
			if (dialog.ShowDialog() != DialogResult.OK) return;

			Measures.SquareDimension d = dialog.Dimension;

			// An exact duplicate of an existing billet ends the add silently, with nothing
			// created.
			if (TestExistingBillet(d, dialog.LeftWane, dialog.RightWane, dialog.TopWane, dialog.BottomWane))
				return;

			// The new billet is tied to the material the billet view filters on, so once created
			// it passes IsSuitable and can show up in the list.
			SheetBilletBuilder modifier = new SheetBilletBuilder();
			modifier.InitDefault();
			modifier._material = billetView.Material;
			modifier._dimension = d;
			modifier.Wane = new SheetWane(dialog.TopWane, dialog.LeftWane, dialog.BottomWane, dialog.RightWane);
			
			ISheetBillet billet = (ISheetBillet)modifier.NewEntity();
			_context.CreateEntity(billet);

			// AssetTree is told about the new entity by ID and type.
			AssetTree.AddNewEntity(billet.ID, EntitiesGuid.SheetBilletType);

			int index = GetIndexBillet(billet);

			// The new row is selected only if the context has already added it to the view;
			// selecting it can also retarget the scrap view.
			if (index >= 0) billetView.Items[index].Selected = true;
		}

		//-----------------------------------------------------------------
		//
		private void OnEditBillet(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection Items = billetView.SelectedItems;
			// Only the first selected row is edited; the billet view is single-select.
			if (Items.Count < 1) return;

			ListViewItem selected = Items[0];
			ISheetBillet billet = (ISheetBillet)billetView.GetItemObject(selected);

			SheetBilletProperties dialog = new SheetBilletProperties(billet);
			if (dialog.ShowDialog() != DialogResult.OK) return;

			// The modifier carries only the wane and dimension from the dialog, and the change is
			// reported to AssetTree as a modification.
			SheetBilletModifier modifier = new SheetBilletModifier(_context, billet.ID);
			modifier.Wane = new SheetWane(dialog.TopWane, dialog.LeftWane, dialog.BottomWane, dialog.RightWane);
			modifier._dimension = dialog.Dimension;

			_context.ModifyEntity(billet.ID, modifier);
			AssetTree.AddModifiedEntity(billet.ID, EntitiesGuid.SheetBilletType);
		}

		//-----------------------------------------------------------------
		//
		private void OnDelBillet(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection Items = billetView.SelectedItems;

			try
			{
				// Walks the selection from the end, so deleting a row that leaves the selected
				// collection does not shift the indices still to be visited.
				for (int i = Items.Count - 1; i >= 0; i--)
				{
					ListViewItem selected = Items[i];
					ISheetBillet billet = (ISheetBillet)billetView.GetItemObject(selected);

					List<string> tasks = new List<string>();

					Cursor storeCursor = this.Cursor;
					this.Cursor = Cursors.WaitCursor;
					// A billet found in tasks is not deleted; the error lists LinkedItem followed
					// by one task line each, and the loop moves to the next billet.
					bool bFind = _context.FindInTasks(billet, ref tasks, false);
					this.Cursor = storeCursor;

					if (bFind)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine(Works.Manager.Properties.Strings.LinkedItem);
						for (int j = 0; j < tasks.Count; j++)
							sb.AppendLine(tasks[j]);

						WinApp.Report.Error(sb.ToString());
						continue;
					}
					string errorMessage = string.Empty;
					if (!_context.DeleteEntity(billet, out errorMessage))
						WinApp.Report.Error(errorMessage);
					else
						AssetTree.AddModifiedEntity(billet.ID, EntitiesGuid.SheetBilletType);

				}
			}
			catch(Exception ex)
			{
				// Any exception stops the rest of the loop and is shown in a message box.
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		//-----------------------------------------------------------------
		//
		private void OnAddScrap(object sender, EventArgs e)
		{
			// Scraps need a target billet, taken from the scrap view rather than re-read from the
			// selection.
			if (scrapView.Billet == null) return;

			SheetScrapProperties dialog = new SheetScrapProperties(scrapView.Billet, _context, null);
			if (dialog.ShowDialog() != DialogResult.OK) return;

			// After the dialog closes, an empty billet selection cancels the add without creating
			// anything.
			if (billetView.SelectedItems.Count <= 0) return;

			Measures.SquareDimension d = dialog.Dimension;
			ListViewItem item = billetView.SelectedItems[0];

			// The scrap set takes the dialog's comment and quantity and the current time; wane and
			// dimension are applied after InitDefault so the defaults do not overwrite them.
			SheetScrapSetBuilder scrapBuilder = new SheetScrapSetBuilder(scrapView.Billet, dialog.Comment, dialog.Quantity, 0, DateTime.Now, Guid.Empty);
			scrapBuilder.InitDefault();
			scrapBuilder._dimension = d;
			scrapBuilder.Wane = new SheetWane(dialog.TopWane, dialog.LeftWane, dialog.BottomWane, dialog.RightWane);
			ISheetScrap scrap = (ISheetScrap)scrapBuilder.NewEntity();
			_context.CreateEntity(scrap);
			AssetTree.AddNewEntity(scrap.ID, EntitiesGuid.SheetScrapType);
		}

		//-----------------------------------------------------------------
		//
		private void OnDelScrap(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection Items = scrapView.SelectedItems;
			// Cursor is stored once before the loop, and the finally block restores it even when
			// an exception ends the loop.
			Cursor storeCursor = this.Cursor;

			try
			{
				for (int i = Items.Count - 1; i >= 0; i--)
				{
					ListViewItem item = Items[i];
					ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject(item);

					List<string> tasks = new List<string>();
					this.Cursor = Cursors.WaitCursor;
					// For a scrap found in tasks, the error report is shown with a second argument
					// of true, and the scrap is deleted anyway when that call returns true. The
					// reserved and locked check below applies only to scraps not found in tasks.
					bool bFind = _context.FindInTasks(scrap, ref tasks, true);
					this.Cursor = storeCursor;

					if (bFind)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine(Works.Manager.Properties.Strings.LinkedItem);
						for (int j = 0; j < tasks.Count; j++)
							sb.AppendLine(tasks[j]);

						if (WinApp.Report.Error(sb.ToString(), true))
						{
							string errorMessage = string.Empty;
							if (!_context.DeleteEntity(scrap, out errorMessage))
								WinApp.Report.Error(errorMessage);
							else
								AssetTree.AddModifiedEntity(scrap.ID, EntitiesGuid.SheetScrapType);
						}
						continue;
					}

					// A scrap with a reserved quantity or a lock count is kept and reported with
					// the ScrapsReserved message.
					if (scrap.ReservedQuantity > 0 || scrap.LockedCounter > 0)
					{
						WinApp.Report.Error(Works.Manager.Properties.Strings.ScrapsReserved);
						continue;
					}

					string message = string.Empty;
					if (!_context.DeleteEntity(scrap, out message))
						WinApp.Report.Error(message);
					else
						AssetTree.AddModifiedEntity(scrap.ID, EntitiesGuid.SheetScrapType);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor= storeCursor;
			}
		}

		//-----------------------------------------------------------------
		//
		private void OnEditScrap(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection Items = scrapView.SelectedItems;
			if (Items.Count < 1) return;

			ListViewItem selected = Items[0];
			ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject(selected);

			// A row without an observer yields null from GetItemObject, so nothing is edited.
			if (scrap == null) return;

			SheetScrapProperties dialog = new SheetScrapProperties(scrap, _context);
			if (dialog.ShowDialog() != DialogResult.OK) return;

			// Wane, dimension, free quantity and comment are all replaced with the dialog's
			// values.
			SheetScrapModifier modifier = new SheetScrapModifier(_context, scrap.ID);
			modifier.Wane = new SheetWane(dialog.TopWane, dialog.LeftWane, dialog.BottomWane, dialog.RightWane);
			modifier._dimension = dialog.Dimension;
			modifier._freeQuantity = dialog.Quantity;
			modifier._comment = dialog.Comment;

			_context.ModifyEntity(scrap.ID, modifier);

			AssetTree.AddModifiedEntity(scrap.ID, EntitiesGuid.SheetScrapType);
		}

		//-----------------------------------------------------------------
		//
		private void OnBilletViewClick(object sender, EventArgs e)
		{
			// Bound to SelectedIndexChanged: the scrap view is pointed at the first selected
			// billet, or at null when nothing is selected. It is then refreshed so IsSuitable runs
			// against the new billet.
			if (billetView.SelectedItems.Count > 0)
			{
				ListViewItem item = billetView.SelectedItems[0];
				ISheetBillet billet = (ISheetBillet)billetView.GetItemObject(item);

				scrapView.Billet = billet;
			}
			else
			{
				scrapView.Billet = null;
			}

			_context.UpdateView(scrapView);
			ResetScrapView();
		}

		//-----------------------------------------------------------------
		//
		private void OnBilletViewDoubleClick(object sender, EventArgs e)
		{
			OnEditBillet(sender, e);
		}

		//-----------------------------------------------------------------
		//
		private void ResetScrapView()
		{
			// Scrap list and add button are enabled only when a billet is targeted; row icons are
			// refreshed only in that case too.
			bool state = (scrapView.Billet != null);

			scrapView.Enabled = state;
			btnAddScrap.Enabled = state;

			int scrapCount = scrapView.Items.Count;
			for (int i = 0; state && i < scrapCount; i++)
			{
				ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject(scrapView.Items[i]);
				if (scrap != null)
				{
					// Icon index follows the image list order. A defect adds 1 and a lock adds 2,
					// so a defected and locked scrap gets 3, and a clean unlocked one gets 0.
					int imageIndex =
						(scrap.DefectList.Count > 0) ? 1 : 0;
					if (scrap.LockedCounter > 0)
						imageIndex += 2;
					scrapView.Items[i].ImageIndex = imageIndex;
				}
			}

			state = scrapView.SelectedItems.Count > 0;

			ListView.SelectedListViewItemCollection Items = scrapView.SelectedItems;

			if (Items.Count < 1)
			{
				btnDeleteScrap.Enabled = false;
				btnEditScrap.Enabled = false;
			}

			else
			{
				ListViewItem selectedItem = Items[0];
				ISheetScrap selectedScrap = (ISheetScrap)scrapView.GetItemObject(selectedItem);

				// Deleting requires a selected scrap with nothing reserved and no lock; editing
				// requires only that it is not locked.
				btnDeleteScrap.Enabled = state && (selectedScrap != null) &&
					(selectedScrap.ReservedQuantity == 0) && (selectedScrap.LockedCounter == 0);

                if (selectedScrap != null && selectedScrap.LockedCounter == 0)
				{
					btnEditScrap.Enabled = state;
				}
				else
				{
					btnEditScrap.Enabled = false;
				}
			}
		}

		//-----------------------------------------------------------------
		//
		private void OnScrapClick(object sender, EventArgs e)
		{
			ResetScrapView();
		}

		//-----------------------------------------------------------------
		//
		private void OnScrapDoubleClick(object sender, EventArgs e)
		{
			OnEditScrap(sender, e);
		}

		#endregion

		#region Component Designer generated

		//-----------------------------------------------------------------
		//
		#region Disposing

		protected override void Dispose(bool disposing)
		{
			// Releases the designer components container, which owns the tool tip and image list,
			// before the base class disposes the control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		//-----------------------------------------------------------------
		//
		private void InitializeComponent()
		{
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyteRel.Works.Manager.SheetMaterialProperties));
          this.chkIgnoreThickness = new System.Windows.Forms.CheckBox();
          this.billetView = new CyteRel.Works.Manager.SheetMaterialProperties.BilletView();
          this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.edtScrapDim = new drarebex.ui.DimentionEditor();
          this.edtThickness = new drarebex.ui.NamedValueEditor();
          this.toolTip = new System.Windows.Forms.ToolTip(this.components);
          this.btnAddBillet = new System.Windows.Forms.Button();
          this.btnDeleteBillet = new System.Windows.Forms.Button();
          this.btnBilletProperties = new System.Windows.Forms.Button();
          this.chkThicknessInName = new System.Windows.Forms.CheckBox();
          this.btnAddScrap = new System.Windows.Forms.Button();
          this.btnDeleteScrap = new System.Windows.Forms.Button();
          this.btnEditScrap = new System.Windows.Forms.Button();
          this.grpThickness = new System.Windows.Forms.GroupBox();
          this.headerLabel3 = new CyteRel.WinApp.Controls.HeaderLabel();
          this.scrapView = new CyteRel.Works.Manager.SheetMaterialProperties.ScrapView();
          this.columnDefects = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
          this.imageList = new System.Windows.Forms.ImageList(this.components);
          this.edtMapping = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.grpThickness.SuspendLayout();
          this.SuspendLayout();
          // 
          // chkCoverable
          // 
          resources.ApplyResources(this.chkCoverable, "chkCoverable");
          this.toolTip.SetToolTip(this.chkCoverable, resources.GetString("chkCoverable.ToolTip"));
          // 
          // chkSheepsCovered
          // 
          resources.ApplyResources(this.chkSheepsCovered, "chkSheepsCovered");
          this.toolTip.SetToolTip(this.chkSheepsCovered, resources.GetString("chkSheepsCovered.ToolTip"));
          // 
          // ctrlAppearance
          // 
          resources.ApplyResources(this.ctrlAppearance, "ctrlAppearance");
          this.toolTip.SetToolTip(this.ctrlAppearance, resources.GetString("ctrlAppearance.ToolTip"));
          // 
          // colorCodePicker
          // 
          resources.ApplyResources(this.colorCodePicker, "colorCodePicker");
          this.toolTip.SetToolTip(this.colorCodePicker, resources.GetString("colorCodePicker.ToolTip"));
          // 
          // cmbPhysicalMaterials
          // 
          resources.ApplyResources(this.cmbPhysicalMaterials, "cmbPhysicalMaterials");
          this.toolTip.SetToolTip(this.cmbPhysicalMaterials, resources.GetString("cmbPhysicalMaterials.ToolTip"));
          // 
          // cmbManufacturer
          // 
          resources.ApplyResources(this.cmbManufacturer, "cmbManufacturer");
          this.toolTip.SetToolTip(this.cmbManufacturer, resources.GetString("cmbManufacturer.ToolTip"));
          // 
          // edtName
          // 
          resources.ApplyResources(this.edtName, "edtName");
          this.toolTip.SetToolTip(this.edtName, resources.GetString("edtName.ToolTip"));
          // 
          // chkIgnoreThickness
          // 
          resources.ApplyResources(this.chkIgnoreThickness, "chkIgnoreThickness");
          this.chkIgnoreThickness.Name = "chkIgnoreThickness";
          this.toolTip.SetToolTip(this.chkIgnoreThickness, resources.GetString("chkIgnoreThickness.ToolTip"));
          this.chkIgnoreThickness.UseVisualStyleBackColor = true;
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
          this.billetView.MultiSelect = false;
          this.billetView.Name = "billetView";
          this.billetView.SuitableType = null;
          this.toolTip.SetToolTip(this.billetView, resources.GetString("billetView.ToolTip"));
          this.billetView.UseCompatibleStateImageBehavior = false;
          this.billetView.View = System.Windows.Forms.View.Details;
          this.billetView.SelectedIndexChanged += new System.EventHandler(this.OnBilletViewClick);
          this.billetView.DoubleClick += new System.EventHandler(this.OnBilletViewDoubleClick);
          // 
          // columnHeader1
          // 
          resources.ApplyResources(this.columnHeader1, "columnHeader1");
          // 
          // columnHeader2
          // 
          resources.ApplyResources(this.columnHeader2, "columnHeader2");
          // 
          // edtScrapDim
          // 
          resources.ApplyResources(this.edtScrapDim, "edtScrapDim");
          this.edtScrapDim.Name = "edtScrapDim";
          this.edtScrapDim.ReadOnly = false;
          this.toolTip.SetToolTip(this.edtScrapDim, resources.GetString("edtScrapDim.ToolTip"));
          // 
          // edtThickness
          // 
          resources.ApplyResources(this.edtThickness, "edtThickness");
          this.edtThickness.Name = "edtThickness";
          this.edtThickness.Precision = 0;
          this.edtThickness.ReadOnly = false;
          this.edtThickness.State = drarebex.ui.TDVR.DVR_OK;
          this.toolTip.SetToolTip(this.edtThickness, resources.GetString("edtThickness.ToolTip"));
          this.edtThickness.ValueChanged += new System.EventHandler(this.OnTextChanged);
          // 
          // btnAddBillet
          // 
          resources.ApplyResources(this.btnAddBillet, "btnAddBillet");
          this.btnAddBillet.Image = global::CyteRel.Works.Manager.Properties.Resources.add;
          this.btnAddBillet.Name = "btnAddBillet";
          this.toolTip.SetToolTip(this.btnAddBillet, resources.GetString("btnAddBillet.ToolTip"));
          this.btnAddBillet.UseVisualStyleBackColor = true;
          this.btnAddBillet.Click += new System.EventHandler(this.OnAddBillet);
          // 
          // btnDeleteBillet
          // 
          resources.ApplyResources(this.btnDeleteBillet, "btnDeleteBillet");
          this.btnDeleteBillet.Image = global::CyteRel.Works.Manager.Properties.Resources.delete;
          this.btnDeleteBillet.Name = "btnDeleteBillet";
          this.toolTip.SetToolTip(this.btnDeleteBillet, resources.GetString("btnDeleteBillet.ToolTip"));
          this.btnDeleteBillet.UseVisualStyleBackColor = true;
          this.btnDeleteBillet.Click += new System.EventHandler(this.OnDelBillet);
          // 
          // btnBilletProperties
          // 
          resources.ApplyResources(this.btnBilletProperties, "btnBilletProperties");
          this.btnBilletProperties.Image = global::CyteRel.Works.Manager.Properties.Resources.pencil;
          this.btnBilletProperties.Name = "btnBilletProperties";
          this.toolTip.SetToolTip(this.btnBilletProperties, resources.GetString("btnBilletProperties.ToolTip"));
          this.btnBilletProperties.UseVisualStyleBackColor = true;
          this.btnBilletProperties.Click += new System.EventHandler(this.OnEditBillet);
          // 
          // chkThicknessInName
          // 
          resources.ApplyResources(this.chkThicknessInName, "chkThicknessInName");
          this.chkThicknessInName.Checked = true;
          this.chkThicknessInName.CheckState = System.Windows.Forms.CheckState.Checked;
          this.chkThicknessInName.Name = "chkThicknessInName";
          this.toolTip.SetToolTip(this.chkThicknessInName, resources.GetString("chkThicknessInName.ToolTip"));
          this.chkThicknessInName.UseVisualStyleBackColor = true;
          this.chkThicknessInName.CheckedChanged += new System.EventHandler(this.OnTextChanged);
          // 
          // btnAddScrap
          // 
          resources.ApplyResources(this.btnAddScrap, "btnAddScrap");
          this.btnAddScrap.Image = global::CyteRel.Works.Manager.Properties.Resources.add;
          this.btnAddScrap.Name = "btnAddScrap";
          this.toolTip.SetToolTip(this.btnAddScrap, resources.GetString("btnAddScrap.ToolTip"));
          this.btnAddScrap.UseVisualStyleBackColor = true;
          this.btnAddScrap.Click += new System.EventHandler(this.OnAddScrap);
          // 
          // btnDeleteScrap
          // 
          resources.ApplyResources(this.btnDeleteScrap, "btnDeleteScrap");
          this.btnDeleteScrap.Image = global::CyteRel.Works.Manager.Properties.Resources.delete;
          this.btnDeleteScrap.Name = "btnDeleteScrap";
          this.toolTip.SetToolTip(this.btnDeleteScrap, resources.GetString("btnDeleteScrap.ToolTip"));
          this.btnDeleteScrap.UseVisualStyleBackColor = true;
          this.btnDeleteScrap.Click += new System.EventHandler(this.OnDelScrap);
          // 
          // btnEditScrap
          // 
          resources.ApplyResources(this.btnEditScrap, "btnEditScrap");
          this.btnEditScrap.Image = global::CyteRel.Works.Manager.Properties.Resources.pencil;
          this.btnEditScrap.Name = "btnEditScrap";
          this.toolTip.SetToolTip(this.btnEditScrap, resources.GetString("btnEditScrap.ToolTip"));
          this.btnEditScrap.UseVisualStyleBackColor = true;
          this.btnEditScrap.Click += new System.EventHandler(this.OnEditScrap);
          // 
          // grpThickness
          // 
          resources.ApplyResources(this.grpThickness, "grpThickness");
          this.grpThickness.Controls.Add(this.edtThickness);
          this.grpThickness.Controls.Add(this.chkThicknessInName);
          this.grpThickness.Controls.Add(this.chkIgnoreThickness);
          this.grpThickness.Name = "grpThickness";
          this.grpThickness.TabStop = false;
          this.toolTip.SetToolTip(this.grpThickness, resources.GetString("grpThickness.ToolTip"));
          // 
          // headerLabel3
          // 
          resources.ApplyResources(this.headerLabel3, "headerLabel3");
          this.headerLabel3.Name = "headerLabel3";
          this.headerLabel3.TabStop = false;
          this.toolTip.SetToolTip(this.headerLabel3, resources.GetString("headerLabel3.ToolTip"));
          // 
          // scrapView
          // 
          resources.ApplyResources(this.scrapView, "scrapView");
          this.scrapView.Billet = null;
          this.scrapView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDefects,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
          this.scrapView.FullRowSelect = true;
          this.scrapView.GridLines = true;
          this.scrapView.HideSelection = false;
          this.scrapView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("scrapView.Items")))});
          this.scrapView.Name = "scrapView";
          this.scrapView.SmallImageList = this.imageList;
          this.scrapView.SuitableType = null;
          this.toolTip.SetToolTip(this.scrapView, resources.GetString("scrapView.ToolTip"));
          this.scrapView.UseCompatibleStateImageBehavior = false;
          this.scrapView.View = System.Windows.Forms.View.Details;
          this.scrapView.SelectedIndexChanged += new System.EventHandler(this.OnScrapClick);
          this.scrapView.DoubleClick += new System.EventHandler(this.OnScrapDoubleClick);
          // 
          // columnDefects
          // 
          resources.ApplyResources(this.columnDefects, "columnDefects");
          // 
          // columnHeader3
          // 
          resources.ApplyResources(this.columnHeader3, "columnHeader3");
          // 
          // columnHeader4
          // 
          resources.ApplyResources(this.columnHeader4, "columnHeader4");
          // 
          // columnHeader5
          // 
          resources.ApplyResources(this.columnHeader5, "columnHeader5");
          // 
          // columnHeader6
          // 
          resources.ApplyResources(this.columnHeader6, "columnHeader6");
          // 
          // columnHeader7
          // 
          resources.ApplyResources(this.columnHeader7, "columnHeader7");
          // 
          // imageList
          // 
          this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
          this.imageList.TransparentColor = System.Drawing.Color.Transparent;
          this.imageList.Images.SetKeyName(0, "scrapClear.png");
          this.imageList.Images.SetKeyName(1, "scrapDefected.png");
          this.imageList.Images.SetKeyName(2, "scrapClearLocked.png");
          this.imageList.Images.SetKeyName(3, "scrapDefectedLocked.png");
          // 
          // edtMapping
          // 
          resources.ApplyResources(this.edtMapping, "edtMapping");
          this.edtMapping.Name = "edtMapping";
          this.toolTip.SetToolTip(this.edtMapping, resources.GetString("edtMapping.ToolTip"));
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          this.label1.Name = "label1";
          this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
          // 
          // label2
          // 
          resources.ApplyResources(this.label2, "label2");
          this.label2.Name = "label2";
          this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
          // 
          // SheetMaterialProperties
          // 
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.label2);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.edtMapping);
          this.Controls.Add(this.btnEditScrap);
          this.Controls.Add(this.btnDeleteScrap);
          this.Controls.Add(this.btnAddScrap);
          this.Controls.Add(this.scrapView);
          this.Controls.Add(this.headerLabel3);
          this.Controls.Add(this.grpThickness);
          this.Controls.Add(this.edtScrapDim);
          this.Controls.Add(this.billetView);
          this.Controls.Add(this.btnAddBillet);
          this.Controls.Add(this.btnDeleteBillet);
          this.Controls.Add(this.btnBilletProperties);
          this.Name = "SheetMaterialProperties";
          this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
          this.Controls.SetChildIndex(this.cmbManufacturer, 0);
          this.Controls.SetChildIndex(this.colorCodePicker, 0);
          this.Controls.SetChildIndex(this.btnBilletProperties, 0);
          this.Controls.SetChildIndex(this.btnDeleteBillet, 0);
          this.Controls.SetChildIndex(this.btnAddBillet, 0);
          this.Controls.SetChildIndex(this.billetView, 0);
          this.Controls.SetChildIndex(this.edtScrapDim, 0);
          this.Controls.SetChildIndex(this.edtName, 0);
          this.Controls.SetChildIndex(this.grpThickness, 0);
          this.Controls.SetChildIndex(this.headerLabel3, 0);
          this.Controls.SetChildIndex(this.cmbPhysicalMaterials, 0);
          this.Controls.SetChildIndex(this.scrapView, 0);
          this.Controls.SetChildIndex(this.btnAddScrap, 0);
          this.Controls.SetChildIndex(this.btnDeleteScrap, 0);
          this.Controls.SetChildIndex(this.btnEditScrap, 0);
          this.Controls.SetChildIndex(this.edtMapping, 0);
          this.Controls.SetChildIndex(this.label1, 0);
          this.Controls.SetChildIndex(this.label2, 0);
          this.grpThickness.ResumeLayout(false);
          this.grpThickness.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Container created in InitializeComponent for components that need disposing, such as the
		/// tool tip and image list.
		/// </summary>
		private System.ComponentModel.IContainer components;
		[Obfuscation(Exclude = true)]
		private CheckBox chkIgnoreThickness;
		[Obfuscation(Exclude = true)]
		private BilletView billetView;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader1;
		[Obfuscation(Exclude = true)]
		drarebex.ui.DimentionEditor edtScrapDim;
		[Obfuscation(Exclude = true)]
		NamedValueEditor edtThickness;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.ToolTip toolTip;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader2;
		[Obfuscation(Exclude = true)]
		private GroupBox grpThickness;
		[Obfuscation(Exclude = true)]
		private CheckBox chkThicknessInName;
		[Obfuscation(Exclude = true)]
		private WinApp.Controls.HeaderLabel headerLabel3;
		[Obfuscation(Exclude = true)]
		private Button btnAddBillet;
		[Obfuscation(Exclude = true)]
		private Button btnDeleteBillet;
		[Obfuscation(Exclude = true)]
		private Button btnBilletProperties;
		[Obfuscation(Exclude = true)]
		private ScrapView scrapView;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader3;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader4;
		[Obfuscation(Exclude = true)]
		private Button btnAddScrap;
		[Obfuscation(Exclude = true)]
		private Button btnDeleteScrap;
		[Obfuscation(Exclude = true)]
		private Button btnEditScrap;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader5;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader6;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnHeader7;
		[Obfuscation(Exclude = true)]
		private ColumnHeader columnDefects;
		/// <summary>
		/// Four icons whose positions 0 to 3 are the indices ResetScrapView computes from the
		/// defect and lock flags.
		/// </summary>
		private ImageList imageList;
		/// <summary>
		/// Text box holding the mapping name that UpdateFields fills and ApplyChanges writes back.
		/// </summary>
		private TextBox edtMapping;
		private Label label1;
		private Label label2;
	}

	#endregion
}
