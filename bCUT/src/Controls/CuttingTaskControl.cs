/*
 * Edits one sawing operation taken from a workflow operation. The control is split in two: a
 * details grid with its toolbar on one side, and a ticket view on the other. The constructor
 * points the grid, the ticket view and the allowance manager back at this control as their
 * manager. It also subscribes the grid and ticket view to OperationChanged, and the grid to
 * MaterialChanged. NotifyChanges is the hub: it sorts results, raises OperationChanged,
 * recalculates edge-covering usage, refreshes toolbar state and the details summary, then forwards
 * the code to the task manager. Most user actions return early while the ticket view reports Busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using CyteRel.Works.Assets;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
	[DebuggerNonUserCode]
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class CuttingTaskControl : ErrorHandlingControl, ICuttingTaskManager
	{
		/// <summary>
		/// Indices into _detailsGrid's columns, matching the order InitializeComponent adds them.
		/// Index 7 is the column the designer names columnTextured, which ToggleDetailTurn writes
		/// as the turn flag; 8 and 9 are the two allowance columns.
		/// </summary>
		const int COL_INCLUDE = 1;
		const int COL_LENGTH = 2;
		const int COL_ROTATE = 3;
		const int COL_CAN_ROTATE = 7;
		const int COL_LALOW = 8;
		const int COL_WALOW = 9;

		/// <summary>
		/// Wraps the sawing operation; the Operation property casts its Operation to ISawing on
		/// every access.
		/// </summary>
		private readonly IWorkflowOperation _operation;
		private readonly IManufacturingTaskManager _taskManager;
		/// <summary>
		/// Built from the same sawing operation; CalculateMaterialUsage refills it from the detail
		/// schedule, and Detach sets it to null.
		/// </summary>
		private EdgeCoveringOperation _edgeCovering;
		private AllowanceManager _allowanceManager;
		private IContainer components;

		[Obfuscation(Exclude = true)]
		private CuttingDetailsGrid _detailsGrid;
		[Obfuscation(Exclude = true)]
		private SplitContainer operationControl;
		[Obfuscation(Exclude = true)]
		[Browsable(false)]
		private TicketViewControl _cuttingControl;
		[Obfuscation(Exclude = true)]
		private ContextMenuStrip detailContextMenu;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemExclude;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemExcludeAll;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemInclude;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemIncludeAll;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator2;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemDelete;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemDeleteAll;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator3;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemTurnAll;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemNoTurnAll;
		[Obfuscation(Exclude = true)]
		private ErrorProvider errorProvider;
		[Obfuscation(Exclude = true)]
		private ToolStrip detailListTools;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator6;
		[Obfuscation(Exclude = true)]
		private ToolStripComboBox cmbDisplayMode;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripDropDownButton1;
		[Obfuscation(Exclude = true)]
		private ToolStripLabel txtDetails;
		[Obfuscation(Exclude = true)]
		private ToolStripSplitButton toolStripSplitButton2;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem printPreviewToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator7;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem cutToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem printPreviewToolStripMenuItem1;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator1;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator4;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem toolStripButtonDelete;
		[Obfuscation(Exclude = true)]
		private ToolStripLabel icoTextured;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator8;
		[Obfuscation(Exclude = true)]
		private ToolStripLabel toolStripLabel2;
		[Obfuscation(Exclude = true)]
		private ToolStripButton btnManageAllowance;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem maximizeToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private ContextMenuStrip allowanceMenuStrip;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemAutoAllowance;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemChangeAllowance;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemFixedAllowance;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator9;
		[Obfuscation(Exclude = true)]
		private ToolStripButton btnManageDetails;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnNumber;
		[Obfuscation(Exclude = true)]
		private DataGridViewIconCheckBoxColumn columnInclude;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnLength;
		[Obfuscation(Exclude = true)]
		private DataGridViewIconButtonColumn columnRotate;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnWidth;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnQuantity;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnPlaced;
		[Obfuscation(Exclude = true)]
		private DataGridViewIconCheckBoxColumn columnTextured;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnLengthAllowance;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnWidthAllowance;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnTotalLength;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnTotalWidth;
		[Obfuscation(Exclude = true)]
		private DataGridViewValidatedTextBoxColumn columnEdgeW;
		[Obfuscation(Exclude = true)]
		private DataGridViewValidatedTextBoxColumn columnEdgeH;
		[Obfuscation(Exclude = true)]
		private DataGridViewTextBoxColumn columnName;
		[Obfuscation(Exclude = true)]
		private DataGridViewTextBoxColumn columnCode;
		[Obfuscation(Exclude = true)]
		private DataGridViewTextBoxColumn columnComment;
		[Obfuscation(Exclude = true)]
		private DataGridViewTextBoxColumn columnMaps;
		[Obfuscation(Exclude = true)]
		private ToolStripButton btnFixTask;
		[Obfuscation(Exclude = true)]
		private ToolStripButton btnExcelExport;
		[Obfuscation(Exclude = true)]
		private ToolStripButton btnSeparateTask;

		/// <summary>
		/// Order matters: the designer columns must exist before InitGridIcons sets their icons,
		/// and _edgeCovering and _taskManager must be assigned before CalculateMaterialUsage reads
		/// them.
		/// </summary>
		public CuttingTaskControl(IManufacturingTaskManager taskManager, IWorkflowOperation operation)
		{
			InitializeComponent();

			InitGridIcons();

			_taskManager = taskManager;
			_operation = operation;

			_allowanceManager = new AllowanceManager();
			_edgeCovering = new EdgeCoveringOperation((ISawing)operation.Operation);

			_allowanceManager.Manager = this;

			_detailsGrid.Manager = this;
			_cuttingControl.Manager = this;

			// Subscribers run in this order, so on every NotifyChanges the grid is notified before
			// the ticket view.
			OperationChanged += _detailsGrid.OnNotify;
			OperationChanged += _cuttingControl.OnNotify;

			// The Billet setter raises MaterialChanged, so every billet change revalidates the
			// grid.
			MaterialChanged += _detailsGrid.Validate;

			_allowanceManager.AllowanceChanged += OnAllowanceChanged;

			// The toolbar button and the allowance header menu item open the same configuration.
			btnManageAllowance.Click += _allowanceManager.Configure;
			menuItemChangeAllowance.Click += _allowanceManager.Configure;


			// Seeds edge-covering usage from details the operation has already processed.
			CalculateMaterialUsage();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Clears the header text of the rotate button column, which displays its own icon.
			_detailsGrid.Columns[COL_ROTATE].HeaderText = string.Empty;

			UpdateMaterialIcon();

			// Setting the index raises SelectedIndexChanged, which pushes display mode 0 into the
			// grid through OnDisplayModeChanged.
			cmbDisplayMode.SelectedIndex = 0;

			// Evaluated once at load; when the task is not editable, cutting and deleting the
			// material stay disabled.
			cutToolStripMenuItem.Enabled 
				= toolStripButtonDelete.Enabled 
				= _taskManager.Editable;

			// First Update notification fills the children, the allowance button text and the
			// details summary.
			NotifyChanges(NotifyCode.Update);
		}

		/// <summary>
		/// Breaks the back-references so the grid and ticket view no longer call into this control.
		/// </summary>
		public void Detach()
		{
			_edgeCovering = null;
			_detailsGrid.Manager = null;
			_cuttingControl.Manager = null;
		}

		public void ActivateGrid()
		{
			if (_detailsGrid.CanSelect)
			{
				_detailsGrid.Select();

				// Moves the current cell to the length column of row 0 only when the grid actually
				// took focus.
				if (_detailsGrid.Focus())
					_detailsGrid.CurrentCell = _detailsGrid[COL_LENGTH, 0];
			}

            // Refreshed on every activation, whether or not the grid could be selected.
            btnFixTask.Enabled = _taskManager.FixTaskEnable();
            btnSeparateTask.Enabled = _taskManager.SeparateTaskEnable();
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowanceManager AllowanceManager
		{
			get { return _allowanceManager; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICuttingManager CuttingManager
		{
			get { return _cuttingControl; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDetailListManager DetailsManager
		{
			get { return _detailsGrid; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISheetBillet Billet
		{
			// Reads and writes straight through to the sawing operation; the control keeps no copy
			// of its own.
			get { return Operation.Billet; }
			set
			{
				// The setter stores the billet first, then refreshes the texture icon, then raises
				// MaterialChanged, so handlers see the new billet.
				Operation.Billet = value;

				UpdateMaterialIcon();

				if (MaterialChanged != null)
					MaterialChanged();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISawing Operation
		{
			get { return (ISawing)_operation.Operation; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EdgeCoveringOperation EdgeCoveringOperation
		{
			get { return _edgeCovering; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IWorkflowOperation WorkflowOperation
		{
			get { return _operation; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IManufacturingTask ManufacturingTask
		{
			get { return _operation.ManufacturingTask; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ChangeMaterial(object sender, EventArgs e)
		{
			// Material changes are ignored while the ticket view is busy.
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// On an editable task, a MaterialChanging handler can veto by returning false. With
			// several subscribers, only the last one's return value counts, as usual for multicast
			// delegates.
			if (_taskManager.Editable
				&& MaterialChanging != null
				&& !MaterialChanging())
				return;


			var existingMaterial = Billet;

			// The dialog also opens for read-only tasks, but locked, so the user can only inspect
			// the current billet and machine.
			var dlg = new MaterialSelectorForm(existingMaterial, CuttingManager.Machine);
			dlg.Locked = !_taskManager.Editable;

			// Changes are applied only when the user confirms and the task is editable.
			if (dlg.ShowDialog() == DialogResult.OK
				&& _taskManager.Editable)
			{
				// Machine and task metadata are copied onto the operation before the billet is
				// set. The date is formatted as a short date string in the current culture.
				Operation.Machine = dlg.SelectedMachine;
				Operation.TaskDate = ((IWorkflowItem)_taskManager.Task).ExecutingTime.ToShortDateString();
				Operation.TaskName = ((IWorkflowItem)_taskManager.Task).Name;
				Operation.TaskComment = _taskManager.Task.Description;
				Operation.TaskNumber = _taskManager.Task.Number;

				// The Billet setter revalidates the grid before the scrap set is replaced and the
				// Update notification goes out.
				Billet = dlg.GetBillet();
				Operation.ListScrapSet = dlg.GetListScrapSet();
				NotifyChanges(NotifyCode.Update);

				// Machines flagged UseInPackage also get a SelectMachine notification in the
				// ticket view, on top of the Update already sent.
				if (_cuttingControl != null && _cuttingControl._operationManager.Operation.Machine.UseInPackage)
					_cuttingControl.OnNotify(NotifyCode.SelectMachine);
			}
		}

		void OnCutMaterial(object sender, EventArgs e)
		{
			// Passes false to LayoutDetails, the ticket view's layout entry point.
			CuttingManager.LayoutDetails(false);
		}

		void OnDeleteMaterial(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			ManufacturingTaskManager.DeleteOperation(this);
		}

		void UpdateMaterialIcon()
		{
			// The textured image is shown only when a billet with a non-isotropic material is set;
			// a null billet, a null material or an isotropic material get the other image. The
			// material must implement IStructuralMaterial or the cast throws.
			if (Billet == null || Billet.Material == null || ((IStructuralMaterial)Billet.Material).Isotropic)
				icoTextured.Image = Resources.anisotropic;
			else
				icoTextured.Image = Resources.textured;
		}

		/// <summary>
		/// Requires the task manager to be a TaskEditingControl; any other implementation throws on
		/// the cast.
		/// </summary>
		void OnMaximizeTask(object sender, EventArgs e)
		{
			((TaskEditingControl)_taskManager).OnShowDetails(this, EventArgs.Empty);
		}

		public void OnAllowanceChanged(object sender, EventArgs e)
		{
			// The button shows the summary of the grid's allowance manager, and the grid is then
			// revalidated against the new allowances.
			btnManageAllowance.Text = _detailsGrid.AllowanceManager.Summary;

			_detailsGrid.Validate();
		}

		void OnSetAllowanceAuto(object sender, EventArgs e)
		{
			// The Tag is the header column index stored by detailsGrid_CellMouseClick before it
			// showed this menu, so the mode applies to the allowance column that was
			// right-clicked.
			var columnIndex = (int)allowanceMenuStrip.Tag;

			DetailsManager.SetDetailsAllowance(AllowanceChangeMode.Auto, columnIndex);
		}

		void OnSetAllowanceFixed(object sender, EventArgs e)
		{
			var columnIndex = (int)allowanceMenuStrip.Tag;

			DetailsManager.SetDetailsAllowance(AllowanceChangeMode.Fixed, columnIndex);
		}

		bool OnAskDelDetails(string text, string title)
		{
			// Returns true only for OK; Cancel or closing the box counts as a refusal.
			return MessageBox.Show(
				text,
				title,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning
			) == DialogResult.OK;
		}

		void OnDeleteDetail(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// Acts on the row of the current cell; the new-row placeholder is never deleted, and
			// deletion needs confirmation.
			var row = _detailsGrid.CurrentCell.RowIndex;

			if (!_detailsGrid.Rows[row].IsNewRow
				&& OnAskDelDetails(Strings.RemoveDetail, string.Empty))
				DetailsManager.DeleteDetail(_detailsGrid.Rows[row]);
		}

		void OnClearDetailList(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;
			// Clears the whole list only after the user confirms.
			if (OnAskDelDetails(Strings.RemoveAllDetails, string.Empty))
				_detailsGrid.ClearDetails();
		}

		void OnExcludeDetail(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;
			ToggleDetailState(_detailsGrid.CurrentCell.RowIndex, false);
		}

		void OnIncludeDetail(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;
			ToggleDetailState(_detailsGrid.CurrentCell.RowIndex, true);
		}

		void OnExcludeAll(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// Walks every row, including the new-row placeholder, which ToggleDetailState skips.
			for (var i = 0; i < _detailsGrid.Rows.Count; ++i)
				ToggleDetailState(i, false);
		}

		void OnIncludeAll(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;
			for (var i = 0; i < _detailsGrid.Rows.Count; ++i)
				ToggleDetailState(i, true);
		}

		void ToggleDetailState(int index, bool include)
		{
			// The Busy check is repeated here so direct calls respect it too.
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// Writes the bool into the include column; the grid reacts to the cell value change.
			if (!_detailsGrid.Rows[index].IsNewRow)
				_detailsGrid[COL_INCLUDE, index].Value = include;
		}

		void OnTurnAll(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			for (var i = 0; i < _detailsGrid.Rows.Count; ++i)
				ToggleDetailTurn(i, true);
		}

		void OnNoTurnAll(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			for (var i = 0; i < _detailsGrid.Rows.Count; ++i)
				ToggleDetailTurn(i, false);
		}

		void ToggleDetailTurn(int index, bool turn)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// Writes the turn flag into column 7 for every real row, as OnTurnAll and OnNoTurnAll
			// loop over them.
			if (!_detailsGrid.Rows[index].IsNewRow)
				_detailsGrid[COL_CAN_ROTATE, index].Value = turn;
		}

		/// <summary>
		/// Any click on a real data cell selects it and raises GridSelectionChanged. Menus open
		/// only on a single right-click on an editable grid, outside the row header column.
		/// </summary>
		void detailsGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			ContextMenuStrip menu = null;

			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !_detailsGrid.Rows[e.RowIndex].IsNewRow)
			{
				_detailsGrid[e.ColumnIndex, e.RowIndex].Selected = true;
				NotifyChanges(NotifyCode.GridSelectionChanged);
			}

			if (e.ColumnIndex == -1
				|| _detailsGrid.ReadOnly
				|| e.Button != MouseButtons.Right
				|| e.Clicks != 1)
				return;

			// On the header row, only the two allowance columns get a menu; the clicked column
			// goes into the Tag.
			if (e.RowIndex == -1)
			{
				if (e.ColumnIndex == COL_LALOW || e.ColumnIndex == COL_WALOW)
				{
					allowanceMenuStrip.Tag = e.ColumnIndex;
					menu = allowanceMenuStrip;
				}
				else
					return;
			}
			else
			{
				if (_detailsGrid.Rows[e.RowIndex].IsNewRow)
					return;
				_detailsGrid[e.ColumnIndex, e.RowIndex].Selected = true;

				// The detail menu is rebuilt from its item fields on every click, so each item
				// appears only when the row state allows it.
				detailContextMenu.Items.Clear();

				var included = _detailsGrid.ScheduledCount;
				var isPlaced = _detailsGrid.IsPlaced(e.RowIndex);
				var hasPlaced = _detailsGrid.HasPlaced();

				// A placed row offers only Include all; every other action needs an unplaced row.
				if (isPlaced)
				{
					// Rows.Count includes the new-row placeholder. With 5 details (Count 6) and 3
					// scheduled, 3 < 5, so Include all is offered.
					if (included < (_detailsGrid.Rows.Count - 1))
						detailContextMenu.Items.Add(menuItemIncludeAll);
				}
				else
				{
					detailContextMenu.Items.Add(menuItemDelete);

					if (_detailsGrid.IsIncluded(e.RowIndex))
						detailContextMenu.Items.Add(menuItemExclude);
					else
						detailContextMenu.Items.Add(menuItemInclude);

					// Exclude all and the delete group are offered only when no row in the grid
					// has been placed yet.
					if (included > 0 && !hasPlaced)
						detailContextMenu.Items.Add(menuItemExcludeAll);

					if (included < (_detailsGrid.Rows.Count - 1))
						detailContextMenu.Items.Add(menuItemIncludeAll);

					if (!hasPlaced)
					{
						detailContextMenu.Items.Add(toolStripSeparator2);
						detailContextMenu.Items.Add(menuItemDelete);
						detailContextMenu.Items.Add(menuItemDeleteAll);
					}

					detailContextMenu.Items.Add(toolStripSeparator3);
					detailContextMenu.Items.Add(menuItemTurnAll);
					detailContextMenu.Items.Add(menuItemNoTurnAll);
				}

				menu = detailContextMenu;
			}

			if (menu.Items.Count > 0)
			{
				// e.Location is relative to the cell, so the cell's display origin is added before
				// converting to screen. A cell at (120, 40) clicked at (10, 5) opens the menu at
				// grid point (130, 45).
				var cellRect = _detailsGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

				menu.Show(_detailsGrid.PointToScreen(e.Location + new Size(cellRect.Location)));
			}
		}

		void OnDisplayModeChanged(object sender, EventArgs e)
		{
			// The combo index is cast directly to the grid's enum, so the item order must match
			// the enum order.
			_detailsGrid.DetailDisplayMode = (CuttingDetailsGrid.DisplayMode)cmbDisplayMode.SelectedIndex;
		}

		public DisplayMode ViewMode
		{
			// Panel1 holds the grid and toolbar, Panel2 the ticket view. A collapsed Panel1 reads
			// as Map, a collapsed Panel2 as Details, and anything else as Both.
			get
			{
				if (operationControl.Panel1Collapsed)
					return DisplayMode.Map;
				if (operationControl.Panel2Collapsed)
					return DisplayMode.Details;
				return DisplayMode.Both;
			}
			set
			{
				// Each panel stays open only when its flag is present in value; for example,
				// Details without the Map flag collapses the ticket panel.
				operationControl.Panel1Collapsed = (value & DisplayMode.Details) != DisplayMode.Details;
				operationControl.Panel2Collapsed = (value & DisplayMode.Map) != DisplayMode.Map;
			}
		}

		/// <summary>
		/// Assigns runtime icons over the nulls set by the designer, so it must run after
		/// InitializeComponent.
		/// </summary>
		private void InitGridIcons()
		{
			columnInclude.Icon = Resources.grid_checks;
			columnLength.Icon = Resources.grid_length;
			columnRotate.ButtonIcon = Resources.rotate_detail;
			columnWidth.Icon = Resources.grid_width;
			columnQuantity.Icon = null;
			columnPlaced.Icon = Resources.saw;
			columnTotalLength.Icon = Resources.grid_detaillength;
			columnTotalWidth.Icon = Resources.grid_detailwidth;
			columnTextured.Icon = Resources.grid_rotate;
			columnLengthAllowance.Icon = Resources.grid_width_allowance;
			columnWidthAllowance.Icon = Resources.grid_length_allowance;
			columnEdgeH.Icon = Resources.grid_length_edge;
			columnEdgeW.Icon = Resources.grid_width_edge;
		}

		public void OnPrint(object sender, EventArgs e)
		{
			// Printing and preview both hand the details grid to the application's print manager.
			Program.PrintManager.PrintDocument(_detailsGrid);
		}

		public void OnPrintPreview(object sender, EventArgs e)
		{
			Program.PrintManager.Preview(_detailsGrid);
		}

		public IManufacturingTaskManager ManufacturingTaskManager
		{
			get { return _taskManager; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void NotifyChanges(NotifyCode code)
		{
			// Sorting is skipped only when both sort settings equal 2. Otherwise results are
			// sorted after a layout or a ticket deletion, before the children are notified, so
			// they see the sorted order.
			var infoDoc = Operation.InfoDocument;

            if(Settings.Default.SortingBillets != 2 || Settings.Default.SortingMaps != 2)
            {
                if (code == NotifyCode.LayoutSucceeded || code == NotifyCode.DeleteTicket)
                    infoDoc.SortResult(Settings.Default.SortingBillets, Settings.Default.SortingMaps);
            }        

			if (OperationChanged != null)
				OperationChanged(code);

			// For ReclcContour only the children are told; toolbar state and the task manager are
			// left untouched.
			if (code == NotifyCode.ReclcContour)
				return;

			if (code == NotifyCode.LayoutSucceeded)
			{
				// A successful layout reveals the ticket panel when only the details were showing,
				// then recomputes edge-covering usage.
				if (ViewMode == DisplayMode.Details)
					ViewMode = DisplayMode.Both;

				CalculateMaterialUsage();

				// The wane scrap is set only when that manufacturing setting equals 3.
				if (Works.Manufacturing.Properties.Settings.Default.CutWane == 3)
					infoDoc.SetScrapWane();
			}

			if (code == NotifyCode.DeleteTicket)
				CalculateMaterialUsage();

			var hasTickets = CuttingManager.HasTickets;

			// Allowance editing is disabled as soon as the ticket view has any ticket.
			btnManageAllowance.Enabled = !hasTickets;
			menuItemAutoAllowance.Enabled = !hasTickets;
			menuItemFixedAllowance.Enabled = !hasTickets;
			menuItemChangeAllowance.Enabled = !hasTickets;

			if (_detailsGrid != null && _detailsGrid.AllowanceManager != null)
				btnManageAllowance.Text = _detailsGrid.AllowanceManager.Summary;
			else
				btnManageAllowance.Text = "--";

			// The summary label is filled with the grid's four counts in the order the
			// DetailsSummary format string expects.
			txtDetails.Text = string.Format(
				Strings.DetailsSummary,
				_detailsGrid.DetailsCount,
				_detailsGrid.DetailsCountAll,
				_detailsGrid.ScheduledCount,
				_detailsGrid.ScheduledCountAll
				);

			// The task manager is notified last, after this control's own display is up to date,
			// and the fix and separate buttons are then re-evaluated.
			_taskManager.OnNotify(this, code);

            btnFixTask.Enabled= _taskManager.FixTaskEnable();
            btnSeparateTask.Enabled = _taskManager.SeparateTaskEnable();
        }

		public MeasuredValue GetMaterialUsage(IManufacturingMaterial m)
		{
			// A zero-length default in the current measure system is returned for anything that is
			// not an IShapeMaterial, including null.
			var materialUsage =
				MeasureSystem.Length.CreateDefault(0.0);

			if (m is IShapeMaterial)
				return EdgeCoveringOperation.GetMaterialUsage((IShapeMaterial)m);
			return materialUsage;
		}

		public void CalculateMaterialUsage()
		{
			// Clearing first keeps counts from accumulating across calls. A template with
			// ProcessedCount 4 is then added once, with count 4, and details with a zero count are
			// skipped.
			EdgeCoveringOperation.Clear();

			var iter = Operation.DetailSchedule.Details;
			while (iter.MoveNext())
				if (iter.Current.ProcessedCount != 0)
					EdgeCoveringOperation.AddDetail(
						iter.Current.Template,
						iter.Current.ProcessedCount
					);

			// Refreshes the task-level edge-covering statistics after the rebuild.
			_taskManager.EdgeCoveringManager.UpdateStatistics();
		}

		public void DeleteDetail(DataGridViewRow row)
		{
		}

		/// <summary>
		/// ChangeMaterial consults MaterialChanging as a veto, the Billet setter raises
		/// MaterialChanged, and NotifyChanges raises OperationChanged.
		/// </summary>
		public event MaterialChangingHandler MaterialChanging;
		public event PropertiesChangedHandler MaterialChanged;
		public event OperationChangedHandler OperationChanged;

		/// <summary>
		/// Método chamado quando a opção de exportação para excel é selecionada
		/// </summary>
		void OnExportExcel(object sender, EventArgs e)
		{
			// Declared outside the try so the catch and finally blocks can close and release the
			// spreadsheet application.
			Office.Excel excel = null;

			try
			{
				// Requires the task manager to be a TaskEditingControl; it supplies the sheet
				// list, the row data and the sheet names.
				var tasksephandler = (TaskEditingControl)_taskManager;

				var exportdialog = new ExportExcelForm();

				tasksephandler.FillMaterialList(exportdialog.lstWorkSheets);

				exportdialog.ValidateOK();

				if (exportdialog.ShowDialog() != DialogResult.OK)
					return;

				var selectsheets = exportdialog.MarkedSheetsCount;

				// The workbook stays hidden until every sheet has been written.
				excel = new Office.Excel
				{
					Visible = false,	//não mostra a planilha ainda, primeiro cria todas as outras
				};

				excel.NewDocument();

				// Adds sheets only when the new document has fewer than the marked count; for
				// example, 3 existing and 5 marked adds 2.
				var existsheets = excel.SheetsCount;
				if (existsheets < selectsheets)
					excel.AddSheets(selectsheets - existsheets);

				var sheetsCount = (uint)exportdialog.SheetsCount;

				excel.DecimalSeparator = Settings.Default.ExportExcelSeparator;

				var sheet = 1;
				var sheetscreated = new List<string>();
				// Walks every listed sheet but writes only marked ones, to consecutive worksheet
				// numbers from 1; marked entries 0 and 2 land on sheets 1 and 2.
				for (var i = 0; i < sheetsCount; ++i)
				{
					if (!exportdialog.IsMarkedToExport(i))
						continue;

					var operdata = tasksephandler.FillOperation(i);

					// sheetscreated is passed to every MaterialName call, so each name is produced
					// with knowledge of the names already used.
					excel.ArrayToWorksheet(0, sheet, operdata, tasksephandler.MaterialName(i, sheetscreated));

					sheet += 1;
				}

				excel.Visible = true; //finalmente mostra a planilha
			}
			catch (Exception exc)
			{
				if (excel != null) excel.Close(); //fecha o aplicativo se estiver aberto

				MessageBox.Show(
					this,
					exc.ToString(), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// COM objects are released on every path: success, cancel after creation, or
				// failure.
				if (excel != null) excel.ReleaseComObjects();
			}
		}

		void OnManageDetails(object sender, EventArgs e)
		{
			// Passes this control to the task manager's detail management; the control itself does
			// no follow-up refresh.
			ManufacturingTaskManager.ManageDetails(this);
		}

        void OnFixTask(object sender, EventArgs e)
        {
            // After fixing or separating, an Update notification refreshes the children and
            // re-evaluates both buttons.
            ManufacturingTaskManager.FixTask();

            NotifyChanges(NotifyCode.Update);
        }

        void OnSeparateTask(object sender, EventArgs e)
        {
            ManufacturingTaskManager.SeparateTask();

            NotifyChanges(NotifyCode.Update);
        }



        void DetailGridSelectionChanged(object sender, EventArgs e)
		{
			if (_cuttingControl != null && _cuttingControl.Busy)
				return;

			// Selection changes are reported to the children and the task manager unless the
			// ticket view is busy.
			NotifyChanges(NotifyCode.GridSelectionChanged);
		}

		public uint CalcDetailQuantity(uint n)
		{
			// Delegates to the grid for the quantity of detail n.
			return _detailsGrid.GetDetailQuantity(n);
		}

		public void UpdateDetailsGrid()
		{
			// Only the grid is refreshed; OperationChanged is not raised, so the ticket view is
			// not notified.
			_detailsGrid.OnNotify(NotifyCode.UpdateDetails);
		}

		protected override void Dispose(bool disposing)
		{
			// The components container owns the two context menus and the error provider created
			// in InitializeComponent.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, with the grid and toolbar in Panel1 and the ticket view in Panel2,
		/// and wires every menu and button handler. The column order added here fixes the COL_
		/// indices. The ticket view's Manager starts as null until the constructor assigns it.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(CuttingTaskControl));
			var dataGridViewCellStyle1 = new DataGridViewCellStyle();
			var dataGridViewCellStyle2 = new DataGridViewCellStyle();
			var dataGridViewCellStyle3 = new DataGridViewCellStyle();
			var dataGridViewCellStyle4 = new DataGridViewCellStyle();
			var dataGridViewCellStyle5 = new DataGridViewCellStyle();
			var dataGridViewCellStyle6 = new DataGridViewCellStyle();
			var dataGridViewCellStyle7 = new DataGridViewCellStyle();
			var dataGridViewCellStyle8 = new DataGridViewCellStyle();
			var dataGridViewCellStyle9 = new DataGridViewCellStyle();
			var dataGridViewCellStyle10 = new DataGridViewCellStyle();
			var dataGridViewCellStyle11 = new DataGridViewCellStyle();
			var dataGridViewCellStyle12 = new DataGridViewCellStyle();
			var dataGridViewCellStyle13 = new DataGridViewCellStyle();
			var dataGridViewCellStyle14 = new DataGridViewCellStyle();
			var dataGridViewCellStyle15 = new DataGridViewCellStyle();
			var dataGridViewCellStyle16 = new DataGridViewCellStyle();
			var dataGridViewCellStyle17 = new DataGridViewCellStyle();
			operationControl = new SplitContainer();
			detailListTools = new ToolStrip();
			toolStripSplitButton2 = new ToolStripSplitButton();
			maximizeToolStripMenuItem = new ToolStripMenuItem();
			cutToolStripMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			printPreviewToolStripMenuItem = new ToolStripMenuItem();
			printPreviewToolStripMenuItem1 = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			toolStripButtonDelete = new ToolStripMenuItem();
			toolStripSeparator7 = new ToolStripSeparator();
			icoTextured = new ToolStripLabel();
			toolStripSeparator8 = new ToolStripSeparator();
			toolStripLabel2 = new ToolStripLabel();
			cmbDisplayMode = new ToolStripComboBox();
			toolStripSeparator6 = new ToolStripSeparator();
			btnManageAllowance = new ToolStripButton();
			toolStripDropDownButton1 = new ToolStripSeparator();
			btnManageDetails = new ToolStripButton();
			btnSeparateTask = new ToolStripButton();
			btnFixTask = new ToolStripButton();
			btnExcelExport = new ToolStripButton();
			txtDetails = new ToolStripLabel();
			_detailsGrid = new CuttingDetailsGrid();
			allowanceMenuStrip = new ContextMenuStrip(components);
			menuItemAutoAllowance = new ToolStripMenuItem();
			menuItemFixedAllowance = new ToolStripMenuItem();
			toolStripSeparator9 = new ToolStripSeparator();
			menuItemChangeAllowance = new ToolStripMenuItem();
			detailContextMenu = new ContextMenuStrip(components);
			menuItemExclude = new ToolStripMenuItem();
			menuItemExcludeAll = new ToolStripMenuItem();
			menuItemInclude = new ToolStripMenuItem();
			menuItemIncludeAll = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			menuItemDelete = new ToolStripMenuItem();
			menuItemDeleteAll = new ToolStripMenuItem();
			toolStripSeparator3 = new ToolStripSeparator();
			menuItemTurnAll = new ToolStripMenuItem();
			menuItemNoTurnAll = new ToolStripMenuItem();
			errorProvider = new ErrorProvider(components);
			columnNumber = new DataGridViewNumericBoxColumn();
			columnInclude = new DataGridViewIconCheckBoxColumn();
			columnLength = new DataGridViewNumericBoxColumn();
			columnRotate = new DataGridViewIconButtonColumn();
			columnWidth = new DataGridViewNumericBoxColumn();
			columnQuantity = new DataGridViewNumericBoxColumn();
			columnPlaced = new DataGridViewNumericBoxColumn();
			columnTextured = new DataGridViewIconCheckBoxColumn();
			columnLengthAllowance = new DataGridViewNumericBoxColumn();
			columnWidthAllowance = new DataGridViewNumericBoxColumn();
			columnTotalLength = new DataGridViewNumericBoxColumn();
			columnTotalWidth = new DataGridViewNumericBoxColumn();
			columnEdgeW = new DataGridViewValidatedTextBoxColumn();
			columnEdgeH = new DataGridViewValidatedTextBoxColumn();
			columnName = new DataGridViewTextBoxColumn();
			columnCode = new DataGridViewTextBoxColumn();
			columnComment = new DataGridViewTextBoxColumn();
			columnMaps = new DataGridViewTextBoxColumn();
			_cuttingControl = new TicketViewControl();
			operationControl.Panel1.SuspendLayout();
			operationControl.Panel2.SuspendLayout();
			operationControl.SuspendLayout();
			detailListTools.SuspendLayout();
			((ISupportInitialize)_detailsGrid).BeginInit();
			allowanceMenuStrip.SuspendLayout();
			detailContextMenu.SuspendLayout();
			((ISupportInitialize)errorProvider).BeginInit();
			SuspendLayout();
			// 
			// operationControl
			// 
			resources.ApplyResources(operationControl, "operationControl");
			errorProvider.SetIconAlignment(operationControl, (ErrorIconAlignment)resources.GetObject("operationControl.IconAlignment"));
			operationControl.Name = "operationControl";
			operationControl.Panel1.Controls.Add(_detailsGrid);
			operationControl.Panel1.Controls.Add(detailListTools);
			errorProvider.SetIconAlignment(operationControl.Panel1, (ErrorIconAlignment)resources.GetObject("operationControl.Panel1.IconAlignment"));
			operationControl.Panel2.Controls.Add(_cuttingControl);
			errorProvider.SetIconAlignment(operationControl.Panel2, (ErrorIconAlignment)resources.GetObject("operationControl.Panel2.IconAlignment"));
			// 
			// detailListTools
			// 
			detailListTools.GripStyle = ToolStripGripStyle.Hidden;
			errorProvider.SetIconAlignment(detailListTools, (ErrorIconAlignment)resources.GetObject("detailListTools.IconAlignment"));
			detailListTools.Items.AddRange(new ToolStripItem[]
			{
				toolStripSplitButton2,
				toolStripSeparator7,
				icoTextured,
				toolStripSeparator8,
				toolStripLabel2,
				cmbDisplayMode,
				toolStripSeparator6,
				btnManageAllowance,
				toolStripDropDownButton1,
				btnManageDetails,
				btnSeparateTask,
				btnFixTask,
				btnExcelExport,
				txtDetails
			});
			resources.ApplyResources(detailListTools, "detailListTools");
			detailListTools.Name = "detailListTools";
			detailListTools.RenderMode = ToolStripRenderMode.System;
			// 
			// toolStripSplitButton2
			// 
			toolStripSplitButton2.DropDownItems.AddRange(new ToolStripItem[]
			{
				maximizeToolStripMenuItem,
				cutToolStripMenuItem,
				toolStripSeparator1,
				printPreviewToolStripMenuItem,
				printPreviewToolStripMenuItem1,
				toolStripSeparator4,
				toolStripButtonDelete
			});
			toolStripSplitButton2.Image = Resources.change_material;
			resources.ApplyResources(toolStripSplitButton2, "toolStripSplitButton2");
			toolStripSplitButton2.Name = "toolStripSplitButton2";
			toolStripSplitButton2.ButtonClick += ChangeMaterial;
			// 
			// maximizeToolStripMenuItem
			// 
			maximizeToolStripMenuItem.Image = Resources.expand_window;
			maximizeToolStripMenuItem.Name = "maximizeToolStripMenuItem";
			resources.ApplyResources(maximizeToolStripMenuItem, "maximizeToolStripMenuItem");
			maximizeToolStripMenuItem.Click += OnMaximizeTask;
			// 
			// cutToolStripMenuItem
			// 
			cutToolStripMenuItem.Image = Resources.saw;
			cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			resources.ApplyResources(cutToolStripMenuItem, "cutToolStripMenuItem");
			cutToolStripMenuItem.Click += OnCutMaterial;
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			// 
			// printPreviewToolStripMenuItem
			// 
			printPreviewToolStripMenuItem.Image = Resources.printer;
			printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			resources.ApplyResources(printPreviewToolStripMenuItem, "printPreviewToolStripMenuItem");
			printPreviewToolStripMenuItem.Click += OnPrint;
			// 
			// printPreviewToolStripMenuItem1
			// 
			printPreviewToolStripMenuItem1.Image = Resources.page_white_magnify;
			printPreviewToolStripMenuItem1.Name = "printPreviewToolStripMenuItem1";
			resources.ApplyResources(printPreviewToolStripMenuItem1, "printPreviewToolStripMenuItem1");
			printPreviewToolStripMenuItem1.Click += OnPrintPreview;
			// 
			// toolStripSeparator4
			// 
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			// 
			// toolStripButtonDelete
			// 
			toolStripButtonDelete.Image = Resources.delete;
			toolStripButtonDelete.Name = "toolStripButtonDelete";
			resources.ApplyResources(toolStripButtonDelete, "toolStripButtonDelete");
			toolStripButtonDelete.Click += OnDeleteMaterial;
			// 
			// toolStripSeparator7
			// 
			toolStripSeparator7.Margin = new Padding(5, 0, 5, 0);
			toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
			// 
			// icoTextured
			// 
			icoTextured.Image = Resources.textured;
			icoTextured.Name = "icoTextured";
			resources.ApplyResources(icoTextured, "icoTextured");
			// 
			// toolStripSeparator8
			// 
			toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripLabel2
			// 
			toolStripLabel2.Name = "toolStripLabel2";
			resources.ApplyResources(toolStripLabel2, "toolStripLabel2");
			// 
			// cmbDisplayMode
			// 
			cmbDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbDisplayMode.Items.AddRange(new object[]
			{
				resources.GetString("cmbDisplayMode.Items"),
				resources.GetString("cmbDisplayMode.Items1"),
				resources.GetString("cmbDisplayMode.Items2"),
				resources.GetString("cmbDisplayMode.Items3")
			});
			cmbDisplayMode.Name = "cmbDisplayMode";
			resources.ApplyResources(cmbDisplayMode, "cmbDisplayMode");
			cmbDisplayMode.SelectedIndexChanged += OnDisplayModeChanged;
			// 
			// toolStripSeparator6
			// 
			toolStripSeparator6.Margin = new Padding(5, 0, 5, 0);
			toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
			// 
			// btnManageAllowance
			// 
			btnManageAllowance.ForeColor = SystemColors.MenuHighlight;
			btnManageAllowance.Image = Resources.allowance_manager;
			resources.ApplyResources(btnManageAllowance, "btnManageAllowance");
			btnManageAllowance.Name = "btnManageAllowance";
			// 
			// toolStripDropDownButton1
			// 
			toolStripDropDownButton1.Margin = new Padding(5, 0, 5, 0);
			toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			resources.ApplyResources(toolStripDropDownButton1, "toolStripDropDownButton1");
			// 
			// btnManageDetails
			// 
			btnManageDetails.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnManageDetails.Image = Resources.details_manager;
			resources.ApplyResources(btnManageDetails, "btnManageDetails");
			btnManageDetails.Name = "btnManageDetails";
			btnManageDetails.Click += OnManageDetails;
			// 
			// btnSeparateTask
			// 
			btnSeparateTask.AccessibleDescription = null;
			btnSeparateTask.AccessibleName = null;
			resources.ApplyResources(btnSeparateTask, "btnSeparateTask");
			btnSeparateTask.BackgroundImage = null;
			btnSeparateTask.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnSeparateTask.Image = Resources.Cut_32x32;
			btnSeparateTask.Name = "btnSeparateTask";
			btnSeparateTask.Click += OnSeparateTask;
			// 
			// btnFixTask
			// 
			btnFixTask.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnFixTask.Image = Resources.Lightning;
			resources.ApplyResources(btnFixTask, "btnFixTask");
			btnFixTask.Name = "btnFixTask";
			btnFixTask.Click += OnFixTask;
			// 
			// btnExcelExport
			// 
			btnExcelExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnExcelExport.Image = Resources.excel_16;
			resources.ApplyResources(btnExcelExport, "btnExcelExport");
			btnExcelExport.Name = "btnExcelExport";
			btnExcelExport.Click += OnExportExcel;
			// 
			// txtDetails
			// 
			txtDetails.Margin = new Padding(10, 1, 0, 2);
			txtDetails.Name = "txtDetails";
			resources.ApplyResources(txtDetails, "txtDetails");
			// 
			// _detailsGrid
			// 
			_detailsGrid.AllowUserToResizeRows = false;
			resources.ApplyResources(_detailsGrid, "_detailsGrid");
			_detailsGrid.BackgroundColor = SystemColors.ControlLight;
			_detailsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			_detailsGrid.Columns.AddRange(new DataGridViewColumn[]
			{
				columnNumber,
				columnInclude,
				columnLength,
				columnRotate,
				columnWidth,
				columnQuantity,
				columnPlaced,
				columnTextured,
				columnLengthAllowance,
				columnWidthAllowance,
				columnTotalLength,
				columnTotalWidth,
				columnEdgeW,
				columnEdgeH,
				columnName,
				columnCode,
				columnComment,
				columnMaps
			});
			errorProvider.SetIconAlignment(_detailsGrid, (ErrorIconAlignment)resources.GetObject("_detailsGrid.IconAlignment"));
			_detailsGrid.MultiSelect = false;
			_detailsGrid.Name = "_detailsGrid";
			_detailsGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F);
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.Format = "N0";
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			_detailsGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
			_detailsGrid.RowHeadersVisible = false;
			_detailsGrid.CellMouseClick += detailsGrid_CellMouseClick;
			// .NET raises CellMouseClick for a header cell too, Mono only ColumnHeaderMouseClick.
			if (Type.GetType("Mono.Runtime") != null)
				_detailsGrid.ColumnHeaderMouseClick += detailsGrid_CellMouseClick;
			_detailsGrid.SelectionChanged += DetailGridSelectionChanged;
			// 
			// allowanceMenuStrip
			// 
			errorProvider.SetIconAlignment(allowanceMenuStrip, (ErrorIconAlignment)resources.GetObject("allowanceMenuStrip.IconAlignment"));
			allowanceMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				menuItemAutoAllowance,
				menuItemFixedAllowance,
				toolStripSeparator9,
				menuItemChangeAllowance
			});
			allowanceMenuStrip.Name = "allowanceMenuStrip";
			resources.ApplyResources(allowanceMenuStrip, "allowanceMenuStrip");
			// 
			// menuItemAutoAllowance
			// 
			menuItemAutoAllowance.Name = "menuItemAutoAllowance";
			resources.ApplyResources(menuItemAutoAllowance, "menuItemAutoAllowance");
			menuItemAutoAllowance.Click += OnSetAllowanceAuto;
			// 
			// menuItemFixedAllowance
			// 
			menuItemFixedAllowance.Name = "menuItemFixedAllowance";
			resources.ApplyResources(menuItemFixedAllowance, "menuItemFixedAllowance");
			menuItemFixedAllowance.Click += OnSetAllowanceFixed;
			// 
			// toolStripSeparator9
			// 
			toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
			// 
			// menuItemChangeAllowance
			// 
			menuItemChangeAllowance.Image = Resources.allowance_manager;
			menuItemChangeAllowance.Name = "menuItemChangeAllowance";
			resources.ApplyResources(menuItemChangeAllowance, "menuItemChangeAllowance");
			// 
			// detailContextMenu
			// 
			errorProvider.SetIconAlignment(detailContextMenu, (ErrorIconAlignment)resources.GetObject("detailContextMenu.IconAlignment"));
			detailContextMenu.Items.AddRange(new ToolStripItem[]
			{
				menuItemExclude,
				menuItemExcludeAll,
				menuItemInclude,
				menuItemIncludeAll,
				toolStripSeparator2,
				menuItemDelete,
				menuItemDeleteAll,
				toolStripSeparator3,
				menuItemTurnAll,
				menuItemNoTurnAll
			});
			detailContextMenu.Name = "detailContextMenu";
			resources.ApplyResources(detailContextMenu, "detailContextMenu");
			// 
			// menuItemExclude
			// 
			menuItemExclude.Name = "menuItemExclude";
			resources.ApplyResources(menuItemExclude, "menuItemExclude");
			menuItemExclude.Click += OnExcludeDetail;
			// 
			// menuItemExcludeAll
			// 
			menuItemExcludeAll.Name = "menuItemExcludeAll";
			resources.ApplyResources(menuItemExcludeAll, "menuItemExcludeAll");
			menuItemExcludeAll.Click += OnExcludeAll;
			// 
			// menuItemInclude
			// 
			menuItemInclude.Name = "menuItemInclude";
			resources.ApplyResources(menuItemInclude, "menuItemInclude");
			menuItemInclude.Click += OnIncludeDetail;
			// 
			// menuItemIncludeAll
			// 
			menuItemIncludeAll.Name = "menuItemIncludeAll";
			resources.ApplyResources(menuItemIncludeAll, "menuItemIncludeAll");
			menuItemIncludeAll.Click += OnIncludeAll;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			// 
			// menuItemDelete
			// 
			menuItemDelete.Name = "menuItemDelete";
			resources.ApplyResources(menuItemDelete, "menuItemDelete");
			menuItemDelete.Click += OnDeleteDetail;
			// 
			// menuItemDeleteAll
			// 
			menuItemDeleteAll.Name = "menuItemDeleteAll";
			resources.ApplyResources(menuItemDeleteAll, "menuItemDeleteAll");
			menuItemDeleteAll.Click += OnClearDetailList;
			// 
			// menuItemTurnAll
			// 
			menuItemTurnAll.Name = "menuItemTurnAll";
			resources.ApplyResources(menuItemTurnAll, "menuItemTurnAll");
			menuItemTurnAll.Click += OnTurnAll;
			// 
			// menuItemNoTurnAll
			// 
			menuItemNoTurnAll.Name = "menuItemNoTurnAll";
			resources.ApplyResources(menuItemNoTurnAll, "menuItemNoTurnAll");
			menuItemNoTurnAll.Click += OnNoTurnAll;
			// 
			// errorProvider
			// 
			errorProvider.ContainerControl = this;
			// 
			// columnNumber
			// 
			columnNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
			dataGridViewCellStyle2.ForeColor = Color.Black;
			dataGridViewCellStyle2.Format = "N0";
			dataGridViewCellStyle2.NullValue = null;
			dataGridViewCellStyle2.Padding = new Padding(0, 0, 5, 0);
			columnNumber.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(columnNumber, "columnNumber");
			columnNumber.Icon = null;
			columnNumber.Name = "columnNumber";
			columnNumber.ReadOnly = true;
			columnNumber.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnInclude
			// 
			columnInclude.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = Color.AliceBlue;
			dataGridViewCellStyle3.NullValue = false;
			columnInclude.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(columnInclude, "columnInclude");
			columnInclude.Icon = null;
			columnInclude.Name = "columnInclude";
			columnInclude.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnLength
			// 
			columnLength.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle4.BackColor = Color.AliceBlue;
			columnLength.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(columnLength, "columnLength");
			columnLength.Icon = null;
			columnLength.Name = "columnLength";
			columnLength.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnRotate
			// 
			columnRotate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			columnRotate.ButtonIcon = null;
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = Color.AliceBlue;
			columnRotate.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(columnRotate, "columnRotate");
			columnRotate.Icon = null;
			columnRotate.Name = "columnRotate";
			// 
			// columnWidth
			// 
			columnWidth.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle6.BackColor = Color.AliceBlue;
			columnWidth.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(columnWidth, "columnWidth");
			columnWidth.Icon = null;
			columnWidth.Name = "columnWidth";
			columnWidth.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnQuantity
			// 
			columnQuantity.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle7.BackColor = Color.AliceBlue;
			columnQuantity.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(columnQuantity, "columnQuantity");
			columnQuantity.Icon = null;
			columnQuantity.Name = "columnQuantity";
			columnQuantity.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnPlaced
			// 
			columnPlaced.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle8.BackColor = Color.AliceBlue;
			columnPlaced.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(columnPlaced, "columnPlaced");
			columnPlaced.Icon = null;
			columnPlaced.Name = "columnPlaced";
			columnPlaced.ReadOnly = true;
			columnPlaced.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnTextured
			// 
			columnTextured.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.BackColor = Color.AliceBlue;
			dataGridViewCellStyle9.NullValue = false;
			columnTextured.DefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(columnTextured, "columnTextured");
			columnTextured.Icon = null;
			columnTextured.Name = "columnTextured";
			columnTextured.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnLengthAllowance
			// 
			columnLengthAllowance.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle10.BackColor = Color.FromArgb(210, 255, 210);
			columnLengthAllowance.DefaultCellStyle = dataGridViewCellStyle10;
			resources.ApplyResources(columnLengthAllowance, "columnLengthAllowance");
			columnLengthAllowance.Icon = null;
			columnLengthAllowance.Name = "columnLengthAllowance";
			columnLengthAllowance.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnWidthAllowance
			// 
			columnWidthAllowance.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle11.BackColor = Color.FromArgb(210, 255, 210);
			columnWidthAllowance.DefaultCellStyle = dataGridViewCellStyle11;
			resources.ApplyResources(columnWidthAllowance, "columnWidthAllowance");
			columnWidthAllowance.Icon = null;
			columnWidthAllowance.Name = "columnWidthAllowance";
			columnWidthAllowance.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnTotalLength
			// 
			columnTotalLength.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle12.BackColor = Color.FromArgb(255, 255, 192);
			columnTotalLength.DefaultCellStyle = dataGridViewCellStyle12;
			resources.ApplyResources(columnTotalLength, "columnTotalLength");
			columnTotalLength.Icon = null;
			columnTotalLength.Name = "columnTotalLength";
			columnTotalLength.ReadOnly = true;
			columnTotalLength.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnTotalWidth
			// 
			columnTotalWidth.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dataGridViewCellStyle13.BackColor = Color.FromArgb(255, 255, 192);
			columnTotalWidth.DefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(columnTotalWidth, "columnTotalWidth");
			columnTotalWidth.Icon = null;
			columnTotalWidth.Name = "columnTotalWidth";
			columnTotalWidth.ReadOnly = true;
			columnTotalWidth.SortMode = DataGridViewColumnSortMode.Automatic;
			// 
			// columnEdgeW
			// 
			columnEdgeW.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle14.BackColor = Color.PapayaWhip;
			columnEdgeW.DefaultCellStyle = dataGridViewCellStyle14;
			resources.ApplyResources(columnEdgeW, "columnEdgeW");
			columnEdgeW.Icon = null;
			columnEdgeW.Name = "columnEdgeW";
			// 
			// columnEdgeH
			// 
			columnEdgeH.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle15.BackColor = Color.PapayaWhip;
			columnEdgeH.DefaultCellStyle = dataGridViewCellStyle15;
			resources.ApplyResources(columnEdgeH, "columnEdgeH");
			columnEdgeH.Name = "columnEdgeH";
			// 
			// columnName
			// 
			columnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.TopLeft;
			columnName.DefaultCellStyle = dataGridViewCellStyle16;
			columnName.FillWeight = 50F;
			resources.ApplyResources(columnName, "columnName");
			columnName.Name = "columnName";
			// 
			// columnCode
			// 
			columnCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.TopLeft;
			columnCode.DefaultCellStyle = dataGridViewCellStyle17;
			columnCode.FillWeight = 50F;
			resources.ApplyResources(columnCode, "columnCode");
			columnCode.Name = "columnCode";
			// 
			// columnComment
			// 
			columnComment.FillWeight = 30F;
			resources.ApplyResources(columnComment, "columnComment");
			columnComment.Name = "columnComment";
			// 
			// columnMaps
			// 
			columnMaps.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.TopLeft;
			columnMaps.DefaultCellStyle = dataGridViewCellStyle17;
			columnMaps.FillWeight = 50F;
			resources.ApplyResources(columnMaps, "columnMaps");
			columnMaps.Name = "columnMaps";
			columnMaps.ReadOnly = true;
			// 
			// _cuttingControl
			// 
			resources.ApplyResources(_cuttingControl, "_cuttingControl");
			errorProvider.SetIconAlignment(_cuttingControl, (ErrorIconAlignment)resources.GetObject("_cuttingControl.IconAlignment"));
			_cuttingControl.Manager = null;
			_cuttingControl.Name = "_cuttingControl";
			// 
			// CuttingTaskControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(operationControl);
			DoubleBuffered = true;
			errorProvider.SetIconAlignment(this, (ErrorIconAlignment)resources.GetObject("$this.IconAlignment"));
			Name = "CuttingTaskControl";
			operationControl.Panel1.ResumeLayout(false);
			operationControl.Panel1.PerformLayout();
			operationControl.Panel2.ResumeLayout(false);
			operationControl.ResumeLayout(false);
			detailListTools.ResumeLayout(false);
			detailListTools.PerformLayout();
			((ISupportInitialize)_detailsGrid).EndInit();
			allowanceMenuStrip.ResumeLayout(false);
			detailContextMenu.ResumeLayout(false);
			((ISupportInitialize)errorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
