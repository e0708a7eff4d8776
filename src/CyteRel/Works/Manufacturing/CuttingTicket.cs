/*
 * Holds a cutting map for one sheet billet of a sawing operation as three lists: detail blocks,
 * cutting lines and scraps. Counts, areas and usage ratios are summed from these lists. Extra cuts
 * and cut length for the billet's wane are worked out from the pattern style and the CutWane
 * setting. While a map is edited, FilterCuts moves cuts that touch no block into a level-ordered
 * list, UnitScraps merges scraps across those cuts, and ReturnCuts puts cuts back. For laser
 * machines, ReCuts rebuilds the cuts around each block and records laser holes. The billet and the
 * operation are held by GUID and resolved on demand, so they must resolve before most members are
 * read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Properties;

using CyteRel.Geometry;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Раскройная карта
	/// </summary>
	[Guid("FD96BFC4-8A01-4562-BAF3-AF6A5E12D52D"), System.Diagnostics.DebuggerNonUserCode()]
	public class CuttingTicket : TechnologicalDocument, IXmlSerializable
	{
        /// <summary>
        /// Defect rectangles copied from the billet when it is a scrap. Scrap merging passes them
        /// to FilterDefects on every new or grown scrap.
        /// </summary>
        public List<ClipRect> _defectList;

		private bool _isReserved = false;

        /// <summary>
        /// Written by WriteXml under "turns" and "maxturns" through AllTurns and MaxTurns.
        /// </summary>
        private int _turns = 0;
        private int _maxTurns = 0;

		/// <summary>
		/// Returned by both Parent and Holder.
		/// </summary>
		private IPersistent _parent;
		/// <summary>
		/// Billet reference by GUID. Billet reads its Object, and ResolveReferences fills it after
		/// reading.
		/// </summary>
		private GuidPtr<ISheetBillet> _billet;
		/// <summary>
		/// One-based number. Group exposes it minus one, so ticket number 1 is group 0.
		/// </summary>
		protected uint _ticketNumber;
		protected uint _mapNumber;
		private uint _programNumber;
		protected uint _amount;
		protected List<Scrap> _scraps;
		protected List<CuttingLine> _cuts;
		protected List<DetailBlock> _blocks;
		protected GuidPtr<ISawing> _operation;
		private PatternDisplayStyle _patternStyle;
		/// <summary>
		/// Filled by ReadXml from billet_length and billet_width, taken as meters.
		/// </summary>
		public SquareDimension _readDimension;

		/// <summary>
		/// Delegates to the Guid constructor with a fresh object ID.
		/// </summary>
		public CuttingTicket(ISawing operation, uint group, ISheetBillet billet)
            : this(operation, UniqueObject.NewObjectID, billet)
		{
            _isReserved = false;
            _turns = 0;
		}

		/// <summary>
		/// Delegates with the ID parsed from the string; new Guid throws FormatException if the
		/// text is not a GUID.
		/// </summary>
		public CuttingTicket(ISawing operation, uint group, ISheetBillet billet, string id)
            : this(operation, new Guid(id), billet)
		{
            _isReserved = false;
            _turns = 0;
		}

		/// <summary>
		/// Starts the number at the operation's current ticket group count and starts all lists
		/// empty.
		/// </summary>
		public CuttingTicket(ISawing operation, Guid id, ISheetBillet billet)
            : base(id)
		{
            _defectList = new List<ClipRect>();

            _turns = 0;

			_ticketNumber = operation.InfoDocument.TicketGroupsCount;
			// With no billet object, the pointer holds only the operation's billet ID, and the
			// billet is looked up when Billet is read.
			if (billet != null)
			{
				_billet = new GuidPtr<ISheetBillet>(billet);
			}
			else
			{
				_billet = new GuidPtr<ISheetBillet>(operation.BilletID);
			}
			_operation = new GuidPtr<ISawing>(operation);

            _blocks = new List<DetailBlock>();
            _cuts = new List<CuttingLine>();
            _scraps = new List<Scrap>();
			// Only a billet that is a scrap brings defects. Its defect rectangles are copied so
			// later scrap merging can filter them out of new scraps.
			if (billet != null)
			{
				if (billet.IsScrap)
				{
                    ISheetScrap tmp = (ISheetScrap)billet;
                    if (tmp.DefectList.Count > 0)
                    {
                        for (int i = 0; i < tmp.DefectList.Count; i++)
                        {
                            ClipRect cr = tmp.DefectList[i].Rect;
                            _defectList.Add(cr);
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Takes the billet from one operation but belongs to another: the number and the operation
		/// pointer come from operation, the billet from operationForBillet. No defects are copied
		/// here.
		/// </summary>
		public CuttingTicket(ISawing operationForBillet, Guid id, ISawing operation)
            : base(id)
		{
			_ticketNumber = operation.InfoDocument.TicketGroupsCount;
			if (operationForBillet.Billet != null)
			{
				_billet = new GuidPtr<ISheetBillet>(operationForBillet.Billet);
			}
			else
			{
				_billet = new GuidPtr<ISheetBillet>(operationForBillet.BilletID);
			}
			_operation = new GuidPtr<ISawing>(operation);

            _blocks = new List<DetailBlock>();
            _cuts = new List<CuttingLine>();
            _scraps = new List<Scrap>();

            _defectList = new List<ClipRect>();

            _turns = 0;
		}

        public int MaxTurns
        {
            get
            {
                return _maxTurns;
            }
            set
            {
                _maxTurns = value;
            }
        }

        public int AllTurns
        {
            get
            {
                return _turns;
            }
            set
            {
                _turns = value;
            }
        }

		/// <summary>
		/// Copies the name, number and billet of copy, then appends rebuilt blocks, scraps and cuts
		/// to this ticket's lists without clearing them first. With include set, each block is
		/// rebuilt field by field and every placement is re-included with its offset, dimension and
		/// rotation. Otherwise the block is rebuilt against the schedule. Cuts are rebuilt against
		/// the schedule in both cases.
		/// </summary>
		public void AttachDetails(CuttingTicket copy, ProductionSchedule<ISawing, CuttingDetail> details, bool include)
		{
			_name = copy._name;
			_ticketNumber = copy._ticketNumber;
			_billet = new GuidPtr<ISheetBillet>(copy._billet);

			for (int i = 0; i < copy._blocks.Count; i++)
			{
                if (include)// если зарезервирован оригинал.
                {
                    DetailBlock oBlock = copy._blocks[i];
                    DetailBlock block = new DetailBlock(this, oBlock.Nx, oBlock.Ny, oBlock.DetailNumber);
                    block._x = oBlock.X;
                    block._y = oBlock.Y;

                    block._width = oBlock._width;
                    block._length = oBlock._length;

                    block._heightCut = oBlock._heightCut;
                    block._widthCut = oBlock._widthCut;

                    // Walks the full Nx by Ny grid, so a 3 by 2 block re-includes 6 placements at
                    // their original grid cells.
                    for (uint i1 = 0; i1 < oBlock.Nx; i1++)
                    {
                        for (uint j = 0; j < oBlock.Ny; j++)
                        {
                            DetailBlock.DetailPlacement pl = oBlock.GetDetail(i1, j);
                            block.Include(pl.Detail.OffsetX, pl.Detail.OffsetY, i1, j, pl.Detail.Dimension, oBlock.DetailNumber, pl.Rotated);
                        }
                    }

                    _blocks.Add(block);
                }
                else
                {
                    _blocks.Add(new DetailBlock(this, details, copy._blocks[i]));
                }
			}
			// Each copied scrap gets its wane synchronized before it is added.
			for (int i = 0; i < copy._scraps.Count; i++)
			{
                Scrap sp = new Scrap(this, copy._scraps[i]);
                sp.WaneSynchronization();
                _scraps.Add(sp);
			}
            Stripe stripe = new Stripe(copy, true);
			for (int i = 0; i < copy._cuts.Count; i++)
			{
				_cuts.Add(new CuttingLine(this, details, copy._cuts[i]));
			}
		}

		/// <summary>
		/// Same copy, but blocks and cuts are rebuilt with the old and new GUID lists handed to
		/// their constructors. Scraps are copied without wane synchronization.
		/// </summary>
		public void AttachDetails(CuttingTicket copy, ProductionSchedule<ISawing, CuttingDetail> details,
			List<Guid> oldGuids, List<Guid> newGuids)
		{
			_name = copy._name;
			_ticketNumber = copy._ticketNumber;
			_billet = new GuidPtr<ISheetBillet>(copy._billet);

			for (int i = 0; i < copy._blocks.Count; i++)
			{
				_blocks.Add(new DetailBlock(this, details,
					copy._blocks[i], oldGuids, newGuids));
			}
			for (int i = 0; i < copy._scraps.Count; i++)
			{
				_scraps.Add(new Scrap(this, copy._scraps[i]));
			}
			for (int i = 0; i < copy._cuts.Count; i++)
			{
				_cuts.Add(new CuttingLine(this, details,
					copy._cuts[i], oldGuids, newGuids));
			}
		}

		/// <summary>
		/// Linear search on the first element of each pair. Returns its index, or -1 when no pair
		/// holds n.
		/// </summary>
		private int Contains(List<uint[]> list, uint n)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i][0] == n) return i;
			}
			return -1;
		}


		/// <summary>
		/// Returns pairs of detail number and count. Each block adds Nx times Ny under the detail
		/// number of its first placement. For example, blocks 3 by 2 and 4 by 1 of detail 5 give
		/// the single pair [5, 10].
		/// </summary>
		public List<uint[]> GetDetailList()
		{
			List<uint[]> det_list = new List<uint[]>();
			IEnumerator<DetailBlock> blok_e = (IEnumerator<DetailBlock>)_blocks.GetEnumerator();
			blok_e.MoveNext();
			// The loop ends on a null Current: List enumerators give the default (null) once past
			// the end, so an empty list returns an empty result at once. A null block inside the
			// list would also end the loop.
			while (blok_e.Current != null)
			{
				IEnumerator<DetailBlock.DetailPlacement> det_e = blok_e.Current.Details.GetEnumerator();
				det_e.MoveNext();
				// A block whose first placement is null adds nothing.
				if (det_e.Current != null)
				{
					int i = Contains(det_list, det_e.Current.Detail.DetailNumber);
					if (i >= 0)
					{
						det_list[i][1] += (blok_e.Current.Nx * blok_e.Current.Ny);
					}
					else
					{
						uint[] n = new uint[2];
						n[0] = det_e.Current.Detail.DetailNumber;
						n[1] = blok_e.Current.Nx * blok_e.Current.Ny;

						det_list.Add(n);
					}
				}
				blok_e.MoveNext();
			}
			return det_list;
		}
		#region IOwner Members

		public CyteRel.PDM.IPersistent Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		#endregion

		/// <summary>
		/// Sum of each block's own detail count.
		/// </summary>
		public uint DetailsCount
		{
			get
			{
				uint count = 0;
				for (int i = 0; i < _blocks.Count; i++)
				{
					count += _blocks[i].DetailsCount;
				}
				return count;
			}
		}

		/// <summary>
		/// Starts from a zero area in the default square unit and adds each block's area.
		/// </summary>
		public MeasuredValue DetailsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _blocks.Count; i++)
				{
					area += _blocks[i].Area;
				}
				return area;
			}
		}

		/// <summary>
		/// Counts only scraps marked Usable.
		/// </summary>
		public uint ScrapsCount
		{
			get
			{
				uint count = 0;
				for (int i = 0; i < _scraps.Count; i++)
				{
					if (_scraps[i].Usable)
					{
						count++;
					}
				}
				return count;
			}
		}

		/// <summary>
		/// Net area of usable scraps: each one's dimension minus its defect area and laser hole
		/// area.
		/// </summary>
		public MeasuredValue ScrapsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _scraps.Count; i++)
				{
					if (_scraps[i].Usable)
					{
						area += _scraps[i].Dimension.Value;
						area -= _scraps[i].DefectsArea;
						area -= _scraps[i].LaserHolesArea;

					}
				}
				return area;
			}
		}

		/// <summary>
		/// Same net area as ScrapsArea, computed as one expression per scrap.
		/// </summary>
		public MeasuredValue RealScrapsArea
		{
			get
			{
				MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
				for (int i = 0; i < _scraps.Count; i++)
				{
					if (_scraps[i].Usable)
					{
						area += _scraps[i].Dimension.Value - _scraps[i].DefectsArea - _scraps[i].LaserHolesArea;
					}
				}
				return area;
			}
		}

        /// <summary>
        /// Like RealScrapsArea, but starts from each scrap's effective dimension.
        /// </summary>
        public MeasuredValue EffectiveScrapsArea
        {
            get
            {
                MeasuredValue area = MeasureSystem.Square.CreateDefault(0);
                for (int i = 0; i < _scraps.Count; i++)
                {
                    if (_scraps[i].Usable)
                    {
                        area += _scraps[i].EffectiveDimension.Value - _scraps[i].DefectsArea - _scraps[i].LaserHolesArea;
                    }
                }
                return area;
            }
        }

		public uint CutsCount
		{
			get
			{
				return (uint)_cuts.Count;
			}
		}

		public MeasuredValue CutsLength
		{
			get
			{
				MeasuredValue length = MeasureSystem.Length.CreateDefault(0);
				for (int i = 0; i < _cuts.Count; i++)
				{
					length += _cuts[i].Length;
				}
				return length;
			}
		}

		/// <summary>
		/// Empties the detail list of every cut; the cuts themselves stay.
		/// </summary>
		public void ClearCutlineDetails()
		{
			for (int i = 0; i < CutsCount; i++)
			{
				_cuts[i]._details.Clear();
			}
		}

		/// <summary>
		/// Share of the billet covered by details. For example, 2.0 m² of details on a 2.8 m²
		/// billet gives about 0.714.
		/// </summary>
		public double DetailsUsage
		{
			get
			{
				return (double)(DetailsArea / BilletArea);
			}
		}

		/// <summary>
		/// Counts usable scrap net area as used as well. 2.0 m² of details plus 0.4 m² of scrap on
		/// 2.8 m² gives about 0.857.
		/// </summary>
		public double TotalUsage
		{
			get
			{
				return (double)((DetailsArea + RealScrapsArea) / BilletArea);
			}
		}

		/// <summary>
		/// Same ratio taken against the billet's effective area.
		/// </summary>
		public double DetailsEffectiveUsage
		{
			get
			{
				return (double)(DetailsArea / BilletEffectiveArea);
			}
		}

		public double TotalEffectiveUsage
		{
			get
			{
				return (double)((DetailsArea + EffectiveScrapsArea) / BilletEffectiveArea);
			}
		}

		/// <summary>
		/// Share left as neither detail nor usable scrap, all in default units. A billet of 5.0
		/// with 3.5 of details and 1.0 of scrap gives 0.1.
		/// </summary>
		public double MaterialWaste
		{
			get
			{
				return (BilletArea.BringToDefault - DetailsArea.BringToDefault - ScrapsArea.BringToDefault) /
					BilletArea.BringToDefault;
			}
		}

		/// <summary>
		/// Reads through the billet pointer, so the billet must resolve.
		/// </summary>
		public MeasuredValue BilletArea
		{
			get
			{
				return Billet.Dimension.Value;
			}
		}

		public MeasuredValue BilletEffectiveArea
		{
			get
			{
				return Billet.EffectiveDimension.Value;
			}
		}

		/// <summary>
		/// Index mapping: 0 top, 1 bottom, 2 left, 3 right. Any other index throws
		/// ArgumentException.
		/// </summary>
		public MeasuredValue GetWane(int i)
		{
			switch (i)
			{
				case 0:
					return Billet.Wane.Top;
				case 1:
					return Billet.Wane.Bottom;
				case 2:
					return Billet.Wane.Left;
				case 3:
					return Billet.Wane.Right;
				default:
					throw new ArgumentException(string.Format("Invalid wane index {0}", i));
			}
		}

		// блок нужно вставить с учетом позиции по x в листе
		public void InSertBlock(DetailBlock block)
		{
			// Block rectangles are built in millimeters with length along X and width along Y.
			ClipRect rect_new = new ClipRect(block.X.ToMillimeter, block.Y.ToMillimeter,
				block._length.ToMillimeter, block._width.ToMillimeter);

			// The new block goes before the first existing block whose rectangle passes inrect
			// against it. When none does, it is appended.
			for (int i = 0; i < _blocks.Count; i++)
			{
				DetailBlock b = _blocks[i];
				ClipRect rect_old = new ClipRect(b.X.ToMillimeter, b.Y.ToMillimeter, b._length.ToMillimeter, b._width.ToMillimeter);
				if (rect_new.inrect(rect_old))
				{
					_blocks.Insert(i, block);

					return;
				}
			}
			_blocks.Add(block);
		}
		#region Changers
		/// <summary>
		/// This and BlockList return the live list, not a copy, so changes through them change the
		/// ticket. The same holds for the scrap and cut accessors below.
		/// </summary>
		public IEnumerable<DetailBlock> Blocks
		{
			get
			{
				return _blocks;
			}
		}

		public List<DetailBlock> BlockList
		{
			get
			{
				return _blocks;
			}
		}

		public IEnumerable<Scrap> Scraps
		{
			get
			{
				return _scraps;
			}
		}

		public List<Scrap> ScrapList
		{
			get
			{
				return _scraps;
			}
		}

		public IEnumerable<CuttingLine> CuttingLines
		{
			get
			{
				return _cuts;
			}
		}

		public List<CuttingLine> CuttingList
		{
			get
			{
				return _cuts;
			}
		}

		/// <summary>
		/// Skips a cut with exactly the same start and end points as one already held. The same
		/// segment drawn in the opposite direction counts as new.
		/// </summary>
		public void CuttingListAdd(CuttingLine cut)
		{
			for (int i = 0; i < _cuts.Count; i++)
			{
				CuttingLine c = _cuts[i];
				if (cut.StartX == c.StartX && cut.StartY == c.StartY && cut.EndX == c.EndX && cut.EndY == c.EndY)
				{
					return;
				}
			}
			_cuts.Add(cut);
		}

		protected void AddBlock(DetailBlock block)
		{
			_blocks.Add(block);
		}

		/// <summary>
		/// The setter replaces the pointer, so the new billet is used by every area and wane
		/// member.
		/// </summary>
		public ISheetBillet Billet
		{
			get
			{
				return _billet.Object;
			}
			set
			{
				_billet = new GuidPtr<ISheetBillet>(value);
			}
		}

		public uint MapNumber
		{
			get
			{
				return _mapNumber;
			}
			set
			{
				_mapNumber = value;
			}
		}

		public uint ProgramNumber
		{
			get
			{
				return _programNumber;
			}
			set
			{
				_programNumber = value;
			}
		}

		/// <summary>
		/// Offset by one from the stored number. Setting Group to 0 stores 1. With a stored 0, the
		/// unsigned subtraction wraps to uint.MaxValue in the default unchecked context.
		/// </summary>
		public uint Group
		{
			get
			{
				return _ticketNumber - 1;
			}
			set
			{
				_ticketNumber = value + 1;
			}
		}

		public uint Amount
		{
			get
			{
				return _amount;
			}
			set
			{
				_amount = value;
			}
		}

		public ISawing Operation
		{
			get
			{
				return _operation.Object;
			}
		}

		public PatternDisplayStyle PatternStyle
		{
			get
			{
				return _patternStyle;
			}
			set
			{
				_patternStyle = value;
			}
		}

		#endregion
		#region Routines
		/// <summary>
		/// Rounds to one decimal in millimeters, so 12.34 becomes 12.3.
		/// </summary>
		private static MeasuredValue UILengthValue(double value)
		{
			return new MeasuredValue(Math.Round(value, 1), MeasureSystem.Millimeter);
		}

		private GuidPtr<ISheetBillet> FindInBase()
		{
			return null;
		}
		#endregion

		#region IReferenceOwner Members

		/// <summary>
		/// An empty billet ID falls back to the operation's billet, so the operation pointer must
		/// already resolve. Otherwise the resolver fills the pointer. Blocks resolve their own
		/// references afterwards.
		/// </summary>
		public void ResolveReferences(IReferenceResolver resolver)
		{
			if (_billet.ID == Guid.Empty)
			{
				_billet = new GuidPtr<ISheetBillet>(_operation.Object.Billet);
			}
			else
			{
				resolver.ResolveReference(_billet);
			}
			for (int i = 0; i < _blocks.Count; i++)
			{
				_blocks[i].ResolveReferences(resolver);
			}
		}

		#endregion

		#region IXmlSerializable Members

		/// <summary>
		/// Billet sizes and wanes are read from the billet object and written in default units, so
		/// the billet must be resolved before writing.
		/// </summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			writer.WriteElementString(XML.Number, _ticketNumber.ToString());
			writer.WriteElementString(XML.MapNumber, _mapNumber.ToString());

			writer.WriteElementString(XML.Operation, _operation.ID.ToString());
			Guid nonid = Substitution.GetGuid(_billet.ID);
			writer.WriteElementString(XML.Billet, _billet.ID.ToString());
			writer.WriteElementString(XML.TicketLength, _billet.Object.Dimension.Length.BringToDefault.ToString());
			writer.WriteElementString(XML.TicketWidth, _billet.Object.Dimension.Width.BringToDefault.ToString());
			writer.WriteElementString(XML.WaneLeft, _billet.Object.Wane.Left.BringToDefault.ToString());
			writer.WriteElementString(XML.WaneRight, _billet.Object.Wane.Right.BringToDefault.ToString());
			writer.WriteElementString(XML.WaneTop, _billet.Object.Wane.Top.BringToDefault.ToString());
			writer.WriteElementString(XML.WaneBottom, _billet.Object.Wane.Bottom.BringToDefault.ToString());

			writer.WriteStartElement(XML.Blocks);
			for (int i = 0; i < _blocks.Count; i++)
			{
				_blocks[i].WriteXml(writer);
			}
			writer.WriteEndElement();

			// The totals include the wane cuts and wane cut length on top of the cut list.
			uint countCuts = CutsCount + WaneCuts;
			writer.WriteElementString(XML.TotalCuts, countCuts.ToString());
			writer.WriteElementString(XML.CutsLength, (CutsLength + WaneCutLength).ToString());

            writer.WriteElementString(XML.Turns, AllTurns.ToString());
            writer.WriteElementString(XML.MaxTurns, MaxTurns.ToString());	

			writer.WriteStartElement(XML.Cuts);
			for (int i = 0; i < _cuts.Count; i++)
			{
				_cuts[i].WriteXml(writer);
			}
			writer.WriteEndElement();

			// The scraps element is written only when there is at least one scrap; blocks and cuts
			// are always written.
			if (_scraps.Count > 0)
			{
				writer.WriteStartElement(XML.Scraps);
				for (int i = 0; i < _scraps.Count; i++)
				{
					_scraps[i].WriteXml(writer);
				}
				writer.WriteEndElement();
			}
		}


		/// <summary>
		/// Reads child nodes until the reader comes back to the starting depth. Blocks, cuts and
		/// scraps read from the XML are appended to the existing lists.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// считывание полей класса
			int depth = reader.Depth;
			while (reader.Read() && reader.Depth > depth)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == XML.Number)
					{
                        // The integer content is cast to uint, so the file must hold a
                        // non-negative number.
                        _ticketNumber = (uint)reader.ReadElementContentAsInt();
					}
					else if (reader.Name == XML.MapNumber)
					{
						_mapNumber = (uint)reader.ReadElementContentAsInt();
					}
					else if (reader.Name == XML.Billet)
					{
						_billet = new GuidPtr<ISheetBillet>(new Guid(reader.ReadElementContentAsString()));
					}
					else if (reader.Name == XML.Operation)
					{
						// The operation is not read from the file. The ID in the file must equal
						// the pointer set at construction, or reading stops with ErrorException.
						if (new Guid(reader.ReadElementContentAsString()) != _operation.ID)
						{
							throw new ErrorException("Cutting ticket operation id is incorrect.");
						}
					}
					else if (reader.Name == XML.TicketWidth)
					{
						// Sizes are taken as meters, matching WriteXml, which writes them with
						// BringToDefault.
						_readDimension.Width = new MeasuredValue(
						   Parser.ParseDouble(reader.ReadElementContentAsString()),
						   MeasureSystem.Meter);
					}
					else if (reader.Name == XML.TicketLength)
					{
						string s = reader.ReadElementContentAsString();
						_readDimension.Length = new MeasuredValue(
						   Parser.ParseDouble(s),
						   MeasureSystem.Meter);
					}

					else if (reader.Name == XML.Blocks)
					{
						int depth1 = reader.Depth;
						// Each element below the container becomes a new object that reads its own
						// content.
						while (reader.Read() && reader.Depth > depth1)
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								DetailBlock db = new DetailBlock(this);
								db.ReadXml(reader);
								_blocks.Add(db);
							}
						}
					}
					else if (reader.Name == XML.Cuts)
					{
						int depth1 = reader.Depth;
						while (reader.Read() && reader.Depth > depth1)
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								CuttingLine line = new CuttingLine(this);
								line.ReadXml(reader);
								_cuts.Add(line);
							}
						}
					}
					else if (reader.Name == XML.Scraps)
					{
						int depth1 = reader.Depth;
						while (reader.Read() && reader.Depth > depth1)
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								Scrap scrap = new Scrap(this);
								scrap.ReadXml(reader);
								_scraps.Add(scrap);
							}
						}
					}
				}
			}
		}

		XmlSchema IXmlSerializable.GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		/// <summary>
		/// Returns the same object as Parent.
		/// </summary>
		public override IPersistent Holder
		{
			get { return _parent; }
		}

		public override void OnDocumentRemoved()
		{
			// Needs the operation to resolve, since it passes this ticket to the operation's
			// detail schedule.
			Operation.DetailSchedule.ExcludeProcessed(this);
		}

		public void DocumentAdd(CuttingDetail detail)
		{
			// Adds the detail to the processed set of the operation's detail schedule.
			Operation.DetailSchedule.AddToProcessed(detail);
		}

		public override Guid DocumentClass
		{
			get
			{
                // Reads the Guid attribute of the type, so every ticket returns the same value.
                return typeof(CuttingTicket).GUID;
			}
		}

        /// <summary>
        /// The side that counts as direct wane depends on the style: top for Holzma and Altendorf,
        /// bottom for Standard and RightDown. Any other style gives 0.
        /// </summary>
        public uint WaneDirectCuts
        {
            get
            {
                double pDirectWane = 0;
                switch (PatternStyle)
                {
                    case PatternDisplayStyle.HolzmaStyle:
                    case PatternDisplayStyle.AltendorfStyle:
                        pDirectWane = Billet.Wane.Top.BringToDefault;
                        break;
                    case PatternDisplayStyle.StandardStyle:
                        pDirectWane = Billet.Wane.Bottom.BringToDefault;
                        break;
                    case PatternDisplayStyle.RightDownStyle:
                        pDirectWane = Billet.Wane.Bottom.BringToDefault;
                        break;
                }
                // With positive wane, one cut is needed. Two cuts are needed when the operation's
                // billet is longer than the machine's maximum cut length, for example a 4200
                // length against a 3200 maximum.
                if (pDirectWane > 0)
                {
                    if (Operation.Machine != null)
                    {
                        if (Operation.Billet.Dimension.Length > Operation.Machine.MaxCutLength)
                        {
                            return 2;
                        }
                    }
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// The cross wane side is right for Altendorf and RightDown and left for Holzma and
        /// Standard. Positive wane there needs one cut, and any other style gives 0.
        /// </summary>
        public uint WaneCrossCuts
        {
            get
            {

                double pDirectWane = 0;
                switch (PatternStyle)
                {
                    case PatternDisplayStyle.AltendorfStyle:
                        pDirectWane = Billet.Wane.Right.BringToDefault;
                        break;
                    case PatternDisplayStyle.HolzmaStyle:
                        pDirectWane = Billet.Wane.Left.BringToDefault;
                        break;
                    case PatternDisplayStyle.StandardStyle:
                        pDirectWane = Billet.Wane.Left.BringToDefault;
                        break;
                    case PatternDisplayStyle.RightDownStyle:
                        pDirectWane = Billet.Wane.Right.BringToDefault;
                        break;
                }
                if (pDirectWane > 0)
                {
                    return 1;
                }
                return 0;
            }
        }

		/// <summary>
		/// Gives no wane cuts without a machine or on a laser machine. CutWane 0 adds direct and
		/// cross cuts, 2 doubles that sum, 3 counts from the cut layout, and any other value gives
		/// 0.
		/// </summary>
		public uint WaneCuts
		{
			get
			{
				if (Operation.Machine == null) return 0;
				if (Operation.Machine.LaserCut) return 0;

				if (Settings.Default.CutWane == 0)
				{
					return WaneDirectCuts + WaneCrossCuts;
				}
                if (Settings.Default.CutWane == 2)
                {
                    return (WaneDirectCuts + WaneCrossCuts)*2;
                }
                if (Settings.Default.CutWane == 3)
                {
                    uint n = 0;

                    // Mode 3 with an empty cut list gives 0.
                    if (_cuts.Count > 0)
                    {
                        // Example: first cut horizontal, bottom wane 15, left wane 10, three
                        // level-0 cuts and a scrap at x zero give 1 + (3 + 1) - 1 = 4.
                        if (_cuts[0].IsHorizontal)
                        {
                            if (this.Billet.Wane.Bottom.BringToDefault > 0)
                            {
                                n++;
                            }

                            if (this.Billet.Wane.Left.BringToDefault > 0)
                            {
                                uint n0 = CalcCutsLevel0();
                                n += (n0 + 1);
                                if (GetLeftScrap()) n--;
                            }
                        }
                        else
                        {
                            if (this.Billet.Wane.Left.BringToDefault > 0)
                            {
                                n++;
                            }

                            if (this.Billet.Wane.Bottom.BringToDefault > 0)
                            {
                                uint n0 = CalcCutsLevel0();
                                n += (n0 + 1);
                                if (GetBottomScrap()) n--;
                            }
                        }
                    }
                    return n;
                }

				return 0;
			}
		}

        /// <summary>
        /// True when any scrap starts at x zero, taken as a scrap on the left edge.
        /// </summary>
        private bool GetLeftScrap()
        {
            for (int i = 0; i < _scraps.Count; i++)
            {
                if (this._scraps[i]._x == MeasuredValue.zero)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when any scrap starts at y zero, taken as a scrap on the bottom edge.
        /// </summary>
        private bool GetBottomScrap()
        {
            for (int i = 0; i < _scraps.Count; i++)
            {
                if (this._scraps[i]._y == MeasuredValue.zero)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts the cuts with level 0.
        /// </summary>
        private uint CalcCutsLevel0()
        {
            uint result = 0;
            for (int i = 0; i < _cuts.Count; i++)
            {
                if (_cuts[i].Level == 0)
                {
                    result++;
                }
            }
            return result;
        }

		/// <summary>
		/// The part not cut starts as GetScrapLengthWane, which is zero except in mode 3. In modes
		/// 0 and 2 with a first vertical cut, it becomes the left wane for Holzma and Standard,
		/// else the right wane. Example: length 2800, Standard, left wane 10, bottom wane 15 gives
		/// 2790.
		/// </summary>
		public MeasuredValue WaneDirectCutLength
		{
			get
			{
				MeasuredValue directCut = GetScrapLengthWane();
				if (Settings.Default.CutWane == 0 || Settings.Default.CutWane == 2)
				{
                    if (CutsCount > 0 && _cuts[0].IsVertical)
                    {
                        if (PatternStyle == PatternDisplayStyle.HolzmaStyle || PatternStyle == PatternDisplayStyle.StandardStyle)
                            directCut = Billet.Wane.Left;
                        else
                            directCut = Billet.Wane.Right;
                    }
				}
				MeasuredValue directWane;
				// Standard and RightDown take the bottom edge as the direct wane side; the other
				// styles take the top.
				if (PatternStyle == PatternDisplayStyle.RightDownStyle || PatternStyle == PatternDisplayStyle.StandardStyle)
				{
					directWane = Billet.Wane.Bottom;
				}
				else
				{
					directWane = Billet.Wane.Top;
				}

				MeasuredValue length = MeasureSystem.Length.CreateDefault(0);
				if (directWane.BringToDefault > 0)
				{
					length += Billet.Dimension.Length - directCut;
				}

				return length;
			}
		}

		/// <summary>
		/// Mirrors WaneDirectCutLength along the billet width. With a first horizontal cut in modes
		/// 0 and 2, bottom wane (Standard and RightDown) or top wane is left out. The cut runs only
		/// when the left wane (Holzma and Standard) or right wane is positive.
		/// </summary>
		public MeasuredValue WaneCrossCutLength
		{
			get
			{
				MeasuredValue crossCut = GetScrapLengthWane();
				if (Settings.Default.CutWane == 0 || Settings.Default.CutWane == 2)
				{
                    if (CutsCount > 0 && _cuts[0].IsHorizontal)
                    {
                        if (PatternStyle == PatternDisplayStyle.RightDownStyle || PatternStyle == PatternDisplayStyle.StandardStyle)
                            crossCut = Billet.Wane.Bottom;
                        else
                            crossCut = Billet.Wane.Top;
                    }
				}

				MeasuredValue crossWane;
				if (PatternStyle == PatternDisplayStyle.HolzmaStyle || PatternStyle == PatternDisplayStyle.StandardStyle)
				{
					crossWane = Billet.Wane.Left;
				}
				else
				{
					crossWane = Billet.Wane.Right;
				}

				MeasuredValue length = MeasureSystem.Length.CreateDefault(0);
                if (crossWane.BringToDefault > 0)
				{
					length += Billet.Dimension.Width - crossCut;
				}

				return length;
			}
		}

		/// <summary>
		/// Mode 0 adds both wane lengths, and mode 2 counts each twice. Mode 3 gives one full
		/// billet length when the first cut is horizontal, else one full width, for example 2070
		/// for a 2800 by 2070 billet. Other modes give zero.
		/// </summary>
		public MeasuredValue WaneCutLength
		{
			get
			{
				if (Operation.Machine == null) return MeasuredValue.zero;
				if (Operation.Machine.LaserCut) return MeasuredValue.zero;

				if (Settings.Default.CutWane == 0)
				{
					return WaneDirectCutLength + WaneCrossCutLength;
				}
                if (Settings.Default.CutWane == 2)
                {
                    return (WaneDirectCutLength + WaneDirectCutLength + WaneCrossCutLength + WaneCrossCutLength);
                }
                if (Settings.Default.CutWane == 3)
				{
					if (_cuts.Count > 0)
					{
						MeasuredValue rslt = MeasureSystem.Length.CreateDefault(0);
						if (_cuts[0].IsHorizontal)
						{
							rslt += this.Billet.Dimension.Length;
						}
						else
						{
							rslt += this.Billet.Dimension.Width;
						}

						return rslt;
					}

					return MeasureSystem.Length.CreateDefault(0);
				}

				return MeasureSystem.Length.CreateDefault(0);
			}
		}

		/// <summary>
		/// Mode 3 only. A first horizontal cut copies the billet's left wane to scraps at x zero.
		/// Otherwise the billet's bottom wane is stored in the Left wane of scraps at y zero.
		/// Nothing changes when that billet wane is zero or there are no cuts.
		/// </summary>
		public void SetScrapWane()
		{
			if (Settings.Default.CutWane == 3)
			{
				if (CutsCount > 0)
				{
					bool iscut0horizont = _cuts[0].IsHorizontal;

					bool bwane = iscut0horizont ?
						Billet.Wane.Left != MeasuredValue.zero : Billet.Wane.Bottom != MeasuredValue.zero;

					if (bwane)
					{
						for (int i = 0; i < _scraps.Count; i++)
						{
							if (iscut0horizont)
							{
								if (_scraps[i]._x == MeasuredValue.zero)
								{
									// The wane is read, changed and assigned back, so the change
									// goes through the scrap's Wane setter.
									SheetWane wane = _scraps[i].Wane;
									wane.Left = Billet.Wane.Left;
									_scraps[i].Wane = wane;
								}
							}
							else
							{
								if (_scraps[i]._y == MeasuredValue.zero)
								{
									SheetWane wane = _scraps[i].Wane;
									wane.Left = Billet.Wane.Bottom;
									_scraps[i].Wane = wane;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sums the edge scraps along the wane in mode 3, else returns zero. A first horizontal cut
		/// with left wane adds the Width of scraps at x zero. Otherwise, with bottom wane, it adds
		/// the Length of scraps at y zero. Example: two left scraps 300 and 450 wide give 750.
		/// </summary>
		public MeasuredValue GetScrapLengthWane()
		{
			MeasuredValue length = MeasuredValue.zero;
			if (_cuts.Count == 0) return length;

			bool iscut0horizont = _cuts[0].IsHorizontal;
			bool bwane = Billet.Wane.Bottom != MeasuredValue.zero;

			if (Settings.Default.CutWane == 3 && CutsCount > 0)
			{
				if (iscut0horizont)
				{
					bwane = Billet.Wane.Left != MeasuredValue.zero;
				}
				if (bwane)
				{
					for (int i = 0; i < _scraps.Count; i++)
					{
						if (iscut0horizont)
						{
							if (_scraps[i]._x == MeasuredValue.zero)
							{
								length += _scraps[i].Width;
							}
						}
						else
						{
							if (_scraps[i]._y == MeasuredValue.zero)
							{
								length += _scraps[i].Length;
							}
						}
					}
				}
			}
			return length;
		}

		public bool IsReserved
		{
			get
			{
				return _isReserved;
			}
			set
			{
				_isReserved = value;
			}
		}

		/// <summary>
		/// Вставить ранее удаленные линии.
		/// </summary>
		public void ReturnCuts(List<CuttingLine> delcuts)
		{
			// Appends the cuts only when the ticket still has blocks. The passed list is left as
			// it is.
			if (_blocks.Count > 0)
			{
				for (int i = 0; i < delcuts.Count; i++)
				{
					_cuts.Add(delcuts[i]);
				}
			}
		}

		/// <summary>
		/// Returns the first index whose level is not above the cut's level, so inserting there
		/// keeps the list in falling level order. Example: levels [3, 2, 0] and a cut of level 2
		/// give index 1, making [3, 2, 2, 0].
		/// </summary>
		private int GetN(List<CuttingLine> cuts, CuttingLine cut)
		{
			for (int i = 0; i < cuts.Count; i++)
			{
				if (cut._cutLevel >= cuts[i]._cutLevel)
				{
					return i;
				}
			}
			return cuts.Count;
		}

		/// <summary>
		/// возвращает truе если выполнен фильтр
		/// </summary>
		public bool FilterCuts(List<CuttingLine> delcuts)
		{
			// With no blocks, every cut moves to delcuts and the result is true even when there
			// were no cuts.
			if (_blocks.Count == 0)
			{
				// Walks backwards so removing a cut does not shift cuts not yet visited.
				for (int i = _cuts.Count - 1; i >= 0; i--)
				{
					int n = GetN(delcuts, _cuts[i]);
					delcuts.Insert(n, _cuts[i]);
					_cuts.Remove(_cuts[i]);
				}
				return true;
			}
			else
			{
				bool result = false;
				for (int i = _cuts.Count - 1; i >= 0; i--)
				{
					bool touches = false;
					CuttingLine cut = _cuts[i];
					// A cut stays once it touches at least one block; cuts touching none move to
					// delcuts in level order.
					for (int j = 0; j < _blocks.Count; j++)
					{
						touches = cut.Touch(_blocks[j]);

						if (touches) break;
					}
					if (!touches)
					{
						int n = GetN(delcuts, _cuts[i]);
						delcuts.Insert(n, _cuts[i]);
						_cuts.Remove(cut);
						result = true;
					}
				}
				return result;
			}
		}

		public void UnitScraps(List<CuttingLine> delcuts)
		{
			// With no blocks and no cuts, all removed cuts are dropped and the scraps become one
			// scrap at the origin covering the billet's effective size. Its wane is synchronized
			// and its defects filtered.
			if (_blocks.Count == 0 && _cuts.Count == 0)
			{
				delcuts.Clear();
				Scrap sp = new Scrap(this, MeasuredValue.zero, MeasuredValue.zero,
					Billet.EffectiveDimension.Length, Billet.EffectiveDimension.Width);
                sp.WaneSynchronization();
                sp.FilterDefects(_defectList);
				_scraps.Clear();
				_scraps.Add(sp);
			}
			// Repeats passes over the removed cuts. Each cut that touches a scrap is tried in
			// turn: merging two scraps across it, taking a strip up to a parallel cut, attaching
			// the cut's strip, or dropping it as lying in wane. A pass with no success ends the
			// loop, and unresolved cuts stay in delcuts.
			while (delcuts.Count > 0)
			{
				bool sucsesswhile = true;

				for (int i = 0; i < delcuts.Count; i++)
				{
					CuttingLine c = delcuts[i];

					for (int j = 0; j < _scraps.Count; j++)
					{
						Scrap sp = _scraps[j];

						if (c.Touch(sp))
						{
							if (UnitScrap(c, sp))
							{
								delcuts.Remove(c);
								sucsesswhile = false;
								// The break leaves the scrap loop after a change, since the scrap
								// list or the cut list has just changed. The shifted cut at the
								// same index waits for the next pass.
								break;
							}
							// A parallel touching cut is looked for among the kept cuts first, and
							// among the removed ones only when none is found there. If one is
							// found but TakeCutRect fails, the removed list is not tried.
							double d_scrap_cut = FindSecondCut(c, _cuts);

							if (d_scrap_cut != 0)
							{
								if (sp.TakeCutRect(c, Billet, d_scrap_cut))
								{
									delcuts.Remove(c);
									sucsesswhile = false;
									break;
								}
							}
							else
							{
								d_scrap_cut = FindSecondCut(c, delcuts);

								if (d_scrap_cut != 0)
								{
	                                if (sp.TakeCutRect(c, Billet, d_scrap_cut))
									{
										delcuts.Remove(c);
										sucsesswhile = false;
										break;
									}
								}
							}

							if (sp.AttachCutRect(c, this))
							{
                                sp.WaneSynchronization();
                                sp.FilterDefects(_defectList);
								delcuts.Remove(c);
								sucsesswhile = false;
								break;
							}
							if (CutInWane(c))
							{
								delcuts.Remove(c);
								sucsesswhile = false;
								break;
							}
						}
					}
					if (delcuts.Count == 0)
					{
						return;
					}
				}
				if (delcuts.Count == 0 || sucsesswhile)
				{
					break;
				}
			}
		}

		/// <summary>
		/// True for a horizontal cut starting at or beyond the effective width, or for any cut
		/// starting at or beyond the effective length.
		/// </summary>
		private bool CutInWane(CuttingLine cut)
		{
			if (cut.IsHorizontal)
			{
				if (cut.StartY >= Billet.EffectiveDimension.Width)
					return true;
			}

			if (cut.StartX >= Billet.EffectiveDimension.Length)
				return true;
			return false;
		}

		/// <summary>
		/// Returns the distance in millimeters to the first other parallel cut that touches delcut,
		/// or 0 when none does. Example: vertical cuts at x 600 and 1200 give 600. A cut on the
		/// same line also gives 0, and callers treat 0 as no cut found.
		/// </summary>
		public double FindSecondCut(CuttingLine delcut, List<CuttingLine> cuts)
		{
			for (int i = 0; i < cuts.Count; i++)
			{
				if (delcut != cuts[i] && delcut.IsVertical == cuts[i].IsVertical)
				{
					if (delcut.Touch(cuts[i]))
					{
						double retD = 0;
						if (delcut.IsVertical)
						{
							retD = Math.Abs((delcut.StartX - cuts[i].StartX).ToMillimeter);
						}
						else
						{
							retD = Math.Abs((delcut.StartY - cuts[i].StartY).ToMillimeter);
						}
						return retD;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Looks for another scrap touched by the cut that s can absorb. On success the absorbed
		/// scrap leaves the list, and s gets its wane synchronized and defects filtered.
		/// </summary>
		public bool UnitScrap(CuttingLine delcut, Scrap s)
		{
			for (int i = 0; i < _scraps.Count; i++)
			{
				Scrap newsp = _scraps[i];
				if (s != newsp && delcut.Touch(newsp))
				{
					if (s.AttachScrap(newsp, delcut))
					{
                        s.WaneSynchronization();
						_scraps.Remove(newsp);
                        s.FilterDefects(_defectList);
						return true;
					}
				}
			}
			return false;
		}

		public void ReCuts()
		{
            // Runs only for laser machines, so the operation and its machine must resolve.
            if (!Operation.Machine.LaserCut)
                return;
			_cuts.Clear();

			if (_blocks.Count == 0) return;
			// The first scrap serves as the sheet, so at least one scrap must exist when there are
			// blocks. Its laser holes are rebuilt from nothing.
			Scrap s = _scraps[0];
			s._laserHoleList.Clear();
			for (int i = 0; i < _blocks.Count; i++)
			{
				CutBlockLaser(_blocks[i], s);
			}
		}

		public void CutBlockLaser(DetailBlock block, Scrap scrap)
		{
			// A single detail filling the whole scrap needs no laser cut when the scrap has no top
			// or right wane.
			if ((block.Width == scrap.Width && block.Length == scrap.Length) && block.Nx == 1 && block.Ny == 1)
				if (scrap.Wane.Top == MeasuredValue.zero && scrap.Wane.Right == MeasuredValue.zero)
					return;

			cut_laser(block, scrap);
		}

		#region Лазерная резка
		/// <summary>
		/// Walks the block grid row by row. Row i sits at Y plus i times (detail width plus width
		/// kerf), and column j at X plus j times (detail length plus length kerf). Example: X 0,
		/// length 500, kerf 4 puts columns at 0 and 504 and right cuts at 500 and 1004.
		/// </summary>
		private void cut_laser(DetailBlock block, Scrap scrap)
		{
			int i = 0;
			int j;

			MeasuredValue current_y = block.Y;
            MeasuredValue current_x;
			MeasuredValue w_cut = block.WidthCut;
			MeasuredValue h_cut = block.HeightCut;
			MeasuredValue w = new MeasuredValue(block.dDetailW, MeasureSystem.Millimeter);
			MeasuredValue h = new MeasuredValue(block.dDetailL, MeasureSystem.Millimeter);


			while (i < block.Ny)
			{
				j = 0;
				current_x = block.X;

				// A block on the left edge of a scrap without left wane needs no left cut.
				if (current_x == MeasuredValue.zero && scrap.Wane.Left == MeasuredValue.zero)
				{
				}
				else
				{
					// режем слева
					MeasuredValue h_length = current_y + w + w_cut;
					// Vertical cuts run up to the row top plus kerf, clipped to the scrap width.
					if (h_length > scrap.Width) h_length = scrap.Width;

					CuttingLine line_left = new CuttingLine(this, current_x - h_cut, current_y, current_x - h_cut, h_length, h_cut, 0);
					
					CuttingListAdd(line_left);
				}

				while (j < block.Nx)
				{
					// режем справа если нужно
					if (current_x + h == scrap.Length && scrap.Wane.Right == MeasuredValue.zero)
					{
					}
					else
					{
						MeasuredValue h_length = current_y + w + w_cut;
						if (h_length > scrap.Width) h_length = scrap.Width;
						
						CuttingLine line_right = new CuttingLine(this, current_x + h, current_y, current_x + h, h_length, h_cut, 0);

						CuttingListAdd(line_right);
					}

					// режем сверху если нужно
					if (current_y + w + w_cut == scrap.Width && scrap.Wane.Top == MeasuredValue.zero)
					{
					}
					else
					{
						MeasuredValue h_length = current_x + h + h_cut;
						// Horizontal cuts run to the column end plus kerf, clipped to the scrap
						// length.
						if (h_length > scrap.Length) h_length = scrap.Length;
						
						CuttingLine line_top = new CuttingLine(this, current_x, current_y + w + w_cut, h_length, current_y + w + w_cut, h_cut, 0);
						
						CuttingListAdd(line_top);
					}

					// режем снизу если нужно
					// только 0
					if (i == 0)
					{
						if (current_y == MeasuredValue.zero && scrap.Wane.Bottom == MeasuredValue.zero)
						{
						}
						else
						{
							MeasuredValue h_length = current_x + h + h_cut;
							if (h_length > scrap.Length) h_length = scrap.Length;
							
							CuttingLine line_buttom = new CuttingLine(this, current_x, current_y, h_length, current_y, h_cut, 0);
							
							CuttingListAdd(line_buttom);
						}
					}

					j++;
					current_x += h + h_cut;
				}
				i++;
				current_y += w + w_cut;
			}

			// A side counts as new unless it lies on the scrap edge with no wane there. Only new
			// sides widen the hole by the kerf.
			bool leftisnew = true;
			bool rightisnew = true;
			bool topisnew = true;
			bool bottomisnew = true;

			if (block._x == MeasuredValue.zero)
			{
				if (scrap.Wane.Left == MeasuredValue.zero)
				{
					leftisnew = false;
				}
			}
			if (block._y == MeasuredValue.zero)
			{
				if (scrap.Wane.Bottom == MeasuredValue.zero)
				{
					bottomisnew = false;
				}
			}
			if (block._x + block._length == scrap.X + scrap.EffectiveDimension.Length)
			{
				if (scrap.Wane.Right == MeasuredValue.zero)
				{
					rightisnew = false;
				}
			}
			if (block._y + block._width == scrap.Y + scrap.EffectiveDimension.Width)
			{
				if (scrap.Wane.Top == MeasuredValue.zero)
				{
					topisnew = false;
				}
			}

			double l_x = block._x.ToMillimeter;
			double l_y = block._y.ToMillimeter;
			double l_length = block._length.ToMillimeter;
			double l_width = block._width.ToMillimeter;

			// Example: block x 100, length 1000, kerf 4 with both sides new gives a hole from 96
			// with length 1008.
			if (leftisnew == true)
			{
				l_x -= h_cut.ToMillimeter;
				l_length += h_cut.ToMillimeter;
			}
			if (rightisnew == true)
			{
				l_length += h_cut.ToMillimeter;
			}
			if (bottomisnew == true)
			{
				l_y -= w_cut.ToMillimeter;
				l_width += w_cut.ToMillimeter;
			}
			if (topisnew == true)
			{
				l_width += w_cut.ToMillimeter;
			}

			ClipRect rect = new ClipRect(l_x, l_y, l_length, l_width);

			scrap._laserHoleList.Add(rect);
		}
		#endregion
        
		/// <summary>
		/// Element names shared by WriteXml and ReadXml. Wane, total and turns elements are only
		/// written.
		/// </summary>
		private static class XML
		{
			public const string Number = "number";
			public const string MapNumber = "map_number";
			public const string Amount = "amount";
			public const string Operation = "operation";
			public const string Billet = "billet";

			public const string TicketLength = "billet_length";
			public const string TicketWidth = "billet_width";

			public const string WaneLeft = "wane-left";
			public const string WaneRight = "wane-right";
			public const string WaneTop = "wane-top";
			public const string WaneBottom = "wane-bottom";

			public const string Blocks = "blocks";
			public const string Cuts = "cuts";
			public const string Scraps = "scraps";

			public const string TotalCuts = "cuts-total";
			public const string CutsLength = "cuts-length";

            public const string Turns = "turns";
            public const string MaxTurns = "maxturns";
		}

		#region Фильтрация деталек в блоке
		/// <summary>
		/// Plain millimeter point used only by the containment check below.
		/// </summary>
		private class Point
		{
			public double X;
			public double Y;

			public Point(double x, double y)
			{
				X = x; Y = y;
			}
		}

		private class Rectangle
		{
			public Point bottomLeft;
			public Point topRight;

			public Rectangle(Point bl, Point tr)
			{
				this.bottomLeft = bl;
				this.topRight = tr;
			}
		}

		/// <summary>
		/// True when rect2 lies within rect1, edges included.
		/// </summary>
		static bool isRectangleInside(Rectangle rect1, Rectangle rect2)
		{
			return (rect2.bottomLeft.X >= rect1.bottomLeft.X &&
					rect2.bottomLeft.Y >= rect1.bottomLeft.Y &&
					rect2.topRight.X <= rect1.topRight.X &&
					rect2.topRight.Y <= rect1.topRight.Y);
		}

		/// <summary>
		/// The first block is the outer rectangle and the second the inner one, both in
		/// millimeters.
		/// </summary>
		private bool BlockInBlock(DetailBlock block, DetailBlock block1)
		{
			Rectangle rect1 = new Rectangle(new Point(block.X.ToMillimeter, block.Y.ToMillimeter),
				new Point(block.X.ToMillimeter + block.Length.ToMillimeter, block.Y.ToMillimeter + block.Width.ToMillimeter));
			
			Rectangle rect2 = new Rectangle(new Point(block1.X.ToMillimeter, block1.Y.ToMillimeter),
				new Point(block1.X.ToMillimeter + block1.Length.ToMillimeter, block1.Y.ToMillimeter + block1.Width.ToMillimeter));
			
			if (isRectangleInside(rect1, rect2))
				return true;

			return false;
		}

		/// <summary>
		/// Returns every held block lying within the given block's rectangle. The block itself is
		/// included when it is in the list, since containment counts equal edges.
		/// </summary>
		public List<DetailBlock> GetDetailsInBlock(DetailBlock block)
		{
			List<DetailBlock> result = new List<DetailBlock>();

			for (int i = 0; i < this._blocks.Count; i++)
			{
				DetailBlock tmpBlock = this._blocks[i];

				if (BlockInBlock(block, tmpBlock))
				{
					result.Add(tmpBlock);
				}
			}
			return result;
		}
		#endregion
	}
}
