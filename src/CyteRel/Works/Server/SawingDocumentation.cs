/*
 * Keeps the cutting result of one sawing operation: a settings document, a withdrawal document, an
 * edge-covering schema and a list of groups of cutting tickets. The outer list index is the group
 * number, and the code keeps each ticket's Group equal to that index by renumbering after sorting
 * and removals. Statistics read the first ticket of each group and multiply by the group size.
 * WriteXml writes the sub-documents and then every ticket, and ReadXml rebuilds them through
 * CreateDocument and BindDocument. Both constructors call CreateContent, which registers this
 * instance with the operation, and CloneDocuments then fills it from another instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using CyteRel.PDM;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
	[Guid("7E31AF23-24D0-4cd0-B739-7ADEFC56A8AC")]
	internal class SawingDocumentation :
		TechnologicalDocument,
		ISawingInfoDoc,
		IPersistent,
		System.Xml.Serialization.IXmlSerializable
	{
		private readonly Sawing _operation;

		private SawingSettingsDocument _settingsDocument;
		private SawingWithdrawalDocument _withdrawalDoc;
		private EdgeCoveringSchema _edgeCovering;
		/// <summary>
		/// Outer index is the group number; each inner list holds that group's tickets.
		/// </summary>
		private List<List<CuttingTicket>> _tickets;

		/// <summary>
		/// Selects the secondary group ordering in MapOrder: 0 is fill ratio then count, 1 is count
		/// then fill ratio, and any other value, including this default of 2, makes groups that tie
		/// on the scrap criterion compare equal.
		/// </summary>
		private int _sortingMaps = 2;

		public SawingDocumentation(Sawing operation, Guid id)
			: base("MaterailCutting", id)
		{
			_operation = operation;
			CreateContent();
		}

		/// <summary>
		/// Copies only what the base copy constructor takes; CreateContent gives fresh empty
		/// sub-documents and no groups, and the content stays empty until CloneDocuments is called.
		/// </summary>
		public SawingDocumentation(Sawing operation, SawingDocumentation copy)
			: base(copy)
		{
			_operation = operation;
			CreateContent();
		}

		/// <summary>
		/// Rebuilds the sub-documents under the source's IDs, then recreates each ticket with the
		/// same ID and billet, attaching its details against the new settings document's
		/// DetailSchedule. Group j of the source lands at index j only when this instance has no
		/// groups yet, as CreateContent leaves it.
		/// </summary>
		public void CloneDocuments(SawingDocumentation copy)
		{
			_settingsDocument = new SawingSettingsDocument(this, copy._settingsDocument.ID);
			_settingsDocument.ReadDocument(copy._settingsDocument);

			_withdrawalDoc = new SawingWithdrawalDocument(this, copy._withdrawalDoc.ID);
			_withdrawalDoc.ReadDocument(copy._withdrawalDoc);

			_edgeCovering = new EdgeCoveringSchema(copy.EdgeCovering as EdgeCoveringSchema);

			for (int j = 0; j < copy._tickets.Count; j++)
			{
				BeginTicketGroup();
				for (int i = 0; i < copy._tickets[j].Count; i++)
				{
					CuttingTicket ticketSource = copy._tickets[j][i];
					CuttingTicket ticketCopy = new CuttingTicket(_operation, ticketSource.ID, ticketSource.Billet);
					ticketCopy.AttachDetails(ticketSource, _settingsDocument.DetailSchedule, false);
					ticketCopy.IsReserved = true;
					ticketCopy.MapNumber = ticketSource.MapNumber;
					ticketCopy.AllTurns = ticketSource.AllTurns;
					ticketCopy.MaxTurns = ticketSource.MaxTurns;
					AddTicket(ticketCopy, (uint) j);
				}
			}
		}

		private void CreateContent()
		{
			_tickets = new List<List<CuttingTicket>>();
			// Registration happens before the sub-documents exist, so the operation receives this
			// instance while its documents are still unset.
			_operation.RegisterDocument(this);
			_settingsDocument = new SawingSettingsDocument(this);
			_withdrawalDoc = new SawingWithdrawalDocument(this);
			_edgeCovering = new EdgeCoveringSchema();
		}

		public Sawing Operation
		{
			get { return _operation; }
		}
		
		#region Operations with cutting tickets

		/// <summary>
		/// Resolves the withdrawal document, the settings document and the edge schema first, then
		/// every ticket group by group.
		/// </summary>
		public void ResolveReferences(IReferenceResolver resolver)
		{
			_withdrawalDoc.ResolveReferences(resolver);
			_settingsDocument.ResolveReferences(resolver);
			_edgeCovering.ResolveReferences(resolver);
			for (int j = 0; j < _tickets.Count; j++)
				for (int i = 0; i < _tickets[j].Count; i++)
					_tickets[j][i].ResolveReferences(resolver);
		}

		public SawingSettingsDocument InfoDocument
		{
			get { return _settingsDocument; }
			set { _settingsDocument = value; }
		}

		public SawingWithdrawalDocument WithdrawalDoc
		{
			get { return _withdrawalDoc; }
			set { _withdrawalDoc = value; }
		}

		public IEdgeCoveringSchema EdgeCovering
		{
			get { return _edgeCovering; }
		}

		/// <summary>
		/// Orders empty groups after non-empty ones: returns true with ret 0 when both are empty, 1
		/// when only list1 is empty (list1 sorts later) and -1 when only list2 is empty. False
		/// means both have a first ticket to compare.
		/// </summary>
		public bool TestCount0(ref int ret, List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			int countList1 = list1.Count;
			int countList2 = list2.Count;
			if (countList1 == countList2 && countList1 == 0)
			{
				ret = 0;
				return true;
			}
			if (countList1 == 0)
			{
				ret = 1;
				return true;
			}
			if (countList2 == 0)
			{
				ret = -1;
				return true;
			}
			return false;
		}

		public int MapWithoutOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			int ret = 0;
			if (TestCount0(ref ret, list1, list2))
				return ret;

			return MapOrder(list1, list2);
		}

		private int MapOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			if (_sortingMaps == 0)
			{
				int ret = MapFillingOrder(list1, list2);
				if (ret == 0)
					return MapCountOrder(list1, list2);
				return ret;
			}
			if (_sortingMaps == 1)
			{
				int ret = MapCountOrder(list1, list2);
				if (ret == 0)
					return MapFillingOrder(list1, list2);
				return ret;
			}
			return 0;
		}

		/// <summary>
		/// Puts scrap-billet groups first: if only list2 is scrap the result is 1, so list2 sorts
		/// ahead. Groups with the same scrap flag fall through to MapOrder.
		/// </summary>
		public int MapScrapFirstOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			int ret = 0;
			if (TestCount0(ref ret, list1, list2))
				return ret;

			bool iList1 = list1[0].Billet.IsScrap;
			bool iList2 = list2[0].Billet.IsScrap;

			if (iList1 == iList2)
				return MapOrder(list1, list2);
			return iList2 ? 1 : -1;
		}

		/// <summary>
		/// Mirror of MapScrapFirstOrder: a group whose first billet is scrap sorts after one whose
		/// billet is not.
		/// </summary>
		public int MapScrapLastOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			int ret = 0;
			if (TestCount0(ref ret, list1, list2))
				return ret;

			bool iList1 = list1[0].Billet.IsScrap;
			bool iList2 = list2[0].Billet.IsScrap;

			if (iList1 == iList2)
				return MapOrder(list1, list2);
			return iList2 ? -1 : 1;
		}

		/// <summary>
		/// Higher fill ratio sorts first. Example: list1 has details area 3 on effective area 4
		/// (0.75) and list2 has 0.5, so the result is -1 and list1 comes ahead. Callers must pass
		/// non-empty lists.
		/// </summary>
		public int MapFillingOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			double iList1 = (double) (list1[0].DetailsArea/list1[0].BilletEffectiveArea);
			double iList2 = (double) (list2[0].DetailsArea/list2[0].BilletEffectiveArea);

			if (iList1 == iList2)
				return 0;
			return iList1 < iList2 ? 1 : -1;
		}

		/// <summary>
		/// Larger groups sort first; a count of 5 against 3 returns -1.
		/// </summary>
		public int MapCountOrder(List<CuttingTicket> list1, List<CuttingTicket> list2)
		{
			int countList1 = list1.Count;
			int countList2 = list2.Count;

			if (countList1 == countList2)
				return 0;

			return countList1 < countList2 ? 1 : -1;
		}

		/// <summary>
		/// sortingBillets 0 puts scrap groups first, 1 puts them last, and any other value applies
		/// only the empty-group rule and MapOrder. List.Sort is not stable, so groups that compare
		/// equal may change their relative order.
		/// </summary>
		public void SortResult(int sortingBillets, int sortingMaps)
		{
			_sortingMaps = sortingMaps;
			if (sortingBillets == 0)
				_tickets.Sort(MapScrapFirstOrder);
			else if (sortingBillets == 1)
				_tickets.Sort(MapScrapLastOrder);
			else
				_tickets.Sort(MapWithoutOrder);

			// Sorting moves whole groups, so every ticket's Group is rewritten to its group's new
			// index.
			int count = _tickets.Count;
			for (int i = 0; i < count; i++)
			{
				long ticketInGroup = _tickets[i].Count;
				for (uint j = 0; j < ticketInGroup; j++)
				{
					CuttingTicket item = GetGroupTicket((uint)i, j);
					item.Group = (uint)i;
				}
			}
		}

		public void SetScrapWane()
		{
			int count = _tickets.Count;
			for (int i = 0; i < count; i++)
			{
				long ticketInGroup = _tickets[i].Count;
				for (uint j = 0; j < ticketInGroup; j++)
				{
					CuttingTicket item = GetGroupTicket((uint)i, j);
					item.SetScrapWane();
				}
			}
		}

		public uint TicketGroupsCount
		{
			get { return (uint) _tickets.Count; }
		}

		public int AllTicketsCount
		{
			get
			{
				int counter = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					counter += _tickets[i].Count;
				}
				return counter;
			}
		}

		public CuttingTicket GetFirstTicket(uint group)
		{
			return _tickets[(int)group][0];
		}

		public uint TicketsInGroup(uint group)
		{
			return (uint) _tickets[(int)group].Count;
		}

		public CuttingTicket GetGroupTicket(uint group, uint ticket)
		{
			return _tickets[(int)group][(int)ticket];
		}

		public void AddTicket(CuttingTicket ticket, uint group)
		{
			_tickets[(int)group].Add(ticket);
			ticket.Parent = this;
		}
		
		public List<List<CuttingTicket>> TicketGroups()
		{
			return _tickets;
		}

		public List<CuttingTicket> GetTicketGroup(uint group)
		{
			return _tickets[(int) group];
		}

		/// <summary>
		/// Count minus one, the index of the last group; -1 when there are no groups.
		/// </summary>
		public int TicketGroupsQuantity
		{
			get { return _tickets.Count - 1; }
		}

		/// <summary>
		/// Appends an empty group and returns its index, which is always the last one.
		/// </summary>
		public uint BeginTicketGroup()
		{
			_tickets.Add(new List<CuttingTicket>());
			return (uint)(_tickets.Count - 1);
		}

		/// <summary>
		/// Takes a ticket out of its group without calling OnDocumentRemoved on it. If the group
		/// holds only this ticket, the whole group goes through RemoveTicketGroup instead. An
		/// out-of-range group or ticket index is ignored.
		/// </summary>
		private void MoveTicket(uint group, int ticket)
		{
			if ((uint)_tickets.Count <= group)
				return;
			
			if (_tickets[(int) group].Count == 1)
			{
				this.RemoveTicketGroup(group);
				return;
			}

			if (_tickets[(int) group].Count <= ticket)
				return;

			_tickets[(int)group].RemoveAt(ticket);
		}

		/// <summary>
		/// Matches by ID and puts the ticket into a new group of its own at the end of the list.
		/// The new index is taken after the removal, so it is still correct when the old group was
		/// deleted and the other groups were renumbered.
		/// </summary>
		public void MoveTicket(CuttingTicket ticket)
		{
			for (int i = 0; i < _tickets.Count; i++)
			{
				for (int z = 0; z < _tickets[i].Count; z++)
				{
					if (ticket.ID == _tickets[i][z].ID)
					{
						MoveTicket((uint) i, z);
						uint newg = BeginTicketGroup();
						AddTicket(ticket, newg);
						ticket.Group = newg;
						return;
					}
				}
			}
		}

		public void RemoveTicket(CuttingTicket ticket)
		{
			for (int i = 0; i < _tickets.Count; i++)
			{
				for (int z = 0; z < _tickets[i].Count; z++)
				{
					if (ticket.ID == _tickets[i][z].ID)
					{
						RemoveTicket((uint)i, z);
						return;
					}
				}
			}
		}

		/// <summary>
		/// For each detail block the ticket enumerates, adds the detail of the block's first
		/// placement Nx*Ny times. Example: a 3 by 2 block adds that detail 6 times. A block with no
		/// placements adds nothing, and the walk ends when Current is null.
		/// </summary>
		public void AddTicketDetail(CuttingTicket ticket)
		{
			IEnumerator<DetailBlock> iDetailBlock = ticket.Blocks.GetEnumerator();
			iDetailBlock.MoveNext();
			while (iDetailBlock.Current != null)
			{
				IEnumerator<DetailBlock.DetailPlacement> iDetail = iDetailBlock.Current.Details.GetEnumerator();
				iDetail.MoveNext();
				if (iDetail.Current != null)
				{
					for (int i = 0; i < (iDetailBlock.Current.Nx*iDetailBlock.Current.Ny); ++i )
						ticket.DocumentAdd(iDetail.Current.Detail);
				}
				iDetailBlock.MoveNext();
			}
		}

		/// <summary>
		/// An out-of-range group is ignored. When the group holds a single ticket, the whole group
		/// is removed whatever the ticket index. Otherwise an index past the end is ignored, and a
		/// valid one is notified before it is removed.
		/// </summary>
		public void RemoveTicket(uint group, int ticket)
		{
			if ((uint)_tickets.Count <= group)
				return;

			if (_tickets[(int)group].Count == 1)
			{
				this.RemoveTicketGroup(group);
				return;
			}
			
			if (_tickets[(int)group].Count <= ticket)
				return;

			_tickets[(int) group][ticket].OnDocumentRemoved();
			_tickets[(int)group].RemoveAt(ticket);
		}


		/// <summary>
		/// Notifies every ticket in the group, removes the group, then renumbers every remaining
		/// ticket so that Group still matches its list index.
		/// </summary>
		public void RemoveTicketGroup(uint group)
		{
			for (int i = 0; i < _tickets[(int) group].Count; i++)
			{
				_tickets[(int) group][i].OnDocumentRemoved();
			}

			_tickets.RemoveAt((int) group);

			for (int i = 0; i < _tickets.Count; i++)
			{
				for(int j = 0; j < _tickets[i].Count; j++)
				{
					_tickets[i][j].Group = (uint)i;
				}
			}
		}

		/// <summary>
		/// Drops empty groups. After a removal i is not advanced, because the next group has
		/// shifted into slot i, and the groups from i onward are renumbered.
		/// </summary>
		public void ClearTicketGroups()
		{
			int i = 0;
			while (i < _tickets.Count)
			{
				if (_tickets[i].Count <= 0)
				{
					_tickets.RemoveAt(i);
					for (int j = i; j < _tickets.Count; j++)
					{
						for (int z = 0; z < _tickets[j].Count; z++)
						{
							_tickets[j][z].Group = (uint)j;
						}
					}
				}
				else
					i++;
			}
		}

		/// <summary>
		/// Before dropping all groups, returns the quantity of each scrap-billet ticket. If the
		/// withdrawal document lists the same scrap object, its FreeScraps is set to the ticket's
		/// Amount. Otherwise the amount moves from reserved to free only when the reservation
		/// covers it: reserved 5 and amount 3 give reserved 2 and free +3, while reserved 2 and
		/// amount 3 change nothing.
		/// </summary>
		public void RemoveTickets()
		{
			for (int i = 0; i < _tickets.Count; i++ )
			{
				for (int z = 0; z < _tickets[i].Count; z++ )
				{

					CuttingTicket ticket = _tickets[i][z];
					
					int count = (int)_tickets[i][z].Amount;

					if (ticket.Billet is ISheetScrap)
					{
						ISheetScrap scrap = ticket.Billet as ISheetScrap;
						bool found = false;
						for (int j = 0; j < WithdrawalDoc.ScrapSetList.Count; j++)
						{
							if (WithdrawalDoc.ScrapSetList[j].Scrap == scrap)
							{
								WithdrawalDoc.ScrapSetList[j].FreeScraps = count;
								found = true;
								break;
							}
						}
						
						if(!found)
						{
							if (scrap.ReservedQuantity >= count)
							{
								scrap.ReservedQuantity -= count;
								if (scrap.ReservedQuantity < 0)
								{
									int absDelta = Math.Abs(scrap.ReservedQuantity);
									count -= absDelta;
									if (count < 0)
										count = 0;
									scrap.ReservedQuantity = 0;
								}
								scrap.FreeQuantity += count;
							}
						}
					}
				}
			}

			_tickets.Clear();
		}

		public override void OnDocumentRemoved()
		{

		}

		#endregion

		#region Statistics
		
		/// <summary>
		/// Same as TicketsInGroup; the statistics below count one sheet per ticket.
		/// </summary>
		public uint GetSheetsInGroup(uint group)
		{
			return (uint) _tickets[(int) group].Count;
		}

		/// <summary>
		/// Counts tickets in groups whose first billet is not scrap; every group is read at index
		/// 0.
		/// </summary>
		public uint TotalBilletSheets
		{
			get
			{
				uint result = 0;
				for(int i = 0; i < _tickets.Count; i++)
				{
					if(!_tickets[i][0].Billet.IsScrap)
						result += GetSheetsInGroup((uint)i);
				}

				return result;
			}
		}

		public uint TotalScrapSheets
		{
			get
			{
				uint result = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i][0].Billet.IsScrap)
						result += GetSheetsInGroup((uint)i);
				}
				return result;
			}
		}

		public uint TotalSheets
		{
			get
			{
				uint result = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					result += (uint) _tickets[i].Count;
				}
				return result;
			}
		}

		/// <summary>
		/// Adds billet dimension times group size for non-scrap groups only; empty groups are
		/// skipped.
		/// </summary>
		public MeasuredValue TotalBilletsSheetsArea
		{
			get
			{
				MeasuredValue totalArea = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0 && !_tickets[i][0].Billet.IsScrap)
					{
						CuttingTicket gi = _tickets[i][0];
						totalArea += (gi.Billet.Dimension.Value*GetSheetsInGroup((uint) i));	
					}
				}
				return totalArea;
			}
		}

		public MeasuredValue TotalSheetsArea
		{
			get
			{
				MeasuredValue totalArea = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						totalArea += (gi.Billet.Dimension.Value*GetSheetsInGroup((uint) i));	
					}
				}
				return totalArea;
			}
		}

		public MeasuredValue TotalSheetsEffectiveArea
		{
			get
			{
				MeasuredValue totalArea = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						totalArea += (gi.Billet.EffectiveDimension.Value * GetSheetsInGroup((uint) i));	
					}
				}
				return totalArea;
			}
		}

		/// <summary>
		/// Per-group values come from the first ticket: a group of 4 whose first ticket places 6
		/// details adds 24.
		/// </summary>
		public uint TotalDetails
		{
			get
			{
				uint cnt = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						cnt += gi.DetailsCount*GetSheetsInGroup((uint) i);
					}
				}
				return cnt;
			}
		}

		/// <summary>
		/// Reads the operation's detail schedule rather than the tickets, summing UnprocessedCount
		/// of every set whose state is not Processed.
		/// </summary>
		public uint UnplacedDetailsCount
		{
			get
			{
				uint cnt = 0;
				IEnumerator<DetailSet<ISawing, CuttingDetail>> details = Operation.DetailSchedule.Details;
				while (details.MoveNext())
				{
					if (details.Current.State != DetailSetState.Processed)
						cnt += details.Current.UnprocessedCount;
				}
				return cnt;
			}
		}
		
		public MeasuredValue DetailsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						area += (gi.DetailsArea*GetSheetsInGroup((uint) i));
					}
				}
				return area;
			}
		}

		/// <summary>
		/// Ordinary cuts and wane cuts are both counted: a group of 4 tickets whose first ticket
		/// has 5 cuts and 2 wane cuts adds 28.
		/// </summary>
		public uint CutLines
		{
			get
			{
				uint res = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						res += (gi.CutsCount*GetSheetsInGroup((uint) i));
						res += (gi.WaneCuts*GetSheetsInGroup((uint) i));
					}
				}
				return res;
			}
		}

		public MeasuredValue CutLinesLength
		{
			get
			{
				MeasuredValue res = MeasureSystem.Length.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						res += (gi.CutsLength*GetSheetsInGroup((uint) i));
						res += (gi.WaneCutLength*GetSheetsInGroup((uint) i));
					}
				}
				return res;
			}
		}

		public uint ScrapsCount
		{
			get
			{
				uint result = 0;
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						result += (gi.ScrapsCount*GetSheetsInGroup((uint) i));
					}
				}
				return result;
			}
		}

		public MeasuredValue ScrapsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						area += (gi.ScrapsArea*GetSheetsInGroup((uint) i));
					}
				}
				return area;
			}
		}

		public MeasuredValue RealScrapsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						area += (gi.RealScrapsArea *GetSheetsInGroup((uint) i));
					}
				}
				return area;
			}
		}

		public MeasuredValue EffectiveScrapsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _tickets.Count; i++)
				{
					if (_tickets[i].Count > 0)
					{
						CuttingTicket gi = _tickets[i][0];
						area += (gi.EffectiveScrapsArea*GetSheetsInGroup((uint) i));
					}
				}
				return area;
			}
		}

		public double DetailsUsage
		{
			get
			{
				// An empty total sheet area gives 0 instead of a division.
				if (TotalSheetsArea.Equals(0d))
					return 0;
				return (double) (DetailsArea/TotalSheetsArea);
			}
		}

		public double TotalUsage
		{
			get
			{
				if (TotalSheetsArea.Equals(0d))
					return 0;
				// Clamped to the range 0 to 1: details 6 plus real scraps 3 on 8 gives 1.125,
				// which is returned as 1.
				double res = (double) ((DetailsArea + RealScrapsArea)/TotalSheetsArea);
				if (res > 1)
					res = 1;
				if (res < 0)
					res = 0;
				return res;
			}
		}
		
		public double DetailsEffectiveUsage
		{
			get
			{
				// The zero test uses the full sheet area, while the division uses the effective
				// area.
				if (TotalSheetsArea.Equals(0d))
					return 0;
				return (double) (DetailsArea/TotalSheetsEffectiveArea);
			}
		}
		
		public double TotalEffectiveUsage
		{
			get
			{
				if (TotalSheetsArea.Equals(0d))
					return 0;
				return (double) ((DetailsArea + EffectiveScrapsArea)/TotalSheetsEffectiveArea);
			}
		}

		#endregion

		#region IDocument Members

		public void Save(System.IO.Stream stream)
		{
			DocumentSerializer.WriteDocument(stream, DocumentClass, this);
		}

		public void Load(System.IO.Stream stream)
		{
			DocumentSerializer.ReadDocument(stream, DocumentClass, this);
		}

		#endregion

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Order is settings, withdrawal, edge schema, then tickets group by group. Group lists are
		/// not written as such; ReadXml regroups the tickets from each ticket's Group value, as
		/// BindDocument shows.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
			DocumentSerializer.WriteInternalDocument(writer, _settingsDocument.DocumentClass, _settingsDocument);
			DocumentSerializer.WriteInternalDocument(writer, _withdrawalDoc.DocumentClass, _withdrawalDoc);
			DocumentSerializer.WriteInternalDocument(writer, _edgeCovering.DocumentClass, _edgeCovering);

			for (int i = 0; i < _tickets.Count; i++)
				for(int j = 0; j < _tickets[i].Count; j++)
					DocumentSerializer.WriteInternalDocument(writer, _tickets[i][j].DocumentClass, _tickets[i][j]);
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			// The reader calls CreateDocument for each stored sub-document and BindDocument once
			// it is read.
			DocumentSerializer.ReadCompositeDocument(reader, CreateDocument, BindDocument);
		}

		#endregion

		/// <summary>
		/// Dispatches on the class GUID that each type's Guid attribute supplies. The three
		/// sub-documents replace the current fields directly. A ticket starts on the operation's
		/// billet and gets its parent at once. Any other class throws ArgumentException.
		/// </summary>
		public IXmlSerializable CreateDocument(Guid docId, Guid documentClassId)
		{
			if (documentClassId == typeof(SawingSettingsDocument).GUID)
			{
				_settingsDocument = new SawingSettingsDocument(this, docId);
				return _settingsDocument;
			}
			if (documentClassId == typeof(SawingWithdrawalDocument).GUID)
			{
				_withdrawalDoc = new SawingWithdrawalDocument(this, docId);
				return _withdrawalDoc;
			}
			if (documentClassId == typeof(EdgeCoveringSchema).GUID)
			{
				_edgeCovering = new EdgeCoveringSchema(docId);
				return _edgeCovering;
			}
			if (documentClassId == typeof(CuttingTicket).GUID)
			{
				CuttingTicket ticket = new CuttingTicket(Operation, docId, Operation.Billet);
				ticket.Parent = this;
				return ticket;
			}
			throw new ArgumentException("Unsupported document class: " + documentClassId.ToString());
		}

		/// <summary>
		/// Only tickets need binding; the other sub-documents were stored in CreateDocument. Empty
		/// groups are appended up to the ticket's Group, so a ticket with Group 3 read into one
		/// existing group creates groups 1 to 3 before it is added.
		/// </summary>
		public void BindDocument(IXmlSerializable document)
		{
			if (document is CuttingTicket)
			{
				CuttingTicket ticket = (CuttingTicket) document;

				while (_tickets.Count <= ticket.Group)
				{
					BeginTicketGroup();
				}
				AddTicket(ticket, ticket.Group);
			}
		}

		public override IPersistent Holder
		{
			get { return this; }
		}

		/// <summary>
		/// Resolves to the GUID in this class's Guid attribute, the same value CreateDocument
		/// compares with typeof(...).GUID.
		/// </summary>
		public override Guid DocumentClass
		{
			get
			{
				return GetType().GUID;
			}
		}

		public override uint Version
		{
			get { return 1; }
		}
	}
}
