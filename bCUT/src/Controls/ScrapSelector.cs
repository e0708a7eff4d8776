/*
 * Shows the sheet scraps that belong to a sawing operation's billet as a checkable list and lets
 * the user pick some, sort them and edit one. The constructor gives the billet to a ScrapView and
 * attaches and updates it through Program.Context, which fills the list with items that pass
 * IsSuitable. updateCheckedScrapView then rebuilds reportItems and the _uni ID list from those
 * items and ticks each row. Toggling the all-billets box refills the view and re-ticks it. Column
 * clicks sort reportItems and reorder the existing rows to match.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using CyteRel.bCUT.Comparer;
using CyteRel.bCUT.Properties;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;


#endregion

namespace CyteRel.bCUT.Controls
{
	public class ScrapSelector : Form
	{
		#region ctor

		public ScrapSelector(ISawing operation, bool checkedAll) : base()
		{
			scrapView = new ScrapView(false);
			InitializeComponent();
			scrapView.Billet = operation.Billet;
			// Billet must be set before attaching and updating, because IsSuitable filters against
			// it while the view fills; updateCheckedScrapView needs the filled Items.
			Program.Context.AttachView(scrapView);
			Program.Context.UpdateView(scrapView);
			updateCheckedScrapView();
			// The box starts unchecked, so passing true raises CheckedChanged, which refills the
			// view with AllBillets on and re-ticks it.
			chkAllBillets.Checked = checkedAll;
			// With no billet the list and OK stay disabled; edit stays off until OnChangeSelection
			// sees exactly one selected row.
			scrapView.Enabled = scrapView.Billet != null;
			btnOK.Enabled = scrapView.Billet != null;
			btnEditScrap.Enabled = false;
		}

		#endregion ctor

		#region Public Properties

		public bool CheckedAll
		{
			get { return chkAllBillets.Checked; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Walks the rows in their shown order and returns the scraps of the ticked ones; returns
		/// an empty list when none is ticked.
		/// </summary>
		public List<ISheetScrap> GetListScrapSet()
		{
			List<ISheetScrap> set = new List<ISheetScrap>();

			for (int i = 0; i < scrapView.Items.Count; ++i)
			{
				ListViewItem item = scrapView.Items[i];

				if (item.Checked)
				{
					ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject(item);
					set.Add(scrap);
				}
			}

			return set;
		}

		#endregion Public Methods

		#region Event Handlers

		/// <summary>
		/// The view is detached, reattached and updated so that its rows are rebuilt under the new
		/// AllBillets filter before they are re-ticked.
		/// </summary>
		private void chkAllBillets_CheckedChanged(object sender, EventArgs e)
		{
			scrapView.AllBillets = chkAllBillets.Checked;
			Program.Context.DetachView(scrapView);
			Program.Context.AttachView(scrapView);
			Program.Context.UpdateView(scrapView);
			updateCheckedScrapView();
		}

		#endregion Event Handlers

		/// <summary>
		/// Sets each row's icon to image 1 when its scrap has any defect, otherwise to image 0.
		/// With check true, it ticks a row only when its ID is in _uni and FreeQuantity is above
		/// zero, so a scrap with FreeQuantity 0 stays unticked. Sorting passes false to keep the
		/// user's ticks.
		/// </summary>
		private void UpdateDefects(bool check)
		{
			ListView.ListViewItemCollection items = scrapView.Items;

			for (int i = 0; i < items.Count; ++i)
			{
				ListViewItem item = items[i];

				ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject(item);

				int imageIdx = scrap.DefectList.Count > 0 ? 1 : 0;

				item.ImageIndex = imageIdx;

				if (check)
				{
					item.Checked = _uni.Contains(scrap.ID) && scrap.FreeQuantity > 0;
				}
			}
		}

		/// <summary>
		/// IDs of every scrap listed at the last updateCheckedScrapView; cleared and refilled
		/// there.
		/// </summary>
		private readonly List<Guid> _uni = new List<Guid>();

		/// <summary>
		/// Linear search for the row whose model object has this ID; null when no row matches.
		/// </summary>
		private ScrapView.ScrapObserver findObserver(Guid ID)
		{
			ListView.ListViewItemCollection items = scrapView.Items;

			for (int i = 0; i < items.Count; ++i)
			{
				ListViewItem item = items[i];
				ModelObject obj = scrapView.GetItemObject(item);

				if (obj != null && obj.ID == ID)
				{
					return (ScrapView.ScrapObserver)scrapView.GetObserver(item);
				}
			}

			return null;
		}

		/// <summary>
		/// Обновления элементов у на вид
		/// </summary>
		private void updateCheckedScrapView()
		{
			Guid user = Program.Communicator.UserGuid;
			List<ScrapItem> scrapItems = new List<ScrapItem>();
			// _uni and reportItems are both rebuilt from the current rows, so they must be
			// refreshed each time the view refills.
			_uni.Clear();

			for (int i = 0; i < scrapView.Items.Count; ++i)
			{
				ISheetScrap scrap = (ISheetScrap)scrapView.GetObserver
														(scrapView.Items[i]).ModelObject;

				_uni.Add(scrap.ID);

				ScrapItem scrItem = new ScrapItem(scrap);

				scrItem._observer = findObserver(scrap.ID);
				scrapItems.Add(scrItem);
			}

			// reportItems is the array that sortListView sorts and maps back onto rows.
			reportItems = scrapItems.ToArray();
			UpdateDefects(true);
		}
		ScrapItem[] reportItems;

		private void OnSelectAll(object sender, EventArgs e)
		{
			for (int i = 0; i < scrapView.Items.Count; ++i)
			{
				scrapView.Items[i].Checked = true;
			}
		}

		private void OnDeselectAll(object sender, EventArgs e)
		{
			for (int i = 0; i < scrapView.Items.Count; ++i)
			{
				scrapView.Items[i].Checked = false;
			}
		}

		/// <summary>
		/// Returns the row showing the scrap with the same ID, or null.
		/// </summary>
		ListViewItem findItem(ISheetScrap scrap)
		{
			for (int i = 0; i < scrapView.Items.Count; ++i)
			{
				ListViewItem it = scrapView.Items[i];
				ModelObject obj = scrapView.GetItemObject(it);
				if (scrap.ID == obj.ID)
				{
					return it;
				}
			}

			return null;
		}

		/// <summary>
		/// Sort direction code: 0 before any sort, then alternating 1 and 2 on repeated clicks of
		/// one column.
		/// </summary>
		private int _curDir;

		/// <summary>
		/// Direction example: the first click on column 2 resets to 0 and becomes 1, a second click
		/// on column 2 gives 2, and a third gives 1 again. Clicking column 3 next resets it and
		/// starts at 1. The same ListViewItem objects are then re-added in the sorted order inside
		/// BeginUpdate/EndUpdate, and icons are restored without changing ticks.
		/// </summary>
		private void sortListView(int curCol, int selectColumn, ref int curDir)
		{
			if (curCol != selectColumn)
				curDir = 0;
			if (curDir == 1)
				curDir = 2;
			else
				curDir = 1;
			new ItemSorter(reportItems, selectColumn).sort(curDir);
			scrapView.BeginUpdate();
			var newitems = new List<ListViewItem>();

			for (int i = 0; i < reportItems.Length; ++i)
			{
				var scrap = reportItems[i]._scrap;
				var item = findItem(scrap);
				if (item != null)
					newitems.Add(item);
			}
			scrapView.Items.Clear();

			for (int i = 0; i < newitems.Count; ++i)
				scrapView.Items.Add(newitems[i]);

			UpdateDefects(false);

			scrapView.EndUpdate();
		}

		private int _curColumn = -1;

		/// <summary>
		/// _curColumn is updated only after sorting, so sortListView compares against the previous
		/// column; its start value of -1 makes the first click begin at direction 1.
		/// </summary>
		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			int iIndx = e.Column;
			if (iIndx < 0)
				return;
			sortListView(_curColumn, iIndx, ref _curDir);

			_curColumn = iIndx;
		}

		/// <summary>
		/// Acts only with exactly one selected row. If the edit dialog returns OK, its wane,
		/// dimension, quantity and comment are sent to the context as a modifier for that scrap's
		/// ID; cancelling leaves the scrap unchanged.
		/// </summary>
		private void OnEditScrap(object sender, EventArgs e)
		{
			if (scrapView.SelectedItems.Count != 1)
				return;

			ListViewItem item = scrapView.SelectedItems[0];
			ISheetScrap scrap = (ISheetScrap)scrapView.GetObserver(item).ModelObject;
			IUserContext context = Program.Communicator.Context;

			var sheForm = new global::CyteRel.bCUT.Controls.ScrapEditForm(scrap, context);

			if (sheForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			var modifier = new CyteRel.Works.Server.SheetScrapModifier(context, scrap.ID);
			modifier.Wane = new SheetWane(sheForm.TopWane, sheForm.LeftWane, sheForm.BottomWane, sheForm.RightWane);
			modifier._dimension = sheForm.Dimension;
			modifier._freeQuantity = sheForm.Quantity;
			modifier._comment = sheForm.Comment;

			context.ModifyEntity(scrap.ID, modifier);
			btnEditScrap.Enabled = false;
		}

		private void OnChangeSelection(object sender, EventArgs e)
		{
			btnEditScrap.Enabled = scrapView.SelectedItems.Count == 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Column order here (defects, length, width, wane, quantity, comment) matches the six
		/// texts ScrapObserver returns when dimension is false. Images 0 and 1 are the ones
		/// UpdateDefects picks.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ScrapSelector));
			scrapView = new ScrapView(false);
			scrapColumnDefects = new ColumnHeader();
			scrapColumnLenghtHeader = new ColumnHeader();
			scrapColumnWidthHeader = new ColumnHeader();
			scrapColumnWaneHeader = new ColumnHeader(resources.GetString("scrapView.Columns"));
			scrapColumnQuantityHeader = new ColumnHeader();
			scrapColumnCommentHeader = new ColumnHeader();
			imageList = new ImageList(components);
			btnOK = new Button();
			btnCancel = new Button();
			chkAllBillets = new CheckBox();
			btnSelectAll = new Button();
			btnDeselectAll = new Button();
			toolTip = new ToolTip(components);
			btnEditScrap = new Button();
			SuspendLayout();
			// 
			// scrapView
			// 
			scrapView.AllBillets = false;
			scrapView.AllowColumnReorder = true;
			resources.ApplyResources(scrapView, "scrapView");
			scrapView.Billet = null;
			scrapView.CheckBoxes = true;
			scrapView.Columns.AddRange(new ColumnHeader[] { scrapColumnDefects, scrapColumnLenghtHeader, scrapColumnWidthHeader, scrapColumnWaneHeader, scrapColumnQuantityHeader, scrapColumnCommentHeader });
			scrapView.FullRowSelect = true;
			scrapView.GridLines = true;
			scrapView.Name = "scrapView";
			scrapView.SmallImageList = imageList;
			scrapView.Sorting = SortOrder.Ascending;
			scrapView.SuitableType = null;
			scrapView.UseCompatibleStateImageBehavior = false;
			scrapView.View = View.Details;
			scrapView.SelectedIndexChanged += new EventHandler(OnChangeSelection);
			scrapView.ColumnClick += new ColumnClickEventHandler(OnColumnClick);
			// 
			// scrapColumnDefects
			// 
			resources.ApplyResources(scrapColumnDefects, "scrapColumnDefects");
			// 
			// scrapColumnLenghtHeader
			// 
			resources.ApplyResources(scrapColumnLenghtHeader, "scrapColumnLenghtHeader");
			// 
			// scrapColumnWidthHeader
			// 
			resources.ApplyResources(scrapColumnWidthHeader, "scrapColumnWidthHeader");
			//
			// scrapColumnWaneHeader
			// 
			resources.ApplyResources(scrapColumnWaneHeader, "scrapColumnWaneHeader");
			//
			// scrapColumnQuantityHeader
			// 
			resources.ApplyResources(scrapColumnQuantityHeader, "scrapColumnQuantityHeader");
			//
			// scrapColumnCommentHeader
			// 
			resources.ApplyResources(scrapColumnCommentHeader, "scrapColumnCommentHeader");
			// 
			// imageList
			// 
			imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
			imageList.TransparentColor = Color.Transparent;
			imageList.Images.SetKeyName(0, "scrapClear.png");
			imageList.Images.SetKeyName(1, "scrapDefected.png");
			imageList.Images.SetKeyName(2, "scrapClearLocked.png");
			imageList.Images.SetKeyName(3, "scrapDefectedLocked.png");
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkAllBillets
			// 
			resources.ApplyResources(chkAllBillets, "chkAllBillets");
			chkAllBillets.Name = "chkAllBillets";
			chkAllBillets.UseVisualStyleBackColor = true;
			chkAllBillets.CheckedChanged += new EventHandler(chkAllBillets_CheckedChanged);
			// 
			// btnSelectAll
			// 
			resources.ApplyResources(btnSelectAll, "btnSelectAll");
			btnSelectAll.Image = Resources.CheckBoxChecked_x24;
			btnSelectAll.Name = "btnSelectAll";
			toolTip.SetToolTip(btnSelectAll, resources.GetString("btnSelectAll.ToolTip"));
			btnSelectAll.UseVisualStyleBackColor = true;
			btnSelectAll.Click += new EventHandler(OnSelectAll);
			// 
			// btnDeselectAll
			// 
			resources.ApplyResources(btnDeselectAll, "btnDeselectAll");
			btnDeselectAll.Image = Resources.CheckBoxUnChecked_x24;
			btnDeselectAll.Name = "btnDeselectAll";
			toolTip.SetToolTip(btnDeselectAll, resources.GetString("btnDeselectAll.ToolTip"));
			btnDeselectAll.UseVisualStyleBackColor = true;
			btnDeselectAll.Click += new EventHandler(OnDeselectAll);
			// 
			// btnEditScrap
			// 
			resources.ApplyResources(btnEditScrap, "btnEditScrap");
			btnEditScrap.Image = Resources.Edit_24x24;
			btnEditScrap.Name = "btnEditScrap";
			toolTip.SetToolTip(btnEditScrap, resources.GetString("btnEditScrap.ToolTip"));
			btnEditScrap.UseVisualStyleBackColor = true;
			btnEditScrap.Click += new EventHandler(OnEditScrap);
			// 
			// ScrapSelector
			// 
			AcceptButton = btnOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(btnEditScrap);
			Controls.Add(btnDeselectAll);
			Controls.Add(btnSelectAll);
			Controls.Add(chkAllBillets);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(scrapView);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ScrapSelector";
			ShowIcon = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();

		}

		#region Controls Declaration

		private IContainer components;

		[Obfuscation(Exclude = true)]
		internal ScrapView scrapView;

		[Obfuscation(Exclude = true)]
		private ColumnHeader scrapColumnLenghtHeader;

		[Obfuscation(Exclude = true)]
		private ColumnHeader scrapColumnWaneHeader;

		[Obfuscation(Exclude = true)]
		private ColumnHeader scrapColumnQuantityHeader;

		[Obfuscation(Exclude = true)]
		private ColumnHeader scrapColumnCommentHeader;

		[Obfuscation(Exclude = true)]
		private Button btnOK;

		[Obfuscation(Exclude = true)]
		private Button btnCancel;

		[Obfuscation(Exclude = true)]
		private CheckBox chkAllBillets;

		[Obfuscation(Exclude = true)]
		private ColumnHeader scrapColumnDefects;

		private ImageList imageList;
		private Button btnSelectAll;
		private Button btnDeselectAll;
		private ToolTip toolTip;
		private ColumnHeader scrapColumnWidthHeader;
		private Button btnEditScrap;

		#endregion Controls Declaration
	}

	/// <summary>
	/// List view that accepts only sheet scraps with free quantity left that belong to Billet, or
	/// to one of its Billets when AllBillets is on; ScrapObserver renders each row.
	/// </summary>
	public class ScrapView : MvcListView
	{
		#region ctor

		/// <summary>
		/// dim selects one combined dimension column instead of separate length and width columns.
		/// </summary>
		public ScrapView(bool dim) : base()
		{
			displayUnit = MeasureSystem.Millimeter;
			SuitableType = typeof(ISheetScrap);
			_allBillets = false;
			dimension = dim;
		}

		#endregion ctor

		#region Public Properties

		public bool AllBillets
		{
			get { return _allBillets; }
			set { _allBillets = value; }
		}

		public ISheetBillet Billet
		{
			get { return _billet; }
			set { _billet = value; }
		}

		#endregion Public Properties

		#region public methods

		/// <summary>
		/// Each row's Tag holds its ScrapObserver; a row with no Tag yields null.
		/// </summary>
		public ModelObject GetItemObject(ListViewItem item)
		{
			ScrapObserver observer = (ScrapObserver)item.Tag;
			return observer != null ? observer.ModelObject : null;
		}

		public ScrapObserver GetObserver(ListViewItem item)
		{
			return (ScrapObserver)item.Tag;
		}

		#endregion public methods

		#region MvcListView members

		/// <summary>
		/// A scrap whose FreeQuantity minus Action is exactly zero is rejected, for example 3 minus
		/// 3. Billets are compared with ==, which on these interface types compares references.
		/// With AllBillets on and a list of Billets present, a scrap with no match falls through to
		/// false.
		/// </summary>
		public override bool IsSuitable(ModelObject obj)
		{
			ISheetScrap scrap = obj as ISheetScrap;

			if (scrap != null)
			{
				int freeQuantity = scrap.FreeQuantity - scrap.Action;

				if (freeQuantity == 0)
				{
					return false;
				}

				if (_allBillets && _billet != null && _billet.Billets != null)
				{
					for (int i = 0; i < _billet.Billets.Count; ++i)
					{
						if (scrap.Billet == _billet.Billets[i])
							return true;
					}
				}
				else
				{
					return scrap.Billet == _billet;
				}
			}

			return false;
		}

		/// <summary>
		/// Each observer copies the view's dimension flag, which picks the column layout.
		/// </summary>
		public override Observer CreateObserverFor(ModelObject obj)
		{
			var sco = new ScrapObserver();
			sco.dimension = this.dimension;
			return sco;
		}

		#endregion MvcListView members

		#region Observer class

		public class ScrapObserver : ListViewObserver
		{
			public ScrapObserver() : base() { }
			public bool dimension = true;
			/// <summary>
			/// The first text is empty, which leaves the defects column for the icon. Wane is shown
			/// as top×left×bottom×right. Quantity comes from Program.Communicator.GetFreeQuantity
			/// rather than from FreeQuantity. Dimensions use format "C" or "I" depending on the
			/// DetailViewPrecision setting.
			/// </summary>
			protected override string[] ItemColumns(ref bool defected, ref bool locked)
			{
				ScrapView scrapView = (ScrapView)MvcView;
				ISheetScrap scrap = (ISheetScrap)ModelObject;

				string top = scrap.Wane.Top.FormatAs("C", scrapView.displayUnit);
				string left = scrap.Wane.Left.FormatAs("C", scrapView.displayUnit);
				string bottom = scrap.Wane.Bottom.FormatAs("C", scrapView.displayUnit);
				string right = scrap.Wane.Right.FormatAs("C", scrapView.displayUnit);
				string quantity = Program.Communicator.GetFreeQuantity(scrap).ToString();

				defected = scrap.DefectList.Count > 0;
				locked = scrap.LockedCounter > 0;
				String formatCell = Settings.Default.DetailViewPrecision ? "C" : "I";
				if (dimension)
					return new string[] { string.Empty,
										  scrap.Dimension.ToString(scrapView.displayUnit, formatCell),
										  string.Format("{0}×{1}×{2}×{3}", top, left, bottom, right),
										  quantity,
										  scrap.Comment
									   };
				else
					return new string[] { string.Empty,
										  scrap.Dimension.Length.ToString(scrapView.displayUnit, formatCell),
										  scrap.Dimension.Width.ToString(scrapView.displayUnit, formatCell),
										  string.Format("{0}×{1}×{2}×{3}", top, left, bottom, right),
										  quantity,
										  scrap.Comment
									   };
			}
		}

		#endregion Observer class

		#region private fields

		private bool _allBillets;
		private ISheetBillet _billet;
		private bool dimension = true;
		private readonly IMeasureUnit displayUnit;

		#endregion private fields
	}
}
