using System;
using System.Collections.Generic;

using CyteRel.Geometry;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// Guillotine layout of an operation's scheduled details, largest first, the way the saw cuts
	/// them: cuts of level 0 run right across the sheet's effective area and split it into strips,
	/// cuts of level 1 run across one strip and split it into pieces, and so on, each level at right
	/// angles to the one before. Every map is written as a ticket group of the operation: the first
	/// ticket with its blocks (one detail each), cuts and scraps, the further sheets of the same
	/// layout as copies of it, as TicketViewControl.Package makes them.
	/// </summary>
	class CuttingOptimizerImpl : CuttingOptimizer
	{
		/// <summary>
		/// Sizes are compared in millimetres within this tolerance.
		/// </summary>
		const double Eps = 0.0005;

		/// <summary>
		/// Cut levels allowed for a laser, whose maps carry no cut levels.
		/// </summary>
		const int LaserDepth = 16;

		/// <summary>
		/// One detail set still to be placed: its cutting size (allowances included) in millimetres
		/// and the count left.
		/// </summary>
		sealed class Item
		{
			public DetailSet<ISawing, CuttingDetail> Set;
			public double Length, Width;
			public bool CanRotate;
			public bool Cuttable;
			public int Left;
		}

		/// <summary>
		/// A rectangle of a layout: a detail, a scrap (no parts), or split into parts by parallel
		/// cuts; horizontal cuts stack the parts along the width, each part spanning the length.
		/// A part that does not reach the far side is followed by a cut and the rest is a scrap.
		/// </summary>
		sealed class Piece
		{
			public double Length, Width;
			public bool Horizontal;
			public List<Piece> Parts = new List<Piece>();
			public Item Detail;
			public bool Rotated;
		}

		readonly TicketViewControl _ctrl;
		ISawing _operation;
		List<Item> _items;
		List<ClipRect> _defects;
		double _kerfV, _kerfH;
		int _depth;
		bool _stripes;

		public CuttingOptimizerImpl(TicketViewControl ctrl)
		{
			_ctrl = ctrl;
		}

		/// <summary>
		/// Scraps of the operation's scrap sets are used first (UseScrapFirst) or alone
		/// (UseScrapOnly), each up to its free count; whole sheets are used up to the operation's
		/// BilletsCount less the sheets already cut (0 or UnlimitedCount: no limit).
		/// </summary>
		public override Result Optimize(int scrapMode)
		{
			_stop = false;
			CurrentState = NotifyCode.Running;
			try
			{
				_operation = _ctrl.Manager.Operation;
				ISawMachine machine = _operation.Machine;
				SawingSettings settings = _operation.Settings;
				SawingProcess regime = _operation.Regime;
				// As in DetailBlock: the direct-cut blade separates details along the length (vertical
				// cuts), the crosscut blade along the width (horizontal cuts).
				_kerfV = (regime != null ? regime.DirectCut.BladeThickness : machine.CutBladeWidth).ToMillimeter;
				_kerfH = (regime != null ? regime.CrossCut.BladeThickness : machine.CrosscutBladeWidth).ToMillimeter;
				// The technological method cuts in three stages and ignores the depth and stripe
				// options, as the optimisation selector shows; the turn limit caps every saw method.
				bool manufacturable = settings.CuttingMethod == SawingSettings.Optimization.Manufacturable;
				_depth = machine.LaserCut ? LaserDepth : manufacturable ? 3 : Math.Max(1, settings.FixDepth);
				if (!machine.LaserCut && Settings.Default.CheckTurns)
					_depth = Math.Min(_depth, (int)Math.Max(1u, Settings.Default.MaxTurns));
				_stripes = settings.StripeMode && !manufacturable && !machine.LaserCut;
				_items = ScheduledItems(machine);

				ScrapUsage mode = (ScrapUsage)scrapMode;
				if (mode != ScrapUsage.NotUseScrap && _operation.ListScrapSet != null)
				{
					foreach (IScrapUndo set in _operation.ListScrapSet)
					{
						if (set.Scrap != null && machine.IsSuitable(set.Scrap))
							LayOut(set.Scrap, set.FreeScraps);
					}
				}
				if (mode != ScrapUsage.UseScrapOnly)
				{
					uint count = _operation.BilletsCount;
					int sheets = int.MaxValue;
					if (count != 0 && count < TicketViewControl.UnlimitedCount)
						sheets = (int)count - (int)_operation.InfoDocument.TotalBilletSheets;
					LayOut(_operation.Billet, sheets);
				}
			}
			catch
			{
				// The worker then carries the error, and its result must not be read.
				CurrentState = NotifyCode.Stopped;
				throw;
			}
			// Stop may come from the UI thread at any moment: the state it set is kept.
			CurrentState = NotifyCode.LayoutSucceeded;
			if (_stop)
			{
				CurrentState = NotifyCode.Stopped;
				return Result.Stopped;
			}
			return _items.Exists(item => item.Left > 0) ? Result.Unplaced : Result.Succeeded;
		}

		/// <summary>
		/// The included detail sets with details left, largest first. A detail smaller than the
		/// machine's minimum detail size stays unplaced.
		/// </summary>
		List<Item> ScheduledItems(ISawMachine machine)
		{
			double minLength = machine.MinDetailLength.ToMillimeter;
			double minWidth = machine.MinDetailWidth.ToMillimeter;
			List<Item> items = new List<Item>();
			IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = _operation.DetailSchedule.Details;
			while (sets.MoveNext())
			{
				DetailSet<ISawing, CuttingDetail> set = sets.Current;
				if (set.State == SetState.Excluded || set.UnprocessedCount == 0)
					continue;
				Item item = new Item();
				item.Set = set;
				item.Length = set.Template.Length.ToMillimeter;
				item.Width = set.Template.Width.ToMillimeter;
				item.CanRotate = set.Template.CanRotate;
				item.Left = (int)set.UnprocessedCount;
				item.Cuttable = Math.Min(item.Length, item.Width) > 0 &&
					Math.Max(item.Length, item.Width) >= Math.Max(minLength, minWidth) - Eps &&
					Math.Min(item.Length, item.Width) >= Math.Min(minLength, minWidth) - Eps;
				items.Add(item);
			}
			items.Sort(delegate(Item a, Item b) { return (b.Length * b.Width).CompareTo(a.Length * a.Width); });
			return items;
		}

		/// <summary>
		/// Lays out up to sheets sheets of the billet, one map at a time: the best of the layouts
		/// the settings allow is cut as often as the counts left permit, then the next map is laid
		/// out for what remains. Ends when nothing more fits on a fresh sheet.
		/// </summary>
		void LayOut(ISheetBillet billet, int sheets)
		{
			if (billet == null)
				return;
			ISawMachine machine = _operation.Machine;
			SawingSettings settings = _operation.Settings;
			double length = billet.EffectiveDimension.Length.ToMillimeter;
			double width = billet.EffectiveDimension.Width.ToMillimeter;

			_defects = new List<ClipRect>();
			ISheetScrap scrap = billet as ISheetScrap;
			if (scrap != null && scrap.DefectList != null)
			{
				foreach (IDefect defect in scrap.DefectList)
					_defects.Add(defect.Rect);
			}

			// The machine may force the direction of the first cuts; long cuts run along the
			// longer side; otherwise both directions are tried. Strips are made as thick as the
			// details allow or, for long cuts, as thin.
			SawingSettings.Direction direction = machine.GetFirstCut(billet);
			if (direction == SawingSettings.Direction.Any)
				direction = settings.FirstCut;
			List<bool> horizontals = new List<bool>();
			if (direction == SawingSettings.Direction.Horizontal)
				horizontals.Add(true);
			else if (direction == SawingSettings.Direction.Vertical)
				horizontals.Add(false);
			else if (settings.CuttingMethod == SawingSettings.Optimization.LongCuts)
				horizontals.Add(length >= width);
			else
			{
				horizontals.Add(true);
				horizontals.Add(false);
			}
			List<bool> thickStrips = new List<bool>();
			if (settings.CuttingMethod != SawingSettings.Optimization.LongCuts)
				thickStrips.Add(true);
			if (settings.CuttingMethod != SawingSettings.Optimization.Manufacturable)
				thickStrips.Add(false);

			// The sheets of one map are cut together as a package: no more than the cut depth
			// holds on a machine that cuts packages, nor than the package size asked for.
			int package = int.MaxValue;
			if (machine.UseInPackage && billet.MaterialThickness > 0)
				package = Math.Max(1, (int)(machine.MaxCutDepth.BringToDefault / billet.MaterialThickness));
			if (Settings.Default.OnlyPack && Settings.Default.SheetInPackage > 0)
				package = Math.Min(package, (int)Settings.Default.SheetInPackage);

			while (sheets > 0 && !_stop && _items.Exists(item => item.Left > 0 && item.Cuttable))
			{
				Piece best = null;
				int[] bestUsed = null;
				foreach (bool horizontal in horizontals)
				{
					foreach (bool thick in thickStrips)
					{
						int[] left = new int[_items.Count];
						for (int i = 0; i < _items.Count; i++)
							left[i] = _items[i].Left;
						Piece sheet = new Piece();
						sheet.Length = length;
						sheet.Width = width;
						sheet.Horizontal = horizontal;
						Fill(sheet, 0, 0, 0, thick);
						int[] used = new int[_items.Count];
						for (int i = 0; i < _items.Count; i++)
						{
							used[i] = left[i] - _items[i].Left;
							_items[i].Left = left[i];
						}
						if (Better(sheet, best, settings.CuttingMethod))
						{
							best = sheet;
							bestUsed = used;
						}
					}
				}
				// A layout cut short by Stop is not written.
				if (_stop || best == null || Placed(best) == 0)
					break;

				// The map is repeated while every detail on it has that many left.
				int repeat = Math.Min(sheets, package);
				for (int i = 0; i < _items.Count; i++)
				{
					if (bestUsed[i] > 0)
						repeat = Math.Min(repeat, _items[i].Left / bestUsed[i]);
				}
				for (int i = 0; i < _items.Count; i++)
					_items[i].Left -= bestUsed[i] * repeat;

				best = Normalize(best);
				if (_defects.Count == 0)
					SortBands(best, settings.BandsMode);
				Write(billet, best, repeat);
				sheets -= repeat;
			}
		}

		/// <summary>
		/// Stacks parts across the piece, each as thick as the detail it is made for and spanning
		/// the piece; a part wider than its detail is filled the same way at the next level, with
		/// cuts at right angles. A part may not leave less than a kerf before the next cut. At the
		/// deepest level, and in stripe mode inside a strip, a part is exactly one detail.
		/// </summary>
		void Fill(Piece piece, double x, double y, int level, bool thickStrips)
		{
			bool horizontal = piece.Horizontal;
			double along = horizontal ? piece.Length : piece.Width;
			double across = horizontal ? piece.Width : piece.Length;
			double kerf = horizontal ? _kerfH : _kerfV;
			bool exact = level + 1 >= _depth || (_stripes && level >= 1);
			List<Item> skipped = new List<Item>();
			double used = 0;
			while (!_stop)
			{
				double offset = piece.Parts.Count > 0 ? used + kerf : 0;
				double partAlong, thickness;
				bool rotated;
				Item item = Choose(horizontal, along, across - offset, kerf, level == 0 ? (bool?)thickStrips : null, exact, skipped,
					out partAlong, out thickness, out rotated);
				if (item == null)
					break;
				Piece part = new Piece();
				part.Length = horizontal ? along : thickness;
				part.Width = horizontal ? thickness : along;
				part.Horizontal = !horizontal;
				double partX = horizontal ? x : x + offset;
				double partY = horizontal ? y + offset : y;
				if (Math.Abs(partAlong - along) < Eps)
				{
					// A detail may not lie on a defect of the scrap: the part up to the defect's far
					// side is left as scrap, and the next part follows it.
					double clear = DefectEnd(horizontal, partX, partY, part.Length, part.Width) - (horizontal ? partY : partX);
					if (clear > 0)
					{
						double rest = across - offset - clear;
						if (rest < -Eps || (rest > Eps && rest < kerf - Eps))
						{
							skipped.Add(item);
							continue;
						}
						part.Length = horizontal ? along : clear;
						part.Width = horizontal ? clear : along;
						piece.Parts.Add(part);
						used = offset + clear;
						continue;
					}
					part.Detail = item;
					part.Rotated = rotated;
					item.Left--;
				}
				else
				{
					Fill(part, partX, partY, level + 1, thickStrips);
					if (Placed(part) == 0)
					{
						skipped.Add(item);
						continue;
					}
				}
				piece.Parts.Add(part);
				used = offset + thickness;
			}
		}

		/// <summary>
		/// The first detail, largest first, that fits a part of the given length (along) within
		/// the room left (free). Where both turns fit: on the sheet the thicker or thinner strip
		/// as asked, inside a strip the turn that fills the strip best. A detail that may not turn
		/// keeps its length along the sheet's length.
		/// </summary>
		Item Choose(bool horizontal, double along, double free, double kerf, bool? thickStrips, bool exact, List<Item> skipped,
			out double partAlong, out double thickness, out bool rotated)
		{
			partAlong = thickness = 0;
			rotated = false;
			foreach (Item item in _items)
			{
				if (item.Left <= 0 || !item.Cuttable || skipped.Contains(item))
					continue;
				bool found = false;
				for (int turn = 0; turn < 2; turn++)
				{
					bool turned = turn == 1;
					if (turned && (!item.CanRotate || Math.Abs(item.Length - item.Width) < Eps))
						continue;
					double sizeX = turned ? item.Width : item.Length;
					double sizeY = turned ? item.Length : item.Width;
					double sizeAlong = horizontal ? sizeX : sizeY;
					double sizeAcross = horizontal ? sizeY : sizeX;
					if (sizeAlong > along + Eps || (exact && sizeAlong < along - Eps) || sizeAcross > free + Eps)
						continue;
					// The rest must be nothing or hold the kerf of the cut after this part.
					if (free - sizeAcross > Eps && free - sizeAcross < kerf - Eps)
						continue;
					bool better = !found ||
						(thickStrips == null ? sizeAlong > partAlong + Eps : thickStrips.Value ? sizeAcross > thickness + Eps : sizeAcross < thickness - Eps);
					if (better)
					{
						found = true;
						partAlong = sizeAlong;
						thickness = sizeAcross;
						rotated = turned;
					}
				}
				if (found)
					return item;
			}
			return null;
		}

		/// <summary>
		/// The far side, across the parts, of the defects the rectangle crosses; 0 if none does.
		/// </summary>
		double DefectEnd(bool horizontal, double x, double y, double length, double width)
		{
			ClipRect rect = new ClipRect(x, y, length, width);
			double end = 0;
			foreach (ClipRect defect in _defects)
			{
				if (rect.crossrect(defect))
					end = Math.Max(end, horizontal ? defect.Y + defect.H : defect.X + defect.W);
			}
			return end;
		}

		/// <summary>
		/// More detail area wins; at equal area the optimal-for-scraps method keeps the larger
		/// scrap, the others the fewer cuts.
		/// </summary>
		bool Better(Piece layout, Piece best, SawingSettings.Optimization method)
		{
			if (best == null)
				return true;
			double area = 0, bestArea = 0, scrap = 0, bestScrap = 0;
			int cuts = 0, bestCuts = 0;
			Measure(layout, ref area, ref cuts, ref scrap);
			Measure(best, ref bestArea, ref bestCuts, ref bestScrap);
			if (Math.Abs(area - bestArea) > Eps)
				return area > bestArea;
			if (method == SawingSettings.Optimization.Optimal)
				return scrap > bestScrap + Eps;
			return cuts < bestCuts;
		}

		void Measure(Piece piece, ref double area, ref int cuts, ref double scrap)
		{
			if (piece.Detail != null)
			{
				area += piece.Length * piece.Width;
				return;
			}
			if (piece.Parts.Count == 0)
			{
				scrap = Math.Max(scrap, piece.Length * piece.Width);
				return;
			}
			double kerf = piece.Horizontal ? _kerfH : _kerfV;
			double along = piece.Horizontal ? piece.Length : piece.Width;
			double rest = (piece.Horizontal ? piece.Width : piece.Length) + kerf;
			foreach (Piece part in piece.Parts)
			{
				Measure(part, ref area, ref cuts, ref scrap);
				rest -= Thickness(piece, part) + kerf;
			}
			cuts += piece.Parts.Count - 1;
			if (rest > Eps)
			{
				cuts++;
				scrap = Math.Max(scrap, (rest - kerf) * along);
			}
		}

		int Placed(Piece piece)
		{
			int count = piece.Detail != null ? 1 : 0;
			foreach (Piece part in piece.Parts)
				count += Placed(part);
			return count;
		}

		static double Thickness(Piece piece, Piece part)
		{
			return piece.Horizontal ? part.Width : part.Length;
		}

		/// <summary>
		/// A piece whose only part fills it needs no cut: the part takes its place, so that each
		/// level of the map has cuts, as the stripe tree of the ticket reads them.
		/// </summary>
		Piece Normalize(Piece piece)
		{
			for (int i = 0; i < piece.Parts.Count; i++)
				piece.Parts[i] = Normalize(piece.Parts[i]);
			if (piece.Parts.Count == 1 &&
				Math.Abs(Thickness(piece, piece.Parts[0]) - (piece.Horizontal ? piece.Width : piece.Length)) < Eps)
				return piece.Parts[0];
			return piece;
		}

		/// <summary>
		/// Orders the strips of the first cuts by thickness: rising, falling, or the thinnest in
		/// the middle.
		/// </summary>
		static void SortBands(Piece sheet, SawingSettings.SortBands mode)
		{
			List<Piece> parts = sheet.Parts;
			if (mode == SawingSettings.SortBands.NotSort || parts.Count < 2)
				return;
			parts.Sort(delegate(Piece a, Piece b) { return Thickness(sheet, b).CompareTo(Thickness(sheet, a)); });
			if (mode == SawingSettings.SortBands.FromMinToMax)
				parts.Reverse();
			else if (mode == SawingSettings.SortBands.MinToCenter)
			{
				List<Piece> front = new List<Piece>();
				List<Piece> back = new List<Piece>();
				for (int i = 0; i < parts.Count; i++)
					(i % 2 == 0 ? front : back).Add(parts[i]);
				back.Reverse();
				parts.Clear();
				parts.AddRange(front);
				parts.AddRange(back);
			}
		}

		/// <summary>
		/// Writes the map as a new ticket group: the first ticket, whose details become processed,
		/// and repeat - 1 copies of it. A laser map is one scrap with the blocks cut out as holes.
		/// </summary>
		void Write(ISheetBillet billet, Piece sheet, int repeat)
		{
			uint group = _operation.BeginTicketGroup();
			CuttingTicket ticket = new CuttingTicket(_operation, group, billet);
			if (_operation.Machine.LaserCut)
			{
				AddBlocks(ticket, sheet, 0, 0);
				ticket.ScrapList.Add(new Scrap(ticket, MeasuredValue.zero, MeasuredValue.zero,
					billet.EffectiveDimension.Length, billet.EffectiveDimension.Width));
				ticket.ReCuts();
			}
			else
			{
				AddPiece(ticket, sheet, 0, 0, 0);
			}
			_operation.AddTicket(ticket, group);
			_operation.AddTicketDetail(ticket);
			for (int i = 1; i < repeat; i++)
			{
				CuttingTicket copy = new CuttingTicket(_operation, group, billet);
				copy.AttachDetails(ticket, _operation.DetailSchedule, true);
				_operation.AddTicket(copy, group);
			}
		}

		/// <summary>
		/// Adds the cuts of the piece first and then its parts, in the order the stripe tree lists
		/// them (TaskEditingControl.RecalcTurns). A horizontal cut lies at the upper edge of its
		/// kerf, a vertical one at the left edge, as CuttingLine.GetCutRect reads them.
		/// </summary>
		void AddPiece(CuttingTicket ticket, Piece piece, double x, double y, uint level)
		{
			if (piece.Detail != null)
			{
				AddBlock(ticket, piece, x, y);
				return;
			}
			if (piece.Parts.Count == 0)
			{
				ticket.ScrapList.Add(new Scrap(ticket, Mm(x), Mm(y), Mm(piece.Length), Mm(piece.Width)));
				return;
			}
			bool horizontal = piece.Horizontal;
			double kerf = horizontal ? _kerfH : _kerfV;
			double end = horizontal ? piece.Width : piece.Length;
			double pos = 0;
			foreach (Piece part in piece.Parts)
			{
				pos += Thickness(piece, part);
				if (end - pos > Eps)
				{
					if (horizontal)
						ticket.CuttingListAdd(new CuttingLine(ticket, Mm(x), Mm(y + pos + kerf), Mm(x + piece.Length), Mm(y + pos + kerf), Mm(kerf), level));
					else
						ticket.CuttingListAdd(new CuttingLine(ticket, Mm(x + pos), Mm(y), Mm(x + pos), Mm(y + piece.Width), Mm(kerf), level));
				}
				pos += kerf;
			}
			pos = 0;
			foreach (Piece part in piece.Parts)
			{
				AddPiece(ticket, part, horizontal ? x : x + pos, horizontal ? y + pos : y, level + 1);
				pos += Thickness(piece, part) + kerf;
			}
			if (end - pos > Eps)
			{
				if (horizontal)
					ticket.ScrapList.Add(new Scrap(ticket, Mm(x), Mm(y + pos), Mm(piece.Length), Mm(end - pos)));
				else
					ticket.ScrapList.Add(new Scrap(ticket, Mm(x + pos), Mm(y), Mm(end - pos), Mm(piece.Width)));
			}
		}

		void AddBlocks(CuttingTicket ticket, Piece piece, double x, double y)
		{
			if (piece.Detail != null)
				AddBlock(ticket, piece, x, y);
			double pos = 0;
			foreach (Piece part in piece.Parts)
			{
				AddBlocks(ticket, part, piece.Horizontal ? x : x + pos, piece.Horizontal ? y + pos : y);
				pos += Thickness(piece, part) + (piece.Horizontal ? _kerfH : _kerfV);
			}
		}

		/// <summary>
		/// A one-detail block, made as MapDrawingPanel makes it from a new instance of the set's
		/// template placed at the piece.
		/// </summary>
		void AddBlock(CuttingTicket ticket, Piece piece, double x, double y)
		{
			CuttingDetail detail = new CuttingDetail(piece.Detail.Set.Template, Guid.NewGuid());
			detail.OffsetX = Mm(x);
			detail.OffsetY = Mm(y);
			DetailBlock block = new DetailBlock(ticket, detail, piece.Rotated ? 1 : 0, 1, 1);
			if (_operation.Machine.LaserCut)
				ticket.InSertBlock(block);
			else
				ticket.BlockList.Add(block);
		}

		static MeasuredValue Mm(double value)
		{
			return new MeasuredValue(value, MeasureSystem.Millimeter);
		}
	}
}
