/*
 * Dialog for moving detail rows between the cutting tasks of one manufacturing task manager. The
 * left combo picks the active task and the right combo lists every other task. Each list shows the
 * rows of its task that still have work. A move first matches the source's edge aliases to the
 * destination's by material, adding missing ones and collecting rename pairs. It then adds each
 * checked row to the destination with those renames and deletes it from the source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=false)]
	internal partial class DetailManagerForm: Form
	{		
		private IManufacturingTaskManager _taskManager;
		private ICuttingTaskManager _activeTask;

		public DetailManagerForm()
		{
			this.InitializeComponent();
		}

		public DetailManagerForm(ICuttingTaskManager activeTask)
			: this()
		{
			// The parameterless constructor leaves the active task null, and OnLoad then returns
			// early, leaving both combos empty.
			if (activeTask == null)
				throw new ArgumentNullException("activeTask");

			_activeTask = activeTask;
			_taskManager = _activeTask.ManufacturingTaskManager;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_activeTask == null)
				return;

			this.btnMoveRight.Enabled = false;

			uint activeIndex = 0;
			// Tasks are read by index from 0 until GetTaskManager returns null.
			for (uint i = 0; ;i ++)
			{
				ICuttingTaskManager task = _taskManager.GetTaskManager(i);
				if (null == task)
					break;
				if(task == _activeTask)
					activeIndex = i;
				this.cmbFrom.Items.Add(new TaskItem(task));
			}
			// The handler is attached before SelectedIndex is set, so setting it fills the left
			// list and the right combo at once.
			this.cmbFrom.SelectedIndexChanged += new EventHandler(cmbFrom_SelectedIndexChanged);
			this.cmbFrom.SelectedIndex = (int)activeIndex;

			// The right combo was already filled and its list loaded by FillToCombo, so this
			// handler only serves later user choices.
			this.cmbTo.SelectedIndexChanged += new EventHandler(cmbTo_SelectedIndexChanged);
		}

		private void cmbFrom_SelectedIndexChanged(object sender, EventArgs e)
		{
			_activeTask = ((TaskItem)this.cmbFrom.SelectedItem)._manager;
			FillDetailList(this.listFrom, _activeTask);
			this.FillToCombo();
		}

		private void cmbTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillDetailList(this.listTo, ((TaskItem)cmbTo.SelectedItem)._manager);
		}

		private void FillToCombo()
		{
			this.cmbTo.Items.Clear();
			for (uint i = 0; ; i++)
			{
				ICuttingTaskManager task = _taskManager.GetTaskManager(i);
				if (null == task)
					break;
				if (task != _activeTask)
					this.cmbTo.Items.Add(new TaskItem(task));
			}
			// Needs at least one task other than the active one. The combo is disabled when there
			// is only one choice.
			this.cmbTo.SelectedIndex = 0;
			this.cmbTo.Enabled = this.cmbTo.Items.Count > 1;
			FillDetailList(this.listTo, ((TaskItem)this.cmbTo.SelectedItem)._manager);
		}

		private void OnClose(object sender, EventArgs e)
		{
			this.Close();
		}

		private static void FillDetailList(ListView lv, ICuttingTaskManager manager)
		{
			DataGridViewRowCollection rows = manager.DetailsManager.DetailRows;
			lv.Items.Clear();
			for (int i = 0; i < rows.Count; i++)
			{
				if (!rows[i].IsNewRow)
				{
					DetailSet<ISawing, CuttingDetail> rowResult = rows[i].Tag as DetailSet<ISawing, CuttingDetail>;
					// Rows whose tag is not a detail set are always listed, and detail sets are
					// listed only while they have unprocessed details.
					if (rowResult == null || rowResult.HasUnprocessed)
					{
						System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
						Settings.DetailState state = CuttingDetailsGrid.GetRowState(rows[i]);
						item.Text = CuttingDetailsGrid.GetRowInfo(rows[i]);
						// The row is kept in the item tag so that OnMoveDetails can move it.
						item.Tag = rows[i];
						if (state == Settings.DetailState.Error)
							item.ForeColor = Color.Maroon;
						lv.Items.Add(item);
					}
				}
			}
		}

		private void OnMoveDetailsRight(object sender, EventArgs e)
		{
			OnMoveDetails(_activeTask, true);
		}

		private void OnMoveDetailsLeft(object sender, EventArgs e)
		{
			// Passing the right task as the source makes OnMoveDetails swap the lists and move
			// right to left.
			OnMoveDetails(((TaskItem)this.cmbTo.SelectedItem)._manager, true);
		}

		private void OnSynchronizeDetails(object sender, EventArgs e)
		{
			// The first move skips the list rebuild, so the second pass still sees the right
			// list's old checked items. The two sets swap, and the second call then refreshes both
			// lists.
			OnMoveDetails(_activeTask, false);
			OnMoveDetails(((TaskItem)this.cmbTo.SelectedItem)._manager, true);
		}

		private void OnMoveDetails(ICuttingTaskManager source, bool rebuildList)
		{
			ListView sourceLV = listFrom;
			ListView destinationLV = listTo;
			ICuttingTaskManager destination = ((TaskItem)cmbTo.SelectedItem)._manager;
			if (source != _activeTask)
			{
				sourceLV = listTo;
				destinationLV = listFrom;
				destination = _activeTask;
			}

			IEdgeCoveringSchema sourceEC = source.EdgeCoveringOperation.Schema;
			IEdgeCoveringSchema destinationEC = destination.EdgeCoveringOperation.Schema;

			List<EdgeUtils.ChangePair> nameDict = new List<EdgeUtils.ChangePair>();

			// Only aliases with a material are mapped, and the first destination alias with the
			// same material name, or with both materials null, is used.
			for (int i = 0; i < sourceEC.AliasCount; i++)
			{
				EdgeAlias alias = sourceEC.GetAlias(i);
				if (alias.HasMaterial)
				{
					bool found = false;
					for (int j = 0; j < destinationEC.AliasCount; j++)
					{
						// Если материалы одинаковые (либо оба NULL, либо имена их одинаковые)
						EdgeAlias dstAlias = destinationEC.GetAlias(j);
						if ((alias.Material == null && dstAlias.Material == null) ||
						    (alias.Material != null && dstAlias.Material != null &&
						     alias.Material.Name == dstAlias.Material.Name))
						{
							found = true;
							if (alias.Name.CompareTo(dstAlias.Name)==0)
							    break; // Имена кромок совпадают, все ок, переходим на новую кромку. 
							nameDict.Add(new EdgeUtils.ChangePair(alias.Name, dstAlias.Name));
							break;
						}
					}

					if (!found)
					{ // Если ни одного подходящего материала не найдено, то
						// If the alias name table has no free slot, the whole move stops before
						// any row moves, though aliases already added stay. For example, with 5
						// names and 4 destination aliases, 4+1>=5 stops it.
						if (destinationEC.AliasCount + 1 >= EdgeUtils.EdgeAliases.Length) {
							return;
						}
						string oldName = alias.Name;
						string newName = EdgeUtils.EdgeAliases[destinationEC.AliasCount];
						EdgeAlias newAlias = new EdgeAlias(alias);
						newAlias.Name = newName;
						
						int index = destinationEC.AddAlias(newAlias);
						// The name is read back after AddAlias because the stored alias may not
						// keep the name it was given.
						string newName2 = destinationEC.GetAlias(index).Name;
						destinationEC.GetAlias(index).Allowance = alias.Allowance;
						destinationEC.GetAlias(index).Material = alias.Material;
						if (oldName.CompareTo(newName2)!=0)
						    nameDict.Add(new EdgeUtils.ChangePair(oldName, newName2));
					}
				}
			}
			// Indexing stays valid because the list view is only refilled after this loop.
			for (int i = 0; i < sourceLV.CheckedItems.Count; i++)
			{
				DataGridViewRow row = (DataGridViewRow)sourceLV.CheckedItems[i].Tag;
				destination.DetailsManager.AddDetail(row, nameDict);
				source.DetailsManager.DeleteDetail(row);
			}
			if (rebuildList)
			{
				DetailManagerForm.FillDetailList(sourceLV, source);
				DetailManagerForm.FillDetailList(destinationLV, destination);
			}

		}

		private void OnLeftItemChecked(object sender, ItemCheckedEventArgs e)
		{
			this.btnMoveRight.Enabled = listFrom.CheckedItems.Count > 0;
			// Synchronize needs checked items on both sides.
			this.btnSynchronize.Enabled = this.btnMoveRight.Enabled && this.btnMoveLeft.Enabled;
		}

		private void OnRightItemChecked(object sender, ItemCheckedEventArgs e)
		{
			this.btnMoveLeft.Enabled = listTo.CheckedItems.Count > 0;
			this.btnSynchronize.Enabled = this.btnMoveRight.Enabled && this.btnMoveLeft.Enabled;
		}

		private void OnCheckAll(object sender, EventArgs e)
		{
			ListView list = listFrom;
			bool check = true;
			// One handler serves all four buttons, and the sender picks the list and whether to
			// check or uncheck.
			if(sender == btnCheckAllRight || sender == btnUnCheckAllRight)
				list = listTo;
			if(sender == btnUnCheckAllLeft || sender == btnUnCheckAllRight)
				check = false;
			
			for (int i = 0; i < list.Items.Count; i++)
				list.Items[i].Checked = check;
		}

		/// <summary>
		/// Combo item whose ToString gives the text shown for its task's billet.
		/// </summary>
		class TaskItem {
			public readonly ICuttingTaskManager _manager;
			public TaskItem(ICuttingTaskManager manager)
			{
				_manager = manager;
			}

			public override string ToString()
			{
				return OperationTabPage.Format(_manager.Billet);
			}
		}
	}
}
