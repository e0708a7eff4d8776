/*
 * Shows the cutting maps of one sawing operation and keeps the saw settings on screen in step with
 * it. The operation's ticket groups become a list of DisplayDocument maps; one map is drawn in
 * ticketPane, or all of them are drawn in the overview panel panel2. OnNotify is the hub: the
 * manager's notify codes drive writing control values into the operation, reading them back,
 * reserving stock scrap, rebuilding the map list and refreshing button states. Layout runs the
 * optimizer on a BackgroundWorker and ends with LayoutSucceeded, which rebuilds the maps. Deleting
 * maps removes their tickets from their groups and gives reserved scrap sheets back. Most members
 * dereference Manager, so it must be set first.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;
using CyteRel.WinApp;
using CyteRel.WinApp.Controls;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Assets;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;

using CyteRel.bCUT.Properties;
using CyteRel.bCUT.Reporting;


namespace CyteRel.bCUT.Controls
{
	[DebuggerNonUserCode]
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	partial class TicketViewControl : UserControl, ICuttingManager, IManagedPart, IMvcViewContainer
	{
		/// <summary>
		/// Sheet count stored in the operation when Unlimited is checked. ReadProperties treats any
		/// count of 10000 or more, which is udMaterialSheets' maximum, as unlimited, so this value
		/// reads back as a checked Unlimited box.
		/// </summary>
		public const ushort UnlimitedCount = 65535;

		/// <summary>
		/// The task manager behind Manager; the Manager setter keeps the material event handlers
		/// attached only to the current value.
		/// </summary>
		public ICuttingTaskManager	  _operationManager;
		/// <summary>
		/// True between InsertDetailStart and InsertDetailEnd in UpdateControls; ProcessDialogKey
		/// reads it to route arrow keys to the active map.
		/// </summary>
		private bool				  _insertDetail;
		/// <summary>
		/// The overview map that carries the highlighted border; ChangeActiveMap moves the border
		/// and ProcessDialogKey sends keys to it.
		/// </summary>
		private MapDrawingPanel		  activeMap;
		/// <summary>
		/// Created on the first layout request and then reused; DoWork calls its Optimize and
		/// WorkCompleted stores the outcome in it.
		/// </summary>
		private CuttingOptimizerImpl  _optimizer;
		
		/// <summary>
		/// One entry per shown map, in map order; udDisplayedMap's Value is a 1-based index into
		/// it, so entry 0 is map 1.
		/// </summary>
		List<DisplayDocument>		_displayDocuments;

		/// <summary>
		/// Read for MapsViewSplit and PrintMapLayout; other members read Settings.Default directly,
		/// which is the same object.
		/// </summary>
		Settings			_settings = Properties.Settings.Default;
		/// <summary>
		/// Kept so MvcDetach can unsubscribe the same delegate from the static settings object,
		/// which would otherwise keep holding this control through the handler.
		/// </summary>
		PropertyChangedEventHandler  _settingsChangedHandler;		
		
		
		/// <summary>
		/// Wires the worker, the settings handler and the pane events; the operation's values reach
		/// the controls later, through the Manager setter and OnLoad.
		/// </summary>
		public TicketViewControl()
		{
			InitializeComponent();

			// The designer sets 100 sheets; the control starts at 1 until ReadProperties loads the
			// operation's count.
			udMaterialSheets.Value = 1;

			// Machine reads the selection back as ISawMachine, so the combo's SuitableType is set
			// to that interface.
			cmbPanelSawMachines.SuitableType = typeof(ISawMachine);
			
			_displayDocuments = new List<DisplayDocument>();
			_settingsChangedHandler = new PropertyChangedEventHandler(OnSettingsChanged);
			// A settings change recolors the legend icons and repaints the pane; MvcDetach removes
			// this handler.
			Settings.Default.PropertyChanged += _settingsChangedHandler;

			_backgroundWorker.WorkerReportsProgress = true;
			_backgroundWorker.WorkerSupportsCancellation = true;
			// DoWork and WorkCompleted are attached here and not in InitializeComponent.
			_backgroundWorker.DoWork += DoWork;
			_backgroundWorker.RunWorkerCompleted += WorkCompleted;

			regimeSelector.DockingSide = DropDownControl.DockSide.Down;
			optimizationSelector.DockingSide = DropDownControl.DockSide.Down;

			ticketPane.MouseDoubleClick += ticketPane_MouseDoubleClick;
			ticketPane._ctrl = this;
			// Under Mono the pane's window made while the pane has no height reports one pixel,
			// which moves its bottom anchor: the pane is fitted to the control on each resize.
			SizeChanged += delegate { ticketPane.Height = Math.Max(0, ClientSize.Height - ticketPane.Top); };

			// panel2 is the overview; it stays hidden until OnOverview shows it.
			panel2.Visible = false;

			if (this.Manager != null && this.Manager.Operation != null)
			{
				cmbCuttingBilletScrap.SelectedIndex = (int)this.Manager.Operation.UseScrapMode;
			}
			else
			{
				cmbCuttingBilletScrap.SelectedIndex = 0;
			}
			bCUT_Module module = new bCUT_Module();
			this.btnNextMap.Click += new EventHandler(module._mod345_TY);
			this.btnDeleteMap.Click += new EventHandler(module.AF_Ivk);
		}
		

		/// <summary>
		/// Loads the operation into the controls once the control is loaded: machine, regime, laser
		/// flag and optimization, then the scrap mode and legend colors. It returns early when
		/// there is no manager or no operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_operationManager == null || _operationManager.Operation == null)
			{
				return;
			}
			if (_operationManager.Operation.Machine != null)
			{
				cmbPanelSawMachines.SelectObject(_operationManager.Operation.Machine.ID);
				regimeSelector.SelectedRegime = _operationManager.Operation.Regime;

				ISawMachine stanok = _operationManager.Operation.Machine;
				if (stanok != null)
				{
					optimizationSelector.SetLaserCut(stanok.LaserCut);
				}

			}
			optimizationSelector.Optimization = _operationManager.Operation.Settings;

			// OnMachineChanged pushes the selected machine into the operation and reassigns
			// regimeSelector.Machine, so the operation's regime is applied again after it.
			OnMachineChanged(this, EventArgs.Empty);
			if (_operationManager.Operation.Machine != null)
			{
				regimeSelector.SelectedRegime = _operationManager.Operation.Regime;
			}
			SetUsingScraps();
			UpdateUI();

			// For each scheduled detail whose template has preprocessing, the contour edges are
			// recomputed against the operation's edge-covering schema, with EdgeLen passed as the
			// lower edge and EdgeHig as the upper; templates without preprocessing are skipped.
			IEdgeCoveringSchema edgeCoveringSchema = this.Manager.Operation.EdgeCovering;

			IEnumerator<DetailSet<ISawing, CuttingDetail>> details = this.Manager.Operation.DetailSchedule.Details;
			while (details.MoveNext())
			{
				DetailSet<ISawing, CuttingDetail> detailSet = details.Current;
				DetailPreprocessing detailPreprocessing = detailSet.Template.Preprocessing;
				if (detailPreprocessing != null)
				{
					string upperEdge = detailSet.Template.EdgeHig;
					string lowerEdge = detailSet.Template.EdgeLen;
					detailPreprocessing.ContourUpdateEdges(edgeCoveringSchema, lowerEdge, upperEdge);
				}
			}


		}

		/// <summary>
		/// Registers the machine combo with the program context and starts listening to its
		/// selection. It does nothing in the designer or when there is no context.
		/// </summary>
		public void MvcAttach()
		{			
			if (DesignMode || Program.Context == null)
				return;
			Program.Context.AttachView(cmbPanelSawMachines);
			cmbPanelSawMachines.SelectedIndexChanged += OnMachineChanged;
		}


		/// <summary>
		/// Undoes MvcAttach and also drops the settings handler added in the constructor, so the
		/// legend stops following settings changes afterwards.
		/// </summary>
		public void MvcDetach()
		{
			cmbPanelSawMachines.SelectedIndexChanged -= OnMachineChanged;
			Program.Context.DetachView(cmbPanelSawMachines);
			Settings.Default.PropertyChanged -= _settingsChangedHandler;
		}

		/// <summary>
		/// Ignored while a layout is running. With recalc true it clears all maps, switches to
		/// unlimited sheets and lays out again through OnPlaceAll; with false it calls
		/// OnPerformLayout without clearing anything.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public void LayoutDetails(bool recalc)
		{
			if (_backgroundWorker.IsBusy)
				return;
			if (recalc)
			{
				OnPlaceAll(this, EventArgs.Empty);
			}
			else
			{
				OnPerformLayout(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The machine selected in the combo. It can differ from Manager.Operation.Machine until
		/// OnMachineChanged or UpdateProperties copies it across, and callers test it for null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ISawMachine Machine
		{
			get { return (ISawMachine) cmbPanelSawMachines.GetSelectedObject<ISawMachine>(); }
		}


		/// <summary>
		/// The regime selected in regimeSelector; UpdateProperties copies it into the operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SawingProcess SawingRegime
		{
			get { return regimeSelector.SelectedRegime; }
		}


		/// <summary>
		/// Setting the manager moves the MaterialChanging and MaterialChanged handlers from the old
		/// manager to the new one, hands the new manager to regimeSelector, and sizes the package
		/// limit and the scrap mode from the new operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICuttingTaskManager Manager
		{
			get
			{
				return _operationManager;
			}
			set
			{
				if (_operationManager != null)
				{
					_operationManager.MaterialChanging -= new MaterialChangingHandler(OnMaterialChanging);
					_operationManager.MaterialChanged -= new PropertiesChangedHandler(OnMaterialChanged);
				}

				_operationManager = value;

				if (_operationManager != null)
				{
					_operationManager.MaterialChanging += new MaterialChangingHandler(OnMaterialChanging);
					_operationManager.MaterialChanged += new PropertiesChangedHandler(OnMaterialChanged);
					regimeSelector._manager = _operationManager;
					
					// In package mode the limit is the machine's cut depth divided by the sheet
					// thickness, so a depth of 80 over a thickness of 16 allows 5 sheets per
					// package. Other machines get a limit of 1000.
					if (_operationManager.Operation.Machine != null && _operationManager.Operation.Machine.UseInPackage)
					{
						optimizationSelector.MaxNumPackage = (int)(_operationManager.Operation.Machine.MaxCutDepth.BringToDefault / _operationManager.Operation.Billet.MaterialThickness);
					}
					else
					{
						optimizationSelector.MaxNumPackage = 1000;
					}


					if (_operationManager.Operation != null)
					{
						cmbCuttingBilletScrap.SelectedIndex = (int)_operationManager.Operation.UseScrapMode;
					}
				}
			}
		}		

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasTickets
		{
			get { return _displayDocuments.Count > 0; }
		}


		/// <summary>
		/// Adds a blank map: a new ticket group holding one ticket whose single scrap spans the
		/// whole effective billet from the origin, plus a display document numbered after the
		/// existing ones. ReadProperties then refreshes the controls, the spinner moves to the new
		/// last map, and UpdateProperties writes the control values back to the operation.
		/// </summary>
		public void AddEmptyDoc()
		{
			// Emptying the pane first lets OnNotify's final check show a map again.
			ticketPane.DisplayedDocument = null;

			ISawing operation = this.Manager.Operation;
			uint ticketGroup = operation.BeginTicketGroup();
			CuttingTicket ticket = new CuttingTicket(operation, Guid.NewGuid(), operation);
			Scrap firstScrap = new Scrap(ticket, MeasuredValue.zero, MeasuredValue.zero, operation.Billet.EffectiveDimension.Length, operation.Billet.EffectiveDimension.Width);
			ticket.ScrapList.Add(firstScrap);
			operation.AddTicket(ticket, ticketGroup);
			DisplayDocument ddoc = new DisplayDocument(
				Manager.ManufacturingTaskManager.Task, operation, ticketGroup, ticket, 1, (uint)(_displayDocuments.Count + 1));
			ddoc.CreateTextFields(Properties.DisplayPreferences.Instance, ddoc.MapNumber, (uint)operation.InfoDocument.AllTicketsCount, ticket.PatternStyle, operation.Machine.LaserCut);
			_displayDocuments.Add(ddoc);
			OnNotify(NotifyCode.ReadProperties);
			udDisplayedMap.Value = udDisplayedMap.Maximum;
			Manager.NotifyChanges(NotifyCode.UpdateProperties);
		}


		
		/// <summary>
		/// Merges scheduled details only when there are no maps and the task is editable; otherwise
		/// it shows the DeleteMaps message. After OK on the warning, UpdateProperties first writes
		/// the controls to the operation. The merge runs only if TestMergeDetails allows it, and
		/// ReadProperties then reloads the controls.
		/// </summary>
		public void MergeDetails()
		{
			if (_displayDocuments.Count != 0 || !Editable)
			{
				MessageBox.Show(Strings.DeleteMaps);
				return;
			}

			if (MessageBox.Show(Strings.DetailMerge, Strings.Warning, 
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				return;

			this.Manager.NotifyChanges(NotifyCode.UpdateProperties);

			if (this.Manager.Operation.DetailSchedule.TestMergeDetails())
			{
				this.Manager.Operation.DetailSchedule.MergeDetails();
				this.Manager.NotifyChanges(NotifyCode.ReadProperties);
			}
		}

		/// <summary>
		/// Shrinks a grouped map to one sheet. Amount − 1 tickets are removed from its group at
		/// position 1, so the group's first ticket stays; a map of 4 sheets needs 3 removals. When
		/// the map is cut from stock scrap, each removal returns a sheet, either through the
		/// matching scrap set or by moving one unit from reserved to free on the scrap and saving
		/// it.
		/// </summary>
		public void KeepOnlyOne(DisplayDocument toDel)
		{
			CuttingTicket ticket		= toDel.Ticket;
			uint ticketGroup		= ticket.Group;
			uint ticketsToDelete	= toDel.Amount - 1;

			for (int i = 0; i < ticketsToDelete; i++)
			{
				if (ticket.Billet is ISheetScrap)
				{
					ISheetScrap scrap = ticket.Billet as ISheetScrap;
					bool found = false;
					for (int idxscrapset = 0; idxscrapset < Manager.Operation.ListScrapSet.Count; idxscrapset++)
					{
						if (Manager.Operation.ListScrapSet[idxscrapset].Scrap == scrap)
						{
							Manager.Operation.ListScrapSet[idxscrapset].FreeScraps = 1;
							found = true;
							break;
						}
					}
					if (!found && scrap.ReservedQuantity >= 1)
					{
						scrap.ReservedQuantity -= 1;
						scrap.FreeQuantity += 1;
						OnSaveScrap(scrap);
					}
				}
				Manager.Operation.RemoveTicket(ticketGroup, 1);
			}

			// These notifications make the manager reload maps, details and properties; the final
			// OnNotify call with LayoutSucceeded rebuilds this control's map list.
			Manager.NotifyChanges(NotifyCode.LayoutSucceeded);
			Manager.NotifyChanges(NotifyCode.UpdateDetails);
			Manager.NotifyChanges(NotifyCode.UpdateProperties);
			_operationManager.CuttingManager.OnNotify(NotifyCode.UpdateProperties);

			this.OnNotify(NotifyCode.LayoutSucceeded);
		}
		
		public bool MapsNotEmpty()
		{
			return _displayDocuments.Count > 0;
		}

		/// <summary>
		/// Billet of the map selected by the spinner, or null when there are no maps.
		/// </summary>
		public ISheetBillet GetDisplayBillet()
		{
			if (_displayDocuments.Count == 0)
				return null;
			else
				return _displayDocuments[(int)udDisplayedMap.Value - 1].Ticket.Billet;
		}
		/// <summary>
		/// Needs at least one map, because with none the index Value − 1 is out of range.
		/// </summary>
		public List<uint[]> GetDetailList()
		{
			return _displayDocuments[(int)udDisplayedMap.Value - 1].Ticket.GetDetailList();
		}

		/// <summary>
		/// Reports unlimited as int.MaxValue, while OnNotify stores it in the operation as
		/// UnlimitedCount.
		/// </summary>
		public int GetSheetsQuantity()
		{
			if (chkUnlimited.Checked)
				return int.MaxValue;
			else
				return (int)udMaterialSheets.Value;
		}

		/// <summary>
		/// Appends n copies of the shown map's ticket to that map's group. Each copy takes the same
		/// billet and details and gets its own display document, numbered after the existing maps;
		/// with 3 maps and n = 2, maps 4 and 5 are added. ReadProperties then resizes the spinner,
		/// and LayoutSucceeded informs the manager.
		/// </summary>
		public void Package(uint n)
		{
			CuttingTicket ticket = _displayDocuments[(int)udDisplayedMap.Value - 1].Ticket;
			uint ticketGroup = ticket.Group;

			for (int i = 0; i < n; i++)
			{
				ISawing operation = ticket.Operation;
				CuttingTicket newTicket = new CuttingTicket(operation, ticketGroup, ticket.Billet);
				newTicket.AttachDetails(ticket, newTicket.Operation.DetailSchedule, true);
				operation.AddTicket(newTicket, ticketGroup);
				DisplayDocument newDoc = new DisplayDocument(
					Manager.ManufacturingTaskManager.Task, operation, ticketGroup, newTicket, 1, (uint)(_displayDocuments.Count + 1));
				_displayDocuments.Add(newDoc);
			}
			OnNotify(NotifyCode.ReadProperties);
			Manager.NotifyChanges(NotifyCode.LayoutSucceeded);
		}

		/// <summary>
		/// Repaints, then asks the manager to recalculate contours.
		/// </summary>
		public void OnSchemaChanged()
		{
			this.Refresh();
			Manager.NotifyChanges(NotifyCode.ReclcContour);
		}
		

		/// <summary>
		/// Flattens a ticket's blocks into one list of placed details, block by block in placement
		/// order; CalcMapDetails compares these lists by detail number.
		/// </summary>
		private static List<DetailsPlaceItem> addNewTicket(CuttingTicket ticket)
		{
			List<DetailsPlaceItem> detailsPlaceItem = new List<DetailsPlaceItem>();
			foreach (DetailBlock detailBlock in ticket.Blocks)
			{
				foreach (DetailBlock.DetailPlacement detailPlacement in detailBlock.Details)
				{
					DetailsPlaceItem item = new DetailsPlaceItem(detailPlacement.Detail);
					detailsPlaceItem.Add(item);
				}
			}
			return detailsPlaceItem;
		}

		/// <summary>
		/// Two tickets count as similar when they have the same numbers of cuts and blocks, equal
		/// cutting lines at each index and the same DetailNumber at each block position. The first
		/// mismatch returns false.
		/// </summary>
		private static bool TicketIsSimilar(CuttingTicket ticketFirst, CuttingTicket test)
		{
			if (ticketFirst.CutsCount != test.CutsCount)
			{
				return false;
			}
			if (ticketFirst.BlockList.Count != test.BlockList.Count)
			{
				return false;
			}
			List<CuttingLine> firstCL = ticketFirst.CuttingList;
			List<CuttingLine> testCL = test.CuttingList;
			for (uint cutsCount = ticketFirst.CutsCount, i = 0; i < cutsCount; i++)
			{
				CuttingLine line2 = testCL[(int)i];
				CuttingLine line1 = firstCL[(int)i];
				if (!line1.Equals(line2))
				{
					return false;
				}
			}
			for (int j = 0; j < ticketFirst.BlockList.Count; j++)
			{
				DetailBlock first = ticketFirst.BlockList[j];
				DetailBlock second = test.BlockList[j];
				if (first.DetailNumber != second.DetailNumber)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Splits a group whose tickets are not all alike, comparing each ticket after the first
		/// with the first. If every other ticket differs, the first ticket moves to a new group of
		/// its own and the rest stay together; otherwise each differing ticket moves to a new group
		/// of its own. With tickets A, A', B, where A' is similar to A, only B moves. With A, B and
		/// C all unlike A, A moves out and B and C stay. Group indexes past the end and groups with
		/// fewer than 2 tickets are left alone.
		/// </summary>
		public static void RecalcSimilar(ISawing operation, uint group)
		{
			ISawingInfoDoc infoDocument = operation.InfoDocument;
			if (infoDocument.TicketGroupsCount <= group)
				return;

			uint numTickets = infoDocument.TicketsInGroup(group);
			if (numTickets < 2)
				return;

			List<CuttingTicket> testTickets = new List<CuttingTicket>();
			CuttingTicket firstTicket = infoDocument.GetFirstTicket(group);

			for (uint i = 1; i < numTickets; i++)
			{
				CuttingTicket ticket = infoDocument.GetGroupTicket(group, i);
				if (TicketIsSimilar(firstTicket, ticket) == false)
					testTickets.Add(ticket);
			}

			if (testTickets.Count > 0)
			{
				if (testTickets.Count == (numTickets - 1))
				{
					operation.RemoveTicket(firstTicket);
					uint newGroup = operation.BeginTicketGroup();
					operation.AddTicket(firstTicket, newGroup);
				}
				else
				{
					for (int idx = 0; idx < testTickets.Count; idx++)
					{
						CuttingTicket testTicket = testTickets[idx];
						operation.RemoveTicket(testTicket);
						uint newGroup = operation.BeginTicketGroup();
						operation.AddTicket(testTicket, newGroup);
					}
				}
			}

		}

		/// <summary>
		/// Builds one DetailsList per ticket in the group, each counting 1. It then folds every
		/// later list into the first earlier list with the same detail-number sequence and raises
		/// that list's _num. Tickets numbered [1,2], [1,2], [3], [1,2] give two entries: [1,2] with
		/// _num 3 and [3] with _num 1. A group index past the end gives an empty list.
		/// </summary>
		public static List<DetailsList> CalcMapDetails(ISawing operation, uint group)
		{
			List<DetailsList> dlist = new List<DetailsList>();

			ISawingInfoDoc infoDocument = operation.InfoDocument;
			if (infoDocument.TicketGroupsCount <= group)
			{
				return dlist;
			}

			uint numTickets = infoDocument.TicketsInGroup(group);
			for (uint i = 0; i < numTickets; i++)
			{
				CuttingTicket ticket = infoDocument.GetGroupTicket(group, i);


				DetailsList dl = new DetailsList(addNewTicket(ticket), ticket, 1);

				dlist.Add(dl);
			}

			if (dlist.Count < 2)
				return dlist;

			for (int i = 0; i < dlist.Count - 1; i++)
			{
				List<DetailsPlaceItem> first = dlist[i]._details;
				// j advances only when nothing was removed, because Remove shifts the next list
				// into slot j.
				for (int j = i + 1; j < dlist.Count; )
				{
					List<DetailsPlaceItem> second = dlist[j]._details;
					bool equal = true;
					if (first.Count != second.Count)
					{
						equal = false;
					}
					else
						for (int k = 0; k < first.Count; k++)
						{
							if (first[k]._detailNumber != second[k]._detailNumber)
							{
								equal = false;
								break;
							}
						}
					if (equal)
					{
						dlist[i]._num++;
						dlist.Remove(dlist[j]);
						continue;
					}
					++j;
				}
			}

			return dlist;
		}

		/// <summary>
		/// Reacts to notify codes; each block below handles its own codes. The tail, which sets the
		/// spinner range, the displayed map and the control states, runs for every code except
		/// ClearMaps. Nothing happens without a manager.
		/// </summary>
		public void OnNotify(NotifyCode code)
		{
			if (Manager == null)
				return;

			// ClearMaps only deletes the maps; DeleteAllDocuments sends its own notifications.
			if (code == NotifyCode.ClearMaps)
			{				
				DeleteAllDocuments();
				return;
			}
			ISawing operation = Manager.Operation;
			ISawingInfoDoc infoDoc = operation.InfoDocument;

			// SelectMachine shows the operation's machine and sizes the package limit the same way
			// the Manager setter does.
			if (code == NotifyCode.SelectMachine)
			{
				if (operation.Machine == null)
					return;
				
				cmbPanelSawMachines.SelectObject(operation.Machine.ID);
				if (operation.Machine.UseInPackage)
				{
					optimizationSelector.MaxNumPackage = (int)(operation.Machine.MaxCutDepth.BringToDefault / operation.Billet.MaterialThickness);
				}
				else
				{
					optimizationSelector.MaxNumPackage = 1000;
				}
			}
			
			// UpdateProperties writes the control values into the operation: the sheet count, or
			// UnlimitedCount when unlimited, and the selected machine and regime. When no machine
			// is selected, the combo is attached to the context and shows the operation's machine
			// instead.
			if (code == NotifyCode.UpdateProperties)
			{				
				operation.BilletsCount = (chkUnlimited.Checked ? UnlimitedCount : (uint)udMaterialSheets.Value);
				if(Machine == null)
				{
					MvcAttach();
					if (operation.Machine != null)
						cmbPanelSawMachines.SelectObject(operation.Machine.ID);
				}
				else
				{
					Manager.Operation.Machine = Machine;
					Manager.Operation.Regime = regimeSelector.SelectedRegime;
				}
				
			}
			
			// ReadProperties and Initial load the operation into the controls. A count from 1 to
			// 9999 is shown as it is; 0, or anything from 10000 up such as UnlimitedCount, checks
			// Unlimited and resets the box to 1.
			if (code == NotifyCode.ReadProperties || code == NotifyCode.Initial )
			{
				if (operation.Machine != null)
					cmbPanelSawMachines.SelectObject(operation.Machine.ID);
				
				regimeSelector.SelectedRegime = operation.Regime;
				optimizationSelector.Optimization = operation.Settings;
				if (operation.BilletsCount < udMaterialSheets.Maximum &&
					operation.BilletsCount > 0
					)
				{
					udMaterialSheets.Value = (decimal)operation.BilletsCount;
					chkUnlimited.Checked = false;
				}
				else
				{
					udMaterialSheets.Value = 1;
					chkUnlimited.Checked = true;
				}

			}

			// When the machine prescribes a first-cut direction for this billet, that direction is
			// set; otherwise, or when there is no machine or billet, the direction is unlocked.
			if (code == NotifyCode.Update || code == NotifyCode.ReadProperties)
			{
				if (this.Machine == null || operation.Billet == null)
				{
					optimizationSelector.SetDirection(SawingSettings.Direction.None, true);
					optimizationSelector.UnlockDirection();
				}
				else
				{
					SawingSettings.Direction dir = this.Machine.GetFirstCut(operation.Billet);
					if(dir != SawingSettings.Direction.None)
						optimizationSelector.SetDirection(dir, true);
					else optimizationSelector.UnlockDirection();
				}
			}
			
			// Results are sorted again after a layout or a reload, but only when a sort order is
			// set for billets or maps.
			if (
				Settings.Default.SortingBillets != SortType.None ||
				Settings.Default.SortingMaps != SortType.None
				)
			{
				if (code == NotifyCode.LayoutSucceeded || code == NotifyCode.ReadProperties)
				{
					infoDoc.SortResult(Settings.Default.SortingBillets, Settings.Default.SortingMaps);
				}
			}


			// After a layout, each ticket cut from stock scrap that is not yet reserved is marked
			// reserved, and its scrap set, if any, gets ReserveScraps = 1. The IsReserved flag
			// keeps a later LayoutSucceeded from reserving the same ticket twice.
			if (code == NotifyCode.LayoutSucceeded)
			{
				uint
					ticketGroups = infoDoc.TicketGroupsCount;
				for (uint group = 0; group < ticketGroups; group++)
				{
					uint
						numTickets = infoDoc.TicketsInGroup(group);
					for (uint k = 0; k < numTickets; k++)
					{
						CuttingTicket
							ticket = infoDoc.GetGroupTicket(group, k);
						if (!ticket.IsReserved)
						{
							if (ticket.Billet is ISheetScrap)
							{
								ISheetScrap scrap = ticket.Billet as ISheetScrap;
								ticket.IsReserved = true;
								for (int idxscrapset = 0; idxscrapset < operation.ListScrapSet.Count; idxscrapset++)
								{
									if (operation.ListScrapSet[idxscrapset].Scrap == scrap)
									{
										operation.ListScrapSet[idxscrapset].ReserveScraps = 1;
										break;
									}
								}
							}
						}
					}
				}
			}


			// Offcuts that reach the billet's far length edge or far width edge take over the
			// billet's wane on that side when they have none there: the offcut grows by the
			// difference and records it as its wane. With a billet of effective length 2800 and
			// right wane 10, an offcut at X 2000 of length 800 ends at 2800, so its length becomes
			// 810 and its right wane 10. The new wane is built with zero for the two middle
			// arguments.
			if (code == NotifyCode.LayoutSucceeded)
			{
				uint
					ticketGroups = infoDoc.TicketGroupsCount;
				for (uint group = 0; group < ticketGroups; group++)
				{
					uint
						numTickets = infoDoc.TicketsInGroup(group);

					for (uint k = 0; k < numTickets; k++)
					{
						CuttingTicket
							ticket = infoDoc.GetGroupTicket(group, k);
						foreach (Scrap scrap in ticket.Scraps)
						{
							MeasuredValue
								rightX	= new MeasuredValue(scrap.X + scrap.EffectiveDimension.Length, MeasureSystem.Millimeter),
								downY	= new MeasuredValue(scrap.Y + scrap.EffectiveDimension.Width, MeasureSystem.Millimeter);
							MeasuredValue
								newWaneRight	= scrap.Wane.Right,
								newWaneTop			= scrap.Wane.Top;
							if (rightX == ticket.Billet.EffectiveDimension.Length)
								if (scrap.Wane.Right.BringToDefault == 0)
									if (ticket.Billet.Wane.Right.BringToDefault > 0)
									{
										MeasuredValue
											delta = new MeasuredValue(ticket.Billet.Wane.Right - scrap.Wane.Right, MeasureSystem.Millimeter);
										newWaneRight = delta;
										scrap.Length += delta;
									}
							if (downY == ticket.Billet.EffectiveDimension.Width)
								if (scrap.Wane.Top.BringToDefault == 0)
									if (ticket.Billet.Wane.Top.BringToDefault > 0)
									{
										MeasuredValue
											delta = new MeasuredValue(ticket.Billet.Wane.Top - scrap.Wane.Top, MeasureSystem.Millimeter);
										newWaneTop = delta;
										scrap.Width += delta;
									}
							scrap.Wane = new SheetWane(newWaneTop, new MeasuredValue(0, MeasureSystem.Millimeter), new MeasuredValue(0, MeasureSystem.Millimeter), newWaneRight);
						}
					}
				}
			}

			// Layout, Initial and DeleteTicket rebuild the map list from the ticket groups. The
			// pane is emptied first so that the tail of this method shows a map again.
			if (code == NotifyCode.LayoutSucceeded ||
				code == NotifyCode.Initial ||
				code == NotifyCode.DeleteTicket
				)
			{
				
					
					ticketPane.DisplayedDocument = null;
					_displayDocuments.Clear();

					if (infoDoc.TicketGroupsCount != 0)
				{
					uint
						map_id		= 1,
						ticketGroups = infoDoc.TicketGroupsCount;
					for (uint group = 0; group < infoDoc.TicketGroupsCount; group++)
					{
						// Split view gives one map per ticket, numbered 1, 2, 3 and onwards across
						// all groups.
						if (Settings.Default.MapsViewSplit)
						{
							uint
								numTickets = infoDoc.TicketsInGroup(group);
							for (uint k = 0; k < numTickets; k++)
							{
								CuttingTicket
									ticket = infoDoc.GetGroupTicket(group, k);
								DisplayDocument
									ddoc = new DisplayDocument(Manager.ManufacturingTaskManager.Task, operation, group, ticket, 1u, map_id);

								ddoc.DetailSelected +=
												Manager.DetailsManager.ShowDetail;
								ddoc.DetailsNotify +=
											Manager.DetailsManager.OnNotify;
								ddoc.GetSelectedDetail +=
											Manager.DetailsManager.GetSelectedDetail;
								ddoc.GetSelectedDetailQuantity +=
											Manager.DetailsManager.GetSelectedDetailQuantity;
								ddoc.GetSelectedDetailNumber +=
											Manager.DetailsManager.GetSelectedDetailNumber;
								ddoc.CreateTextFields(
										Properties.DisplayPreferences.Instance, map_id, (uint)infoDoc.AllTicketsCount, ticket.PatternStyle, ticket.Operation.Machine.LaserCut);
								
									++map_id;
								_displayDocuments.Add(ddoc);
							}
						}
						else
						{
							// Grouped view first splits the group by similarity, then turns each
							// run of identical tickets into one map whose Amount is the run
							// length; the later tickets of the run get that map's number. The loop
							// reads TicketGroupsCount again on each pass, so groups created by
							// RecalcSimilar are visited as well.
							RecalcSimilar(operation, group);
							List<DetailsList> list = CalcMapDetails(operation, group);
							if (list != null)
							{
								if (list.Count > 0)
								{
									// ticketIndex walks the group's tickets: each list entry uses _num
									// consecutive tickets starting at ticketIndex.
									uint ticketIndex = 0;
									for (int ind2 = 0; ind2 < list.Count; ind2++)
									{
										CuttingTicket ticket = infoDoc.GetGroupTicket(group, ticketIndex);
										DisplayDocument
											ddoc = new DisplayDocument(Manager.ManufacturingTaskManager.Task, operation, group, ticket, list[ind2]._num, map_id);
										uint runLength = list[ind2]._num;
										for (uint i = 1; i < runLength; i++)
										{
											CuttingTicket newTicket = infoDoc.GetGroupTicket(group, ticketIndex + i);
											newTicket.MapNumber = map_id;

										}
										ticketIndex += runLength;
										
										ddoc.DetailSelected +=
														Manager.DetailsManager.ShowDetail;
										ddoc.DetailsNotify +=
													Manager.DetailsManager.OnNotify;
										ddoc.GetSelectedDetail +=
													Manager.DetailsManager.GetSelectedDetail;
										ddoc.GetSelectedDetailQuantity +=
													Manager.DetailsManager.GetSelectedDetailQuantity;
										ddoc.GetSelectedDetailNumber +=
													Manager.DetailsManager.GetSelectedDetailNumber;
										// In grouped view the text fields get the group number and
										// the group count instead of map_id.
										ddoc.CreateTextFields(
												Properties.DisplayPreferences.Instance, group + 1, infoDoc.TicketGroupsCount, ticket.PatternStyle, ticket.Operation.Machine.LaserCut);
										map_id++;
										_displayDocuments.Add(ddoc);
									}
									list.Clear();
								}
							}
						}
					}
				}
			}
			if (code == NotifyCode.LayoutSucceeded ||
				code == NotifyCode.Initial ||
				code == NotifyCode.DeleteTicket
				)
			{
				// An open overview is rebuilt with the new maps.
				if (panel2.Visible)
				{					
					panel2.Controls.Clear();					
					OnRecalcOverViewMaps();
					
				}
				
				
			}


			if (code == NotifyCode.GridSelectionChanged)
			{
				this.Refresh();
			}
			if (code == NotifyCode.UpdateDetails)
			{
				panel2.Refresh();
			}
			
			// Keeps the spinner range equal to the map count. Setting Maximum to 0 also pulls
			// Minimum down to 0, as NumericUpDown does; when maps come back, Minimum and Value are
			// set to 1 again.
			if (udDisplayedMap.Maximum != _displayDocuments.Count)
				udDisplayedMap.Maximum = _displayDocuments.Count;
			if (udDisplayedMap.Maximum > 0 && udDisplayedMap.Minimum == 0)
			{
				udDisplayedMap.Minimum = 1;
				udDisplayedMap.Value = 1;
			}

			// A pane that was emptied above, or never filled, is given the map at the spinner's
			// value.
			if (ticketPane.DisplayedDocument == null)
				OnChangeDisplayedMap(this, EventArgs.Empty);


			UpdateControls(code);
		}
		/// <summary>
		/// Allows a material change without asking when there are no maps; otherwise the answer to
		/// the DeleteLayout warning decides.
		/// </summary>
		bool OnMaterialChanging()
		{
			ISawing operation = Manager.Operation;
			ISawingInfoDoc doc = operation.InfoDocument;

			if (doc.TicketGroupsCount <= 0)
				return true;
			return MessageBox.Show (Strings.DeleteLayout, Strings.Warning, 
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
		}

		/// <summary>
		/// After the material has changed, all maps are deleted, the combo moves to the operation's
		/// machine if it shows another one, and Update refreshes the first-cut direction.
		/// </summary>
		void OnMaterialChanged()
		{
			ISawing operation = Manager.Operation;
			ISawingInfoDoc doc = operation.InfoDocument;

			
			DeleteAllDocuments();
			if (operation.Machine != null && (Machine == null || Machine.ID != operation.Machine.ID))
				cmbPanelSawMachines.SelectObject(operation.Machine.ID);

			OnNotify(NotifyCode.Update);
		}
		/// <summary>
		/// Mirrors the manufacturing task's Editable flag, which gates deleting, layout, and the
		/// machine and regime choices.
		/// </summary>
		bool Editable
		{
			get
			{
				return _operationManager.ManufacturingTaskManager.Editable;
			}
		}

		/// <summary>
		/// Sets enabled and visible states for the given code. For StartLayout the layout button
		/// shows the stop image and deleting is off; otherwise layout needs an editable task with
		/// scheduled details. Machine and regime stay selectable on a laser machine, or while no
		/// map has cuts and the task is editable. The scroll buttons need two or more maps.
		/// </summary>
		private void UpdateControls(NotifyCode state)
		{
			ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;

			bool
					layoutStarted = (state == NotifyCode.StartLayout);
			if (layoutStarted)
			{
				btnPerformLayout.Image = Properties.Resources.stop;
				btnDeleteMap.Enabled = false;
				menuUnplaced.Visible = false;
			}
			else
			{
				btnPerformLayout.Image = Properties.Resources.cut;

				btnDeleteMap.Enabled = Editable;

				btnPerformLayout.Enabled = Editable && Manager.DetailsManager.ScheduledCount != 0;
				bool
					displayUnplaced = (infoDoc.UnplacedDetailsCount > 0) && (infoDoc.TicketGroupsCount != 0);

				menuUnplaced.Visible = displayUnplaced;

			}


			optimizationSelector.Enabled = (!layoutStarted && Editable);

			chkUnlimited.Enabled = (!layoutStarted && Editable);

			uint
				docCount = (uint)_displayDocuments.Count;
			bool
				canEdit = true;
			for (int i = 0; i < _displayDocuments.Count; i++)
			{
				if (_displayDocuments[i].Ticket.CutsCount > 0)
				{
					canEdit = false;
					break;
				}
			}
			bool
				haveMaps = docCount > 0;
			bool
				showScroller = docCount > 1;

			bool
				isLaserCut = Machine != null && Machine.LaserCut;
			cmbPanelSawMachines.Enabled = isLaserCut || (canEdit && Editable);
			regimeSelector.Enabled = isLaserCut || (canEdit && Editable);


			udDisplayedMap.Enabled = showScroller;


			btnMaximize.Visible = true;
			btnPrint.Visible = haveMaps;
			btnPrintPreview.Visible = haveMaps;

			btnNextMap.Visible = showScroller;
			btnPrevMap.Visible = showScroller;
			btnOverview.Visible = haveMaps;

			// Insert mode shows the cut-direction and rotate buttons, with the cut-direction image
			// matching the saved direction.
			if (state == NotifyCode.InsertDetailStart)
			{
				_insertDetail = true;
				if (Properties.Settings.Default.InsertCutHorizontal)
				{
					btnCutDirection.Image = Properties.Resources.HorizontalCut;
				}
				else
				{
					btnCutDirection.Image = Properties.Resources.VerticalCut;
				}
				btnCutDirection.Visible = true;
				btnRotateDetail.Visible = true;
			}
			if (state == NotifyCode.InsertDetailEnd)
			{
				_insertDetail = false;
				btnCutDirection.Visible = false;
				btnRotateDetail.Visible = false;
			}
			SetUsingScraps();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			Keys
				 key = e.KeyCode;

			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{

			Keys
				 key = e.KeyCode;

			base.OnKeyUp(e);
		}

		/// <summary>
		/// Fills the task and map info boxes, which stay hidden while there are no maps. Usage
		/// ratios become whole percents, so 0.734 shows as 73. In grouped view the map figures get
		/// a bracketed total for all sheets of the group: 3 details on a group of 4 tickets show
		/// [12].
		/// </summary>
		public void UpdateSummary()
		{
			ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;

			bool
					show = (_displayDocuments.Count > 0);

			grpMapInfo.Visible = show;
			grpTaskInfo.Visible = show;
			if (!show)
				return;

			txtTotalSheetsAmount.Text = SheetsSummary;
			txtTotalDetailsAmount.Text = DetailsSummary;
			txtTotalScrapsAmount.Text = ScrapsSummary;
			taskKIM.Value = (int)Math.Round(infoDoc.DetailsEffectiveUsage * 100, 0);
			taskTotalKIM.Value = (int)Math.Round(infoDoc.TotalEffectiveUsage * 100, 0);

			txtTaskCuts.Text = MeasureSystem.FormatItemsLength(infoDoc.CutLines, infoDoc.CutLinesLength);

			txtMapsCount.Text = string.Format(Strings.Title_TicketMap, udDisplayedMap.Maximum.ToString());
			uint
				unplaced = infoDoc.UnplacedDetailsCount;
			menuUnplaced.Text = string.Format(Strings.UnplacedDetails, unplaced.ToString());

			
			menuUnplaced.Visible = unplaced != 0;

			int
				doc = (int)udDisplayedMap.Value - 1;

			// An index past the end of the list leaves the map figures as they were.
			if (doc >= _displayDocuments.Count)
			{
				return;
			}
			CuttingTicket ticket = _displayDocuments[doc].Ticket;
			if (ticket == null)
				return;
			uint
				ticketAmount = 1;
			if (!_settings.MapsViewSplit)
			{
				uint
					group = ticket.Group;
				ticketAmount = infoDoc.TicketsInGroup(group);
			}
			txtTicketDetailsAmount.Text = MeasureSystem.FormatItemsSquare(ticket.DetailsCount, ticket.DetailsArea);
			if (ticketAmount > 1)
				txtTicketDetailsAmount.Text += " [" + MeasureSystem.FormatItemsSquare(ticket.DetailsCount * ticketAmount, ticket.DetailsArea * ticketAmount) + "]";
			mapKIM.Value = (int)Math.Round(ticket.DetailsEffectiveUsage * 100, 0);
			mapTotalKIM.Value = (int)Math.Round(ticket.TotalEffectiveUsage * 100, 0);

			txtTicketScrapsAmount.Text = MeasureSystem.FormatItemsSquare(ticket.ScrapsCount, ticket.ScrapsArea);
			if (ticketAmount > 1)
				txtTicketScrapsAmount.Text += " [" + MeasureSystem.FormatItemsSquare(ticket.ScrapsCount * ticketAmount, ticket.ScrapsArea * ticketAmount) + "]";
			// Cut counts and lengths include the wane cuts.
			uint
				cuts = ticket.CutsCount + ticket.WaneCuts;
			MeasuredValue
				cutslen = ticket.CutsLength + ticket.WaneCutLength;
			txtTicketCutsAmount.Text = MeasureSystem.FormatItemsLength(cuts, cutslen);
			if (ticketAmount > 1)
				txtTicketCutsAmount.Text += " [" + MeasureSystem.FormatItemsLength(cuts * ticketAmount, cutslen * ticketAmount) + "]";

			Stripe 
				stripe = new Stripe(ticket, true);
			// Turns are the deepest cutting-line level plus one, so levels 0, 1 and 2 give 3. The
			// value is also stored on the ticket as MaxTurns.
			int deepestLevel = 0;
			List<CuttingLine>
			lines = ticket.CuttingList;
			for (int i = 0; i < lines.Count; i++)
			{
				if (deepestLevel < lines[i].Level)
					deepestLevel = (int)lines[i].Level;
			}

			ticket.MaxTurns = deepestLevel + 1;
			txtTicketTurnsAmount.Text = (ticket.MaxTurns < 0 ? "0" : ticket.MaxTurns.ToString());

			


			txtTicketWasteAmount.Text = ticket.MaterialWaste.ToString("P");
		}

		/// <summary>
		/// The sheet box is editable only when Unlimited is unchecked, the info button needs at
		/// least one machine in the combo, and the legend icons take their screen colors from
		/// settings.
		/// </summary>
		void UpdateUI()
		{
			udMaterialSheets.Enabled = !chkUnlimited.Checked;

			btnPanelSawInfo.Enabled = cmbPanelSawMachines.Items.Count > 0;			
			
			icoWaste.BackColor = Settings.Default.WasteColorScreen;
			icoDetail.BackColor = Settings.Default.DetailColorScreen;
			icoCut.BackColor = Settings.Default.CutLineColorScreen;
			icoScrap.BackColor = Settings.Default.ScrapColorScreen;
		}

		void ClipboardCopy(object sender, EventArgs e)
		{
			Clipboard.SetDataObject(GetSummary());
		}

		/// <summary>
		/// Builds the plain-text summary for the clipboard: optimization, map-group count, sheet,
		/// detail, scrap and cut totals and material usage, plus the unplaced count when it is
		/// above zero.
		/// </summary>
		string GetSummary()
		{
			StringBuilder summary = new StringBuilder();
			ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;

			summary.AppendLine(Strings.Title_Settings);
			summary.AppendLine(string.Format(Strings.Title_Optimization, optimizationSelector.DisplayText));
			summary.AppendLine();
			summary.AppendLine(string.Format(Strings.Title_MapsCount, infoDoc.TicketGroupsCount));
			summary.AppendLine();

			summary.AppendLine(string.Format(Strings.Title_Sheets, SheetsSummary));
			summary.AppendLine(string.Format(Strings.Title_Details, DetailsSummary));
			summary.AppendLine(string.Format(Strings.Title_Scraps, ScrapsSummary));
			summary.AppendLine(string.Format(Strings.Title_Cuts, MeasureSystem.FormatItemsLength(infoDoc.CutLines, infoDoc.CutLinesLength)));
			summary.AppendLine();

			summary.AppendLine(string.Format(Strings.Title_MaterialUsage, infoDoc.TotalUsage.ToString("P")));
			summary.AppendLine();
			if (infoDoc.UnplacedDetailsCount > 0)
				summary.AppendLine(string.Format(Strings.Title_UnplacedDetails, infoDoc.UnplacedDetailsCount));

			summary.AppendLine();
			return summary.ToString();
		}

		/// <summary>
		/// Sheet count and area of the whole task, formatted by MeasureSystem; DetailsSummary and
		/// ScrapsSummary do the same for details and scraps.
		/// </summary>
		string SheetsSummary
		{
			get
			{
				ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;
				return MeasureSystem.FormatItemsSquare(infoDoc.TotalSheets, infoDoc.TotalSheetsArea);
			}
		}

		string DetailsSummary
		{
			get
			{
				ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;
				return MeasureSystem.FormatItemsSquare(infoDoc.TotalDetails, infoDoc.DetailsArea);
			}
		}

		string ScrapsSummary
		{
			get
			{
				ISawingInfoDoc infoDoc = Manager.Operation.InfoDocument;
				return MeasureSystem.FormatItemsSquare(infoDoc.ScrapsCount, infoDoc.ScrapsArea);
			}
		}
		void OnUnlimitedChecked(object sender, EventArgs e)
		{
			UpdateUI();
		}

		void OnSettingsChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateUI();
			ticketPane.Invalidate();
		}

		/// <summary>
		/// Shows the machine dialog with the selected machine and regime. When no machine is
		/// selected, the combo is first attached and set to the operation's machine, and the dialog
		/// opens without a machine assigned.
		/// </summary>
		void OnShowSawInfo(object sender, EventArgs e)
		{
			SawPanelInfo dialog = new SawPanelInfo();
			if (Machine == null)
			{
				MvcAttach();
				if (Manager.Operation.Machine != null)
					cmbPanelSawMachines.SelectObject(Manager.Operation.Machine.ID);
				
			}
			else
				dialog.Machine = Machine;
			dialog.Regime = SawingRegime;
			dialog.ShowDialog();
		}

		/// <summary>
		/// Sends Update first, then copies the selected machine into the operation, gives it to
		/// regimeSelector and recomputes the package limit and laser flag. Without a billet the
		/// package limit falls back to 1000.
		/// </summary>
		void OnMachineChanged(object sender, EventArgs e)
		{
			if (Manager != null)
			{
				Manager.NotifyChanges(NotifyCode.Update);
				Manager.Operation.Machine = this.Machine;
				regimeSelector.Machine = Machine;
				if (Machine != null && Machine.UseInPackage && this._operationManager.Operation.Billet != null)
				{
					optimizationSelector.MaxNumPackage = (int)(Machine.MaxCutDepth.BringToDefault / this._operationManager.Operation.Billet.MaterialThickness);
				}
				else
				{
					optimizationSelector.MaxNumPackage = 1000;
				}
				ISawMachine stanok = Machine;
				if (stanok != null)
				{
					optimizationSelector.SetLaserCut(stanok.LaserCut);
				}
			}
		}

		/// <summary>
		/// Stepping the spinner raises ValueChanged, which OnChangeDisplayedMap handles.
		/// </summary>
		void OnPrevMap(object sender, EventArgs e)
		{
			udDisplayedMap.DownButton();
		}

		void OnNextMap(object sender, EventArgs e)
		{
			udDisplayedMap.UpButton();
		}

		/// <summary>
		/// Switches the manager between map-only and combined view, and swaps the button image to
		/// match.
		/// </summary>
		void OnToggleViewMode(object sender, EventArgs e)
		{
			if (Manager.ViewMode == DisplayMode.Map)
			{
				btnMaximize.Image = Properties.Resources.arrow_out;
				Manager.ViewMode = DisplayMode.Both;
			}
			else
			{
				btnMaximize.Image = Properties.Resources.arrow_in;
				Manager.ViewMode = DisplayMode.Map;
			}
		}

		/// <summary>
		/// Shows the map at the spinner's value, disables the arrow button at either end of the
		/// range, keeps the current map in view in an open overview and refreshes the summary. The
		/// summary is refreshed even with no maps, which hides it.
		/// </summary>
		void OnChangeDisplayedMap(object sender, EventArgs e)
		{
			if (udDisplayedMap.Maximum > 0)
			{
				uint
					doc = (uint)udDisplayedMap.Value - 1;

				ticketPane.DisplayedDocument = _displayDocuments[(int)doc];

				btnNextMap.Enabled = udDisplayedMap.Value != udDisplayedMap.Maximum;
				btnPrevMap.Enabled = udDisplayedMap.Value != udDisplayedMap.Minimum;
				if (panel2.Visible)
				{
					RecalcPanel2VerticalScrollValue();
					panel2.Refresh();
				}
			}
			UpdateSummary();
		}
		/// <summary>
		/// Selects map number (1-based) directly. Setting Value raises ValueChanged when the number
		/// differs, so OnChangeDisplayedMap runs as well.
		/// </summary>
		public void ChangeDisplayedMap(uint number)
		{
			ticketPane.DisplayedDocument = _displayDocuments[(int)number - 1];
			udDisplayedMap.Value = number;
			btnNextMap.Enabled = udDisplayedMap.Value != udDisplayedMap.Maximum;
			btnPrevMap.Enabled = udDisplayedMap.Value != udDisplayedMap.Minimum;
			UpdateSummary();
			panel2.Refresh();
		}
		public void ChangeActiveMap(MapDrawingPanel map)
		{
			// Mono makes a new window for a new border, and the pointer then enters it again.
			if (this.activeMap == map)
				return;
			// Only one overview map at a time carries the single-line border.
			if (this.activeMap != null)
			{
				this.activeMap.BorderStyle = BorderStyle.None;
			}
			this.activeMap = map;
			if (this.activeMap != null)
			{
				this.activeMap.BorderStyle = BorderStyle.FixedSingle;
			}
		}
		public DisplayDocument DisplayedMap
		{
			get
			{
				return ticketPane.DisplayedDocument;
			}
		}

		/// <summary>
		/// Double-clicking the main pane toggles the view mode, the same as btnMaximize.
		/// </summary>
		private void ticketPane_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OnToggleViewMode(sender, e);
		}

		/// <summary>
		/// Arrow keys and Enter are consumed (true) only when routed to the active map; everything
		/// else goes to the base handling.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Если выбран лазерный станок и режим добавления детали - производим перемещение мыши виртуально
			if (Manager.Operation.Machine != null && Manager.Operation.Machine.LaserCut && this._insertDetail)
			{
				// Masking with Keys.KeyCode drops the modifier bits, so Shift+Up counts as Up.
				if ((keyData & Keys.KeyCode) == Keys.Up || (keyData & Keys.KeyCode) == Keys.Down || (keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right || (keyData & Keys.KeyCode) == Keys.Return)
				{
					if (this.activeMap != null)
					{
						this.activeMap.OnMouseFromKey(keyData);
						return true;
					}
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Keeps only the shown map. The maps before it are deleted at index 0, which makes it the
		/// first, then index 1 is deleted until one map is left; with 5 maps and map 3 shown, that
		/// is two deletions at 0 and then deletions at 1. The while loop ends only as
		/// udDisplayedMap.Maximum drops, and in this class only OnNotify sets it from the map
		/// count.
		/// </summary>
		void OnDeleteAllExseptThis(object sender, EventArgs e)
		{
			int curmap = ((int)(udDisplayedMap.Value - 1));
			if (curmap < 0)
				return;
			Cursor
				oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			for (int i = 0; i < curmap; i++)
				DeleteDocument(0,true);
			while(udDisplayedMap.Maximum > 1)
				DeleteDocument(1, true);
			Manager.NotifyChanges(NotifyCode.DeleteTicket);
			this.Cursor = oldCursor;
		}
		/// <summary>
		/// Deletes the shown map, then UpdateProperties writes the controls back to the operation.
		/// </summary>
		void OnDeleteDocument(object sender, EventArgs e)
		{
			int doc = ((int)(udDisplayedMap.Value - 1));
			if (doc < 0)
				return;
			DeleteDocument(doc, true);

			Manager.NotifyChanges(NotifyCode.UpdateProperties);
		}

		/// <summary>
		/// Stores a stock scrap's wane, size, quantities and comment through the program context. A
		/// scrap left with no free and no reserved sheets is deleted instead.
		/// </summary>
		void OnSaveScrap(ISheetScrap scrap)
		{
			if (scrap.FreeQuantity > 0 || scrap.ReservedQuantity > 0)
			{
				SheetScrapModifier modifier = new SheetScrapModifier(
					Program.Context, scrap.ID
					);
				modifier.Wane = scrap.Wane;
				modifier._dimension = scrap.Dimension;
				modifier._freeQuantity = scrap.FreeQuantity;
				modifier._reservedQuantity = scrap.ReservedQuantity;
				modifier._comment = scrap.Comment;
				Program.Context.ModifyEntity(scrap.ID, modifier);
			}
			else
			{
				string message = string.Empty;
				Program.Context.DeleteEntity(scrap, out message);
			}
		}
		/// <summary>
		/// Deletes maps from the front without per-map notifications, so map numbers are not
		/// shifted one by one. One DeleteTicket and one TestDetails follow, and an open overview is
		/// closed.
		/// </summary>
		void DeleteAllDocuments()
		{
			Cursor
				oldCursor = Cursor;
			Cursor = Cursors.WaitCursor;
			while (_displayDocuments.Count > 0)
			{
				DeleteDocument(0, false);
			}

			Manager.NotifyChanges(NotifyCode.DeleteTicket);
			Manager.NotifyChanges(NotifyCode.TestDetails);
			if (panel2.Visible)
			{
				OnCloseOverview();
			}
			Cursor = oldCursor;
		}

		/// <summary>
		/// Removes map doc and its Amount tickets from their group. start is the position of the
		/// map's first ticket within the group: the Amounts of earlier maps of the same group added
		/// together. With maps [group 0 ×2, group 1 ×1, group 0 ×3], deleting map 2 gives start 2
		/// and removes 3 tickets at position 2, each removal shifting the next ticket into that
		/// slot. An index past the end does nothing.
		/// </summary>
		void DeleteDocument(int doc, bool notify)
		{
			if (doc >= _displayDocuments.Count)
				return;
			ticketPane.DisplayedDocument = null;
			DisplayDocument displayedDocument = _displayDocuments[doc];
			CuttingTicket ticket = displayedDocument.Ticket;
			uint ticketGroup = ticket.Group;
			int index			= 0;
			int start	= 0;
			while(index < doc)
			{
				if(_displayDocuments[index].Ticket.Group == ticketGroup)
					start += (int)_displayDocuments[index].Amount;
				++index;
			}
			uint
				ticketsToDelete = displayedDocument.Amount;
			for (int i = 0; i < ticketsToDelete; i++)
				Manager.Operation.RemoveTicket(ticketGroup, start);
			// A map cut from stock scrap gives its sheets back, either through the matching scrap
			// set or by moving Amount units from reserved to free when at least that many are
			// reserved.
			if (ticket.Billet is ISheetScrap)
			{
				ISheetScrap scrap = ticket.Billet as ISheetScrap;
				bool found = false;
				for (int idxscrapset = 0; idxscrapset < Manager.Operation.ListScrapSet.Count; idxscrapset++)
				{
					if (Manager.Operation.ListScrapSet[idxscrapset].Scrap == scrap)
					{
						Manager.Operation.ListScrapSet[idxscrapset].FreeScraps = (int)ticketsToDelete;
						found = true;
						break;
					}
				}
				if (!found && scrap.ReservedQuantity >= ticketsToDelete)
				{
					scrap.ReservedQuantity -= (int)ticketsToDelete;
					scrap.FreeQuantity   += (int)ticketsToDelete;
					OnSaveScrap(scrap);
				}
			}
			_displayDocuments.RemoveAt(doc);
			// With notify, the ticket map numbers of the following maps drop by one to close the
			// gap; a number of zero stays zero.
			if (notify)
			{
				Manager.NotifyChanges(NotifyCode.DeleteTicket);
				for (int i = doc; i < _displayDocuments.Count; i++)
				{
					if (_displayDocuments[i].Ticket.MapNumber > 0)
					{
						_displayDocuments[i].Ticket.MapNumber--;
					}
				}
			}
		}

		void OnDeleteAllDocuments(object sender, EventArgs e)
		{
			DeleteAllDocuments();
		}
		void OnDeleteUnplacedDetails(object sender, EventArgs e)
		{
			Manager.DetailsManager.ClearUnplaced();
		}

		void OnRefineUnplaced(object sender, System.EventArgs e)
		{
			Manager.ManufacturingTaskManager.RefineUnplaced(Manager);
		}
		#region PerformLayout members

		public bool Busy
		{
			get
			{
				return _backgroundWorker.IsBusy;
			}
		}

		/// <summary>
		/// One button both starts and stops layout. Starting needs a billet the machine can take
		/// and details that are not yet complete, and writes the control values to the operation
		/// before StartLayout. A group whose first ticket's billet has no Billets and differs in
		/// size from the operation's billet ends the request without a message. An empty schedule
		/// shows Error_EmptySet and sends Stopped. While a layout is running, the call cancels the
		/// worker and stops the optimizer.
		/// </summary>
		void OnPerformLayout(object sender, EventArgs e)
		{
			if (_backgroundWorker.IsBusy == false)
			{
				if (_optimizer == null)
					_optimizer = new CuttingOptimizerImpl(this);
				// Machine is dereferenced here, so a machine must be selected.
				if (Machine.IsSuitable(Manager.Billet) == false)
				{
					MessageBox.Show(string.Format(Strings.Error_BigBillet, Typography.EnquoteString(Machine.FullName)),
						Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (Manager.DetailsManager.IsCompleted())
				{
					return;
				}
				for (uint mapsIndex = 0; mapsIndex < Manager.Operation.InfoDocument.TicketGroupsCount; mapsIndex++)
				{
					CuttingTicket curTicket = Manager.Operation.InfoDocument.GetFirstTicket(mapsIndex);
					ISheetBillet tmpBill		= Manager.Operation.Billet;
					ISheetBillet tmpTicBill	= curTicket.Billet;
					if (tmpTicBill.Billets == null)
					{
						if (tmpBill.Dimension.Equals(tmpTicBill.Dimension) == false)
						{
							return;
						}
					}
				}
				Manager.NotifyChanges(NotifyCode.UpdateProperties);
				Manager.NotifyChanges(NotifyCode.StartLayout);

				if (Manager.Operation.DetailSchedule.Count == 0 || Manager.Operation.DetailSchedule.ScheduledCount == 0)
				{
					MessageBox.Show(string.Format(Strings.Error_EmptySet, Typography.EnquoteString(Manager.Billet.Material.Name)), Strings.Title_InitializationError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Manager.NotifyChanges(NotifyCode.Stopped);
					return;
				}
				_backgroundWorker.RunWorkerAsync();
			}
			else
			{
				_backgroundWorker.CancelAsync();
				_optimizer.Stop();
			}
		}

		/// <summary>
		/// Recalculate clears all maps first but keeps the sheet limit; OnPlaceAll also switches to
		/// unlimited sheets.
		/// </summary>
		void OnRecalculateLayout(object sender, EventArgs e)
		{
			DeleteAllDocuments();
			OnPerformLayout(sender, e);
		}

		void OnPlaceAll(object sender, EventArgs e)
		{
			DeleteAllDocuments();
			chkUnlimited.Checked = true;
			OnPerformLayout(sender, e);

		}

		public BackgroundWorker Worker
		{
			get
			{
				return _backgroundWorker;
			}
		}

		/// <summary>
		/// Runs on the worker thread. It sets the thread's UI culture from the ProgramLanguage
		/// setting so that text built there uses the program language, runs the optimizer with the
		/// scrap mode as an int, and stores the result as an int, which WorkCompleted casts back.
		/// </summary>
		void DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.ProgramLanguage);
			BackgroundWorker worker = sender as BackgroundWorker;
			ISawing operation = _operationManager.Operation;
			e.Result = (int)_optimizer.Optimize((int)operation.UseScrapMode);
			if (worker.CancellationPending)
				e.Cancel = true;
			operation = _operationManager.Operation;
		}

		void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// LayoutSucceeded is sent on every completion, including error and cancel. The result
			// is copied only when there is no error and the optimizer is not in the Stopped state.
			_optimizer._e				= e.Error;
			if (e.Error == null && _optimizer.CurrentState != NotifyCode.Stopped) 
				_optimizer._result		= (CuttingOptimizer.Result)e.Result;
			Manager.NotifyChanges(NotifyCode.LayoutSucceeded);
		}
		#endregion

		/// <summary>
		/// Prints all maps, numbered from 1, when CreatePrintDocument returns a document.
		/// </summary>
		void OnPrint(object sender, System.EventArgs e)
		{			
			TicketsReportDocument doc = CreatePrintDocument(0);
			if (doc != null)
				Program.PrintManager.PrintDocument(doc);
		}

		/// <summary>
		/// Preview first copies the report page settings into the print manager.
		/// </summary>
		void OnPrintPreview(object sender, System.EventArgs e)
		{
			Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsReport);
			TicketsReportDocument doc = CreatePrintDocument(0);
			if (doc != null)
				Program.PrintManager.Preview(doc);
		}

		/// <summary>
		/// Builds a report that holds every map, or returns null when there are no maps or
		/// PrintMapLayout is off. Each map gets a page number, its position and the map count;
		/// starting from 0 the pages run 1, 2, 3, while a negative number stays fixed. The print
		/// header is set from the task first.
		/// </summary>
		public TicketsReportDocument CreatePrintDocument(int number)
		{
			if (_displayDocuments.Count == 0)
				return null;
			if (!_settings.PrintMapLayout)
			{
				return null;
			}
			IManufacturingTask task = _operationManager.CuttingManager.Manager.ManufacturingTaskManager.Task;
			Program.PrintManager.SetNewHeader(task);

			TicketsReportDocument doc = new TicketsReportDocument();
			for (int k = 0; k < _displayDocuments.Count; k++)
			{
				doc.AddTicket(_displayDocuments[k], (uint)(number + 1), (uint)(k + 1), (uint)_displayDocuments.Count);
				if (number >= 0)
					++number;
			}
			return doc;
		}


		/// <summary>
		/// The combo index is stored as the ScrapUsage value; SetUsingScraps and the Manager setter
		/// write the operation's mode back as an index.
		/// </summary>
		void OnUsingScrapChange(object sender, EventArgs e)
		{
			if (Manager != null && Manager.Operation != null)
			{
				Manager.Operation.UseScrapMode = (ScrapUsage)cmbCuttingBilletScrap.SelectedIndex;
			}
		}

		/// <summary>
		/// With no scrap sets, the combo is locked at index 0 and the operation is set to
		/// ScrapUsage.Ignore; otherwise the combo is enabled and shows the operation's mode.
		/// Setting SelectedIndex raises OnUsingScrapChange, which writes the mode to the operation
		/// again.
		/// </summary>
		private void SetUsingScraps()
		{
			if (_operationManager == null)
				return;
			if (_operationManager.Operation.ListScrapSet == null || _operationManager.Operation.ListScrapSet.Count == 0)
			{
				cmbCuttingBilletScrap.SelectedIndex = 0;
				cmbCuttingBilletScrap.Enabled = false;
				_operationManager.Operation.UseScrapMode = ScrapUsage.Ignore;
				return;
			}
			cmbCuttingBilletScrap.Enabled = true;
			cmbCuttingBilletScrap.SelectedIndex = (int)_operationManager.Operation.UseScrapMode;
		}

		/// <summary>
		/// Flips the saved insert direction, updates the button image to match and saves the
		/// settings at once.
		/// </summary>
		void OnToggleCutDirection(object sender, EventArgs e)
		{
			bool
				newValue = !Properties.Settings.Default.InsertCutHorizontal;
			if (newValue)
			{
				btnCutDirection.Image = Properties.Resources.HorizontalCut;
			}
			else
			{
				btnCutDirection.Image = Properties.Resources.VerticalCut;
			}
			Properties.Settings.Default.InsertCutHorizontal = newValue;
			Properties.Settings.Default.Save();
		}

		void OnToggleDetailDirection(object sender, EventArgs e)
		{
			ticketPane.OnRotateDetail();
		}

		/// <summary>
		/// Lays out one MapDrawingPanel per map in a column inside panel2, each as wide as the
		/// panel and as high as the billet's proportions give. For a billet 2800 long and 2070 wide
		/// in a panel 560 pixels wide, h = 2070 × 560 / 2800 = 414, so map i sits at y = 414 × i.
		/// The info panel is hidden while the overview shows, and SmallChange becomes one map
		/// height.
		/// </summary>
		void OnRecalcOverViewMaps()
		{
			
			double
				width = Manager.Operation.Billet.Dimension.Width.ToMillimeter,
				length = Manager.Operation.Billet.Dimension.Length.ToMillimeter;

			int
				h = (int)( (width * panel2.ClientSize.Width / length) );
			panel1.Visible = false;
			int
				w = panel2.ClientSize.Width;

			for (int i = 0; i < _displayDocuments.Count; i++)
			{
				if (w > panel2.ClientSize.Width)
				{
					h = (int)((width * panel2.ClientSize.Width / length));
					w = panel2.ClientSize.Width;
					panel2.Controls.Clear();
					i = 0;
				}
				MapDrawingPanel map = new MapDrawingPanel(true);								
				
				map.Location = new Point(0, h*i);
				map.ClientSize = new Size(w, h);
				map.DisplayedDocument = _displayDocuments[i];
				map._ctrl = this;
				panel2.Controls.Add(map);
				

				
			}
			panel2.VerticalScroll.SmallChange = h;
		}
		/// <summary>
		/// Hides and empties the overview, shows the info panel again and restores the overview
		/// button image.
		/// </summary>
		void OnCloseOverview()
		{
			panel2.Visible = false;
			panel2.Controls.Clear();
			panel1.Visible = true;
			btnOverview.Image = Properties.Resources.MapOverView;
		}

		/// <summary>
		/// Toggles the overview. On opening, panel2 is shown and the maps are built; the shown
		/// map's offset is then clamped to the scroll range and applied while panel2 is hidden, and
		/// panel2 is shown again. Nothing opens when there are no maps.
		/// </summary>
		void OnOverview(object sender, EventArgs e)
		{
			if (panel1.Visible)
			{
				if (_displayDocuments.Count < 1)
					return;
				panel2.Visible = true;
				panel2.BringToFront();
				panel2.Refresh();
				OnRecalcOverViewMaps();
				int val = GetDisplayedMapLocationY();
				panel2.Visible = false;
				panel2.Refresh();
				if (val < panel2.VerticalScroll.Minimum)
					val = panel2.VerticalScroll.Minimum;
				if (val > panel2.VerticalScroll.Maximum)
					val = panel2.VerticalScroll.Maximum;
				panel2.VerticalScroll.Value = val;
				panel2.Visible = true;
				panel2.Refresh();
				btnOverview.Image = Properties.Resources.map_editor;
			}
			else
			{
				OnCloseOverview();
			}


		}

		/// <summary>
		/// Offset of the shown map from the first overview map, found by map number. Measuring from
		/// the first child's Y removes any scroll shift in the child locations. Returns 0 when no
		/// overview map has that number.
		/// </summary>
		private int GetDisplayedMapLocationY()
		{
			uint
				mapNumber = ticketPane.DisplayedDocument.MapNumber;
			int y = 0;
			for (int i = 0; i < panel2.Controls.Count; i++)
			{
				MapDrawingPanel drawingPanel = (MapDrawingPanel)panel2.Controls[i];
				if (i == 0)
					y = drawingPanel.Location.Y;
				if (drawingPanel.DisplayedDocument.MapNumber == mapNumber)
				{
					return drawingPanel.Location.Y - y;
				}
			}
			return 0;
		}

		/// <summary>
		/// Scrolls the overview only as far as needed to show the current map. val is the map's
		/// top, and smallChange, despite its name, is its bottom, since SmallChange holds one map
		/// height. A map above the view scrolls to its top; a map whose bottom lies below the view
		/// scrolls so that its bottom meets the view's bottom. With maps 400 high, map 3 spans 800
		/// to 1200, and at scroll 0 with a 500-pixel page the new value is 700.
		/// </summary>
		private void RecalcPanel2VerticalScrollValue()
		{
			if (this._displayDocuments.Count < 1)
				return;
			int
				val = GetDisplayedMapLocationY(),
				curvalue = panel2.VerticalScroll.Value,
				largeChange = panel2.VerticalScroll.LargeChange,
				smallChange = panel2.VerticalScroll.SmallChange + val;

			
			panel2.Visible = false;
			panel2.Refresh();

			int
				v = panel2.VerticalScroll.Value;

			if (val < curvalue)
				v = val;
			else if (smallChange > (curvalue + largeChange))
				v = smallChange - largeChange;
			if (v < panel2.VerticalScroll.Minimum)
				v = panel2.VerticalScroll.Minimum;
			if (v > panel2.VerticalScroll.Maximum)
				v = panel2.VerticalScroll.Maximum;
			panel2.VerticalScroll.Value = v;
			
			panel2.Visible = true;
			panel2.Refresh();
		}
	}
	partial class TicketViewControl
	{
		/// <summary>
		/// Holds the designer-made components created with a container, such as the two context
		/// menus and the tooltip, so that Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		[Obfuscation(Exclude = true)]
		private MapDrawingPanel ticketPane;
		[Obfuscation(Exclude = true)]
		private GroupBox grpTaskInfo;
		[Obfuscation(Exclude = true)]
		private Label txtTotalDetailsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtTotalDetails;
		[Obfuscation(Exclude = true)]
		private Label txtTotalScrapsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtTotalSheetsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtMaterialUsage;
		[Obfuscation(Exclude = true)]
		private Label txtTotalScraps;
		[Obfuscation(Exclude = true)]
		private Label txtTotalSheets;
		[Obfuscation(Exclude = true)]
		private GroupBox grpMapInfo;
		[Obfuscation(Exclude = true)]
		private PictureBox icoCut;
		[Obfuscation(Exclude = true)]
		private PictureBox icoScrap;
		[Obfuscation(Exclude = true)]
		private PictureBox icoDetail;
		[Obfuscation(Exclude = true)]
		private Label txtTicketCutsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtTicketScrapsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtTicketWasteAmount;
		[Obfuscation(Exclude = true)]
		private Label txtTicketDetailsAmount;
		[Obfuscation(Exclude = true)]
		private Label txtMapCuts;
		[Obfuscation(Exclude = true)]
		private Label txtMapKoMU;
		[Obfuscation(Exclude = true)]
		private Label txtMapScraps;
		[Obfuscation(Exclude = true)]
		private Label txtMapWaste;
		[Obfuscation(Exclude = true)]
		private Label txtMapDetails;
		[Obfuscation(Exclude = true)]
		private NumericUpDown udDisplayedMap;
		[Obfuscation(Exclude = true)]
		private Label txtMapsCount;
		[Obfuscation(Exclude = true)]
		private MvcComboBox cmbPanelSawMachines;
		[Obfuscation(Exclude = true)]
		private ContextMenuStrip unplacedDetailsContextMenu;
		[Obfuscation(Exclude = true)]
		private ContextMenuStrip deleteMapsContextMenu;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemMoveUnplaced;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemDeleteMap;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem menuItemDeleteAllMaps;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator1;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem toolStripMenuItem2;
		[Obfuscation(Exclude = true)]
		private Label txtPanelSaw;
		/// <summary>
		/// Created in InitializeComponent; the constructor attaches DoWork and WorkCompleted to it.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private BackgroundWorker _backgroundWorker;
		[Obfuscation(Exclude = true)]
		private CyteRel.WinApp.Extensions.ProgressBar.GradientBackgroundPainter gradientBackgroundPainter1;
		[Obfuscation(Exclude = true)]
		private CyteRel.WinApp.Extensions.ProgressBar.PlainBorderPainter plainBorderPainter1;
		[Obfuscation(Exclude = true)]
		private CyteRel.WinApp.Extensions.ProgressBar.PlainProgressPainter plainProgressPainter1;
		[Obfuscation(Exclude = true)]
		private CyteRel.WinApp.Extensions.ProgressBar.GradientGlossPainter gradientGlossPainter1;
		[Obfuscation(Exclude = true)]
		private PictureBox icoWaste;
		[Obfuscation(Exclude = true)]
		private Button btnPanelSawInfo;
		[Obfuscation(Exclude = true)]
		private GroupBox grpSawer;
		[Obfuscation(Exclude = true)]
		private Button btnClipboardCopy;
		[Obfuscation(Exclude = true)]
		private Panel panel1;
		[Obfuscation(Exclude = true)]
		private UILibrary.Extensions.SplitButton btnDeleteMap;
		[Obfuscation(Exclude = true)]
		private Button btnNextMap;
		[Obfuscation(Exclude = true)]
		private Button btnPrevMap;
		[Obfuscation(Exclude = true)]
		private Button btnMaximize;
		[Obfuscation(Exclude = true)]
		private Label label1;
		[Obfuscation(Exclude = true)]
		private Label txtOptimizationMethod;
		[Obfuscation(Exclude = true)]
		private SawingRegimeSelector regimeSelector;
		[Obfuscation(Exclude = true)]
		private ToolTip toolTip1;
		[Obfuscation(Exclude = true)]
		private Label txtTaskCuts;
		[Obfuscation(Exclude = true)]
		private Label label3;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.ProgressBarEx mapKIM;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.PlainBorderPainter KIMBorderPainter;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.PlainProgressPainter KIMProgressPainter;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.GradientBackgroundPainter KIMBackgroundPainter;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.ProgressBarEx taskKIM;
		[Obfuscation(Exclude = true)]
		private ToolStrip toolStrip1;
		[Obfuscation(Exclude = true)]
		private ToolStripDropDownButton menuUnplaced;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem moveToNewTaskToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator2;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem deleteToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private Button btnPrint;
		[Obfuscation(Exclude = true)]
		private Button btnPrintPreview;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.ProgressBarEx taskTotalKIM;
		[Obfuscation(Exclude = true)]
		private Label label2;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.ProgressBarEx mapTotalKIM;
		[Obfuscation(Exclude = true)]
		private Label label4;
		private NumericUpDown udMaterialSheets;
		[Obfuscation(Exclude = true)]
		private CheckBox chkUnlimited;
		[Obfuscation(Exclude = true)]
		private Label txtSheetCount;
		[Obfuscation(Exclude = true)]
		private OptimizationSelector optimizationSelector;
		[Obfuscation(Exclude = true)]
		private WinApp.Extensions.ProgressBar.PlainProgressPainter totalKIMProgressPainter;
		[Obfuscation(Exclude = true)]
		private ToolStripSplitButton btnPerformLayout;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem recalculateAllToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem recalculateToolStripMenuItem;
		[Obfuscation(Exclude = true)]
		private Label label5;
		[Obfuscation(Exclude = true)]
		private ComboBox cmbCuttingBilletScrap;
		[Obfuscation(Exclude = true)]
		private Button btnCutDirection;
		[Obfuscation(Exclude = true)]
		private Button btnRotateDetail;
		[Obfuscation(Exclude = true)]
		private ToolStripMenuItem DeleteAllExseptThis;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator3;
		[Obfuscation(Exclude = true)]
		private ToolStripSeparator toolStripSeparator8;
		[Obfuscation(Exclude = true)]
		private Panel panel2;
		[Obfuscation(Exclude = true)]
		private Button btnOverview;
		private Label txtTicketTurnsAmount;
		private Label txtMapTurns;


		/// <summary>
		/// Releases the designer container's components, then the base control; the settings
		/// handler is removed in MvcDetach, not here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls, applies localized text and positions from the resources, and
		/// wires the button and menu clicks to the handlers above. It also sets the spinner ranges:
		/// maps and sheets both run from 1 to 10000, with sheets starting at 100. It must run
		/// before the constructor touches any control.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager
				resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketViewControl));
			this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.grpTaskInfo = new System.Windows.Forms.GroupBox();
			this.taskTotalKIM = new CyteRel.WinApp.Extensions.ProgressBar.ProgressBarEx();
			this.KIMBackgroundPainter = new CyteRel.WinApp.Extensions.ProgressBar.GradientBackgroundPainter();
			this.KIMBorderPainter = new CyteRel.WinApp.Extensions.ProgressBar.PlainBorderPainter();
			this.totalKIMProgressPainter = new CyteRel.WinApp.Extensions.ProgressBar.PlainProgressPainter();
			this.gradientGlossPainter1 = new CyteRel.WinApp.Extensions.ProgressBar.GradientGlossPainter();
			this.taskKIM = new CyteRel.WinApp.Extensions.ProgressBar.ProgressBarEx();
			this.KIMProgressPainter = new CyteRel.WinApp.Extensions.ProgressBar.PlainProgressPainter();
			this.txtTaskCuts = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnClipboardCopy = new System.Windows.Forms.Button();
			this.txtTotalDetailsAmount = new System.Windows.Forms.Label();
			this.txtTotalDetails = new System.Windows.Forms.Label();
			this.txtTotalScrapsAmount = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTotalSheetsAmount = new System.Windows.Forms.Label();
			this.txtMaterialUsage = new System.Windows.Forms.Label();
			this.txtTotalScraps = new System.Windows.Forms.Label();
			this.txtTotalSheets = new System.Windows.Forms.Label();
			this.unplacedDetailsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemMoveUnplaced = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteMapsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemDeleteMap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemDeleteAllMaps = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.DeleteAllExseptThis = new System.Windows.Forms.ToolStripMenuItem();
			this.grpMapInfo = new System.Windows.Forms.GroupBox();
			this.txtTicketTurnsAmount = new System.Windows.Forms.Label();
			this.txtMapTurns = new System.Windows.Forms.Label();
			this.icoCut = new System.Windows.Forms.PictureBox();
			this.icoWaste = new System.Windows.Forms.PictureBox();
			this.icoScrap = new System.Windows.Forms.PictureBox();
			this.icoDetail = new System.Windows.Forms.PictureBox();
			this.mapTotalKIM = new CyteRel.WinApp.Extensions.ProgressBar.ProgressBarEx();
			this.mapKIM = new CyteRel.WinApp.Extensions.ProgressBar.ProgressBarEx();
			this.btnDeleteMap = new CyteRel.UILibrary.Extensions.SplitButton();
			this.txtMapWaste = new System.Windows.Forms.Label();
			this.txtTicketWasteAmount = new System.Windows.Forms.Label();
			this.txtTicketCutsAmount = new System.Windows.Forms.Label();
			this.txtMapCuts = new System.Windows.Forms.Label();
			this.txtTicketScrapsAmount = new System.Windows.Forms.Label();
			this.txtTicketDetailsAmount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMapKoMU = new System.Windows.Forms.Label();
			this.txtMapScraps = new System.Windows.Forms.Label();
			this.txtMapDetails = new System.Windows.Forms.Label();
			this.udDisplayedMap = new System.Windows.Forms.NumericUpDown();
			this.txtMapsCount = new System.Windows.Forms.Label();
			this.txtPanelSaw = new System.Windows.Forms.Label();
			this.btnPanelSawInfo = new System.Windows.Forms.Button();
			this.grpSawer = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbCuttingBilletScrap = new System.Windows.Forms.ComboBox();
			this.udMaterialSheets = new System.Windows.Forms.NumericUpDown();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnPerformLayout = new System.Windows.Forms.ToolStripSplitButton();
			this.recalculateAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recalculateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuUnplaced = new System.Windows.Forms.ToolStripDropDownButton();
			this.moveToNewTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chkUnlimited = new System.Windows.Forms.CheckBox();
			this.txtSheetCount = new System.Windows.Forms.Label();
			this.txtOptimizationMethod = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbPanelSawMachines = new CyteRel.WinApp.MvcControls.MvcComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNextMap = new System.Windows.Forms.Button();
			this.btnPrevMap = new System.Windows.Forms.Button();
			this.btnMaximize = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnCutDirection = new System.Windows.Forms.Button();
			this.btnRotateDetail = new System.Windows.Forms.Button();
			this.btnOverview = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnPrintPreview = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.gradientBackgroundPainter1 = new CyteRel.WinApp.Extensions.ProgressBar.GradientBackgroundPainter();
			this.plainBorderPainter1 = new CyteRel.WinApp.Extensions.ProgressBar.PlainBorderPainter();
			this.plainProgressPainter1 = new CyteRel.WinApp.Extensions.ProgressBar.PlainProgressPainter();
			this.optimizationSelector = new CyteRel.bCUT.Controls.OptimizationSelector();
			this.regimeSelector = new CyteRel.bCUT.Controls.SawingRegimeSelector();
			this.ticketPane = new CyteRel.bCUT.Controls.MapDrawingPanel();
			this.grpTaskInfo.SuspendLayout();
			this.unplacedDetailsContextMenu.SuspendLayout();
			this.deleteMapsContextMenu.SuspendLayout();
			this.grpMapInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.icoCut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icoWaste)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icoScrap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icoDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udDisplayedMap)).BeginInit();
			this.grpSawer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udMaterialSheets)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ticketPane)).BeginInit();
			this.SuspendLayout();
			// 
			// _backgroundWorker
			// 
			this._backgroundWorker.WorkerReportsProgress = true;
			this._backgroundWorker.WorkerSupportsCancellation = true;
			// 
			// grpTaskInfo
			// 
			resources.ApplyResources(this.grpTaskInfo, "grpTaskInfo");
			this.grpTaskInfo.Controls.Add(this.taskTotalKIM);
			this.grpTaskInfo.Controls.Add(this.taskKIM);
			this.grpTaskInfo.Controls.Add(this.txtTaskCuts);
			this.grpTaskInfo.Controls.Add(this.label3);
			this.grpTaskInfo.Controls.Add(this.btnClipboardCopy);
			this.grpTaskInfo.Controls.Add(this.txtTotalDetailsAmount);
			this.grpTaskInfo.Controls.Add(this.txtTotalDetails);
			this.grpTaskInfo.Controls.Add(this.txtTotalScrapsAmount);
			this.grpTaskInfo.Controls.Add(this.label2);
			this.grpTaskInfo.Controls.Add(this.txtTotalSheetsAmount);
			this.grpTaskInfo.Controls.Add(this.txtMaterialUsage);
			this.grpTaskInfo.Controls.Add(this.txtTotalScraps);
			this.grpTaskInfo.Controls.Add(this.txtTotalSheets);
			this.grpTaskInfo.Name = "grpTaskInfo";
			this.grpTaskInfo.TabStop = false;
			// 
			// taskTotalKIM
			// 
			resources.ApplyResources(this.taskTotalKIM, "taskTotalKIM");
			this.taskTotalKIM.BackgroundPainter = this.KIMBackgroundPainter;
			this.taskTotalKIM.BorderPainter = this.KIMBorderPainter;
			this.taskTotalKIM.MarqueePercentage = 25;
			this.taskTotalKIM.MarqueeSpeed = 30;
			this.taskTotalKIM.MarqueeStep = 1;
			this.taskTotalKIM.Maximum = 100;
			this.taskTotalKIM.Minimum = 0;
			this.taskTotalKIM.Name = "taskTotalKIM";
			this.taskTotalKIM.ProgressPadding = 0;
			this.taskTotalKIM.ProgressPainter = this.totalKIMProgressPainter;
			this.taskTotalKIM.ProgressType = CyteRel.WinApp.Extensions.ProgressBar.ProgressType.Determinate;
			this.taskTotalKIM.ShowPercentage = true;
			this.taskTotalKIM.Value = 20;
			// 
			// KIMBackgroundPainter
			// 
			this.KIMBackgroundPainter.BottomColor = System.Drawing.Color.Azure;
			this.KIMBackgroundPainter.GlossPainter = null;
			this.KIMBackgroundPainter.TopColor = System.Drawing.Color.Azure;
			// 
			// KIMBorderPainter
			// 
			this.KIMBorderPainter.Color = System.Drawing.SystemColors.ActiveBorder;
			this.KIMBorderPainter.RoundedCorners = false;
			this.KIMBorderPainter.Style = CyteRel.WinApp.Extensions.ProgressBar.PlainBorderPainter.PlainBorderStyle.Raised;
			// 
			// totalKIMProgressPainter
			// 
			this.totalKIMProgressPainter.Color = System.Drawing.Color.LightSteelBlue;
			this.totalKIMProgressPainter.GlossPainter = this.gradientGlossPainter1;
			this.totalKIMProgressPainter.LeadingEdge = System.Drawing.Color.LightSlateGray;
			this.totalKIMProgressPainter.ProgressBorderPainter = null;
			// 
			// gradientGlossPainter1
			// 
			this.gradientGlossPainter1.AlphaHigh = ((short)(240));
			this.gradientGlossPainter1.AlphaLow = ((short)(64));
			this.gradientGlossPainter1.Angle = 90F;
			this.gradientGlossPainter1.Color = System.Drawing.Color.White;
			this.gradientGlossPainter1.PercentageCovered = 45;
			this.gradientGlossPainter1.Style = CyteRel.WinApp.Extensions.ProgressBar.GlossStyle.Bubble;
			this.gradientGlossPainter1.Successor = null;
			// 
			// taskKIM
			// 
			resources.ApplyResources(this.taskKIM, "taskKIM");
			this.taskKIM.BackgroundPainter = this.KIMBackgroundPainter;
			this.taskKIM.BorderPainter = this.KIMBorderPainter;
			this.taskKIM.MarqueePercentage = 25;
			this.taskKIM.MarqueeSpeed = 30;
			this.taskKIM.MarqueeStep = 1;
			this.taskKIM.Maximum = 100;
			this.taskKIM.Minimum = 0;
			this.taskKIM.Name = "taskKIM";
			this.taskKIM.ProgressPadding = 0;
			this.taskKIM.ProgressPainter = this.KIMProgressPainter;
			this.taskKIM.ProgressType = CyteRel.WinApp.Extensions.ProgressBar.ProgressType.Determinate;
			this.taskKIM.ShowPercentage = true;
			this.taskKIM.Value = 20;
			// 
			// KIMProgressPainter
			// 
			this.KIMProgressPainter.Color = System.Drawing.Color.LightBlue;
			this.KIMProgressPainter.GlossPainter = this.gradientGlossPainter1;
			this.KIMProgressPainter.LeadingEdge = System.Drawing.Color.CornflowerBlue;
			this.KIMProgressPainter.ProgressBorderPainter = null;
			// 
			// txtTaskCuts
			// 
			resources.ApplyResources(this.txtTaskCuts, "txtTaskCuts");
			this.txtTaskCuts.Name = "txtTaskCuts";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// btnClipboardCopy
			// 
			resources.ApplyResources(this.btnClipboardCopy, "btnClipboardCopy");
			this.btnClipboardCopy.Image = global::CyteRel.bCUT.Properties.Resources.page_copy;
			this.btnClipboardCopy.Name = "btnClipboardCopy";
			this.toolTip1.SetToolTip(this.btnClipboardCopy, resources.GetString("btnClipboardCopy.ToolTip"));
			this.btnClipboardCopy.UseVisualStyleBackColor = true;
			this.btnClipboardCopy.Click += new System.EventHandler(this.ClipboardCopy);
			// 
			// txtTotalDetailsAmount
			// 
			resources.ApplyResources(this.txtTotalDetailsAmount, "txtTotalDetailsAmount");
			this.txtTotalDetailsAmount.Name = "txtTotalDetailsAmount";
			// 
			// txtTotalDetails
			// 
			resources.ApplyResources(this.txtTotalDetails, "txtTotalDetails");
			this.txtTotalDetails.Name = "txtTotalDetails";
			// 
			// txtTotalScrapsAmount
			// 
			resources.ApplyResources(this.txtTotalScrapsAmount, "txtTotalScrapsAmount");
			this.txtTotalScrapsAmount.Name = "txtTotalScrapsAmount";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtTotalSheetsAmount
			// 
			resources.ApplyResources(this.txtTotalSheetsAmount, "txtTotalSheetsAmount");
			this.txtTotalSheetsAmount.Name = "txtTotalSheetsAmount";
			// 
			// txtMaterialUsage
			// 
			resources.ApplyResources(this.txtMaterialUsage, "txtMaterialUsage");
			this.txtMaterialUsage.Name = "txtMaterialUsage";
			// 
			// txtTotalScraps
			// 
			resources.ApplyResources(this.txtTotalScraps, "txtTotalScraps");
			this.txtTotalScraps.Name = "txtTotalScraps";
			// 
			// txtTotalSheets
			// 
			resources.ApplyResources(this.txtTotalSheets, "txtTotalSheets");
			this.txtTotalSheets.Name = "txtTotalSheets";
			// 
			// unplacedDetailsContextMenu
			// 
			this.unplacedDetailsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemMoveUnplaced,
            this.toolStripSeparator1,
            this.toolStripMenuItem2});
			this.unplacedDetailsContextMenu.Name = "contextMenuStrip1";
			resources.ApplyResources(this.unplacedDetailsContextMenu, "unplacedDetailsContextMenu");
			// 
			// menuItemMoveUnplaced
			// 
			this.menuItemMoveUnplaced.Name = "menuItemMoveUnplaced";
			resources.ApplyResources(this.menuItemMoveUnplaced, "menuItemMoveUnplaced");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Image = global::CyteRel.bCUT.Properties.Resources.cross;
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Click += new System.EventHandler(this.OnDeleteUnplacedDetails);
			// 
			// deleteMapsContextMenu
			// 
			this.deleteMapsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDeleteMap,
            this.toolStripSeparator3,
            this.menuItemDeleteAllMaps,
            this.toolStripSeparator8,
            this.DeleteAllExseptThis});
			this.deleteMapsContextMenu.Name = "contextMenuStrip2";
			resources.ApplyResources(this.deleteMapsContextMenu, "deleteMapsContextMenu");
			// 
			// menuItemDeleteMap
			// 
			this.menuItemDeleteMap.Name = "menuItemDeleteMap";
			resources.ApplyResources(this.menuItemDeleteMap, "menuItemDeleteMap");
			this.menuItemDeleteMap.Click += new System.EventHandler(this.OnDeleteDocument);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// menuItemDeleteAllMaps
			// 
			this.menuItemDeleteAllMaps.Name = "menuItemDeleteAllMaps";
			resources.ApplyResources(this.menuItemDeleteAllMaps, "menuItemDeleteAllMaps");
			this.menuItemDeleteAllMaps.Click += new System.EventHandler(this.OnDeleteAllDocuments);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// DeleteAllExseptThis
			// 
			this.DeleteAllExseptThis.Name = "DeleteAllExseptThis";
			resources.ApplyResources(this.DeleteAllExseptThis, "DeleteAllExseptThis");
			this.DeleteAllExseptThis.Click += new System.EventHandler(this.OnDeleteAllExseptThis);
			// 
			// grpMapInfo
			// 
			resources.ApplyResources(this.grpMapInfo, "grpMapInfo");
			this.grpMapInfo.Controls.Add(this.txtTicketTurnsAmount);
			this.grpMapInfo.Controls.Add(this.txtMapTurns);
			this.grpMapInfo.Controls.Add(this.icoCut);
			this.grpMapInfo.Controls.Add(this.icoWaste);
			this.grpMapInfo.Controls.Add(this.icoScrap);
			this.grpMapInfo.Controls.Add(this.icoDetail);
			this.grpMapInfo.Controls.Add(this.mapTotalKIM);
			this.grpMapInfo.Controls.Add(this.mapKIM);
			this.grpMapInfo.Controls.Add(this.btnDeleteMap);
			this.grpMapInfo.Controls.Add(this.txtMapWaste);
			this.grpMapInfo.Controls.Add(this.txtTicketWasteAmount);
			this.grpMapInfo.Controls.Add(this.txtTicketCutsAmount);
			this.grpMapInfo.Controls.Add(this.txtMapCuts);
			this.grpMapInfo.Controls.Add(this.txtTicketScrapsAmount);
			this.grpMapInfo.Controls.Add(this.txtTicketDetailsAmount);
			this.grpMapInfo.Controls.Add(this.label4);
			this.grpMapInfo.Controls.Add(this.txtMapKoMU);
			this.grpMapInfo.Controls.Add(this.txtMapScraps);
			this.grpMapInfo.Controls.Add(this.txtMapDetails);
			this.grpMapInfo.Controls.Add(this.udDisplayedMap);
			this.grpMapInfo.Controls.Add(this.txtMapsCount);
			this.grpMapInfo.Name = "grpMapInfo";
			this.grpMapInfo.TabStop = false;
			// 
			// txtTicketTurnsAmount
			// 
			resources.ApplyResources(this.txtTicketTurnsAmount, "txtTicketTurnsAmount");
			this.txtTicketTurnsAmount.Name = "txtTicketTurnsAmount";
			// 
			// txtMapTurns
			// 
			resources.ApplyResources(this.txtMapTurns, "txtMapTurns");
			this.txtMapTurns.Name = "txtMapTurns";
			// 
			// icoCut
			// 
			this.icoCut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.icoCut, "icoCut");
			this.icoCut.Name = "icoCut";
			this.icoCut.TabStop = false;
			// 
			// icoWaste
			// 
			this.icoWaste.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.icoWaste, "icoWaste");
			this.icoWaste.Name = "icoWaste";
			this.icoWaste.TabStop = false;
			// 
			// icoScrap
			// 
			this.icoScrap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.icoScrap, "icoScrap");
			this.icoScrap.Name = "icoScrap";
			this.icoScrap.TabStop = false;
			// 
			// icoDetail
			// 
			this.icoDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.icoDetail, "icoDetail");
			this.icoDetail.Name = "icoDetail";
			this.icoDetail.TabStop = false;
			// 
			// mapTotalKIM
			// 
			resources.ApplyResources(this.mapTotalKIM, "mapTotalKIM");
			this.mapTotalKIM.BackgroundPainter = this.KIMBackgroundPainter;
			this.mapTotalKIM.BorderPainter = this.KIMBorderPainter;
			this.mapTotalKIM.MarqueePercentage = 25;
			this.mapTotalKIM.MarqueeSpeed = 30;
			this.mapTotalKIM.MarqueeStep = 1;
			this.mapTotalKIM.Maximum = 100;
			this.mapTotalKIM.Minimum = 0;
			this.mapTotalKIM.Name = "mapTotalKIM";
			this.mapTotalKIM.ProgressPadding = 0;
			this.mapTotalKIM.ProgressPainter = this.totalKIMProgressPainter;
			this.mapTotalKIM.ProgressType = CyteRel.WinApp.Extensions.ProgressBar.ProgressType.Determinate;
			this.mapTotalKIM.ShowPercentage = true;
			this.mapTotalKIM.Value = 20;
			// 
			// mapKIM
			// 
			resources.ApplyResources(this.mapKIM, "mapKIM");
			this.mapKIM.BackgroundPainter = this.KIMBackgroundPainter;
			this.mapKIM.BorderPainter = this.KIMBorderPainter;
			this.mapKIM.MarqueePercentage = 25;
			this.mapKIM.MarqueeSpeed = 30;
			this.mapKIM.MarqueeStep = 1;
			this.mapKIM.Maximum = 100;
			this.mapKIM.Minimum = 0;
			this.mapKIM.Name = "mapKIM";
			this.mapKIM.ProgressPadding = 0;
			this.mapKIM.ProgressPainter = this.KIMProgressPainter;
			this.mapKIM.ProgressType = CyteRel.WinApp.Extensions.ProgressBar.ProgressType.Determinate;
			this.mapKIM.ShowPercentage = true;
			this.mapKIM.Value = 20;
			// 
			// btnDeleteMap
			// 
			resources.ApplyResources(this.btnDeleteMap, "btnDeleteMap");
			this.btnDeleteMap.ContextMenuStrip = this.deleteMapsContextMenu;
			this.btnDeleteMap.Name = "btnDeleteMap";
			this.toolTip1.SetToolTip(this.btnDeleteMap, resources.GetString("btnDeleteMap.ToolTip"));
			this.btnDeleteMap.UseVisualStyleBackColor = true;
			this.btnDeleteMap.Click += new System.EventHandler(this.OnDeleteDocument);
			// 
			// txtMapWaste
			// 
			resources.ApplyResources(this.txtMapWaste, "txtMapWaste");
			this.txtMapWaste.Name = "txtMapWaste";
			// 
			// txtTicketWasteAmount
			// 
			resources.ApplyResources(this.txtTicketWasteAmount, "txtTicketWasteAmount");
			this.txtTicketWasteAmount.Name = "txtTicketWasteAmount";
			// 
			// txtTicketCutsAmount
			// 
			resources.ApplyResources(this.txtTicketCutsAmount, "txtTicketCutsAmount");
			this.txtTicketCutsAmount.Name = "txtTicketCutsAmount";
			// 
			// txtMapCuts
			// 
			resources.ApplyResources(this.txtMapCuts, "txtMapCuts");
			this.txtMapCuts.Name = "txtMapCuts";
			// 
			// txtTicketScrapsAmount
			// 
			resources.ApplyResources(this.txtTicketScrapsAmount, "txtTicketScrapsAmount");
			this.txtTicketScrapsAmount.Name = "txtTicketScrapsAmount";
			// 
			// txtTicketDetailsAmount
			// 
			resources.ApplyResources(this.txtTicketDetailsAmount, "txtTicketDetailsAmount");
			this.txtTicketDetailsAmount.Name = "txtTicketDetailsAmount";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// txtMapKoMU
			// 
			resources.ApplyResources(this.txtMapKoMU, "txtMapKoMU");
			this.txtMapKoMU.Name = "txtMapKoMU";
			// 
			// txtMapScraps
			// 
			resources.ApplyResources(this.txtMapScraps, "txtMapScraps");
			this.txtMapScraps.Name = "txtMapScraps";
			// 
			// txtMapDetails
			// 
			resources.ApplyResources(this.txtMapDetails, "txtMapDetails");
			this.txtMapDetails.Name = "txtMapDetails";
			// 
			// udDisplayedMap
			// 
			resources.ApplyResources(this.udDisplayedMap, "udDisplayedMap");
			this.udDisplayedMap.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.udDisplayedMap.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udDisplayedMap.Name = "udDisplayedMap";
			this.udDisplayedMap.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udDisplayedMap.ValueChanged += new System.EventHandler(this.OnChangeDisplayedMap);
			// 
			// txtMapsCount
			// 
			resources.ApplyResources(this.txtMapsCount, "txtMapsCount");
			this.txtMapsCount.Name = "txtMapsCount";
			// 
			// txtPanelSaw
			// 
			resources.ApplyResources(this.txtPanelSaw, "txtPanelSaw");
			this.txtPanelSaw.Name = "txtPanelSaw";
			// 
			// btnPanelSawInfo
			// 
			resources.ApplyResources(this.btnPanelSawInfo, "btnPanelSawInfo");
			this.btnPanelSawInfo.Image = global::CyteRel.bCUT.Properties.Resources.information;
			this.btnPanelSawInfo.Name = "btnPanelSawInfo";
			this.toolTip1.SetToolTip(this.btnPanelSawInfo, resources.GetString("btnPanelSawInfo.ToolTip"));
			this.btnPanelSawInfo.UseVisualStyleBackColor = true;
			this.btnPanelSawInfo.Click += new System.EventHandler(this.OnShowSawInfo);
			// 
			// grpSawer
			// 
			resources.ApplyResources(this.grpSawer, "grpSawer");
			this.grpSawer.Controls.Add(this.label5);
			this.grpSawer.Controls.Add(this.cmbCuttingBilletScrap);
			this.grpSawer.Controls.Add(this.optimizationSelector);
			this.grpSawer.Controls.Add(this.udMaterialSheets);
			this.grpSawer.Controls.Add(this.toolStrip1);
			this.grpSawer.Controls.Add(this.chkUnlimited);
			this.grpSawer.Controls.Add(this.regimeSelector);
			this.grpSawer.Controls.Add(this.txtSheetCount);
			this.grpSawer.Controls.Add(this.txtOptimizationMethod);
			this.grpSawer.Controls.Add(this.label1);
			this.grpSawer.Controls.Add(this.cmbPanelSawMachines);
			this.grpSawer.Controls.Add(this.txtPanelSaw);
			this.grpSawer.Controls.Add(this.btnPanelSawInfo);
			this.grpSawer.Name = "grpSawer";
			this.grpSawer.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cmbCuttingBilletScrap
			// 
			resources.ApplyResources(this.cmbCuttingBilletScrap, "cmbCuttingBilletScrap");
			this.cmbCuttingBilletScrap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCuttingBilletScrap.FormattingEnabled = true;
            this.cmbCuttingBilletScrap.Items.AddRange(new object[] {
            resources.GetString("cmbCuttingBilletScrap.Items"),
            resources.GetString("cmbCuttingBilletScrap.Items1"),
            resources.GetString("cmbCuttingBilletScrap.Items2")});
            this.cmbCuttingBilletScrap.Name = "cmbCuttingBilletScrap";
			this.cmbCuttingBilletScrap.SelectedIndexChanged += new System.EventHandler(this.OnUsingScrapChange);
			// 
			// udMaterialSheets
			// 
			resources.ApplyResources(this.udMaterialSheets, "udMaterialSheets");
			this.udMaterialSheets.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.udMaterialSheets.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udMaterialSheets.Name = "udMaterialSheets";
			this.udMaterialSheets.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPerformLayout,
            this.menuUnplaced});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// btnPerformLayout
			// 
			this.btnPerformLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPerformLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recalculateAllToolStripMenuItem,
            this.recalculateToolStripMenuItem});
			this.btnPerformLayout.Image = global::CyteRel.bCUT.Properties.Resources.cut;
			resources.ApplyResources(this.btnPerformLayout, "btnPerformLayout");
			this.btnPerformLayout.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.btnPerformLayout.Name = "btnPerformLayout";
			this.btnPerformLayout.ButtonClick += new System.EventHandler(this.OnPerformLayout);
			// 
			// recalculateAllToolStripMenuItem
			// 
			this.recalculateAllToolStripMenuItem.Name = "recalculateAllToolStripMenuItem";
			resources.ApplyResources(this.recalculateAllToolStripMenuItem, "recalculateAllToolStripMenuItem");
			this.recalculateAllToolStripMenuItem.Click += new System.EventHandler(this.OnPlaceAll);
			// 
			// recalculateToolStripMenuItem
			// 
			this.recalculateToolStripMenuItem.Name = "recalculateToolStripMenuItem";
			resources.ApplyResources(this.recalculateToolStripMenuItem, "recalculateToolStripMenuItem");
			this.recalculateToolStripMenuItem.Click += new System.EventHandler(this.OnRecalculateLayout);
			// 
			// menuUnplaced
			// 
			this.menuUnplaced.BackColor = System.Drawing.SystemColors.Control;
			this.menuUnplaced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToNewTaskToolStripMenuItem,
            this.toolStripSeparator2,
            this.deleteToolStripMenuItem});
			resources.ApplyResources(this.menuUnplaced, "menuUnplaced");
			this.menuUnplaced.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.menuUnplaced.Name = "menuUnplaced";
			// 
			// moveToNewTaskToolStripMenuItem
			// 
			this.moveToNewTaskToolStripMenuItem.Image = global::CyteRel.bCUT.Properties.Resources.table_relationship;
			resources.ApplyResources(this.moveToNewTaskToolStripMenuItem, "moveToNewTaskToolStripMenuItem");
			this.moveToNewTaskToolStripMenuItem.Name = "moveToNewTaskToolStripMenuItem";
			this.moveToNewTaskToolStripMenuItem.Click += new System.EventHandler(this.OnRefineUnplaced);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = global::CyteRel.bCUT.Properties.Resources.cross;
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteUnplacedDetails);
			// 
			// chkUnlimited
			// 
			resources.ApplyResources(this.chkUnlimited, "chkUnlimited");
			this.chkUnlimited.Checked = true;
			this.chkUnlimited.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUnlimited.Name = "chkUnlimited";
			this.chkUnlimited.UseVisualStyleBackColor = true;
			this.chkUnlimited.CheckedChanged += new System.EventHandler(this.OnUnlimitedChecked);
			// 
			// txtSheetCount
			// 
			resources.ApplyResources(this.txtSheetCount, "txtSheetCount");
			this.txtSheetCount.Name = "txtSheetCount";
			// 
			// txtOptimizationMethod
			// 
			resources.ApplyResources(this.txtOptimizationMethod, "txtOptimizationMethod");
			this.txtOptimizationMethod.Name = "txtOptimizationMethod";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cmbPanelSawMachines
			// 
			resources.ApplyResources(this.cmbPanelSawMachines, "cmbPanelSawMachines");
			this.cmbPanelSawMachines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPanelSawMachines.FormattingEnabled = true;
			this.cmbPanelSawMachines.Name = "cmbPanelSawMachines";
			this.cmbPanelSawMachines.SuitableType = null;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.grpMapInfo);
			this.panel1.Controls.Add(this.grpTaskInfo);
			this.panel1.Controls.Add(this.grpSawer);
			this.panel1.Name = "panel1";
			// 
			// btnNextMap
			// 
			resources.ApplyResources(this.btnNextMap, "btnNextMap");
			this.btnNextMap.BackColor = System.Drawing.Color.White;
			this.btnNextMap.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnNextMap.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnNextMap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnNextMap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnNextMap.ForeColor = System.Drawing.Color.Transparent;
			this.btnNextMap.Image = global::CyteRel.bCUT.Properties.Resources.resultset_next;
			this.btnNextMap.Name = "btnNextMap";
			this.btnNextMap.TabStop = false;
			this.btnNextMap.UseVisualStyleBackColor = false;
			this.btnNextMap.Click += new System.EventHandler(this.OnNextMap);
			// 
			// btnPrevMap
			// 
			resources.ApplyResources(this.btnPrevMap, "btnPrevMap");
			this.btnPrevMap.BackColor = System.Drawing.Color.White;
			this.btnPrevMap.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnPrevMap.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnPrevMap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnPrevMap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnPrevMap.ForeColor = System.Drawing.Color.Transparent;
			this.btnPrevMap.Image = global::CyteRel.bCUT.Properties.Resources.resultset_previous;
			this.btnPrevMap.Name = "btnPrevMap";
			this.btnPrevMap.TabStop = false;
			this.btnPrevMap.UseVisualStyleBackColor = false;
			this.btnPrevMap.Click += new System.EventHandler(this.OnPrevMap);
			// 
			// btnMaximize
			// 
			resources.ApplyResources(this.btnMaximize, "btnMaximize");
			this.btnMaximize.BackColor = System.Drawing.Color.White;
			this.btnMaximize.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnMaximize.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnMaximize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnMaximize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnMaximize.ForeColor = System.Drawing.Color.Transparent;
			this.btnMaximize.Image = global::CyteRel.bCUT.Properties.Resources.arrow_out;
			this.btnMaximize.Name = "btnMaximize";
			this.btnMaximize.TabStop = false;
			this.btnMaximize.UseVisualStyleBackColor = false;
			this.btnMaximize.Click += new System.EventHandler(this.OnToggleViewMode);
			// 
			// btnCutDirection
			// 
			resources.ApplyResources(this.btnCutDirection, "btnCutDirection");
			this.btnCutDirection.BackColor = System.Drawing.Color.White;
			this.btnCutDirection.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnCutDirection.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnCutDirection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnCutDirection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnCutDirection.ForeColor = System.Drawing.Color.Transparent;
			this.btnCutDirection.Image = global::CyteRel.bCUT.Properties.Resources.HorizontalCut;
			this.btnCutDirection.Name = "btnCutDirection";
			this.btnCutDirection.TabStop = false;
			this.toolTip1.SetToolTip(this.btnCutDirection, resources.GetString("btnCutDirection.ToolTip"));
			this.btnCutDirection.UseVisualStyleBackColor = false;
			this.btnCutDirection.Click += new System.EventHandler(this.OnToggleCutDirection);
			// 
			// btnRotateDetail
			// 
			resources.ApplyResources(this.btnRotateDetail, "btnRotateDetail");
			this.btnRotateDetail.BackColor = System.Drawing.Color.White;
			this.btnRotateDetail.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnRotateDetail.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnRotateDetail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnRotateDetail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnRotateDetail.ForeColor = System.Drawing.Color.Transparent;
			this.btnRotateDetail.Image = global::CyteRel.bCUT.Properties.Resources.grid_rotate;
			this.btnRotateDetail.Name = "btnRotateDetail";
			this.btnRotateDetail.TabStop = false;
			this.toolTip1.SetToolTip(this.btnRotateDetail, resources.GetString("btnRotateDetail.ToolTip"));
			this.btnRotateDetail.UseVisualStyleBackColor = false;
			this.btnRotateDetail.Click += new System.EventHandler(this.OnToggleDetailDirection);
			// 
			// btnOverview
			// 
			resources.ApplyResources(this.btnOverview, "btnOverview");
			this.btnOverview.BackColor = System.Drawing.Color.White;
			this.btnOverview.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnOverview.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnOverview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnOverview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnOverview.ForeColor = System.Drawing.Color.Transparent;
			this.btnOverview.Image = global::CyteRel.bCUT.Properties.Resources.MapOverView;
			this.btnOverview.Name = "btnOverview";
			this.btnOverview.TabStop = false;
			this.toolTip1.SetToolTip(this.btnOverview, resources.GetString("btnOverview.ToolTip"));
			this.btnOverview.UseVisualStyleBackColor = false;
			this.btnOverview.Click += new System.EventHandler(this.OnOverview);
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.BackColor = System.Drawing.Color.White;
			this.btnPrint.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
			this.btnPrint.Image = global::CyteRel.bCUT.Properties.Resources.printer;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabStop = false;
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.OnPrint);
			// 
			// btnPrintPreview
			// 
			resources.ApplyResources(this.btnPrintPreview, "btnPrintPreview");
			this.btnPrintPreview.BackColor = System.Drawing.Color.White;
			this.btnPrintPreview.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnPrintPreview.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnPrintPreview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnPrintPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnPrintPreview.ForeColor = System.Drawing.Color.Transparent;
			this.btnPrintPreview.Image = global::CyteRel.bCUT.Properties.Resources.page_white_magnify;
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.TabStop = false;
			this.btnPrintPreview.UseVisualStyleBackColor = false;
			this.btnPrintPreview.Click += new System.EventHandler(this.OnPrintPreview);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Name = "panel2";
			// 
			// gradientBackgroundPainter1
			// 
			this.gradientBackgroundPainter1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(229)))), ((int)(((byte)(205)))));
			this.gradientBackgroundPainter1.GlossPainter = null;
			this.gradientBackgroundPainter1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(229)))), ((int)(((byte)(205)))));
			// 
			// plainBorderPainter1
			// 
			this.plainBorderPainter1.Color = System.Drawing.Color.SeaGreen;
			this.plainBorderPainter1.RoundedCorners = false;
			this.plainBorderPainter1.Style = CyteRel.WinApp.Extensions.ProgressBar.PlainBorderPainter.PlainBorderStyle.Raised;
			// 
			// plainProgressPainter1
			// 
			this.plainProgressPainter1.Color = System.Drawing.Color.Teal;
			this.plainProgressPainter1.GlossPainter = this.gradientGlossPainter1;
			this.plainProgressPainter1.LeadingEdge = System.Drawing.Color.MediumSeaGreen;
			this.plainProgressPainter1.ProgressBorderPainter = null;
			// 
			// optimizationSelector
			// 
			this.optimizationSelector.AnchorSize = new System.Drawing.Size(165, 21);
			this.optimizationSelector.BackColor = System.Drawing.Color.White;
			this.optimizationSelector.DisplayText = "Economical — ";
			this.optimizationSelector.DockingSide = CyteRel.WinApp.Controls.DropDownControl.DockSide.Right;
			resources.ApplyResources(this.optimizationSelector, "optimizationSelector");
			this.optimizationSelector.Name = "optimizationSelector";
			// 
			// regimeSelector
			// 
			this.regimeSelector.AnchorSize = new System.Drawing.Size(165, 21);
			this.regimeSelector.BackColor = System.Drawing.Color.White;
			this.regimeSelector.DisplayText = "Default";
			this.regimeSelector.DockingSide = CyteRel.WinApp.Controls.DropDownControl.DockSide.Right;
			resources.ApplyResources(this.regimeSelector, "regimeSelector");
			this.regimeSelector.Machine = null;
			this.regimeSelector.Name = "regimeSelector";
			this.regimeSelector.SelectedRegime = null;
			// 
			// ticketPane
			// 
			resources.ApplyResources(this.ticketPane, "ticketPane");
			this.ticketPane.BackColor = System.Drawing.SystemColors.Window;
			this.ticketPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ticketPane.DisplayedDocument = null;
			this.ticketPane.Name = "ticketPane";
			this.ticketPane.TabStop = false;
			// 
			// TicketViewControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnRotateDetail);
			this.Controls.Add(this.btnCutDirection);
			this.Controls.Add(this.btnMaximize);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnOverview);
			this.Controls.Add(this.btnPrintPreview);
			this.Controls.Add(this.btnNextMap);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnPrevMap);
			this.Controls.Add(this.ticketPane);
			this.Controls.Add(this.panel2);
			this.DoubleBuffered = true;
			this.Name = "TicketViewControl";
			this.grpTaskInfo.ResumeLayout(false);
			this.grpTaskInfo.PerformLayout();
			this.unplacedDetailsContextMenu.ResumeLayout(false);
			this.deleteMapsContextMenu.ResumeLayout(false);
			this.grpMapInfo.ResumeLayout(false);
			this.grpMapInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.icoCut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icoWaste)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icoScrap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icoDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udDisplayedMap)).EndInit();
			this.grpSawer.ResumeLayout(false);
			this.grpSawer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udMaterialSheets)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ticketPane)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// One placed detail, with its detail number cached for the comparisons in CalcMapDetails.
		/// </summary>
		public class DetailsPlaceItem
		{
			public CuttingDetail		_curr;
			public uint					_detailNumber;
			
			public DetailsPlaceItem(CuttingDetail detail)
			{
				_curr = detail;
				_detailNumber = detail.DetailNumber;
			}
		}

		/// <summary>
		/// The details of one ticket, plus _num, the count of tickets in the group that share this
		/// detail sequence; OnNotify uses _num as the map's Amount.
		/// </summary>
		public class DetailsList
		{
			public List<DetailsPlaceItem> _details;
			private CuttingTicket		_ticket;
			public uint					_num;
			public DetailsList(List<DetailsPlaceItem> details, CuttingTicket ticket, uint num)
			{
				_details = details;
				_ticket = ticket;
				_num = num;
			}
		}
	}
}
