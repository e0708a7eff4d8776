using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using CyteRel.WinApp.Extensions;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.bCUT.Printing;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// The details grid of a cutting operation: one row per detail set of the operation's
	/// schedule (the row's Tag), its columns in the order of CuttingDetailsGridIndex. Edits are
	/// written into the schedule at once through CuttingDetailBuilder.
	/// </summary>
	internal class CuttingDetailsGrid : PropertiesGridView, IDetailListManager, ICustomPrinter
	{
		/// <summary>
		/// Column sets shown by the display-mode list, in the order of its items.
		/// </summary>
		public enum DisplayMode
		{
			Details,
			Allowances,
			Edges,
			All
		}

		private ICuttingTaskManager _manager;
		private readonly CuttingDetailBuilder _builder = new CuttingDetailBuilder();
		private DisplayMode _displayMode = DisplayMode.All;
		private DataGridViewPrinter _printer;
		/// <summary>
		/// Set while rows are filled from the schedule, so that the filling is not written back.
		/// </summary>
		private bool _loading;

		public event OnDetailChanged DetailChanged;

		public CuttingDetailsGrid()
		{
			AllowUserToDeleteRows = false;
		}

		#region IManagedPart

		public ICuttingTaskManager Manager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		public AllowanceManager AllowanceManager
		{
			get { return _manager == null ? null : _manager.AllowanceManager; }
		}

		public void OnSchemaChanged()
		{
			Validate();
		}

		public void OnNotify(NotifyCode code)
		{
			if (_manager == null)
				return;
			switch (code)
			{
				case NotifyCode.ReadProperties:
					LoadSchedule();
					break;
				case NotifyCode.Update:
				case NotifyCode.UpdateDetails:
				case NotifyCode.LayoutSucceeded:
				case NotifyCode.DeleteTicket:
				case NotifyCode.ClearMaps:
					RefreshRows();
					break;
			}
		}

		#endregion

		#region Schedule and rows

		private ProductionSchedule<ISawing, CuttingDetail> Schedule
		{
			get { return _manager.Operation.DetailSchedule; }
		}

		private bool Editable
		{
			get { return _manager != null && _manager.ManufacturingTaskManager.Editable; }
		}

		private static DetailSet<ISawing, CuttingDetail> GetSet(DataGridViewRow row)
		{
			return row.Tag as DetailSet<ISawing, CuttingDetail>;
		}

		private IEnumerable<DetailSet<ISawing, CuttingDetail>> Sets
		{
			get
			{
				IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = Schedule.Details;
				while (sets.MoveNext())
					yield return sets.Current;
			}
		}

		/// <summary>
		/// Fills the grid anew from the operation's schedule.
		/// </summary>
		private void LoadSchedule()
		{
			_loading = true;
			try
			{
				Rows.Clear();
				ReadOnly = !Editable;
				AllowUserToAddRows = Editable;
				foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
				{
					DataGridViewRow row = Rows[Rows.Add()];
					LoadRow(row, set);
				}
			}
			finally
			{
				_loading = false;
			}
		}

		/// <summary>
		/// Refreshes the counts, maps and states of the rows; a schedule that no longer matches the
		/// rows (sets added or removed elsewhere) is loaded anew.
		/// </summary>
		private void RefreshRows()
		{
			int index = 0;
			bool same = true;
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (index >= Rows.Count || GetSet(Rows[index]) != set)
				{
					same = false;
					break;
				}
				index++;
			}
			if (!same || index != DetailRowsCount)
			{
				LoadSchedule();
				return;
			}
			_loading = true;
			try
			{
				ReadOnly = !Editable;
				AllowUserToAddRows = Editable;
				foreach (DataGridViewRow row in Rows)
				{
					DetailSet<ISawing, CuttingDetail> set = GetSet(row);
					if (set == null)
						continue;
					SetCell(row, CuttingDetailsGridIndex.Quantity, set.UnprocessedCount);
					SetCell(row, CuttingDetailsGridIndex.Placed, set.ProcessedCount);
					row.Cells[CuttingDetailsGridIndex.Maps].Value = MapsOf(set.Template.DetailNumber);
					UpdateRowState(row);
				}
			}
			finally
			{
				_loading = false;
			}
		}

		private int DetailRowsCount
		{
			get { return AllowUserToAddRows ? Rows.Count - 1 : Rows.Count; }
		}

		private void LoadRow(DataGridViewRow row, DetailSet<ISawing, CuttingDetail> set)
		{
			row.Tag = set;
			_builder.ReadSchedule(set);
			object[] values = _builder.Values;
			CuttingDetail detail = set.Template;
			for (int c = 0; c < ColumnCount && c < values.Length; c++)
			{
				if (c == CuttingDetailsGridIndex.LengthAllowance && detail.WidthAllowanceAuto)
					row.Cells[c].Value = null;
				else if (c == CuttingDetailsGridIndex.WidthAllowance && detail.LengthAllowanceAuto)
					row.Cells[c].Value = null;
				else
					row.Cells[c].Value = values[c];
			}
			row.Cells[CuttingDetailsGridIndex.Maps].Value = MapsOf(detail.DetailNumber);
			foreach (DataGridViewCell cell in row.Cells)
			{
				ValidatedTextBoxCell validated = cell as ValidatedTextBoxCell;
				if (validated != null && validated.Value != null)
					validated.SyncronizeValue();
			}
			CheckRow(row);
			UpdateRowState(row);
		}

		private void SetCell(DataGridViewRow row, int column, object value)
		{
			ValidatedTextBoxCell cell = row.Cells[column] as ValidatedTextBoxCell;
			if (cell != null)
				cell.TrySetValue(value);
			else
				row.Cells[column].Value = value;
		}

		/// <summary>
		/// Writes a row into its detail set, making the set for a new row. A row with errors is
		/// written as excluded; its check box keeps the user's choice, which counts again once
		/// the errors are mended.
		/// </summary>
		private void WriteRow(DataGridViewRow row)
		{
			DetailSet<ISawing, CuttingDetail> set = GetSet(row);
			if (set == null)
			{
				CuttingDetail detail = new CuttingDetail();
				detail.Billet = _manager.Billet;
				set = Schedule.AddDetail(detail);
				row.Tag = set;
			}
			AllowanceValidator la = GetAllowance(row, CuttingDetailsGridIndex.LengthAllowance);
			AllowanceValidator wa = GetAllowance(row, CuttingDetailsGridIndex.WidthAllowance);
			la.UpdateAutoValue();
			wa.UpdateAutoValue();
			_builder.ReadRow(row);
			if (GetRowState(row) == Settings.DetailState.Error)
				_builder._included = false;
			_builder.WriteSchedule(set, la, wa);
		}

		private AllowanceValidator GetAllowance(DataGridViewRow row, int column)
		{
			return ((ValidatedTextBoxCell)row.Cells[column]).GetValidator<AllowanceValidator>();
		}

		/// <summary>
		/// Shows the auto allowances, the total sizes and the size errors a row's values give.
		/// </summary>
		private void CheckRow(DataGridViewRow row)
		{
			bool loading = _loading;
			_loading = true;
			try
			{
				foreach (int c in new int[] { CuttingDetailsGridIndex.LengthAllowance, CuttingDetailsGridIndex.WidthAllowance })
				{
					AllowanceValidator allowance = GetAllowance(row, c);
					allowance.UpdateAutoValue();
					allowance.UpdateCellColor();
				}
				ValidatedTextBoxCell length = (ValidatedTextBoxCell)row.Cells[CuttingDetailsGridIndex.Length];
				ValidatedTextBoxCell width = (ValidatedTextBoxCell)row.Cells[CuttingDetailsGridIndex.Width];
				foreach (ValidatedTextBoxCell size in new ValidatedTextBoxCell[] { length, width })
				{
					if (size.Value == null)
						size.SetError(size == length ? Strings.Error_EmptyLength : Strings.Error_EmptyWidth);
					else
						size.SyncronizeValue();
				}
				SetCell(row, CuttingDetailsGridIndex.TotalLength, SizeOf(row, CuttingDetailsGridIndex.Length)
					+ GetAllowance(row, CuttingDetailsGridIndex.WidthAllowance).Value);
				SetCell(row, CuttingDetailsGridIndex.TotalWidth, SizeOf(row, CuttingDetailsGridIndex.Width)
					+ GetAllowance(row, CuttingDetailsGridIndex.LengthAllowance).Value);
			}
			finally
			{
				_loading = loading;
			}
		}

		private double SizeOf(DataGridViewRow row, int column)
		{
			ValidatedTextBoxCell cell = (ValidatedTextBoxCell)row.Cells[column];
			if (cell.Value == null || !string.IsNullOrEmpty(cell.ErrorText))
				return 0.0;
			return cell.GetValidator<LengthValidator>().Value;
		}

		/// <summary>
		/// Excluded rows are grey; the size, number and allowance cells of a detail already on a
		/// map cannot change.
		/// </summary>
		private void UpdateRowState(DataGridViewRow row)
		{
			DetailSet<ISawing, CuttingDetail> set = GetSet(row);
			bool processed = set != null && set.HasProcessed;
			foreach (int c in new int[] { CuttingDetailsGridIndex.Number, CuttingDetailsGridIndex.Length, CuttingDetailsGridIndex.Rotate,
				CuttingDetailsGridIndex.Width, CuttingDetailsGridIndex.LengthAllowance, CuttingDetailsGridIndex.WidthAllowance })
				row.Cells[c].ReadOnly = processed;
			foreach (int c in new int[] { CuttingDetailsGridIndex.Placed, CuttingDetailsGridIndex.TotalLength,
				CuttingDetailsGridIndex.TotalWidth, CuttingDetailsGridIndex.Maps })
				row.Cells[c].ReadOnly = true;
			row.DefaultCellStyle.ForeColor = GetRowState(row) == Settings.DetailState.Excluded ? SystemColors.GrayText : Color.Empty;
		}

		/// <summary>
		/// Numbers (from 1) of the map groups holding the detail, e.g. "1, 3".
		/// </summary>
		private string MapsOf(uint detailNumber)
		{
			ISawingInfoDoc info = _manager.Operation.InfoDocument;
			StringBuilder maps = new StringBuilder();
			for (uint group = 0; group < info.TicketGroupsCount; group++)
			{
				foreach (uint[] entry in info.GetFirstTicket(group).GetDetailList())
				{
					if (entry[0] == detailNumber)
					{
						if (maps.Length > 0)
							maps.Append(", ");
						maps.Append(group + 1);
						break;
					}
				}
			}
			return maps.ToString();
		}

		private uint NextDetailNumber()
		{
			uint number = 0;
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
				number = Math.Max(number, set.Template.DetailNumber);
			return number + 1;
		}

		private DataGridViewRow FindRow(uint detailNumber)
		{
			foreach (DataGridViewRow row in Rows)
			{
				DetailSet<ISawing, CuttingDetail> set = GetSet(row);
				if (set != null && set.Template.DetailNumber == detailNumber)
					return row;
			}
			return null;
		}

		private void OnDetailsChanged()
		{
			if (DetailChanged != null)
				DetailChanged();
			_manager.NotifyChanges(NotifyCode.UpdateDetails);
		}

		#endregion

		#region Grid events

		public override void InitCellValidator(ValidatedTextBoxCell cell)
		{
			DataGridViewRow row = cell.OwningRow;
			int column = cell.ColumnIndex;
			CellValidator validator;
			if (column == CuttingDetailsGridIndex.TotalLength || column == CuttingDetailsGridIndex.TotalWidth)
				validator = new LengthValidator();
			else
				validator = BindAttribute.CreateValidator(CuttingDetailBuilder.GetColumnField(column));

			if (validator is DetailSideValidator)
			{
				DetailSideValidator side = (DetailSideValidator)validator;
				side.SchemaManager = _manager.Operation;
				side.EdgeValidator = GetEdge(row, column == CuttingDetailsGridIndex.Length ? CuttingDetailsGridIndex.EdgeLen : CuttingDetailsGridIndex.EdgeHig);
				side.ValidateRange += ValidateSize;
			}
			else if (validator is AllowanceValidator)
			{
				AllowanceValidator allowance = (AllowanceValidator)validator;
				allowance.AllowEmpty = true;
				allowance.Manager = AllowanceManager;
				allowance.EdgeSide = column == CuttingDetailsGridIndex.LengthAllowance ? 0 : 1;
				allowance.EdgeValidator = GetEdge(row, column == CuttingDetailsGridIndex.LengthAllowance ? CuttingDetailsGridIndex.EdgeLen : CuttingDetailsGridIndex.EdgeHig);
				allowance.ValidateRange += EdgeCoveringShemaControl.ValidateAllowance;
			}
			else if (validator is EdgeValidator)
			{
				((EdgeValidator)validator).SchemaManager = _manager.Operation;
			}
			cell.Validator = validator;
		}

		private EdgeValidator GetEdge(DataGridViewRow row, int column)
		{
			return ((ValidatedTextBoxCell)row.Cells[column]).GetValidator<EdgeValidator>();
		}

		/// <summary>
		/// A size must be above zero, and the detail with its allowances must fit on the sheet,
		/// turned if it may turn.
		/// </summary>
		private void ValidateSize(NumericValidator<double> validator, double value, StringBuilder error, int row, int column)
		{
			if (value < 0)
			{
				error.AppendLine(Strings.Error_NegativeLength);
				return;
			}
			if (value == 0)
			{
				error.AppendLine(column == CuttingDetailsGridIndex.Length ? Strings.Error_EmptyLength : Strings.Error_EmptyWidth);
				return;
			}
			if (row < 0 || _manager == null || _manager.Billet == null)
				return;
			DataGridViewRow gridRow = Rows[row];
			bool isLength = column == CuttingDetailsGridIndex.Length;
			double other = SizeOf(gridRow, isLength ? CuttingDetailsGridIndex.Width : CuttingDetailsGridIndex.Length);
			if (other <= 0)
				return;
			double length = (isLength ? value : other) + GetAllowance(gridRow, CuttingDetailsGridIndex.WidthAllowance).Value;
			double width = (isLength ? other : value) + GetAllowance(gridRow, CuttingDetailsGridIndex.LengthAllowance).Value;
			double sheetLength = Settings.ConvertToUIValue(_manager.Billet.Dimension.Length);
			double sheetWidth = Settings.ConvertToUIValue(_manager.Billet.Dimension.Width);
			bool turn = Equals(gridRow.Cells[CuttingDetailsGridIndex.CanRotate].Value, true);
			if (!(length <= sheetLength && width <= sheetWidth) && !(turn && length <= sheetWidth && width <= sheetLength))
				error.AppendLine(Strings.Error_LongerThanBillet);
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (_loading || _manager == null || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridViewRow row = Rows[e.RowIndex];
			if (row.IsNewRow)
				return;
			if (GetSet(row) == null)
				FillDefaults(row);
			CheckRow(row);
			WriteRow(row);
			UpdateRowState(row);
			OnDetailsChanged();
		}

		/// <summary>
		/// Check boxes are written as soon as they are clicked.
		/// </summary>
		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
				CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// A new detail gets the next number, one piece, is included, and may turn on a sheet
		/// without texture; only the cells still empty take these values.
		/// </summary>
		private void FillDefaults(DataGridViewRow row)
		{
			_builder.Clear();
			_builder.MarkAsNew((ushort)NextDetailNumber());
			_builder._quantity = 1;
			_builder._canRotate = _manager.Billet == null || _manager.Billet.Material == null
				|| ((IStructuralMaterial)_manager.Billet.Material).Isotropic;
			_builder.SynchronizeFields(true);
			bool loading = _loading;
			_loading = true;
			foreach (int c in new int[] { CuttingDetailsGridIndex.Number, CuttingDetailsGridIndex.Included,
				CuttingDetailsGridIndex.Quantity, CuttingDetailsGridIndex.CanRotate })
			{
				if (row.Cells[c].Value == null)
					SetCell(row, c, _builder.Values[c]);
			}
			_loading = loading;
		}

		/// <summary>
		/// The turn button swaps the sizes, edges and allowances of a detail not yet on a map.
		/// </summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (e.ColumnIndex != CuttingDetailsGridIndex.Rotate || e.RowIndex < 0 || ReadOnly)
				return;
			DataGridViewRow row = Rows[e.RowIndex];
			if (row.IsNewRow || row.Cells[e.ColumnIndex].ReadOnly)
				return;
			_loading = true;
			try
			{
				Swap(row, CuttingDetailsGridIndex.Length, CuttingDetailsGridIndex.Width);
				Swap(row, CuttingDetailsGridIndex.EdgeLen, CuttingDetailsGridIndex.EdgeHig);
				Swap(row, CuttingDetailsGridIndex.LengthAllowance, CuttingDetailsGridIndex.WidthAllowance);
			}
			finally
			{
				_loading = false;
			}
			OnCellValueChanged(new DataGridViewCellEventArgs(CuttingDetailsGridIndex.Length, e.RowIndex));
		}

		private void Swap(DataGridViewRow row, int first, int second)
		{
			object value = row.Cells[first].Value;
			row.Cells[first].Value = row.Cells[second].Value;
			row.Cells[second].Value = value;
			((ValidatedTextBoxCell)row.Cells[first]).SyncronizeValue();
			((ValidatedTextBoxCell)row.Cells[second]).SyncronizeValue();
		}

		#endregion

		#region Grid state for the operation page

		public DisplayMode DetailDisplayMode
		{
			get { return _displayMode; }
			set
			{
				_displayMode = value;
				bool allowances = value == DisplayMode.Allowances || value == DisplayMode.All;
				bool edges = value == DisplayMode.Edges || value == DisplayMode.All;
				bool texts = value == DisplayMode.Details || value == DisplayMode.All;
				Columns[CuttingDetailsGridIndex.LengthAllowance].Visible = allowances;
				Columns[CuttingDetailsGridIndex.WidthAllowance].Visible = allowances;
				Columns[CuttingDetailsGridIndex.TotalLength].Visible = allowances;
				Columns[CuttingDetailsGridIndex.TotalWidth].Visible = allowances;
				Columns[CuttingDetailsGridIndex.EdgeLen].Visible = edges;
				Columns[CuttingDetailsGridIndex.EdgeHig].Visible = edges;
				Columns[CuttingDetailsGridIndex.Code].Visible = texts;
				Columns[CuttingDetailsGridIndex.Comment].Visible = texts;
			}
		}

		/// <summary>
		/// All details (rows).
		/// </summary>
		public uint DetailsCount
		{
			get { return _manager == null ? 0 : Schedule.Count; }
		}

		/// <summary>
		/// Pieces of all details, those on maps included.
		/// </summary>
		public uint DetailsCountAll
		{
			get { return _manager == null ? 0 : Schedule.TotalDetailsCount; }
		}

		/// <summary>
		/// Included details (rows).
		/// </summary>
		public uint ScheduledCount
		{
			get
			{
				uint count = 0;
				if (_manager == null)
					return count;
				foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
				{
					if (set.State == SetState.Included)
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Pieces still to cut of the included details.
		/// </summary>
		public uint ScheduledCountAll
		{
			get
			{
				uint count = 0;
				if (_manager == null)
					return count;
				foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
				{
					if (set.State == SetState.Included)
						count += set.UnprocessedCount;
				}
				return count;
			}
		}

		public bool IsIncluded(int row)
		{
			return Equals(Rows[row].Cells[CuttingDetailsGridIndex.Included].Value, true);
		}

		public bool IsPlaced(int row)
		{
			DetailSet<ISawing, CuttingDetail> set = GetSet(Rows[row]);
			return set != null && set.HasProcessed;
		}

		public bool HasPlaced()
		{
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (set.HasProcessed)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Pieces of the detail still to cut.
		/// </summary>
		public uint GetDetailQuantity(uint detailNumber)
		{
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (set.Template.DetailNumber == detailNumber)
					return set.UnprocessedCount;
			}
			return 0;
		}

		/// <summary>
		/// Removes the details not yet on maps; those on maps keep only their placed pieces.
		/// </summary>
		public void ClearDetails()
		{
			foreach (DataGridViewRow row in new List<DataGridViewRow>(EnumerateRows()))
				RemoveDetail(row);
			LoadSchedule();
			OnDetailsChanged();
		}

		private IEnumerable<DataGridViewRow> EnumerateRows()
		{
			foreach (DataGridViewRow row in Rows)
			{
				if (!row.IsNewRow)
					yield return row;
			}
		}

		private void RemoveDetail(DataGridViewRow row)
		{
			DetailSet<ISawing, CuttingDetail> set = GetSet(row);
			if (set == null)
				return;
			if (set.HasProcessed)
				set.UnprocessedCount = 0;
			else
				Schedule.DeleteDetail(set);
		}

		public static Settings.DetailState GetRowState(DataGridViewRow row)
		{
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (!string.IsNullOrEmpty(cell.ErrorText))
					return Settings.DetailState.Error;
			}
			if (!Equals(row.Cells[CuttingDetailsGridIndex.Included].Value, true))
				return Settings.DetailState.Excluded;
			return Settings.DetailState.Normal;
		}

		/// <summary>
		/// One line for lists of details: number, sizes, pieces and name.
		/// </summary>
		public static string GetRowInfo(DataGridViewRow row)
		{
			return string.Format("{0}. {1} x {2} - {3} {4}",
				row.Cells[CuttingDetailsGridIndex.Number].Value,
				row.Cells[CuttingDetailsGridIndex.Length].Value,
				row.Cells[CuttingDetailsGridIndex.Width].Value,
				row.Cells[CuttingDetailsGridIndex.Quantity].Value,
				row.Cells[CuttingDetailsGridIndex.Name].Value).Trim();
		}

		/// <summary>
		/// Checks every row again, e.g. after the material, the edges or the allowance rules
		/// changed, and writes the results into the schedule.
		/// </summary>
		public void Validate()
		{
			if (_manager == null)
				return;
			foreach (DataGridViewRow row in EnumerateRows())
			{
				CheckRow(row);
				if (Editable && GetSet(row) != null && !GetSet(row).HasProcessed)
					WriteRow(row);
				UpdateRowState(row);
			}
			Invalidate();
		}

		#endregion

		#region IDetailListManager

		public bool IsCompleted()
		{
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (set.State == SetState.Included && set.HasUnprocessed)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Drops the pieces not yet placed, e.g. after they went into another task.
		/// </summary>
		public void ClearUnplaced()
		{
			foreach (DetailSet<ISawing, CuttingDetail> set in new List<DetailSet<ISawing, CuttingDetail>>(Sets))
			{
				if (!set.HasUnprocessed)
					continue;
				if (set.HasProcessed)
					set.UnprocessedCount = 0;
				else
					Schedule.DeleteDetail(set);
			}
			LoadSchedule();
			OnDetailsChanged();
		}

		/// <summary>
		/// Takes over the included pieces that the other operation has not placed.
		/// </summary>
		public void RefineUnplaced(IDetailListManager manager)
		{
			foreach (DataGridViewRow row in manager.DetailRows)
			{
				DetailSet<ISawing, CuttingDetail> source = GetSet(row);
				if (source == null || source.State != SetState.Included || !source.HasUnprocessed)
					continue;
				CuttingDetail detail = new CuttingDetail(source.Template, Guid.NewGuid());
				detail.Billet = _manager.Billet;
				// Numbers match maps to details: the taken detail gets a number of this schedule.
				detail.DetailNumber = NextDetailNumber();
				DetailSet<ISawing, CuttingDetail> set = Schedule.AddDetail(detail, source.UnprocessedCount, false);
				set.State = SetState.Included;
			}
			manager.ClearUnplaced();
			LoadSchedule();
			OnDetailsChanged();
		}

		public void ShowDetail(uint detailNumber)
		{
			DataGridViewRow row = FindRow(detailNumber);
			if (row == null)
				return;
			CurrentCell = row.Cells[CuttingDetailsGridIndex.Length];
		}

		/// <summary>
		/// Makes count sets of the details: each detail's pieces per set (its base count, or its
		/// present pieces if it was never in a set) times count. Refused once maps exist.
		/// </summary>
		public bool CreateSet(uint count)
		{
			if (_manager.Operation.InfoDocument.AllTicketsCount > 0 || count == 0)
				return false;
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				uint baseCount = set.Template.BaseCount > 0 ? set.Template.BaseCount : set.UnprocessedCount;
				set.Template.BaseCount = baseCount;
				set.UnprocessedCount = baseCount * count;
			}
			LoadSchedule();
			OnDetailsChanged();
			return true;
		}

		/// <summary>
		/// True while some detail is not a whole number of sets (e.g. added after the sets were
		/// made).
		/// </summary>
		public bool NotComplectDetail()
		{
			uint complect = _manager.Operation.Complect;
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (IsNotComplect(set, complect))
					return true;
			}
			return false;
		}

		private static bool IsNotComplect(DetailSet<ISawing, CuttingDetail> set, uint complect)
		{
			return set.Template.BaseCount == 0 || set.Count != set.Template.BaseCount * complect;
		}

		public void DeleteNotComplectDetail()
		{
			uint complect = _manager.Operation.Complect;
			foreach (DetailSet<ISawing, CuttingDetail> set in new List<DetailSet<ISawing, CuttingDetail>>(Sets))
			{
				if (!set.HasProcessed && IsNotComplect(set, complect))
					Schedule.DeleteDetail(set);
			}
			LoadSchedule();
			OnDetailsChanged();
		}

		public bool GetSelectedDetail(ref CuttingDetail detail)
		{
			DetailSet<ISawing, CuttingDetail> set = CurrentRow == null ? null : GetSet(CurrentRow);
			if (set == null || set.State != SetState.Included || !set.HasUnprocessed)
				return false;
			detail = set.Template;
			return true;
		}

		public uint GetSelectedDetailQuantity()
		{
			DetailSet<ISawing, CuttingDetail> set = CurrentRow == null ? null : GetSet(CurrentRow);
			return set == null ? 0 : set.UnprocessedCount;
		}

		public int GetSelectedDetailNumber()
		{
			DetailSet<ISawing, CuttingDetail> set = CurrentRow == null ? null : GetSet(CurrentRow);
			return set == null ? -1 : (int)set.Template.DetailNumber;
		}

		/// <summary>
		/// Makes the allowance of a column automatic, or sets one fixed value asked from the user,
		/// for every detail not yet on a map.
		/// </summary>
		public void SetDetailsAllowance(AllowanceChangeMode mode, int index)
		{
			double value = 0.0;
			if (mode == AllowanceChangeMode.Fixed)
			{
				FixedAllowanceForm form = new FixedAllowanceForm();
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				value = Settings.ConvertToUIValue(form.Value);
			}
			foreach (DataGridViewRow row in EnumerateRows())
			{
				DetailSet<ISawing, CuttingDetail> set = GetSet(row);
				if (set == null || set.HasProcessed)
					continue;
				_loading = true;
				try
				{
					if (mode == AllowanceChangeMode.Auto)
						row.Cells[index].Value = null;
					else
						((ValidatedTextBoxCell)row.Cells[index]).TrySetValue(value);
				}
				finally
				{
					_loading = false;
				}
				CheckRow(row);
				WriteRow(row);
			}
			OnDetailsChanged();
		}

		/// <summary>
		/// Adds imported rows (in the column order of the grid): the quantity is taken set times,
		/// and equal details are joined when groupDetails is set.
		/// </summary>
		public void AddDetails(List<object[]> data, bool replace, bool groupDetails, ISheetBillet billet, uint set)
		{
			if (replace)
			{
				foreach (DataGridViewRow row in new List<DataGridViewRow>(EnumerateRows()))
					RemoveDetail(row);
			}
			uint number = NextDetailNumber();
			foreach (object[] values in data)
			{
				double length = ToDouble(values[CuttingDetailsGridIndex.Length]);
				double width = ToDouble(values[CuttingDetailsGridIndex.Width]);
				uint quantity = (uint)Math.Max(0.0, Math.Round(ToDouble(values[CuttingDetailsGridIndex.Quantity])));
				if (length <= 0 || width <= 0 || quantity == 0)
					continue;

				CuttingDetail detail = new CuttingDetail();
				detail.Billet = _manager.Billet;
				detail.CanRotate = values[CuttingDetailsGridIndex.CanRotate] is bool ? (bool)values[CuttingDetailsGridIndex.CanRotate]
					: billet == null || billet.Material == null || ((IStructuralMaterial)billet.Material).Isotropic;
				ImportAllowance(detail, values[CuttingDetailsGridIndex.WidthAllowance], true);
				ImportAllowance(detail, values[CuttingDetailsGridIndex.LengthAllowance], false);
				detail.Length = Settings.UILengthValue(length) + detail.LengthAllowance;
				detail.Width = Settings.UILengthValue(width) + detail.WidthAllowance;
				detail.EdgeLen = values[CuttingDetailsGridIndex.EdgeLen] as string ?? string.Empty;
				detail.EdgeHig = values[CuttingDetailsGridIndex.EdgeHig] as string ?? string.Empty;
				((NamedUniqueObject)detail).SetName(ToText(values[CuttingDetailsGridIndex.Name]));
				detail.Code = ToText(values[CuttingDetailsGridIndex.Code]);
				detail.Comment = ToText(values[CuttingDetailsGridIndex.Comment]);
				if (values.Length > CuttingDetailsGridIndex.Preprocessing)
					detail.Preprocessing = values[CuttingDetailsGridIndex.Preprocessing] as DetailPreprocessing;
				if (values.Length > CuttingDetailsGridIndex.BotNorm && values[CuttingDetailsGridIndex.BotNorm] is bool)
					detail._botNorm = (bool)values[CuttingDetailsGridIndex.BotNorm];
				detail.BaseCount = quantity;

				DetailSet<ISawing, CuttingDetail> equal = groupDetails ? FindEqual(detail) : null;
				if (equal != null)
				{
					equal.UnprocessedCount += quantity * Math.Max(1u, set);
					equal.Template.BaseCount += quantity;
					continue;
				}
				detail.DetailNumber = number++;
				DetailSet<ISawing, CuttingDetail> added = Schedule.AddDetail(detail, quantity * Math.Max(1u, set), false);
				added.State = Equals(values[CuttingDetailsGridIndex.Included], false) ? SetState.Excluded : SetState.Included;
			}
			LoadSchedule();
			Validate();
			OnDetailsChanged();
		}

		/// <summary>
		/// A detail of the schedule not yet on maps that differs from the given one in nothing
		/// but its number and pieces; automatic allowances are compared by their being automatic
		/// (the grid works them out anew).
		/// </summary>
		private DetailSet<ISawing, CuttingDetail> FindEqual(CuttingDetail detail)
		{
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				CuttingDetail other = set.Template;
				if (!set.HasProcessed && other.Length - other.LengthAllowance == detail.Length - detail.LengthAllowance
					&& other.Width - other.WidthAllowance == detail.Width - detail.WidthAllowance
					&& other.LengthAllowanceAuto == detail.LengthAllowanceAuto && other.WidthAllowanceAuto == detail.WidthAllowanceAuto
					&& (other.LengthAllowanceAuto || other.LengthAllowance == detail.LengthAllowance)
					&& (other.WidthAllowanceAuto || other.WidthAllowance == detail.WidthAllowance)
					&& other.EdgeLen == detail.EdgeLen && other.EdgeHig == detail.EdgeHig && other.Name == detail.Name
					&& other.Code == detail.Code && other.Comment == detail.Comment && other.CanRotate == detail.CanRotate)
					return set;
			}
			return null;
		}

		/// <summary>
		/// An empty allowance stays automatic; a number is a fixed allowance in the user's unit.
		/// </summary>
		private static void ImportAllowance(CuttingDetail detail, object value, bool lengthAllowance)
		{
			double allowance = ToDouble(value);
			bool auto = value == null || (value is string && string.IsNullOrEmpty(((string)value).Trim()));
			if (lengthAllowance)
			{
				detail.LengthAllowanceAuto = auto;
				detail.LengthAllowance = Settings.UILengthValue(auto ? 0.0 : allowance);
			}
			else
			{
				detail.WidthAllowanceAuto = auto;
				detail.WidthAllowance = Settings.UILengthValue(auto ? 0.0 : allowance);
			}
		}

		private static double ToDouble(object value)
		{
			if (value == null)
				return 0.0;
			if (value is double)
				return (double)value;
			string text = value.ToString().Trim();
			if (text.Length == 0)
				return 0.0;
			try
			{
				return new drarebex.ui.ArithmeticParser().Parse(text);
			}
			catch (Exception)
			{
				return 0.0;
			}
		}

		private static string ToText(object value)
		{
			return value == null ? string.Empty : value.ToString().Trim();
		}

		/// <summary>
		/// Marks the schema aliases used by details already on maps.
		/// </summary>
		public bool CalculateEdgeMaterialUsage(bool[] usageMask)
		{
			bool used = false;
			IEdgeCoveringSchema schema = _manager.Operation.EdgeCovering;
			foreach (DetailSet<ISawing, CuttingDetail> set in Sets)
			{
				if (!set.HasProcessed)
					continue;
				foreach (string edges in new string[] { set.Template.EdgeLen, set.Template.EdgeHig })
				{
					List<int> aliases = new List<int>(new int[] { -1, -1 });
					schema.Decode(edges, ref aliases);
					foreach (int alias in aliases)
					{
						if (alias >= 0 && alias < usageMask.Length)
						{
							usageMask[alias] = true;
							used = true;
						}
					}
				}
			}
			return used;
		}

		public void AddDetail(DataGridViewRow row)
		{
			AddDetail(row, null);
		}

		/// <summary>
		/// Takes over the pieces still to cut of a row from another operation's grid, renaming its
		/// edge signs by changes.
		/// </summary>
		public void AddDetail(DataGridViewRow row, List<EdgeUtils.ChangePair> changes)
		{
			DetailSet<ISawing, CuttingDetail> source = GetSet(row);
			if (source == null || !source.HasUnprocessed)
				return;
			CuttingDetail detail = new CuttingDetail(source.Template, Guid.NewGuid());
			detail.Billet = _manager.Billet;
			if (FindRow(detail.DetailNumber) != null)
				detail.DetailNumber = NextDetailNumber();
			if (changes != null)
				EdgeUtils.ChangeDetailsEdges(detail, changes);
			DetailSet<ISawing, CuttingDetail> set = Schedule.AddDetail(detail, source.UnprocessedCount, false);
			set.State = source.State == SetState.Excluded ? SetState.Excluded : SetState.Included;
			LoadSchedule();
			Validate();
			OnDetailsChanged();
		}

		public void DeleteDetail(DataGridViewRow row)
		{
			RemoveDetail(row);
			LoadSchedule();
			OnDetailsChanged();
		}

		public DataGridViewRowCollection DetailRows
		{
			get { return Rows; }
		}

		/// <summary>
		/// True when every row stands for a detail of the schedule with the number, sizes and
		/// pieces the row shows.
		/// </summary>
		public bool CompareDetails()
		{
			int rows = 0;
			foreach (DataGridViewRow row in EnumerateRows())
			{
				DetailSet<ISawing, CuttingDetail> set = GetSet(row);
				if (set == null)
					return false;
				rows++;
				_builder.ReadSchedule(set);
				object[] values = _builder.Values;
				foreach (int c in new int[] { CuttingDetailsGridIndex.Number, CuttingDetailsGridIndex.Length,
					CuttingDetailsGridIndex.Width, CuttingDetailsGridIndex.Quantity })
				{
					ValidatedTextBoxCell cell = (ValidatedTextBoxCell)row.Cells[c];
					if (!string.IsNullOrEmpty(cell.ErrorText))
						continue;
					if (Math.Abs(ToDouble(values[c]) - ToDouble(cell.Value)) > 0.05)
						return false;
				}
			}
			return rows == Schedule.Count;
		}

		#endregion

		#region ICustomPrinter

		public void BeginPrint(PrintDocument document)
		{
			_printer = new DataGridViewPrinter(this);
			_printer.PrintDocument = document;
			_printer.Title = true;
			_printer.TitleText = _manager != null && _manager.Billet != null ? OperationTabPage.Format(_manager.Billet) : string.Empty;
			_printer.PageNumber = true;
		}

		public bool PrintPage(Graphics graphics)
		{
			return _printer != null && _printer.PrintPage(graphics);
		}

		public void EndPrint(PrintDocument document)
		{
			_printer = null;
		}

		#endregion
	}
}
