/*
 * Lays out and draws one cutting map: a sheet billet with its placed details, scraps, defects,
 * wane and cut lines. When printing it also adds title text, a barcode and tables of details,
 * scraps and edge materials. The constructor writes map number, amount, pattern style and cut
 * levels into the shared ticket. CreateTextFields builds the text fields; RecalcLayout measures
 * them, builds and sizes the tables and sets the MapView scale, and Draw runs RecalcLayout again
 * before painting layers back to front. The hit-test and selection methods map mouse points
 * through the same pattern-style geometry, and the events hand selection data to and from the
 * hosting control.
 */
namespace CyteRel.bCUT.Controls {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using CyteRel.Works.Core;
	using CyteRel.Works.Assets;
	using CyteRel.Works.Core.Measures;
	using CyteRel.Works.Manufacturing;

	using Str = CyteRel.bCUT.Properties.Strings;
	using Settings = CyteRel.bCUT.Properties.Settings;
	using CyteRel.WinApp.Tables;
	using System.Text;
	using CyteRel.Works.Manufacturing.Manufacturing.Model;
	using CyteRel.Works.Workflow;
	using drarebex.ui;
    using System.Drawing.Drawing2D;
    using CyteRel.Geometry;
    using CyteRel.bCUT.Properties;
    using CyteRel.Barcodes;
    using System.Linq;
    using System.Collections;

	/// <summary>
	/// As a PageBlock, this reports Size from the rectangle last passed to RecalcLayout. When
	/// printing, RecalcLayout can also return a second block holding the details-table rows that
	/// did not fit on the page.
	/// </summary>
	public class DisplayDocument:PageBlock {
		/// <summary>
		/// Raised with a detail number by SelectDetail and by RemoveSelectDetailFromBlock.
		/// SelectDetail does nothing when there is no subscriber; RemoveSelectDetailFromBlock skips
		/// the call and still removes the detail.
		/// </summary>
		public event OnDetailSelected DetailSelected;
		/// <summary>
		/// OnUpdate forwards every notify code it receives to this event.
		/// </summary>
		public event OnDetailsNotify DetailsNotify;
		/// <summary>
		/// Queried by GetSelectGridDetail, which returns false when there is no handler or the
		/// handler reports no selection.
		/// </summary>
		public event OnGetSelectedDetail GetSelectedDetail;
		/// <summary>
		/// Queried by GetSelectGridDetailQuantity, which returns 0 without a handler.
		/// </summary>
		public event OnGetSelectedDetailQuantity GetSelectedDetailQuantity;
		/// <summary>
		/// Read by DrawBlock on screen only, when MarkSelectedDetailsOnMap is set, to draw the
		/// matching detail's labels in red.
		/// </summary>
		public event OnGetSelectedDetailNumber GetSelectedDetailNumber;

		/// <summary>
		/// Holds the scale and the billet and ticket rectangles that AdjustScaling computes in
		/// RecalcLayout. Every screen position, hit test and back-mapping goes through it, so those
		/// results are valid only after a layout pass.
		/// </summary>
		protected MapView _view;

		/// <summary>
		/// The ticket is shared with the caller, not copied. The constructor writes map number,
		/// amount, pattern style and cut levels into it, and RemoveSelectDetailFromBlock edits its
		/// block and scrap lists in place.
		/// </summary>
		private readonly CuttingTicket _ticket;
		private readonly uint _group;
		/// <summary>
		/// Number of sheets cut with this map. When it is above 1, the summaries and the details
		/// table add an "all" figure equal to the per-sheet value times this amount.
		/// </summary>
		private readonly uint _amount;
		private uint _mapNumber;
		private readonly IManufacturingTask _task;
		private readonly ISawing _operation;
		/// <summary>
		/// Copied from the UnderlineUpDown setting at construction. When true, edge underlines go
		/// above and below the size text; otherwise they are stacked beneath it, and DrawBlock
		/// reserves extra room (deltUp) for them.
		/// </summary>
		private bool up_under;
		public bool _insertMode;
		/// <summary>
		/// Set by RecalcLayout. Size returns it, and Draw passes it back into RecalcLayout.
		/// </summary>
		private Rectangle _drawRect;
		/// <summary>
		/// Overflow rows of the details table, built by RecalcLayout. It is only assigned when a
		/// split happens, so a later call that does not split returns the table stored earlier.
		/// </summary>
		private Table _childDocument;
		private StringRect _titleMap;
		private StringRect _titleNum;
		private StringRect _titleSheet;
		private StringRect _titleSheetNum;
		private StringRect _material;
		private StringRect _materialSize;
		private StringRect _billetLengthTitle;
		private StringRect _billetWidthTitle;
		private StringRect _code;
		public StringRect _ticketDetailsAmount;
		public StringRect _ticketScrapAmount;
		public StringRect _ticketInfo;
		private StringRect _regimeString;
		private StringRect _scrapsAmount;
		/// <summary>
		/// Four wane labels indexed by drawing slot. RecalcLayout puts slot 2 above the top-left
		/// corner, slot 3 above the top-right, and slots 0 and 1 vertically on the left edge near
		/// its top and bottom. CreateMapFields maps the ticket's wane sides into these slots by
		/// pattern style.
		/// </summary>
		private StringRect [] _waneTitle;
		/// <summary>
		/// The three tables are built once, by CreateDetailsTable, CreateScrapsTable and
		/// CreateEdgesTable on the first printing or Excel layout. Each Create method returns early
		/// when its table already exists, so rows moved into _childDocument are not restored later.
		/// </summary>
		public Table _detailsTable;
		public Table _scrapsTable;
		public Table _edgesTable;
		/// <summary>
		/// Exposes the operation's edge covering schema; DrawBlock passes it to CreateContour when
		/// it builds laser contours.
		/// </summary>
		public IEdgeCoveringSchema Schema {
			get {
				return _operation.EdgeCovering;
			}
		}
		public uint MapNumber {
			get { return _mapNumber; }
		}
		public bool LaserCut {
			get {
				return _operation.Machine.LaserCut;
			}
		}
		/// <summary>
		/// The shared Settings.Default instance. The PrintMapLayout* and drawing flags are read
		/// from it at each layout and draw, so a changed setting shows on the next pass, except
		/// UnderlineUpDown, which is read only once in the constructor.
		/// </summary>
		Settings _settings = Settings.Default;
		class EdgeLine {
			public double thickness;
			public string name;
			public EdgeLine (double t, string str) { thickness = t; name = str; }
		}
		/// <summary>
		/// Besides storing its arguments, the constructor writes map number, amount and, when a
		/// machine is set, the machine's pattern style into the ticket. It then assigns nesting
		/// levels to its cut lines, so a new document always leaves the shared ticket re-tagged.
		/// </summary>
		public DisplayDocument (IManufacturingTask task, ISawing operation, uint group, CuttingTicket ticket, uint amount, uint mapNumber) {
			_group = group;
			_task = task;
			_operation = operation;
			_view = new MapView ();
			_ticket = ticket;
			_amount = amount;
			_mapNumber = mapNumber;
			_ticket.MapNumber = mapNumber;
			_ticket.Amount = amount;
			if (operation.Machine != null) {
				_ticket.PatternStyle = operation.Machine.PatternStyle;
			}
			MarkTicketLines (_ticket);
			up_under = _settings.UnderlineUpDown;
		}
		/// <summary>
		/// Clamps a negative thickness from the operation to 0, so an unknown edge code adds
		/// nothing when CalckXYAllowanse sums thicknesses; for example, -1 becomes 0.
		/// </summary>
		double EdgeThickness (string str) {
			double ret = _operation.edgeThickness (str);
			if (ret < 0) { ret = 0; }
			return ret;
		}
		/// <summary>
		/// Makes a second document on the same ticket object; the constructor marks the cut levels
		/// again. Only the text fields are copied, so tables, view scale and child table are
		/// rebuilt on the copy's first layout, and RecalcLayout recreates the billet size labels
		/// because they stay null. CreateTextFields must have run on the source, since Copy is
		/// called on each field.
		/// </summary>
		public DisplayDocument Copy () {
			DisplayDocument doc = new DisplayDocument (_task, _operation, _group, _ticket, _amount, _ticket.MapNumber);
			doc._titleMap = _titleMap.Copy ();
			doc._titleNum = _titleNum.Copy ();
			doc._titleSheet = _titleSheet.Copy ();
			doc._titleSheetNum = _titleSheetNum.Copy ();
			doc._regimeString = _regimeString.Copy ();
			doc._code = _code.Copy ();
			doc._material = _material.Copy ();
			doc._materialSize = _materialSize.Copy ();
			// The wane labels are copied slot by slot, so the copy keeps the pattern-style slot
			// order chosen by CreateMapFields.
			doc._waneTitle = new StringRect [4];
			for (int i = 0; i < 4; i++) {
				doc._waneTitle [i] = _waneTitle [i].Copy ();
			}
			doc._ticketDetailsAmount = _ticketDetailsAmount.Copy ();
			doc._ticketScrapAmount = _ticketScrapAmount.Copy ();
			doc._ticketInfo = _ticketInfo.Copy ();
			return doc;
		}
		/// <summary>
		/// Walks the stripe tree depth-first, giving every cut in a stripe the stripe's depth. The
		/// root's cuts get 0, its child stripes' cuts get 1, and their children's cuts get 2. Draw
		/// uses these levels to colour cut lines.
		/// </summary>
		private void MarkCutLines (Stripe stripe, uint level) {
			for (int i = 0; i < stripe._cuts.Count; i++) {
				stripe._cuts [i].Level = level;
			}
			// Leaf stripes stop the recursion; the level is only raised for stripes that have
			// children.
			if (stripe._childs.Count == 0) { return; }
			level++;
			for (int i = 0; i < stripe._childs.Count; i++) {
				MarkCutLines (stripe._childs [i], level);
			}
		}
		/// <summary>
		/// Builds a fresh Stripe tree from the ticket and numbers its cut levels from 0. OnUpdate
		/// calls this again after UpdateDetails, so the levels follow the current blocks.
		/// </summary>
		private void MarkTicketLines (CuttingTicket ticket) {
			Stripe stripe = new Stripe (ticket, true);
			MarkCutLines (stripe, 0);
		}
		/// <summary>
		/// Adds to number one for each stripe in the subtree whose own cut list contains cutLine,
		/// and returns the total. A line held by one stripe yields number + 1.
		/// </summary>
		int GetCutLineNumber (Stripe stripe, CuttingLine cutLine, int number) {
			if (stripe._cuts.Contains (cutLine)) { number++; }
			for (int i = 0; i < stripe._childs.Count; i++) {
				number = GetCutLineNumber (stripe._childs [i], cutLine, number);
			}
			return number;
		}
		public CuttingTicket Ticket {
			get {
				return _ticket;
			}
		}
		public uint Amount {
			get {
				return _amount;
			}
		}
		/// <summary>
		/// Builds the title, material, wane and summary text fields. It must run before Copy, and
		/// before printing or Excel output, if real texts are wanted; otherwise RecalcMapTitle
		/// fills "0" placeholders.
		/// </summary>
		public void CreateTextFields (Properties.DisplayPreferences pref, uint ticket, uint fromTickets, PatternDisplayStyle style, bool laserCut) {
			CreateMapFields (pref, ticket, fromTickets, style, laserCut);
		}
		/// <summary>
		/// Rebuilds the program number text, for example task 12 and number 3 giving "0012.0003 - "
		/// followed by the ticket, the MapFromMaps resource and the total. The same "0012.0003"
		/// becomes the Code128 barcode text. _code must already exist, which CreateMapFields
		/// ensures by creating it before its call here. The number is also stored on the ticket as
		/// ProgramNumber.
		/// </summary>
		public void UpdateMapFields (uint number, uint ticket, uint fromTickets) {
			string txt = String.Format ("{0:D4}.{1:D4} - ", _task.Number, number) +
				String.Format ("{0}", ticket) +
				Str.MapFromMaps + String.Format ("{0} ", fromTickets);
			_titleNum = new StringRect (txt);
			_titleNum.Font = _settings.MapLayoutMaterialTextFont;
			MapTitle (ticket, fromTickets);
			_ticket.ProgramNumber = number;
			string runstr = String.Format ("{0:D4}.{1:D4}", _task.Number, number);
            _code._value = (CyteRel.Barcodes.Code128.MakeBarcodeString(runstr));
		}
		/// <summary>
		/// Builds the map title from the TicketMapString resource, the ticket index and the total
		/// map count, in the material text font.
		/// </summary>
		private void MapTitle (uint ticket, uint fromTickets) {
			string mapStr = Str.TicketMapString + String.Format (" {0}", ticket) +
				Str.MapFromMaps + String.Format ("{0} ", fromTickets);
			_titleMap = new StringRect (mapStr);
			_titleMap.Font = _settings.MapLayoutMaterialTextFont;
		}
		/// <summary>
		/// Builds every text field that CreateTextFields exposes. The order matters: _code is
		/// created before UpdateMapFields writes the barcode text into it.
		/// </summary>
		private void CreateMapFields (Properties.DisplayPreferences pref, uint ticket, uint fromTickets, PatternDisplayStyle style, bool laserCut) {
			MapTitle (ticket, fromTickets);
			uint number = _mapNumber;
			_regimeString = bCUT.Reporting.CommonReportDocument.RegimeString (_operation);
			_code = new StringRect ("");
			if (_settings.PrintMapLayoutBarcode) {
				_code.Font = _settings.BarCodeFont;
			}
			UpdateMapFields (number, ticket, fromTickets);
			_titleSheet = new StringRect (Str.MapSheetString);
			_titleSheetNum = new StringRect (_amount.ToString ());
			ISheetBillet billet = _ticket.Billet;
			SquareDimension sqd = billet.Dimension;
			// The billet length and width labels use the "T" format in the default length unit;
			// RecalcLayout positions them beside the billet.
			MeasuredValue len = new MeasuredValue (sqd.Length, Settings.DefaultLengthUnit);
			MeasuredValue wd = new MeasuredValue (sqd.Width, Settings.DefaultLengthUnit);
			_billetLengthTitle = new StringRect (len.ToString ("T"));
			_billetWidthTitle = new StringRect (wd.ToString ("T"));
			string name = billet.Material.Name;
			// With PrintMapLayoutMaterialShortName set, the material name is shortened through
			// ShortName before display.
			if (_settings.PrintMapLayoutMaterialShortName) {
				name = ShortName.ShortNameString (name);
			}
			_material = new StringRect (name);
			_material.Font = pref.MaterialNameFont;
			MeasuredValue l = new MeasuredValue (sqd.Length, Settings.DefaultLengthUnit);
			MeasuredValue w = new MeasuredValue (sqd.Width, Settings.DefaultLengthUnit);
			string msize = String.Format (Str.MaterialSizeFormat, l.ToString ("C"), w.ToString ("C"));
			// For a scrap billet, the size line gets the MaterialIsScrap suffix and, when the
			// scrap has a non-empty comment, that comment in double quotes.
			if (billet is ISheetScrap) {
				msize += Str.MaterialIsScrap;
				string comment = (billet as ISheetScrap).Comment;
				if (comment != null && comment.Length > 0) {
					msize += " \"" + comment + "\"";
				}
			}
			_materialSize = new StringRect (msize);
			// Maps ticket wane side i into a drawing slot according to pattern style. Holzma swaps
			// sides 0 and 1; Altendorf swaps 0 with 1 and 2 with 3; Standard keeps i; any other
			// style swaps 2 and 3. For example, with Altendorf the wane for side 2 is shown in
			// slot 3, the top-right label.
			_waneTitle = new StringRect [4];
			for (int i = 0; i < 4; i++) {
				int query = i;
				if (style == PatternDisplayStyle.Holzma) {
					if (i == 0) { query = 1; } else if (i == 1) { query = 0; }
				} else if (style == PatternDisplayStyle.Altendorf) {
					if (i == 0) { query = 1; } else if (i == 1) { query = 0; } else if (i == 2) { query = 3; } else if (i == 3) { query = 2; }
				} else if (style == PatternDisplayStyle.Standard) {
				} else {
					if (i == 2) { query = 3; } else if (i == 3) { query = 2; }
				}
				// Each wane is read in millimetres and labelled only when its converted value is
				// at least 1. Smaller wanes get an empty label, so all four slots still hold a
				// StringRect for RecalcLayout and DrawWane.
				MeasuredValue wane = new MeasuredValue (_ticket.GetWane (i), MeasureSystem.Millimeter);
				double dval = wane.ConvertFromDefault (wane.BringToDefault);
				if (dval >= 1) {
					_waneTitle [query] = new StringRect (String.Format ("{0:T}", wane));
				} else {
					_waneTitle [query] = new StringRect ("");
				}
			}
			// The info line is tab-separated: execution date, material usage and waste as
			// percentages, then the cut count and length.
			StringBuilder info = new StringBuilder (100);
			info.AppendFormat ("{0}{1}", _task.ExecutingTime.ToShortDateString (), "\t");
			info.AppendFormat ("{0} {1}{2}", Str.MaterialUsageString, _ticket.TotalUsage.ToString ("P"), "\t");
			info.AppendFormat ("{0} {1}{2}", Str.WasteAmountString, _ticket.MaterialWaste.ToString ("P"), "\t");
			// Cut count and length include wane cuts. With 7 cuts, 2 wane cuts and an amount of 3,
			// the line shows 9 cuts per sheet and 27 for all sheets; the constructor set the
			// ticket amount equal to _amount.
			uint count = _ticket.CutsCount + _ticket.WaneCuts;
			MeasuredValue cutLen = _ticket.CutsLength + _ticket.WaneCutLength;
			info.AppendFormat ("{0} {1}", Str.CutsAmountString, MeasureSystem.FormatItemsLength (count, cutLen));
			if (_amount > 1) {
				info.AppendFormat ("\t{0}: {1}", Str.AllQuantity, MeasureSystem.FormatItemsLength (count * _ticket.Amount, cutLen * _amount));
			}
			_ticketInfo = new StringRect (info.ToString ());
			// The details summary shows the count and area per map, plus the totals times _amount
			// when more than one sheet is cut. With PrintMapLayoutDetails off it is an empty
			// label, so layout can still measure it.
			if (_settings.PrintMapLayoutDetails) {
				StringBuilder ds = new StringBuilder ();
				ds.AppendFormat (Str.DetailsPerMapString + MeasureSystem.FormatItemsSquare (_ticket.DetailsCount, _ticket.DetailsArea));
				if (_amount > 1) {
					ds.AppendFormat ("\t{0}: {1}", Str.AllQuantity,
						 MeasureSystem.FormatItemsSquare (_ticket.DetailsCount * _amount, _ticket.DetailsArea * _amount));
				}
				_ticketDetailsAmount = new StringRect (ds.ToString ());
			} else {
				_ticketDetailsAmount = new StringRect ("");
			}
			StringBuilder ss = new StringBuilder ();
			// The scraps summary is printed only when scraps are enabled, printing of scraps is on
			// and the machine is not a laser cutter. The all-sheets total is added only when the
			// map has at least one scrap.
			if (_settings.PrintMapLayoutScraps && !laserCut && _settings.AllowScraps) {
				ss.AppendFormat (Str.ScrapsAmountString + MeasureSystem.FormatItemsSquare (_ticket.ScrapsCount, _ticket.ScrapsArea));
				if (_amount > 1 && _ticket.ScrapsCount > 0) {
					ss.AppendFormat ("\t{0}: {1}", Str.AllQuantity,
						MeasureSystem.FormatItemsSquare (_ticket.ScrapsCount * _amount, _ticket.ScrapsArea * _amount));
				}
				_ticketScrapAmount = new StringRect (ss.ToString ());
			} else {
				_ticketScrapAmount = new StringRect ("");
			}
		}
		/// <summary>
		/// Adds one row per detail kind found by the counter. The cells follow the header that
		/// CreateDetailsTable builds: number, optional size, quantity (plus "all" when _amount &gt;
		/// 1), edges, code, name and comment, each included under the same setting.
		/// </summary>
		private void AddDetailsToTable (Font font, DetailsCounter counter) {
			for (int i = 0; i < counter.AllDetails; i++) {
				uint count = counter.GetDetailCount (i);
				// The count is unsigned, so this skips only details that have no pieces on this
				// map.
				if (count <= 0) {
					continue;
				}
				TableRow r = new TableRow (font);
				CuttingDetail det = counter.GetDetail (i);
				r.AddCell (det.DetailNumber.ToString (), StringRect.TextAlignmentType.Center);
				if (_settings.PrintMapLayoutDetailsSize) {
					r.AddCell (DimentionFormatter.FormatDetailDimension (det));
				}
				if (_settings.PrintMapLayoutDetailsQuantity) {
					r.AddCell (count.ToString (), StringRect.TextAlignmentType.Center);
					if (_amount > 1) {
						uint all = count * _amount;
						r.AddCell (all.ToString (), StringRect.TextAlignmentType.Center);
					}
				}
				if (_settings.PrintMapLayoutDetailsEdge) {
					// With PrintMapLayoutEdgesSign, the raw edge strings fill the two columns that
					// the header spans.
					if (_settings.PrintMapLayoutEdgesSign) {
						r.AddCell (det.EdgeLen, StringRect.TextAlignmentType.Center);
						r.AddCell (det.EdgeHig, StringRect.TextAlignmentType.Center);
					} else {
						// Otherwise each edge position is looked up separately through
						// MaterialEdgeName, and a position the string lacks stays blank; these
						// four cells fill the four-column header span.
						string hig0 = string.Empty;
						if (det.EdgeHig.Length > 0) {
							hig0 = _operation.MaterialEdgeName (det.EdgeHig[0].ToString ());
						}
						string hig1 = string.Empty;
						if (det.EdgeHig.Length > 1) {
							hig1 = _operation.MaterialEdgeName (det.EdgeHig[1].ToString ());
						}
						string len0 = string.Empty;
						if (det.EdgeLen.Length > 0) {
							len0 = _operation.MaterialEdgeName (det.EdgeLen[0].ToString ());
						}
						string len1 = string.Empty;
						if (det.EdgeLen.Length > 1) {
							len1 = _operation.MaterialEdgeName (det.EdgeLen[1].ToString ());
						}
						// Cell order is second and first length edge, then first and second width
						// edge; DrawBlock draws underline pens from the same strings.
						r.AddCell (len1, StringRect.TextAlignmentType.Center);
						r.AddCell (len0, StringRect.TextAlignmentType.Center);
						r.AddCell (hig0, StringRect.TextAlignmentType.Center);
						r.AddCell (hig1, StringRect.TextAlignmentType.Center);
					}
				}
				if (_settings.PrintMapLayoutDetailsCode) {
					r.AddCell (det.Code);
				}
				if (_settings.PrintMapLayoutDetailsName) {
					r.AddCell (det.Name);
				}
				// When underlines are on, the first width-edge character gives the top pen and the
				// second the bottom pen; the length edge gives left and right. Non-empty edge
				// strings are read as two characters. delt copies the table-wide space found by
				// GetMaxDeltEdgeUnderlineThickness.
				if (_detailsTable._underline) {
					r.penUp = string.IsNullOrEmpty (det.EdgeHig) ? null : _operation.GetUnderlinePen (det.EdgeHig.Substring (0, 1),false);
					r.penDown = string.IsNullOrEmpty (det.EdgeHig) ? null : _operation.GetUnderlinePen (det.EdgeHig.Substring (1, 1), false);
					r.penLeft = string.IsNullOrEmpty (det.EdgeLen) ? null :  _operation.GetUnderlinePen(det.EdgeLen.Substring (0, 1), false);
					r.penRight = string.IsNullOrEmpty (det.EdgeLen) ? null : _operation.GetUnderlinePen (det.EdgeLen.Substring (1, 1), false);
					r.delt = _detailsTable._delt;
				}
				_detailsTable.AddRow (r);
				// The comment cell is added last, matching the header's last column.
				if (_settings.PrintMapLayoutDetailsComment) { r.AddCell (det.Comment); }
			}
		}
		/// <summary>
		/// Picks the underline pen for each side of a block's label from its edge codes by
		/// rotation. Rotation 0 maps EdgeL to top and bottom and EdgeH to left and right; rotation
		/// 2 uses the same strings in reverse. Rotation 1 maps EdgeH to top and bottom and EdgeL to
		/// left and right; rotation 3 reverses those. An empty code gives a null pen, and other
		/// rotation values leave the pens unchanged.
		/// </summary>
		private void GetBlockUnderlinePens (DetailBlock block, ref Pen penUp, ref Pen penDown, ref Pen penLeft, ref Pen penRight) {
			if (block.Rotated == 0) {
				penUp = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (0, 1),false);
				penDown = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (1, 1),false);
				penLeft = string.IsNullOrEmpty (block.EdgeH) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring (0, 1), false);
				penRight = string.IsNullOrEmpty (block.EdgeH) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring (1, 1), false);
			} else if (block.Rotated == 2) {
				penUp = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (1, 1), false);
				penDown = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (0, 1), false);
				penLeft = string.IsNullOrEmpty (block.EdgeH) ? null :  _operation.GetUnderlinePen (block.EdgeH.Substring (1, 1), false);
				penRight = string.IsNullOrEmpty (block.EdgeH) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring (0, 1), false);
			} else if (block.Rotated == 1) {
				penUp = string.IsNullOrEmpty (block.EdgeH) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring (0, 1), false);
				penDown = string.IsNullOrEmpty (block.EdgeH) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring (1, 1), false);
				penLeft = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (0, 1), false);
				penRight = string.IsNullOrEmpty (block.EdgeL) ? null :  _operation.GetUnderlinePen (block.EdgeL.Substring (1, 1), false);
			} else if (block.Rotated == 3) {
				penUp = string.IsNullOrEmpty (block.EdgeH) ? null :  _operation.GetUnderlinePen  (block.EdgeH.Substring (1, 1), false);
				penDown = string.IsNullOrEmpty (block.EdgeH) ? null :  _operation.GetUnderlinePen (block.EdgeH.Substring (0, 1), false);
				penLeft = string.IsNullOrEmpty (block.EdgeL) ? null :   _operation.GetUnderlinePen (block.EdgeL.Substring (1, 1), false);
				penRight = string.IsNullOrEmpty (block.EdgeL) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring (0, 1), false);
			}
		}
		/// <summary>
		/// Finds the widest underline stack over all blocks, taking the sum of the left and right
		/// pen widths and the sum of the top and bottom widths, each truncated to int. For example,
		/// pens of 2 and 3 on the sides and 1 on top give 5; adding an EdgeUnderlineThickness of 1
		/// returns 6. It returns 0 when no block has any pen.
		/// </summary>
		private int GetMaxDeltEdgeUnderlineThickness () {
			int mdeltEdgeThickness = 0;
			foreach (DetailBlock block in _ticket.Blocks) {
				Pen penUp = null;
				Pen penDown = null;
				Pen penLeft = null;
				Pen penRight = null;
				GetBlockUnderlinePens (block, ref penUp, ref penDown, ref penLeft, ref penRight);
				int rigth = 0;
				if (penLeft != null) {
					rigth += (int)(penLeft.Width);
				}
				if (penRight != null) {
					rigth += (int)(penRight.Width);
				}
				int left = 0;
				if (penUp != null) {
					left += (int)(penUp.Width);
				}
				if (penDown != null) {
					left += (int)(penDown.Width);
				}
				if (mdeltEdgeThickness < rigth) {
					mdeltEdgeThickness = rigth;
				}
				if (mdeltEdgeThickness < left) {
					mdeltEdgeThickness = left;
				}
			}
			// The base underline thickness is added only when some pen exists, so a map without
			// edges reserves no space.
			if (mdeltEdgeThickness > 0) {
				mdeltEdgeThickness += _operation.EdgeUnderlineThickness();
			}
			return mdeltEdgeThickness;
		}
		/// <summary>
		/// Built once; the early return keeps rows already moved to _childDocument from being
		/// re-added. The underline spacing is set before the return on PrintMapLayoutDetails, so an
		/// otherwise empty table still carries it.
		/// </summary>
		private void CreateDetailsTable (Properties.DisplayPreferences pref) {
			if (_detailsTable != null) { return; }
				_detailsTable = new Table ();
			// Underlines apply only when the global EdgeUnderline setting is on and the size
			// column is printed, since the underlines are drawn against the size text.
			if (CyteRel.WinApp.Properties.Settings.Default.EdgeUnderline && _settings.PrintMapLayoutDetailsSize) {
				int mdeltEdgeThickness = GetMaxDeltEdgeUnderlineThickness ();
				if (mdeltEdgeThickness > 0) {
					_detailsTable._underline = true;
					_detailsTable._delt = mdeltEdgeThickness;
				}
			}
			// With details printing off, the table stays non-null but empty, which RecalcLayout
			// and DrawDetailTable rely on.
			if (!_settings.PrintMapLayoutDetails) { return; }
			TableRow row = new TableRow (_settings.MapLayoutMaterialHeaderFont);
			row.AddCell (Str.detailHeaderNumber);
			if (_settings.PrintMapLayoutDetailsSize) {
				row.AddCell (Str.detailHeaderSizes);
			}
			if (_settings.PrintMapLayoutDetailsQuantity) {
				row.AddCell (Str.detailHeaderQuantity);
				if (_amount > 1) {
					row.AddCell (Str.AllQuantity);
				}
			}
			// The edges header spans 2 columns for raw edge strings or 4 for per-position names,
			// matching the cells AddDetailsToTable adds.
			if (_settings.PrintMapLayoutDetailsEdge) {
				TableCell cell = new TableCell (row, Str.Edges);
				if (_settings.PrintMapLayoutEdgesSign) {
					cell.ColSpan = 2;
				} else {
					cell.ColSpan = 4;
				}
				row.AddCell (cell);
			}
			if (_settings.PrintMapLayoutDetailsCode) {
				row.AddCell (Str.detailHeaderCode);
			}
			if (_settings.PrintMapLayoutDetailsName) {
				row.AddCell (Str.detailHeaderName);
			}
			if (_settings.PrintMapLayoutDetailsComment) {
				row.AddCell (Str.DetailHeaderComment);
			}
			_detailsTable.AddRow (row);
			ISawingInfoDoc info = _operation.InfoDocument;
			// DetailsCounter groups the ticket's placements, so each detail kind appears once with
			// its count.
			DetailsCounter counter = new DetailsCounter ();
			counter.AddDetailsList (_ticket);
			AddDetailsToTable (_settings.MapLayoutMaterialTableFont, counter);
			_detailsTable.Border = TablePen.DefaultPen ();
			// Marks one header row, the row RecalcLayout later copies into the overflow table.
			_detailsTable._headerRow = 1;
		}
		/// <summary>
		/// Builds the scraps table once. It is always created, even empty, because DrawDetailTable
		/// uses it without a null check. Rows are added only when scraps exist, are enabled and
		/// printed, and the machine is not laser.
		/// </summary>
		private void CreateScrapsTable (Properties.DisplayPreferences pref) {
			if (_scrapsTable != null) { return; }
			_scrapsTable = new Table ();
			if (_ticket.ScrapsCount == 0 || !_settings.PrintMapLayoutScraps ||
				_operation.Machine.LaserCut || !_settings.AllowScraps) {
				return;
			}
			TableRow row = new TableRow (_settings.MapLayoutMaterialHeaderFont);
			row.AddCell (Str.detailHeaderNumber);
			row.AddCell (Str.detailHeaderSizes);
			row.AddCell (Str.ScrapWane);
			_scrapsTable.AddRow (row);
			// Only usable scraps get rows, numbered 1, 2, 3 and so on in list order. This matches
			// the numbers DrawScraps writes on the map, which also skips unusable scraps.
			uint smap = 0;
			foreach (Scrap scrap in _ticket.Scraps) {
				if (!scrap.Usable) {
					continue;
				}
				row = new TableRow (_settings.MapLayoutMaterialTableFont);
				row.AddCell ((smap + 1).ToString (), StringRect.TextAlignmentType.Center);
				row.AddCell (DimentionFormatter.FormatScrapDimension (scrap));
				// Wane is shown in millimetres as top×left×bottom×right.
				string top = scrap.Wane.Top.FormatAs ("C", MeasureSystem.Millimeter);
				string left = scrap.Wane.Left.FormatAs ("C", MeasureSystem.Millimeter);
				string bottom = scrap.Wane.Bottom.FormatAs ("C", MeasureSystem.Millimeter);
				string right = scrap.Wane.Right.FormatAs ("C", MeasureSystem.Millimeter);
				string wane = String.Format ("{0}×{1}×{2}×{3}", top, left, bottom, right);
				row.AddCell (wane);
				_scrapsTable.AddRow (row);
				smap++;
			}
			_scrapsTable.Border = TablePen.DefaultPen ();
		}
		/// <summary>
		/// Builds a legend of edge codes, their shape materials and allowances. Without a schema
		/// the table stays null; when no alias has a shape material it is created but left empty.
		/// </summary>
		private void CreateEdgesTable (Properties.DisplayPreferences pref) {
			if (_edgesTable != null) { return; }
			IEdgeCoveringSchema schema = _operation.EdgeCovering;
			if (schema == null) { return; }
			_edgesTable = new Table ();
			int count = schema.AliasCount;
			bool use_line = false;
			// The first pass only checks whether any alias has a shape material.
			for (int i = 0; i < count; i++) {
				EdgeAlias a = schema.GetAlias (i);
				if (!a.HasMaterial) { continue; }
				IManufacturingMaterial asset = a.Material;
				if (!(asset is IShapeMaterial)) { continue; }
				use_line = true;
				break;
			}
			if (!use_line) { return; }
			// The second pass adds an alias only if its name occurs in some placed detail's length
			// or width edge string. The found flag also ends the outer block loop once a match is
			// seen.
			for (int i = 0; i < count; i++) {
				EdgeAlias alias = schema.GetAlias (i);
				if (!alias.HasMaterial) { continue; }
				IManufacturingMaterial asset = alias.Material;
				if (!(asset is IShapeMaterial)) { continue; }
				IShapeMaterial shape = asset as IShapeMaterial;
				bool found = false;
				foreach (DetailBlock block in _ticket.Blocks) {
					if (found) { break; }
					foreach (var placement in block.Details) {
						CuttingDetail det = placement.Detail;
						string str = det.EdgeLen + det.EdgeHig;
						if (str != String.Empty && str.Length > 0) {
							if (str.Contains (alias.Name)) {
								found = true;
								break;
							}
						}
					}
				}
				if (!found) { continue; }
				TableRow row = new TableRow (pref.TableContentFont);
				row.AddCell (alias.Name, StringRect.TextAlignmentType.Right);
				string matName = shape.Name;
				if (_settings.ReportEdgeMaterialShortName) {
					matName = ShortName.ShortNameString (matName);
				}
				row.AddCell (matName, StringRect.TextAlignmentType.Left);
				// The allowance is printed in millimetres after the Allowance resource label.
				row.AddCell (bCUT.Properties.Strings.Allowance + ": " +
					 alias.Allowance.ToMillimeter.ToString (), StringRect.TextAlignmentType.Left);
				_edgesTable.AddRow (row);
			}
		}
		/// <summary>
		/// Measures texts and tables, sets the view scale and places labels around the billet. In
		/// print mode it may split the details table to fit blockRect. It returns null when
		/// printing is disabled, and otherwise _childDocument (null unless a split has happened).
		/// </summary>
		public PageBlock RecalcLayout (DrawingContext context, Rectangle blockRect) {
			if (context.Printing && !_settings.PrintMapLayout) { return null; }
			Rectangle layout = new Rectangle (blockRect.Location, blockRect.Size);
			// The simple-map flag is copied into the view before scaling, so AdjustScaling and
			// SimpleMap see the same mode.
			_view._simpleMap = context._simpleMap;
			_drawRect = blockRect;
			Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
			float padding = pref.Padding;
			Font font = _settings.MapLayoutMaterialTableFont;
			RecalcMapTitle (context);
			// Without CreateMapFields, four empty wane labels are made so the loops and DrawWane
			// below can index all slots.
			if (_waneTitle == null) {
				_waneTitle = new StringRect [4];
				for (int i = 0; i < 4; i++) {
					_waneTitle [i] = new StringRect ("");
				}
			}
			for (int i = 0; i < 4; i++) {
				_waneTitle [i].RecalcSize (context._graphics, font);
			}
			if (_billetLengthTitle != null) {
				_billetLengthTitle.RecalcSize (context._graphics, font);
			}
			if (_billetWidthTitle != null) {
				_billetWidthTitle.RecalcSize (context._graphics, font);
			}
			// The title block is as tall as the barcode, the sheet and number lines, or the
			// material lines plus 5, whichever is largest.
			float mapTitleHeight = Math.Max (_code._size.Height, _titleSheet._size.Height + _titleNum._size.Height);
			mapTitleHeight = Math.Max (mapTitleHeight, _material.Height + _materialSize.Height + 5);
			float lenTitleHeight = _billetLengthTitle != null ? _billetLengthTitle.Height : 0;
			// The billet is placed right of the left wane labels and below the title block, the
			// cut-regime line and the length label. A simple map ignores all of this and starts at
			// padding.
			PointF billetPosition = new PointF (padding + pref.WaneSizeFont.Height,
				mapTitleHeight + _regimeString._size.Height + lenTitleHeight);
			if (context._simpleMap) { billetPosition = new PointF (padding, padding); }
			// dy collects the height of text under the billet, and detailsY the height of the
			// tables. Tables are only built and measured when printing or exporting to Excel;
			// Excel builds them but skips measuring.
			float dy = billetPosition.Y + font.Height;
			float dx = 0, detailsY = 0;
			if (context.Printing || context.Excel) {
				CreateDetailsTable (pref);
				CreateScrapsTable (pref);
				CreateEdgesTable (pref);
				if (!context.Excel) {
					if (_edgesTable != null) {
						_edgesTable.Font = _settings.MapLayoutMaterialTableFont;
					}
					RecalcTables (context, blockRect);
					// The standard layout puts the detail and scrap summaries and tables side by
					// side, so it takes the taller of each pair. The side layout stacks them, so
					// their heights add.
					if (_settings.PrintMapLayoutStandard) {
						dy += Math.Max(_ticketDetailsAmount.Height, _ticketScrapAmount.Height);
					} else {
						dy += _ticketDetailsAmount.Height + _ticketScrapAmount.Height;
					}
					if (_detailsTable != null) {
						if (_settings.PrintMapLayoutStandard) {
							detailsY += Math.Max (_detailsTable.Size.Height,
								_scrapsTable.Size.Height);
						} else {
							detailsY += _detailsTable.Size.Height + _scrapsTable.Size.Height;
						}
					} else {
						detailsY += _scrapsTable.Size.Height;
					}
					if (_edgesTable != null) {
						detailsY += _edgesTable.Size.Height;
					}
					dy += _ticketInfo.Height;
				}
			}
			bool child = false;
			// When CreateMapFields has not run, or after Copy, the billet size labels are created
			// here from the billet dimension.
			if (_billetWidthTitle == null || _billetLengthTitle == null) {
				SquareDimension sd = _ticket.Billet.Dimension;
				MeasuredValue wd = new MeasuredValue (sd.Width, Settings.DefaultLengthUnit);
				_billetWidthTitle = new StringRect (wd.ToString ("T"));
				MeasuredValue len = new MeasuredValue (sd.Length, Settings.DefaultLengthUnit);
				_billetLengthTitle = new StringRect (len.ToString ("T"));
			}
			SizeF docSize;
			// The standard layout only reserves the width label's height beside the billet. The
			// side layout also reserves the width of the wider table plus padding.
			if (_settings.PrintMapLayoutStandard) {
				docSize = new SizeF (2 * padding + _billetWidthTitle.Height, 2 * padding + dy);
			} else {
				dx = 0;
				if (_detailsTable != null && _scrapsTable != null) {
					dx = Math.Max (_detailsTable.Size.Width, _scrapsTable.Size.Width);
				} else if (_scrapsTable != null) {
					dx = _scrapsTable.Size.Width;
				} else if (_detailsTable != null) {
					dx = _detailsTable.Size.Width;
				}
				if (dx > 0) { dx += padding; }
				docSize = new SizeF (2 * padding + _billetWidthTitle.Width + dx, 2 * padding + dy);
			}
			if (context._simpleMap) {
				docSize = new SizeF (padding, padding);
			}
			// detailsY goes to AdjustScaling by ref as the height to keep free for tables; the
			// value it writes back is not used here.
			float dheight = detailsY;
			this._view.AdjustScaling (context._viewRect, billetPosition, docSize,
				_ticket.Billet.Dimension, _ticket.Billet.Wane, _ticket.PatternStyle, ref dheight);
			// The length label is centred above the billet and the width label sits to its right,
			// centred vertically, using the rectangles AdjustScaling just computed.
			_billetLengthTitle.PagePosition = new PointF (_view.MiddlePoint.X - _billetLengthTitle.Width / 2,
				_view.BilletRect.Y - _billetLengthTitle.Height);
			_billetWidthTitle.PagePosition = new PointF (_view.BilletRect.Right + _billetWidthTitle.Height,
				_view.MiddlePoint.Y - _billetWidthTitle.Height / 2);
			_waneTitle [0].PagePosition = new PointF (_view.BilletRect.Left, _view.BilletRect.Top + _waneTitle [0].Width);
			_waneTitle [1].PagePosition = new PointF (_view.BilletRect.Left, _view.BilletRect.Bottom);
			float top = _view.BilletRect.Y - _waneTitle [0].Height;
			_waneTitle [2].PagePosition = new PointF (_view.BilletRect.Left, top);
			_waneTitle [3].PagePosition = new PointF (_view.BilletRect.Right - _waneTitle [3].Width, top);
			// When printing, the tables overflow if their height exceeds the page space below the
			// ticket's top edge; the standard layout also subtracts the ticket height.
			if (context.Printing && !context.Excel) {
				float height = blockRect.Height - _view.TicketRect.Y;
				if (_settings.PrintMapLayoutStandard) { height -= _view.TicketRect.Height; }
				if (detailsY > height) { child = true; }
			}
			// Counts how many details rows fit below fullHeight. Example: page height 1000,
			// fullHeight 700 and 40-unit rows give 740, 780 … 980 for rows 0 to 6; row 7 reaches
			// 1020, so rowCount is 6. In the standard layout fullHeight also adds three summary
			// heights.
			if (child) {
				int rowCount = 0;
				float fullHeight = _view.TicketRect.Y;
				if (_settings.PrintMapLayoutStandard) {
					fullHeight = _view.TicketRect.Y + _view.TicketRect.Height +
						Math.Max (_ticketDetailsAmount.Height, _ticketScrapAmount.Height) * 3;
				}
				float childHeight = fullHeight;
				for (int i = 0; i < _detailsTable.Rows.Count; i++) {
					TableRow row = _detailsTable.Rows [i];
					childHeight += row.Height;
					if (childHeight >= blockRect.Size.Height) { break; }
					rowCount = i;
				}
				// When rows remain, a new table gets a copy of the header cells and then the
				// remaining row objects. Those rows are then removed from _detailsTable from the
				// end backward, so removal leaves the lower indices valid.
				if (rowCount + 1 < _detailsTable.Rows.Count) {
					PointF pt = new PointF ();
					_childDocument = new Table (_detailsTable);
					_childDocument.Border = _detailsTable.Border;
					_childDocument.CellPadding = _detailsTable.CellPadding;
					_childDocument.Font = _settings.MapLayoutMaterialTableFont;
					_childDocument.TopMargin = new SizeF ();
					_childDocument._mapTable = true;
					TableRow row = new TableRow (_settings.MapLayoutMaterialTableFont);
					// Row 0 is taken as the header, as set by _headerRow in CreateDetailsTable.
					TableRow header = _detailsTable.Rows [0];
					for (uint i = 0; i < header.CellCount; i++) {
						TableCell cell = header.Cell (i);
						TableCell c = new TableCell (row, cell);
						row.AddCell (c);
					}
					row.PagePosition = row.PagePositionH = row.DocPosition = pt;
					_childDocument.AddRow (row);
					for (int i = rowCount + 1; i < _detailsTable.Rows.Count; i++) {
						row = _detailsTable.Rows [i];
						row.PagePosition = row.PagePositionH = row.DocPosition = pt;
						_childDocument.AddRow (row);
						pt.Y += row.Height;
					}
					for (int i = _detailsTable.Rows.Count - 1; i > rowCount; i--) {
						_detailsTable.Rows.RemoveAt (i);
					}
				}

			}
			return _childDocument;
		}
		/// <summary>
		/// Returns the stored overflow table and ignores doc.
		/// </summary>
		protected Table GetChildDocument (uint doc) {
			return _childDocument;
		}
		/// <summary>
		/// Places the title texts from the top-left corner. The sheet-count line goes one font line
		/// below the map title, and the regime line one more below; the numbers sit right of their
		/// labels. The barcode goes right of the widest of these, and the material texts to its
		/// right. Fields not yet created get "0" placeholders so measuring can proceed.
		/// </summary>
		void RecalcMapTitle (DrawingContext context) {
			Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
			Font font = _settings.MapLayoutMaterialTableFont;
			float padding = pref.Padding;
			Font bold = pref.BoldFont;
			if (_titleMap == null) { _titleMap = new StringRect ("0"); }
			if (_titleNum == null) { _titleNum = new StringRect ("0"); }
			if (_titleSheet == null) { _titleSheet = new StringRect ("0"); }
			if (_titleSheetNum == null) { _titleSheetNum = new StringRect ("0"); }
			if (_regimeString == null) { _regimeString = new StringRect ("0"); }
			// These checks read as "on screen always, when printing only if the setting allows". A
			// line that is not measured keeps its previous size and position.
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutNumber)) {
				_titleMap.RecalcSize (context._graphics, font);
				_titleNum.RecalcSize (context._graphics, bold);
				_titleNum.PagePosition = _titleMap.PageTopRight + new SizeF (padding, 0);
			}
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutQuantity)) {
				_titleSheet.RecalcSize (context._graphics, font);
				_titleSheet.PagePosition = _titleMap.PagePosition + new SizeF (0, font.Height);
				_titleSheetNum.RecalcSize (context._graphics, bold);
				_titleSheetNum.PagePosition = _titleSheet.PageTopRight + new SizeF (padding, 0);
			}
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutCuts)) {
				_regimeString.RecalcSize (context._graphics, font);
				_regimeString.PagePosition = _titleSheet.PagePosition + new SizeF (0, font.Height);
			}
			if (_code == null) { _code = new StringRect ("0"); }
			if (_material == null) { _material = new StringRect ("0"); }
			if (_materialSize == null) { _materialSize = new StringRect ("0"); }
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutBarcode)) {
				_code.RecalcSize (context._graphics, pref.BarcodeFont);
			}
			// The barcode goes right of the widest title line, with padding when that edge is past
			// x = 0; a second padding and the barcode width then give the material column's x.
			float px = Math.Max (_titleSheet.PageTopRight.X, _titleNum.PageTopRight.X);
			px = Math.Max (px, _regimeString.PageTopRight.X);
			PointF topRight = new PointF (px, _titleNum.PageTopRight.Y);
			if (topRight.X > 0) { topRight += new SizeF (padding, 0); }
			_code.PagePosition = topRight;
			if (topRight.X > 0) { topRight += new SizeF (padding, 0); }
			topRight += new SizeF (_code._size.Width, 0);
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutMaterial)) {
				_material.RecalcSize (context._graphics, _material.Font);
				// The material name sits one of its own heights below the column top, and the
				// material size line sits at the top.
				_material.PagePosition = topRight + new SizeF (padding, _material._size.Height);
			}
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutMaterialSize)) {
				_materialSize.RecalcSize (context._graphics, pref.MaterialSizeFont);
				_materialSize.PagePosition = topRight;
			}
		}
		/// <summary>
		/// Measures the three summary lines with the table content font. Tables get a full layout
		/// only when printing to a page, not for Excel.
		/// </summary>
		void RecalcTables (DrawingContext context, Rectangle blockRect) {
			Font font = Properties.DisplayPreferences.Instance.TableContentFont;
			_ticketDetailsAmount.RecalcSize (context._graphics, font);
			_ticketScrapAmount.RecalcSize (context._graphics, font);
			_ticketInfo.RecalcSize (context._graphics, font);
			if (context.Printing && !context.Excel) {
				if (_detailsTable != null) {
					_detailsTable.RecalcLayout (context._graphics, true, true);
				}
				if (_scrapsTable != null) {
					_scrapsTable.RecalcLayout (context._graphics, true, true);
				}
				if (_edgesTable != null) {
					_edgesTable.RecalcLayout (context._graphics, true, true);
				}
			}
		}
		/// <summary>
		/// Empty until the first RecalcLayout call.
		/// </summary>
		public override SizeF Size {
			get { return _drawRect.Size; }
		}
		public RectangleF CalcScrapRect (Scrap scrap) {
			return _view.CalcScrapRect (scrap, _ticket.PatternStyle);
		}
		public RectangleF CalcClipRect (ClipRect hole) {
			return _view.CalcClipRect (hole, _ticket.PatternStyle);
		}
		/// <summary>
		/// Creates a LibViwer and reads its licence. Any exception from these two calls is caught
		/// and ignored.
		/// </summary>
		public void Prepare () {
			try {
				LibViwer viwer = new LibViwer ();
				viwer.ReadLicence ();
			} catch (Exception ) {
			}
		}
		/// <summary>
		/// Runs RecalcLayout first because every rectangle used below comes from the view it
		/// scales. It then paints wane and ticket areas, scraps, defects and details, then cut
		/// lines, and finally either the wane labels and info or just the map number.
		/// </summary>
		public override void Draw (IPrintContext printContext) {
			DrawingContext context = printContext as DrawingContext;
			Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
			RecalcLayout (context, _drawRect);
			context._graphics.FillRectangle (context.WaneBrush, _view.BilletRect);
			context._graphics.FillRectangle (context.BilletBrush, _view.TicketRect);
			DrawScraps (context);
			DrawDefects (context);
			DrawDetails (context);
			// Cut lines use one pen when crosscut and direct blades are equally thick; otherwise
			// vertical lines use the cross pen. The regime's blades are checked first, and the
			// machine's only when there is no regime.
			bool outRoute = true;
			if (_operation.Regime != null) {
				outRoute = (_operation.Regime.CrossCut.BladeThickness == _operation.Regime.DirectCut.BladeThickness);
			} else if (_operation.Machine != null) {
				outRoute = (_operation.Machine.CrosscutBladeWidth == _operation.Machine.CutBladeWidth);
			}
			if (!LaserCut) {
				foreach (CuttingLine line in _ticket.CuttingLines) {
					Pen penLine = context.CutLinePen;
					if (line.IsVertical && !outRoute) {
						penLine = context.CutCrossPen;
					}
					// The pen is cloned so colour and width changes do not alter the shared
					// context pen.
					Pen pen = (Pen)penLine.Clone ();
					if (!context.Printing || _settings.PrintAsScreen) {
						// Level colours apply on screen or with PrintAsScreen when ViewCutLevels
						// is on: levels 1 to 3 take their setting colours and deeper levels are
						// red.
						if (line.Level > 0 && _settings.ViewCutLevels) {
							if (line.Level == 0) {
								pen.Color = _settings.CutLineColorLevel0;
							} else if (line.Level == 1) {
								pen.Color = _settings.CutLineColorLevel1;
							} else if (line.Level == 2) {
								pen.Color = _settings.CutLineColorLevel2;
							} else if (line.Level == 3) {
								pen.Color = _settings.CutLineColorLevel3;
							} else {
								pen.Color = Color.Red;
							}
						}
					}
					float delt = _view.ScreenLength (line.Width);
					pen.Width = delt;
					delt = (float)(delt / 2.0);
					PointF start, end;
					if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
						start = _view.CalcPositionAltendorf (line.StartX, line.StartY, true);
						end = _view.CalcPositionAltendorf (line.EndX, line.EndY, true);
						if (line.IsVertical) {
							start.X -= delt; end.X -= delt;
						} else {
							start.Y -= delt; end.Y -= delt;
						}
					} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
						start = _view.CalcPositionStandard (line.StartX, line.StartY, true);
						end = _view.CalcPositionStandard (line.EndX, line.EndY, true);
						if (line.IsVertical) {
							start.X += delt; end.X += delt;
						} else {
							start.Y += delt; end.Y += delt;
						}
					} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
						start = _view.CalcPositionHolzma (line.StartX, line.StartY, true);
						end = _view.CalcPositionHolzma (line.EndX, line.EndY, true);
						if (line.IsVertical) {
							start.X += delt; end.X += delt;
						} else {
							start.Y -= delt; end.Y -= delt;
						}
					} else {
						start = _view.CalcPositionRightDown (line.StartX, line.StartY, true);
						end = _view.CalcPositionRightDown (line.EndX, line.EndY, true);
						if (line.IsVertical) {
							start.X -= delt; end.X -= delt;
						} else {
							start.Y += delt; end.Y += delt;
						}
					}
					context._graphics.DrawLine (pen, start, end);
				}
			}
			if (!context._simpleMap) {
				DrawWane (context, _ticket.PatternStyle);
				DrawInfo (context);
			} else {
				DrawSimpleMapNumber (context);
			}
		}
		/// <summary>
		/// Draws the map number centred in the draw rectangle, using the displayed-map font for the
		/// current map and the overview font otherwise.
		/// </summary>
		private void DrawSimpleMapNumber (DrawingContext context) {
			if (!context._simpleMap) { return; }
			StringRect num = new StringRect (_mapNumber.ToString ());
			num.Font = context._displayedMap ? _settings.OverViewDisplayedMapFont : _settings.OverViewMapFont;
			PointF center = new PointF (_drawRect.X + _drawRect.Width / 2, _drawRect.Y + _drawRect.Height / 2);
			num.RecalcSize (context._graphics, num.Font);
			num.PagePosition = new PointF (center.X - num.Width / 2, center.Y - num.Height / 2);
			num.Draw (context);
		}
		/// <summary>
		/// Reports whether the point is inside any placed detail's rectangle. DetailLocation gives
		/// the rectangle's lower-left screen corner, so each rectangle is shifted up by its height.
		/// </summary>
		public bool FindDetail (Point pt) {
			foreach (DetailBlock block in _ticket.Blocks) {
				foreach (DetailBlock.DetailPlacement detailPlacement in block.Details) {
					PointF location = DetailLocation (detailPlacement);
					SizeF size = _view.CalcSize (detailPlacement.Length, detailPlacement.Width);
					RectangleF detailRect = new RectangleF (location, size);
					detailRect.Offset (0, -size.Height);
					if (detailRect.Contains (pt)) {
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// nDetail когда  Контур деталей и заготовок с погрешностями при выкраивании
		/// 0:нет точки в области детали с учетом выреза
		/// 1:точка в контуре
		/// 2:точка на вырезе замкнутом внутри контуров
		/// </summary>
		public int FindDetail1 (Point pt) {
			// Returns 1 at the first rectangle hit that is outside every notch, or that has no
			// notch list. A hit inside the contour's cut-out region sets the result to 0, and a
			// hit in a notch sets it to 2. Either way the search goes on, so the last such case
			// decides the result; 0 also means no hit.
			int resultnDetail = 0;
			foreach (DetailBlock block in _ticket.Blocks) {
				foreach (DetailBlock.DetailPlacement detailPlacement in block.Details) {
					PointF location = DetailLocation (detailPlacement);
					SizeF size = _view.CalcSize (detailPlacement.Length, detailPlacement.Width);
					RectangleF detailRect = new RectangleF (location, size);
					detailRect.Offset (0, -size.Height);
					if (detailRect.Contains (pt)) {
						bool mirrorX = false;
						bool mirrorY = false;
						// Mirror flags follow the pattern style so that the contour is flipped as
						// it appears on screen before testing.
						Mirrors (ref mirrorX, ref mirrorY);
						if (detailPlacement.Detail.Preprocessing != null &&
							 detailPlacement.Detail.Preprocessing.Contour != null &&
							!detailPlacement.Detail.Preprocessing.Contour._made) {
							// The screen point is mapped back to billet millimetres and made
							// relative to the detail's offset, the space in which contours and
							// notches are defined.
							PointF back = BackLocation (pt);
							double depY = back.Y - detailPlacement.Detail.OffsetY.ToMillimeter;
							Point2D depPoint = new Point2D (back.X - detailPlacement.Detail.OffsetX.ToMillimeter, depY);
							int flagPosition = detailPlacement.Detail.Preprocessing
								.Contour.CalcMirrorContour(mirrorX,mirrorY,detailPlacement.Detail).insideContour (depPoint, detailPlacement.Rotated, detailPlacement.Detail);
							// -1 from insideContour means the point is outside the contour.
							if (flagPosition == -1) {
								resultnDetail = 0;
								continue;
							}
						}
						if (detailPlacement.Detail.Preprocessing != null &&
							 detailPlacement.Detail.Preprocessing.Notch != null &&
							detailPlacement.Detail.Preprocessing.Notch._listNotch.Count > 0) {
							PointF back = BackLocation (pt);
							double depY = back.Y - detailPlacement.Detail.OffsetY.ToMillimeter;
							double depX = back.X - detailPlacement.Detail.OffsetX.ToMillimeter;
							if (detailPlacement.Detail.Preprocessing.Notch.InNotch (depX, depY, detailPlacement.Rotated, detailPlacement.Detail, mirrorX, mirrorY)) {
								resultnDetail = 2;
								continue;
							} else {
								return 1;
							}
						} else {
							return 1;
						}
					}
				}
			}
			return resultnDetail;
		}
		/// <summary>
		/// Returns true for the first scrap whose rectangle holds the point; the rectangle uses the
		/// scrap's Length and Width from its ScrapLocation corner.
		/// </summary>
		public bool FindScrap (Point pt) {
			foreach (Scrap scrap in _ticket.Scraps) {
				PointF location = ScrapLocation (scrap);
				SizeF size = _view.CalcSize (scrap.Length, scrap.Width);
				RectangleF detailRect = new RectangleF (location, size);
				detailRect.Offset (0, -size.Height);
				if (detailRect.Contains (pt)) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Sends the first detail under the point to DetailSelected. It is a plain rectangle test,
		/// without the contour check.
		/// </summary>
		public void SelectDetail (Point pt) {
			if (DetailSelected == null) { return; }
			foreach (DetailBlock block in _ticket.Blocks) {
				foreach (DetailBlock.DetailPlacement detailPlacement in block.Details) {
					PointF location = DetailLocation (detailPlacement);
					SizeF size = _view.CalcSize (detailPlacement.Length, detailPlacement.Width);
					RectangleF detailRect = new RectangleF (location, size);
					detailRect.Offset (0, -size.Height);
					if (detailRect.Contains (pt)) {
						DetailSelected (detailPlacement.Detail.DetailNumber);
						return;
					}
				}
			}
		}
		/// <summary>
		/// Asks the host for its selected detail through the event, which may fill detail by ref.
		/// </summary>
		public bool GetSelectGridDetail (ref CuttingDetail detail) {
			if (GetSelectedDetail != null &&
				GetSelectedDetail (ref detail)) {
				return true;
			}
			return false;
		}
		public uint GetSelectGridDetailQuantity () {
			if (GetSelectedDetailQuantity != null) {
				return GetSelectedDetailQuantity ();
			}
			return 0;
		}
		/// <summary>
		/// Removes the detail under the point from the map. Other pieces of its block become new
		/// blocks, and the freed area becomes a scrap, or is cut out of the laser hole list. The
		/// original block is then dropped, and the detail is excluded from the schedule if it was
		/// processed there. Returns false only when nothing was hit.
		/// </summary>
		public bool RemoveSelectDetailFromBlock (Point pt) {
			// These placeholders are replaced by GetSelectDetail on a hit; they are only used when
			// a hit is found.
			DetailBlock selectblock = new DetailBlock (_ticket);
			CuttingDetail selectdetail = new CuttingDetail ();
			if (!GetSelectDetail (pt, ref selectdetail, ref selectblock)) {
				return false;

			}
			if (DetailSelected != null) {
				DetailSelected (selectdetail.DetailNumber);
			}
			// ParsedBlock must run before the block is removed because it reads the block's
			// placements to rebuild the neighbours.
			ParsedBlock (selectblock, selectdetail);
			_ticket.BlockList.Remove (selectblock);
			// Searches every detail set's processed list by ID, and excludes the detail on the
			// first match.
			IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = _ticket.Operation.DetailSchedule.Details;
			while (sets.MoveNext ()) {
				foreach (CuttingDetail detail in sets.Current.ProcessedDetails) {
					if (detail.ID == selectdetail.ID) {
						_ticket.Operation.DetailSchedule.ExcludeDetail (selectdetail);
						return true;

					}

				}

			}
			return true;
		}
		/// <summary>
		/// Finds the detail under the point, skipping placements whose own contour excludes it.
		/// When several overlap, the smallest wins.
		/// </summary>
		public bool GetSelectDetail (Point pt, ref CuttingDetail selectdetail, ref DetailBlock selectblock) {
			bool found = false;
			foreach (DetailBlock block in _ticket.Blocks) {
				foreach (DetailBlock.DetailPlacement detailPlacement in block.Details) {
					PointF location = DetailLocation (detailPlacement);
					SizeF size = _view.CalcSize (detailPlacement.Length, detailPlacement.Width);
					RectangleF detailRect = new RectangleF (location, size);
					detailRect.Offset (0, -size.Height);
					if (detailRect.Contains (pt)) {
						// The point is tested against the detail's contour in its own coordinates,
						// without mirroring.
						if (detailPlacement.Detail.Preprocessing != null &&
							detailPlacement.Detail.Preprocessing.Contour != null && 
							!detailPlacement.Detail.Preprocessing.Contour._made) {
							PointF back = BackLocation (pt);
							double depY = back.Y - detailPlacement.Detail.OffsetY.ToMillimeter;
							Point2D depPoint= new Point2D (back.X - detailPlacement.Detail.OffsetX.ToMillimeter, depY);
							int flagPosition=detailPlacement.Detail.Preprocessing.Contour.insideContour
								(depPoint, detailPlacement.Rotated, detailPlacement.Detail);
							if (flagPosition==-1) { continue; }
						}
						//in first time select detail
						if (!found)
						{ selectblock = block;
						selectdetail = detailPlacement.Detail;
					}
					// if click on detail from overlap details-choise minimal
					else
					{
						// A later hit replaces the current one only when both its placed sides are
						// strictly smaller. For example, a 300×200 piece replaces a 600×400 one,
						// but 300×500 does not. Rotations 1 and 3 swap the sides before comparing.
						double len1 = selectdetail.Width.ToMillimeter;
						double wid1 = selectdetail.Length.ToMillimeter;
						if (selectblock.Rotated == 1 || selectblock.Rotated == 3) {
							len1 = wid1;
							wid1 = selectdetail.Width.ToMillimeter;
						}
						double len2 = detailPlacement.Detail.Width.ToMillimeter;
						double wid2 = detailPlacement.Detail.Length.ToMillimeter;
						if (detailPlacement.Rotated == 1 || detailPlacement.Rotated == 3) {
							len2 = wid2;
							wid2 = detailPlacement.Detail.Width.ToMillimeter;
						}
						if (len1 > len2 && wid1 > wid2) { selectblock = block; selectdetail = detailPlacement.Detail; }
					}
					found = true;
					}
			}
		}
			return found;
		}
		/// <summary>
		/// Returns the first scrap under the point by ref; the rectangle test is the same as in
		/// FindScrap.
		/// </summary>
		public bool GetSelectScrap (Point pt, ref Scrap selectscrap) {

			foreach (Scrap scrap in _ticket.Scraps) {
				PointF location = ScrapLocation (scrap);
				SizeF size = _view.CalcSize (scrap.Length, scrap.Width);
				RectangleF detailRect = new RectangleF (location, size);
				detailRect.Offset (0, -size.Height);
				if (detailRect.Contains (pt)) {
					selectscrap = scrap;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Splits a block around the removed detail: every other placement becomes its own block in
		/// the ticket. For a sawing machine, the removed piece's area becomes a new scrap, with
		/// length and width swapped for rotations 1 and 3. For a laser machine, that rectangle is
		/// passed to RemoveLaserHole on the first scrap, and only if one exists.
		/// </summary>
		void ParsedBlock(DetailBlock selectblock,CuttingDetail selectdetail) {
			foreach (DetailBlock.DetailPlacement detailPlacement in selectblock.Details) {
				if (detailPlacement.Detail != selectdetail) {
					DetailBlock block1 = new DetailBlock (_ticket, detailPlacement, selectblock,
						detailPlacement.Detail.DetailNumber);
					_ticket.BlockList.Add (block1);
				} else if (!_ticket.Operation.Machine.LaserCut) {
					Scrap scrap;
					if (detailPlacement.Rotated == 1 || detailPlacement.Rotated == 3) {
						scrap = new Scrap (_ticket, selectdetail.OffsetX, selectdetail.OffsetY,
							selectdetail.Width, selectdetail.Length);
					} else {
						scrap = new Scrap (_ticket, selectdetail.OffsetX, selectdetail.OffsetY,
							selectdetail.Length, selectdetail.Width);
					}
					_ticket.ScrapList.Add (scrap);
				} else {
					if (_ticket.ScrapList.Count > 0) {
						ClipRect detailRect;
						if (detailPlacement.Rotated == 1 || detailPlacement.Rotated == 3) {
							detailRect = new ClipRect (selectdetail.OffsetX, selectdetail.OffsetY,
								selectdetail.Width, selectdetail.Length);
						} else {
							detailRect = new ClipRect (selectdetail.OffsetX, selectdetail.OffsetY,
								selectdetail.Length, selectdetail.Width);
						}
						_ticket.ScrapList[0].RemoveLaserHole (detailRect);
					}
				}
			}
		}
		/// <summary>
		/// Converts a block to a screen rectangle for the current pattern style.
		/// </summary>
		public RectangleF CalcBlockRect (RectangularBillet block) {
			return _view.CalcDetailRect (block, _ticket.PatternStyle);
		}
		public RectangleF CalcRect (RectangleF rect) {
			return _view.CalcRect (rect, _ticket.PatternStyle);
		}
		// когда контур и вырез  для заготовок с учетом отклонения
		public PointF CalckXYAllowanse (DetailBlock block, CuttingDetail det) {
			// Returns the offset in millimetres that centres a contour inside a detail's
			// allowance, net of the edge thicknesses on each side. Example, rotation 0: a 10 mm
			// length allowance with edges of 2 and 0 gives (10-2-0)/2 = 4 and X = 0 + 4 = 4. A 6
			// mm width allowance with edges 1 and 1 gives 2, so Y = 1 + 2 = 3. Rotations 1 and 3
			// swap which coordinate takes each part.
			PointF ret = new PointF (0, 0);
			double lenDo = det.LengthAllowance.ToMillimeter;
			if (lenDo > 0) {
				double lenUp = 0;
				double lenDown = 0;
				// Which edge string and which character counts as up or down depends on rotation;
				// rotations 2 and 3 read the same characters in reverse order.
				if (block.Rotated == 0) {
					lenUp = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (0, 1));
					lenDown = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (1, 1));
				} else if (block.Rotated == 2) {
					lenDown = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (0, 1));
					lenUp = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (1, 1));
				} else if (block.Rotated == 1) {
					lenUp = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (0, 1));
					lenDown = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (1, 1));
				} else if (block.Rotated == 3) {
					lenDown = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (0, 1));
					lenUp = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (1, 1));
				}
				double delLen = (lenDo - lenUp - lenDown) / 2;
				if (block.Rotated == 0 || block.Rotated == 2) {
					ret.X =(float) (lenDown + delLen);
				} else {
					ret.Y= (float)(lenDown + delLen);
				}
			}
			double widDo = det.WidthAllowance.ToMillimeter;
			if (widDo > 0) {
				double widUp = 0;
				double widDown = 0;
				if (block.Rotated == 0) {
					widUp = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (0, 1));
					widDown = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (1, 1));
				} else if (block.Rotated == 2) {
					widDown = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (0, 1));
					widUp = string.IsNullOrEmpty (block.EdgeH) ? 0 : EdgeThickness (block.EdgeH.Substring (1, 1));
				} else if (block.Rotated == 1) {
					widUp = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (0, 1));
					widDown = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (1, 1));
				} else if (block.Rotated == 3) {
					widDown = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (0, 1));
					widUp = string.IsNullOrEmpty (block.EdgeL) ? 0 : EdgeThickness (block.EdgeL.Substring (1, 1));
				}
				double delWid = (widDo - widUp - widDown) / 2;
				if (block.Rotated == 0 || block.Rotated == 2) {
					ret.Y =(float)( widUp + delWid);
				} else {
					ret.X =(float)( widUp + delWid);
				}
			}
			return ret;
		}
		/// <summary>
		/// Draws every placement in a block: labels, laser or machining contours, base corners and
		/// edge underlines. fit false paints contours in the wrong-insert brush. insert true draws
		/// only the laser contour, with no machining or base corners. Label fonts are tried from
		/// large to small until the text fits.
		/// </summary>
		public void DrawBlock (DrawingContext context, DetailBlock block, bool fit,bool insert = false) {
			int selectedNumber = -1;
			// The selected detail is only marked on screen, never in print or Excel.
			if (!context.Printing && !context.Excel && _settings.MarkSelectedDetailsOnMap && GetSelectedDetailNumber != null) {
				selectedNumber = GetSelectedDetailNumber ();
			}
			Font font = _settings.TicketFont;
			//подчерк вдоль  и поперек
			Pen penUp = null;
			Pen penDown = null;
			Pen penLeft = null;
			Pen penRight = null;
			// если заготовка повернута(видна подчеркнутость при визуализации плиты) то толщины кромок
			if (CyteRel.WinApp.Properties.Settings.Default.EdgeUnderline) {
				// Pens are chosen only when the global EdgeUnderline setting is on; otherwise all
				// four stay null and nothing is underlined.
				if (block.Rotated == 0) {
					penUp = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen(block.EdgeL.Substring(0, 1),false);
					penDown = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(1, 1),false);
					penLeft = (string.IsNullOrEmpty(block.EdgeH)) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring(0, 1), false);
					penRight = (string.IsNullOrEmpty(block.EdgeH)) ? null :  _operation.GetUnderlinePen (block.EdgeH.Substring(1, 1), false);
				} else if (block.Rotated == 1) {
					penUp = (string.IsNullOrEmpty(block.EdgeH)) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring(1, 1), false);
					penDown = (string.IsNullOrEmpty(block.EdgeH)) ? null :  _operation.GetUnderlinePen (block.EdgeH.Substring(0, 1), false);
					penLeft = (string.IsNullOrEmpty(block.EdgeL)) ? null :  _operation.GetUnderlinePen (block.EdgeL.Substring(0, 1), false);
					penRight = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(1, 1), false);
				} else if (block.Rotated == 2) {
					penDown = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(0, 1), false);
					penUp = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(1, 1), false);
					penRight = (string.IsNullOrEmpty(block.EdgeH)) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring(0, 1), false);
					penLeft = (string.IsNullOrEmpty(block.EdgeH)) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring(1, 1), false);
				} else if (block.Rotated == 3) {
					penDown = (string.IsNullOrEmpty(block.EdgeH)) ? null : _operation.GetUnderlinePen (block.EdgeH.Substring(1, 1), false);
					penUp = (string.IsNullOrEmpty(block.EdgeH)) ? null :  _operation.GetUnderlinePen (block.EdgeH.Substring(0, 1), false);
					penRight = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(0, 1),false);
					penLeft = (string.IsNullOrEmpty(block.EdgeL)) ? null : _operation.GetUnderlinePen (block.EdgeL.Substring(1, 1),false);
				}
			}
			// deltUp is the space the underlines need. Without up_under, the left and right pen
			// widths add to the base thickness, and the vertical size label is pulled that far in
			// from the right edge.
			int deltUp = _operation.EdgeUnderlineThickness();
			if (!up_under) {
				if (penLeft != null) {
					deltUp += (int)(penLeft.Width);
				}
				if (penRight != null) {
					deltUp += (int)(penRight.Width);
				}
			}
			// толщина кромки 
			// смещение на толщину кромки
			//    ---------------------------------------	  eXC
			//    |                                         |___________
			//    |	                                      |          |___(_operation.EdgeUnderlineThickness())	  
			//    |                                          ___________|	  deltUp  kXC
			//    |                                         |
			//    ---------------------------------------
			//   
			//подчерк вдоль и поперек			 

			// edge underline

			IEnumerator<DetailBlock.DetailPlacement> cq = block.Details.GetEnumerator ();
			// The allowance offset comes from the block's first detail and is applied to every
			// placement in the block. It stays (0,0) when that detail has no preprocessing.
			cq.MoveNext ();
			CuttingDetail det = cq.Current.Detail;
			PointF point = new PointF(0, 0);
			if (det.Preprocessing != null) {
				point = CalckXYAllowanse (block, det);
			}
			foreach (DetailBlock.DetailPlacement detailPlacement in block.Details)
				{
				CuttingDetail detail = detailPlacement.Detail;
				bool selected = (detail.DetailNumber == selectedNumber);
				string x_str =CyteRel.bCUT.Properties.Strings.Demo;
				string y_str=CyteRel.bCUT.Properties.Strings.Demo;
				DimentionFormatter.GetDetailDimension (detailPlacement, ref x_str, ref y_str);
				// With MapDetailsEdges, edge codes are appended in parentheses to whichever size
				// string runs along that edge after rotation.
				if (_settings.MapDetailsEdges) {
					if (detailPlacement.Rotated == 1) {
						if (!string.IsNullOrEmpty(detail.EdgeHig)) { x_str += " (" + detail.EdgeHig + ")"; }
						if (!string.IsNullOrEmpty(detail.EdgeLen)) { y_str += " (" + detail.EdgeLen + ")"; }
					} else if (detailPlacement.Rotated == 0) {
						if (!string.IsNullOrEmpty(detail.EdgeLen)) { x_str += " (" + detail.EdgeLen + ")"; }
						if (!string.IsNullOrEmpty(detail.EdgeHig)) { y_str += " (" + detail.EdgeHig + ")"; }
					} else if (detailPlacement.Rotated == 2) {
						if (!string.IsNullOrEmpty(detail.EdgeHig)) { y_str += " (" + detail.EdgeHig + ")"; }
						if (!string.IsNullOrEmpty(detail.EdgeLen)) { x_str += " (" + detail.EdgeLen + ")"; }
					} else if (detailPlacement.Rotated == 3) {
						if (!string.IsNullOrEmpty(detail.EdgeLen)) { y_str += " (" + detail.EdgeLen + ")"; }
						if (!string.IsNullOrEmpty(detail.EdgeHig)) { x_str += " (" + detail.EdgeHig + ")"; }
					}
				}
				StringRect stringHor = new StringRect (x_str);
				StringRect stringVer = new StringRect (y_str);
				string stringNum = string.Empty;
				// MapDetailsShowNumber selects the label: 0 is the detail number, 1 the code,
				// other values the name. An empty code or name falls back to the number.
				if (_settings.MapDetailsShowNumber == 0) {
					stringNum = detail.DetailNumber.ToString ();
				} else if (_settings.MapDetailsShowNumber == 1) {
					stringNum = detail.Code.Trim ();
				} else {
					stringNum =detail.Name.Trim ();
				}
				if (stringNum.Length == 0) {
					stringNum = detail.DetailNumber.ToString();
				}
				
				StringRect stringInfo = new StringRect (stringNum);
				SizeF detailSize = _view.CalcSize (detailPlacement.Length, detailPlacement.Width);
				stringInfo.Font = _settings.DetailNumberFont;  stringInfo.RecalcSize (context._graphics, stringInfo.Font);
				// In name mode, a name wider than the detail is replaced by the number.
				if (_settings.MapDetailsShowNumber == 2 && stringInfo._size.Width > detailSize.Width) {
					stringInfo = new StringRect (detail.DetailNumber.ToString ());
				}
				if (selected) {
					stringHor._brush = Brushes.Red;
					stringVer._brush = Brushes.Red;
					stringInfo._brush = Brushes.Red;
				}
				stringHor.Font = _settings.DetailSizeFont;
				stringVer.Font = _settings.DetailSizeFont;
				stringInfo.Font = _settings.DetailNumberFont;
				PointF detailPosition = DetailLocation (detailPlacement);
				PointF center = new PointF (detailPosition.X + detailSize.Width / 2,
					detailPosition.Y + detailSize.Height / 2);
				stringHor.PagePosition = detailPosition;
				stringVer.PagePosition = detailPosition;
				stringInfo.PagePosition = new PointF (center.X - stringInfo.Width / 2,
					center.Y - stringInfo.Height / 2);
				stringHor.RecalcSize (context._graphics, stringHor.Font);
				stringVer.RecalcSize (context._graphics, stringVer.Font);
				// Labels are positioned from the detail's lower-left corner, so both are moved up
				// by the detail height; the horizontal size is centred across the top.
				stringInfo.PagePosition += new SizeF (0, -detailSize.Height);
				stringHor.PagePosition += new SizeF (detailSize.Width / 2 - stringHor.Width / 2, -detailSize.Height);
				//контур для лазера
				if (LaserCut && detail.Preprocessing==null ) {
					// Laser details get an empty preprocessing object, stored on the detail.
					// Later, the contour and its outside offset are created once and reused by
					// later draws.
					detail.Preprocessing = new CyteRel.Works.Manufacturing.Manufacturing.Model.DetailPreprocessing ();
				}
				// если есть контур рисуем контура-обработки   
				if (detail.Preprocessing != null) {
					// Contours are drawn from the detail's corner shifted by the allowance offset.
					PointF detPositionAllowance = _view.CalcPoint (detailPosition, point);
					if (LaserCut && detail.Preprocessing.Contour == null) {
						detail.Preprocessing.CreateContour (detail, Schema, detail.EdgeLen, detail.EdgeHig);
					}
					//контур с разной толщиной и разными цветами-для лазера
					if (LaserCut) {
						// The outside contour is offset by half the blade width, so that with a 4
						// mm blade it lies 2 mm out.
						if (detail.Preprocessing.ContourOutside == null || detail.Preprocessing.ContourDraw == null) {
							double mm2 = _operation.Machine.CutBladeWidth.ToMillimeter;
							detail.Preprocessing.CalcContourOutside (mm2 / 2);
						}
						// Rotated blocks of a material that is not isotropic are tinted on screen
						// to flag grain direction.
						Brush r1 = context.BlockBrush;
						if (!context.Printing && 
							block.Rotated > 0 && 
							!((IStructuralMaterial)Ticket.Billet.Material).Isotropic) {
							r1 = Properties.DisplayPreferences.NonIsotropicBrush;
						}
						if (!fit) { r1 = Properties.DisplayPreferences.InsertWrongBrush; }
						float delt = _view.ScreenLength (_operation.Machine.CutBladeWidth);
						// In insert mode only the laser contour is drawn. Without
						// DrawDetailContour, notches are drawn too, in the scrap brush; both lines
						// use a blade-width pen.
						if (insert) {
						    DrawContour (context, detail.Preprocessing.ContourDraw, detPositionAllowance, detailPlacement, false, r1, delt);
						}
						else if (!_settings.DrawDetailContour) {
							DrawContour (context, detail.Preprocessing.ContourDraw, detPositionAllowance, detailPlacement, false, r1, delt);
						if (detail.Preprocessing.Notch != null) {
							for (int i = 0; i < detail.Preprocessing.Notch._listNotch.Count; i++) {
								DetailContour contourOut = detail.Preprocessing.Notch._listNotch[i]._contour;
								DrawContour (context, contourOut, detPositionAllowance, detailPlacement, false, context.ScrapBrush, delt);
							}
						}
					     }
				              // When the detail has an allowance, its allowance contour is drawn
				              // thin over the part.
				              if (detail.LengthAllowance.ToMillimeter > 0 || detail.WidthAllowance.ToMillimeter > 0) {
						  if (detail.Preprocessing != null && detail.Preprocessing.AllowanceContour != null) {
							DetailContour contourOut = detail.Preprocessing.AllowanceContour;
							DrawContour (context, contourOut, detPositionAllowance, detailPlacement, false, context.BlockBrush, 1);
						       }
					      }
					}
					//если рисуем контур обычными цветами и толщиной- в остальных случаях
					if (_settings.DrawDetailContour && !insert) {
						// With DrawDetailContour, locked contours are drawn as filled closed paths
						// and unlocked ones as loose segments. Notches, milling, saw cuts and
						// drilling follow; hidden milling is dashed.
						if (detail.Preprocessing.Contour != null) {
							Brush r = context.BlockBrush;
							if (!context.Printing && 
								block.Rotated > 0 && 
								!((IStructuralMaterial)Ticket.Billet.Material).Isotropic) {
								r = Properties.DisplayPreferences.NonIsotropicBrush;
							}
							if (!fit) { r = Properties.DisplayPreferences.InsertWrongBrush; }
							if (detail.Preprocessing.Contour._lockContour) {
								DrawContour (context, detail.Preprocessing.Contour, detPositionAllowance, detailPlacement, false, r, 1);
							} else {
								DrawContourParts (context, detail.Preprocessing.Contour, detPositionAllowance, detailPlacement, false);
							}
						}
						if (detail.Preprocessing.Notch != null) {
							for (int i = 0; i < detail.Preprocessing.Notch._listNotch.Count; i++) {
								DetailContour contourOut = detail.Preprocessing.Notch._listNotch[i]._contour;
								if (contourOut._lockContour) {
									DrawContour (context, contourOut, detPositionAllowance, detailPlacement, false, context.ScrapBrush,1);
								} else {
									DrawContourParts (context, contourOut, detPositionAllowance, detailPlacement, false);
								}
							}
						}

						if (detail.Preprocessing.Milling != null) {
							for (int i = 0; i < detail.Preprocessing.Milling._listMilling.Count; i++) {
								DetailContour contourOut = detail.Preprocessing.Milling._listMilling[i]._contour;
								if (contourOut._lockContour) {
									DrawContour (context, contourOut, detPositionAllowance, detailPlacement, detail.Preprocessing.Milling._listMilling[i].Hidden, null,1);
								} else {
									DrawContourParts (context, contourOut, detPositionAllowance, detailPlacement, detail.Preprocessing.Milling._listMilling[i].Hidden);
								}
							}
						}
						if (detail.Preprocessing.Sawcut!= null) {
							for (int i = 0; i < detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++) {
								StraigtSawCut straigtSawCut = detail.Preprocessing.Sawcut._listStraigtSawCut[i];
								DrawSawCut (context, straigtSawCut, detPositionAllowance, detailPlacement.Detail, detailPlacement.Rotated);
							}

						}
						if (detail.Preprocessing.Sawcut1 != null) {
							for (int i = 0; i < detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; i++) {
								StraigtSawCut1 straigtSawCut1 = detail.Preprocessing.Sawcut1._listStraigtSawCut1[i];
								DrawSawCut1(context, straigtSawCut1, detPositionAllowance, detailPlacement.Detail, detailPlacement.Rotated);
							}
						}
						// Edge drillings are drawn as dashed lines along the hole direction; back
						// and face drillings as circles.
						if (detail.Preprocessing.Drilling != null) {
							List<Drilling> list;
							list = detail.Preprocessing.Drilling._listEdgeDrilling;
							for (int i = 0; i < list.Count; i++) {
								Drilling drilling = list[i];
								for (int j = 0; j < drilling.listHoles.Count; j++) {
									Holes holes = drilling.listHoles[j];
									for (int k = 0; k < holes.holes.Count; k++) {
										DrawEDrilling(context, holes.holes[k], holes, detPositionAllowance, detailPlacement.Detail, detailPlacement.Rotated);
									}
								}
							}
							list = detail.Preprocessing.Drilling._listBackDrilling;
							for (int i = 0; i < list.Count; i++) {
								Drilling drilling = list[i];
								for (int j = 0; j < drilling.listHoles.Count; j++) {
									Holes holes = drilling.listHoles[j];
									for (int k = 0; k < holes.holes.Count; k++) {
										DrawDrilling(context, holes.holes[k], holes, detPositionAllowance, detailPlacement.Detail, detailPlacement.Rotated);
									}
								}
							}
							list = detail.Preprocessing.Drilling._listFaceDrilling;
							for (int i = 0; i < list.Count; i++) {
								Drilling drilling = list[i];
								for (int j = 0; j < drilling.listHoles.Count; j++) {
									Holes holes = drilling.listHoles[j];
									for (int k = 0; k < holes.holes.Count; k++) {
										DrawDrilling(context, holes.holes[k], holes, detPositionAllowance, detailPlacement.Detail, detailPlacement.Rotated);
									}
								}
							}
						}
					}
				}
				//прорисовка базовых углов
				if (_settings.DrawBaseCorn && !insert) {
					// Marks the detail's base corner with a red 20-unit square, at its offset or
					// at the contour's first point when a contour exists, turned with the
					// placement.
					float delta = 20f;
					PointF corn = new PointF ((float)detail.OffsetX.ToMillimeter, (float)detail.OffsetY.ToMillimeter);
					if (detail.Preprocessing != null && detail.Preprocessing.Contour != null) {
						Point2D p = detail.Preprocessing.Contour.GetFirstPoint ();
						corn = new PointF ((float)p.X, (float)p.Y);
					}
					int wrap = detailPlacement.Rotated;
					if (wrap > 0) {
						DetailContour.Turn(ref corn, wrap, detailPlacement.Detail);
					}
					RectangleF rr = new RectangleF (corn.X - delta / 2, corn.Y + delta / 2, delta, delta);
					rr = _view.CalcRect (detailPosition, rr);
					Brush r = Brushes.Red;
					context._graphics.FillRectangle (r, rr);
				}
				// start size pos ImageWork
				if (detailSize.Width > stringHor.Width &&
					detailSize.Width > stringVer.Width &&
					detailSize.Height > stringHor.Height * 3 &&
					detailSize.Height > stringVer.Width && detailSize.Width > stringVer.Height * 3) {
					// Reached when the detail is wider than both size labels and the vertical
					// label's height times three, and taller than three horizontal label heights
					// and the vertical label's length.
					if (up_under) {
						stringHor.PagePosition += new SizeF(0, deltUp);
					}
					stringHor.Draw (context);
					DrawUnderlineLen (context,stringHor,penUp,penDown);
					// The vertical label goes to the right edge less deltUp and is centred on the
					// height.
					stringVer.PagePosition += new SizeF (detailSize.Width-deltUp, -(detailSize.Height - stringVer.Width) / 2);
					stringVer.DrawVertical (context, stringVer.Font);
					DrawUnderlineWid (context, stringVer,penLeft,penRight);
				} else {
					// If the first fonts do not fit, the same layout is retried with TicketFont.
					stringHor.Font = font; stringVer.Font = font;
					stringHor.RecalcSize (context._graphics, stringHor.Font);
					stringVer.RecalcSize (context._graphics, stringVer.Font);
					stringHor.PagePosition = detailPosition;
					stringVer.PagePosition = detailPosition;
					stringInfo.RecalcSize (context._graphics, stringInfo.Font);
					stringInfo.PagePosition = new PointF (center.X - stringInfo.Width / 2, center.Y - stringInfo.Height / 2);
					stringHor.RecalcSize (context._graphics, stringHor.Font);
					stringVer.RecalcSize (context._graphics, stringVer.Font);
					stringInfo.PagePosition += new System.Drawing.SizeF (0, -detailSize.Height);
					stringHor.PagePosition += new SizeF (detailSize.Width / 2 - stringHor.Width / 2, -detailSize.Height);
					if (detailSize.Width > stringHor.Width &&
					detailSize.Width > stringVer.Width &&
					detailSize.Height > stringHor.Height * 3 &&
					detailSize.Height > stringVer.Width && detailSize.Width > stringVer.Height * 3) {
						if (up_under) {
							stringHor.PagePosition += new SizeF (0, deltUp);
						}
						stringHor.Draw (context);
						DrawUnderlineLen (context,stringHor, penUp,penDown);
						stringVer.PagePosition += new SizeF (detailSize.Width - deltUp, -(detailSize.Height - stringVer.Width) / 2);
						stringVer.DrawVertical (context, stringVer.Font);
						DrawUnderlineWid (context, stringVer,penLeft,penRight);
					} else {
						// As a last resort, length and width are joined as "x×y" on one line,
						// beside the number when the detail is wide or rotated vertical when it is
						// tall. Fonts step down to SmallTicketFont when needed.
						stringHor = new StringRect (string.Format("{0}×{1}", x_str, y_str));
						stringHor.Font = _settings.DetailSizeFont;
						stringHor.RecalcSize (context._graphics, stringHor.Font);
						if (selected) {
							stringHor._brush = Brushes.Red;
						}
						if (detailSize.Height < detailSize.Width) {
							if (stringHor.Height + 5 > detailSize.Height) {
								stringHor.Font = font;
								stringHor.RecalcSize (context._graphics, stringHor.Font);
							}
							if (stringHor.Height + 5 > detailSize.Height) {
								stringHor.Font = _settings.SmallTicketFont;
								stringHor.RecalcSize (context._graphics, stringHor.Font);
							}
							if (stringHor.Height < detailSize.Height) {
								stringInfo.RecalcSize (context._graphics, stringInfo.Font);
								if (stringHor.Width + stringInfo.Width + 10 > detailSize.Width) {
									stringHor.Font = _settings.SmallTicketFont;
									stringHor.RecalcSize (context._graphics, stringHor.Font);
								}
								if (stringHor.Width + stringInfo.Width + 10 > detailSize.Width &&
										stringHor.Width + stringInfo.Width + 5 < detailSize.Width) {
									stringInfo.Font = _settings.BoldFont;
									stringInfo.RecalcSize (context._graphics, stringInfo.Font);
								}
								if (stringHor.Width + stringInfo.Width + 10 > detailSize.Width &&
										stringHor.Width + stringInfo.Width + 5 < detailSize.Width) {
									stringInfo.Font = _settings.TicketFont;
									stringInfo.RecalcSize (context._graphics, stringInfo.Font);
								}
								// With at least 10 units of slack, the number moves left by half
								// the size text and the text goes 5 units right of it. It is
								// centred vertically, raised by deltUp, and lowered 3 more units
								// for the small font.
								if (stringHor.Width + stringInfo.Width + 10 < detailSize.Width) {
									stringInfo.PagePosition += new SizeF (-stringHor.Width / 2, 0);
									float dy = (detailSize.Height - stringHor.Height) / 2;
									if (stringHor.Font == _settings.SmallTicketFont) {
										dy += 3f;
									}
									dy -= deltUp;

									stringHor.PagePosition = stringInfo.PagePosition + new SizeF (stringInfo.Width + 5, dy);
									stringHor.Draw(context);
									// Underlines are measured on the x and y parts separately, so
									// each edge pair lines up under its own figure.
									StringRect rx = new StringRect (x_str);
									rx.PagePosition = stringHor.PagePosition;
									rx.Font = stringHor.Font;
									rx.RecalcSize (context._graphics, rx.Font);
									DrawUnderlineLen (context, rx, penUp, penDown);
									rx = new StringRect (y_str);
									rx.Font = stringHor.Font;
									rx.RecalcSize (context._graphics, rx.Font);
									rx.PagePosition = new PointF (stringHor.PagePosition.X + stringHor.Width - rx.Width,
										stringHor.PagePosition.Y);
									DrawUnderlineLen (context, rx, penLeft, penRight);
								}
							}
						} else {
							// For tall details, the combined text is rotated to vertical and
							// placed beside the number, drawn only when it fits both the height
							// and the width.
							stringInfo.RecalcSize (context._graphics, stringInfo.Font);
							if (stringHor.Height > detailSize.Width) {
								stringHor.Font = font;
								stringHor.RecalcSize (context._graphics, stringHor.Font);
							}
							if (stringHor.Height > detailSize.Width) {
								stringHor.Font = _settings.SmallTicketFont;
								stringHor.RecalcSize (context._graphics, stringHor.Font);
							}
							if (stringHor.Width + stringInfo.Height + 5 > detailSize.Height) {
								stringHor.Font = _settings.SmallTicketFont;
								stringHor.RecalcSize (context._graphics, stringHor.Font);
								stringHor.PagePosition = detailPosition;
								stringHor.PagePosition += new SizeF (detailSize.Width / 2 - stringHor.Width / 2, -detailSize.Height);
							}
							if (stringHor.Width + stringInfo.Height + 5 < detailSize.Height) {
								stringInfo.Font = _settings.BoldFont;
								stringInfo.RecalcSize (context._graphics, stringInfo.Font);
							}
							if (stringHor.Width + stringInfo.Height + 5 < detailSize.Height && stringHor.Height <= detailSize.Width) {
								stringInfo.PagePosition += new SizeF (0, stringHor.Width / 2);
								float dy = 0f;
								if (stringHor.Font == _settings.SmallTicketFont) {
									dy = -3f;
								}
								stringHor.PagePosition = stringInfo.PagePosition + new System.Drawing.SizeF (stringHor.Height, dy);
								stringHor.DrawVertical (context, stringHor.Font);
							}
						}
					}
					// end size pos
				}
				// The number or name is always drawn, even when no size text fits.
				stringInfo.Draw (context);
			}
		}
		/// <summary>
		/// Underlines a horizontal size label. With up_under, the bottom pen goes under the text
		/// and the top pen over it. Otherwise both go below the text, the second lower by the first
		/// pen's width plus the base thickness. For example, width 3 and thickness 2 put it 5
		/// lower; with no top pen it is 4 lower.
		/// </summary>
		void DrawUnderlineLen(DrawingContext context, StringRect length, Pen penUp, Pen penDown) {
			//низ и верх
			//кромки
			//подчерк
			//     --------		
			//     |      |___________	eXC
			//     |	    |_____      |  penDown
			//     |                 |
			//     |                 |  penUp
			//     |      ------------
			//     ________
			// 
			PointF p1 = new PointF(length._pagePos.X, length._pagePos.Y + length.Height);
			PointF p2 = new PointF(length._pagePos.X + length.Width, length._pagePos.Y + length.Height);
			if (up_under) {
				if (penDown != null) {
					context._graphics.DrawLine(penDown, p1, p2);
				}
				p1 = new PointF(length._pagePos.X, length._pagePos.Y);
				p2 = new PointF(length._pagePos.X + length.Width, length._pagePos.Y);
				if (penUp != null) {
					context._graphics.DrawLine(penUp, p1, p2);
				}
			} else {
				float deltEdge = _operation.EdgeUnderlineThickness();
				if (penUp != null) {
					context._graphics.DrawLine(penUp, p1, p2);
					p1.Y += penUp.Width + deltEdge;
					p2.Y += penUp.Width + deltEdge;
				} else {
					p1.Y += 2*deltEdge;
					p2.Y += 2*deltEdge;
				}
				if (penDown != null) {
					context._graphics.DrawLine(penDown, p1, p2);
				}
			}


		}
		/// <summary>
		/// Underlines a vertical label, which runs upward from its position. With up_under, the
		/// left pen goes one text height left and the right pen at the position. Otherwise the
		/// lines are stacked rightward, the same way DrawUnderlineLen stacks them downward.
		/// </summary>
		void DrawUnderlineWid(DrawingContext context, StringRect width, Pen penLeft, Pen penRight) {
			if (up_under) {
				PointF p1 = new PointF(width._pagePos.X - width.Height, width._pagePos.Y);
				PointF p2 = new PointF(width._pagePos.X - width.Height, width._pagePos.Y - width.Width);
				if (penLeft != null) {
					context._graphics.DrawLine(penLeft, p1, p2);
				}
				p1 = new PointF(width._pagePos.X, width._pagePos.Y);
				p2 = new PointF(width._pagePos.X, width._pagePos.Y - width.Width);
				if (penRight != null) {
					context._graphics.DrawLine(penRight, p1, p2);
				}
			} else {
				PointF p1 = new PointF (width._pagePos.X, width._pagePos.Y);
				PointF p2 = new PointF (width._pagePos.X, width._pagePos.Y - width.Width);
				float deltEdge = _operation.EdgeUnderlineThickness();
				if (penLeft != null) {
					context._graphics.DrawLine (penLeft, p1, p2);
					p1.X += penLeft.Width + deltEdge;
					p2.X += penLeft.Width + deltEdge;
				} else {
					p1.X += 2 * deltEdge;
					p2.X += 2 * deltEdge;
				}
				if (penRight != null) {
					context._graphics.DrawLine (penRight, p1, p2);
				}
			}
		}
		/// <summary>
		/// Draws a straight saw cut from its base along its direction for its length, turned with
		/// the placement. Hidden cuts use the back pen and its dash style.
		/// </summary>
		void DrawSawCut(DrawingContext context, StraigtSawCut sawcut,PointF detailPosition,
			CuttingDetail detail,int rotated) {
			if (sawcut == null) { return; }
			Pen cutPen = context.SawcutPen;
			DashStyle dashStyle = cutPen.DashStyle;
			if (sawcut.Hidden) {
				cutPen=context.BackPen;
				cutPen.DashStyle = context.BackDashStyle;
			}
			float startX = (float)sawcut._base._x.ToMillimeter;
			float startY = (float)sawcut._base._y.ToMillimeter;
			float delt = (float)sawcut._len.ToMillimeter;
			float x2 = (float)sawcut._dir._x * delt;
			float y2 = (float)sawcut._dir._y * delt;
			PointF sawCut_a = new PointF(startX, startY);
			PointF sawCut_b = new PointF(startX+ x2,startY+ y2);
			if (rotated >0) {
				DetailContour.Turn(ref sawCut_a, rotated, detail);
				DetailContour.Turn(ref sawCut_b, rotated, detail);
			}
			context._graphics.DrawLine(cutPen, _view.CalcPoint(detailPosition, sawCut_a), _view.CalcPoint(detailPosition, sawCut_b));
			cutPen.DashStyle = dashStyle;
		}
		/// <summary>
		/// Draws a saw cut given by start and end points, turned with the placement; hidden cuts
		/// use the back pen.
		/// </summary>
		void DrawSawCut1(DrawingContext context, StraigtSawCut1 sawcut, PointF detailPosition,
			CuttingDetail detail, int rotated) {
			if (sawcut == null) { return; }
			Pen cutPen = context.SawcutPen;
			DashStyle dashStyle = cutPen.DashStyle;
			if (sawcut.Hidden) {
				cutPen = context.BackPen;
				cutPen.DashStyle = context.BackDashStyle;
			}
			float startX = (float)sawcut._start._x.ToMillimeter;
			float startY = (float)sawcut._start._y.ToMillimeter;
			float endX = (float)sawcut._end._x.ToMillimeter;
			float endY = (float)sawcut._end._y.ToMillimeter;
			PointF sawCut_a = new PointF(startX, startY);
			PointF sawCut_b = new PointF(endX, endY);
			if (rotated > 0) {
				DetailContour.Turn(ref sawCut_a, rotated, detail);
				DetailContour.Turn(ref sawCut_b, rotated, detail);
			}
			context._graphics.DrawLine(cutPen, _view.CalcPoint(detailPosition, sawCut_a), _view.CalcPoint(detailPosition, sawCut_b));
			cutPen.DashStyle = dashStyle;
		}
		/// <summary>
		/// Draws an edge drilling as a dashed line from the hole base along its direction, with the
		/// length shared by the hole group.
		/// </summary>
		void DrawEDrilling(DrawingContext context, Hole hole, Holes list, PointF detailPosition,
			CuttingDetail detail, int rotated) {
			if (hole == null) { return; }
			//сверление на кромке вдоль заготовки
			Pen cutPen = context.ContourPen;
			DashStyle dashStyle = cutPen.DashStyle;
			cutPen.DashStyle = DashStyle.Dash;
			float startX = (float)hole._base._x.ToMillimeter;
			float startY = (float)hole._base._y.ToMillimeter;
			float delt = (float)list._length.ToMillimeter;
			float x2 = (float)hole._dir._x * delt;
			float y2 = (float)hole._dir._y * delt;
			PointF sawCut_a = new PointF(startX, startY);
			PointF sawCut_b = new PointF(startX + x2, startY + y2);
				if (rotated>0) {
				DetailContour.Turn(ref sawCut_a, rotated, detail);
				DetailContour.Turn(ref sawCut_b, rotated, detail);
			}
			context._graphics.DrawLine(cutPen, _view.CalcPoint(detailPosition, sawCut_a), _view.CalcPoint(detailPosition, sawCut_b));
			cutPen.DashStyle = dashStyle;
		}
		/// <summary>
		/// Draws a drilled hole as a circle whose diameter is the group's start diameter. Holes of
		/// type "BACKTOFACEDIR" use the back pen and dash style. The rectangle is built in the same
		/// way as the base-corner square.
		/// </summary>
		void DrawDrilling(DrawingContext context, Hole hole, Holes list, PointF detailPosition,
			CuttingDetail detail, int rotated) {
			if (hole == null) { return; }
			//отверстия внутри детали
			Pen cutPen = context.ContourPen;
			DashStyle dashStyle = cutPen.DashStyle;
			if (list._type=="BACKTOFACEDIR") {
				cutPen = context.BackPen;
				cutPen.DashStyle = context.BackDashStyle;
			}
			float radius = (float)list._startDiam.ToMillimeter;
			float startX = (float)hole._base._x.ToMillimeter;
			float startY = (float)hole._base._y.ToMillimeter;
			Point2D sawCut_a = new Point2D(startX, startY);
			if (rotated>0) {
				DetailContour.Turn(ref sawCut_a, rotated, detail);
			}
			RectangleF rr = new RectangleF ((float)sawCut_a.X - radius / 2, (float)sawCut_a.Y + radius / 2, radius, radius);
			rr = _view.CalcRect (detailPosition, rr);
			context._graphics.DrawEllipse (cutPen, rr);
			cutPen.DashStyle = dashStyle;
		}
		/// <summary>
		/// Squared distance, which is enough to compare distances without a square root.
		/// </summary>
		float Calc_d2(PointF p1,PointF p2) {
			return ((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
		}
		float Min(float d1, float d2,float d3,float d4) {
			return Math.Min(Math.Min(Math.Min(d1, d2), d3), d4);
		}

		/// <summary>
		/// Joins p to path at their closest pair of ends, reversing so the path's end meets p's
		/// start. Path start and p start closest reverses path; path start and p end reverses both;
		/// path end and p end reverses p; path end and p start changes nothing. For A→B and C→D
		/// with A nearest C, the result is B→A→C→D.
		/// </summary>
		GraphicsPath AddToPath(GraphicsPath path, GraphicsPath p) {
			PointF[] p1 = path.PathPoints;
			PointF[] p2 = p.PathPoints;
			int p2Len = p.PointCount, pathLen = path.PointCount;
			float d11 = Calc_d2(p1[0], p2[0]);
			float d12 = Calc_d2(p1[0], p2[p2Len - 1]);
			float d21 = Calc_d2(p1[pathLen - 1], p2[0]);
			float d22 = Calc_d2(p1[pathLen - 1], p2[p2Len - 1]);
			float dmin = Min(d11, d12, d21, d22);
			if (dmin == d11) {
				path.Reverse();
			} else if (dmin == d12) {
				path.Reverse();
				p.Reverse();
			} else if (dmin == d22) {
				p.Reverse();
			}
			path.AddPath(p, true);
			return path;
		}
		/// <summary>
		/// After the first join the path's direction is fixed, so only its end is compared. p is
		/// reversed when its end is at least as close as its start.
		/// </summary>
		GraphicsPath AddToPath1(GraphicsPath path, GraphicsPath p) {
			PointF[] p1 = path.PathPoints;
			PointF[] p2 = p.PathPoints;
			int p2Len = p.PointCount, pathLen = path.PointCount;
			float d11 = Calc_d2(p1[pathLen - 1], p2[0]);
			float d12 = Calc_d2(p1[pathLen - 1], p2[p2Len - 1]);
			float dmin = Min(d11,d12,d12,d12);
			if (dmin == d12) {
				p.Reverse();
			}
			path.AddPath(p, true);
			return path;
		}
		/// <summary>
		/// Builds one closed path from a contour's arcs and lines in screen coordinates. It fills
		/// the path with drawBrush when given, then outlines it with the context's contour pen at
		/// penWidth, dashed if hidden; width and dash are restored afterwards.
		/// </summary>
		private void DrawContour (DrawingContext context, DetailContour contour, PointF detailPosition,
			DetailBlock.DetailPlacement detailPlacement, bool hidden,Brush drawBrush,float penWidth) {
			if (contour == null) { return; }
			int wrap = detailPlacement.Rotated;
			GraphicsPath path = new GraphicsPath();
			Pen cutPen = context.ContourPen;
			float old_width = cutPen.Width;
			cutPen.Width = penWidth;
			System.Drawing.Drawing2D.DashStyle dashStyle = cutPen.DashStyle;
			if (hidden) {cutPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			}
			// interval counts pieces added. The first piece starts the path, piece index 1 may
			// reverse the path via AddToPath, and later pieces only orient themselves via
			// AddToPath1.
			int interval = 0;
			for (int j = 0; j < contour._listContour.Count; j++){
				Arc arc = contour._listContour[j] as Arc;
				if (arc != null) {
					List<PointF> listPoints = new List<PointF> ();
					for (int i = 0; i < arc._points.Count; i++) {
						PointF point = new PointF((float)arc._points[i].X, (float)arc._points[i].Y);
						if (wrap > 0) {
							DetailContour.Turn(ref point, wrap, detailPlacement.Detail);
						}
						PointF pointShow = _view.CalcPoint1(detailPosition, point, _ticket.PatternStyle);
						listPoints.Add (pointShow);
					} if (listPoints.Count == 0) { return; }
					GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath ();
					p.AddCurve (listPoints.ToArray());
					if (interval == 0) {
						path = p; interval++;
					} else if (j == 1) {
						path = AddToPath (path, p); interval++;
					} else {
						path = AddToPath1 (path, p); interval++;
					}
				} else {
					Lines lines = contour._listContour[j] as Lines;
					if (lines != null) {
						// Each line segment is added as its own piece and joined in the same way
						// as arcs.
						for (int i = 0; i + 1 < lines.listLinePoints.Count; i++) {
							PointF one = new PointF((float)lines.listLinePoints[i]._x.ToMillimeter, (float)lines.listLinePoints[i]._y.ToMillimeter);
							PointF two = new PointF((float)lines.listLinePoints[i + 1]._x.ToMillimeter, (float)lines.listLinePoints[i + 1]._y.ToMillimeter);
							if (wrap > 0) {
								DetailContour.Turn(ref one, wrap, detailPlacement.Detail);
								DetailContour.Turn(ref two, wrap, detailPlacement.Detail);
							}
							GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
							PointF oneShow = _view.CalcPoint1(detailPosition, one, _ticket.PatternStyle);
							PointF twoShow = _view.CalcPoint1(detailPosition, two, _ticket.PatternStyle);
							p.AddLine(oneShow, twoShow);
							if (interval == 0) {
								path = p; interval++;
							}
							else if (j == 1) {
								path = AddToPath(path, p); interval++;
							}
							else {
								path = AddToPath1(path, p); interval++;
							}
						}
					}
				}
			}
			path.CloseFigure ();
			if (drawBrush!=null) {
				context._graphics.FillPath (drawBrush, path);
			}
			context._graphics.DrawPath (cutPen, path);
			cutPen.DashStyle = dashStyle;
			cutPen.Width = old_width;
		}
		/// <summary>
		/// Draws a contour as separate segments, without joining, closing or filling; points go
		/// through CalcPoint rather than the pattern-style CalcPoint1.
		/// </summary>
		private void DrawContourParts(DrawingContext context, DetailContour contour, PointF detailPosition,
			DetailBlock.DetailPlacement detailPlacement,bool hidden) {
			if (contour == null) { return; }
			double len = detailPlacement.Length.ToMillimeter;
			double wid = detailPlacement.Width.ToMillimeter;
			int wrap = detailPlacement.Rotated;
			Pen cutPen = context.ContourPen;
			System.Drawing.Drawing2D.DashStyle dashStyle = cutPen.DashStyle;
			if (hidden) {
				cutPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			}
			for (int j = 0; j < contour._listContour.Count; j++)
			{
				Arc arc = contour._listContour[j] as Arc;
				if (arc != null)
				{
					PointF startPoint = new PointF((float)arc._points[0].X, (float)arc._points[0].Y);
					if (wrap > 0)
					{
						DetailContour.Turn(ref startPoint, wrap, detailPlacement.Detail);
					}
					PointF sp1 = _view.CalcPoint(detailPosition, startPoint);
					for (int i = 1; i < arc._points.Count; i++)
					{
						PointF endPoint = new PointF((float)arc._points[i].X, (float)arc._points[i].Y);
						if (wrap > 0)
						{
							DetailContour.Turn(ref endPoint, wrap, detailPlacement.Detail);
						}
						PointF sp2 = _view.CalcPoint(detailPosition, endPoint);
						context._graphics.DrawLine(cutPen, sp1, sp2);

						sp1 = sp2;
					}
				}
				else
				{
					Lines lines = contour._listContour[j] as Lines;
					if (lines != null)
					{
						PointF startPoint = new PointF((float)lines.listLinePoints[0]._x.ToMillimeter, (float)lines.listLinePoints[0]._y.ToMillimeter);
						if (wrap > 0)
						{
							DetailContour.Turn(ref startPoint, wrap, detailPlacement.Detail);
						}
						PointF sp1 = _view.CalcPoint(detailPosition, startPoint);
						for (int i = 1; i < lines.listLinePoints.Count; i++)
						{
							PointF endPoint = new PointF((float)lines.listLinePoints[i]._x.ToMillimeter, (float)lines.listLinePoints[i]._y.ToMillimeter);
							if (wrap > 0)
							{
								DetailContour.Turn(ref endPoint, wrap, detailPlacement.Detail);
							}
							PointF sp2 = _view.CalcPoint(detailPosition, endPoint);
							context._graphics.DrawLine(cutPen, sp1, sp2);

							sp1 = sp2;
						}
					}
				}
			}
			cutPen.DashStyle = dashStyle;
		}
		/// <summary>
		/// Subtracts 90 degrees and wraps once when the result passes ±360; 30 becomes -60, and 500
		/// becomes 50.
		/// </summary>
		float RotateAngle(float a) {
			float rc = a;
			rc -= 90;
			if (rc > 360) rc -= 360;
			else if (rc < -360) rc += 360;
			return rc;
		}
		/// <summary>
		/// Fills each block's rectangle, tinting rotated blocks of non-isotropic material on
		/// screen. Labels and contours are drawn only outside simple-map mode.
		/// </summary>
		private void DrawDetails (DrawingContext context) {
			foreach (DetailBlock block in _ticket.Blocks) {
				Brush brush = context.BlockBrush;
				if (!context.Printing && block.Rotated > 0 && !((IStructuralMaterial)Ticket.Billet.Material).Isotropic) {
					brush = Properties.DisplayPreferences.NonIsotropicBrush;
				}
				context._graphics.FillRectangle (brush, CalcBlockRect (block));
				if(_settings.DrawDetailContour) {
					IEnumerator<DetailBlock.DetailPlacement> cq = block.Details.GetEnumerator ();
					if (cq.MoveNext ()) {
						CuttingDetail det = cq.Current.Detail;
						if (det.Preprocessing != null) {
							DetailContour contourOut = det.Preprocessing.Contour;
						}
					}
				}
				if(!context._simpleMap) {
				DrawBlock (context, block,true,false);
				}
			}
		}
		/// <summary>
		/// Callers treat the returned point as the lower-left screen corner of the detail. So each
		/// style maps a different billet corner: Altendorf the far corner, Holzma offset plus
		/// width, Standard the offset itself, and other styles offset plus length.
		/// </summary>
		private PointF DetailLocation (DetailBlock.DetailPlacement detailPlacement) {
			if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
				return _view.CalcPositionAltendorf 
					(detailPlacement.Detail.OffsetX +  detailPlacement.Length, 
					detailPlacement.Detail.OffsetY + detailPlacement.Width, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
				return _view.CalcPositionHolzma 
					(detailPlacement.Detail.OffsetX, detailPlacement.Detail.OffsetY + detailPlacement.Width, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
				return _view.CalcPositionStandard (detailPlacement.Detail.OffsetX, detailPlacement.Detail.OffsetY, true);
			} else {
				return _view.CalcPositionRightDown (detailPlacement.Detail.OffsetX +  detailPlacement.Length,
					detailPlacement.Detail.OffsetY, true);
			}
		}
		/// <summary>
		/// Maps a mouse point back to billet coordinates with the inverse of the current style's
		/// projection, the one used by the contour hit tests.
		/// </summary>
		public PointF BackLocation (Point mouse) {
			if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
				return _view.BackCalcPositionAltendorf (mouse.X, mouse.Y);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
				return _view.BackCalcPositionHolzma (mouse.X, mouse.Y);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
				return _view.BackCalcPositionStandard (mouse.X, mouse.Y);
			} else {
				return _view.BackCalcPositionRightDown (mouse.X, mouse.Y);
			}
		}
		/// <summary>
		/// Converts a screen movement to billet units, independent of the pattern style.
		/// </summary>
		public PointF BackDelt (Point delta) {
			return _view.BackCalcDelt (delta.X, delta.Y);
		}
		/// <summary>
		/// Same corner choice as DetailLocation, applied to a clip rectangle.
		/// </summary>
		public PointF HoleLocation (ClipRect hole) {
			if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
				return _view.CalcPositionAltendorf (hole.X + hole.W, hole.Y + hole.H, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
				return _view.CalcPositionHolzma (hole.X, hole.Y + hole.H, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
				return _view.CalcPositionStandard (hole.X, hole.Y, true);
			} else {
				return _view.CalcPositionRightDown (hole.X + hole.W, hole.Y, true);
			}
		}
		/// <summary>
		/// Like DetailLocation, but based on the scrap's effective size and moved past its right or
		/// top wane, so the point marks the usable area's corner.
		/// </summary>
		public PointF ScrapLocation (Scrap scrap) {
			if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
				return _view.CalcPositionAltendorf (scrap.X + scrap.EffectiveDimension.Length, scrap.Y + scrap.EffectiveDimension.Width, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
				return _view.CalcPositionHolzma (scrap.X - scrap.Wane.Right, scrap.Y +  scrap.EffectiveDimension.Width, true);
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
				return _view.CalcPositionStandard (scrap.X - scrap.Wane.Right, scrap.Y -  scrap.Wane.Top, true);
			} else {
				return _view.CalcPositionRightDown (scrap.X + scrap.EffectiveDimension.Length, scrap.Y - scrap.Wane.Top, true);
			}
		}
		/// <summary>
		/// Sets which axes are flipped for each pattern style: Altendorf both, Holzma Y, Standard
		/// none, others X. The note above says mirrorX acts on Y coordinates and mirrorY on X.
		/// </summary>
		public void Mirrors(ref bool mirrorX, ref bool mirrorY) {
			mirrorX = mirrorY = false;
			// (mirrorX->.Y) (mirrorY->.X)
			if (_ticket.PatternStyle == PatternDisplayStyle.Altendorf) {
				mirrorX = mirrorY = true;
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Holzma) {
				mirrorY = true;
			} else if (_ticket.PatternStyle == PatternDisplayStyle.Standard) {
			} else {
				mirrorX = true;
			}
		}
		/// <summary>
		/// drawing scraps on map
		/// </summary>
		private void DrawScraps (DrawingContext context) {
			// Paints every scrap over its usable area. With scraps disabled, or for an unusable
			// scrap, it is painted as waste with no label. Usable scraps are numbered from 1 in
			// list order, and sizes and numbers are drawn only for non-laser machines outside
			// simple-map mode.
			uint smap = 0;
			string str_w = string.Empty;
			string str_h = string.Empty;
			bool laserCut = false;
			if (_ticket.Operation.Machine != null) {
				laserCut = _ticket.Operation.Machine.LaserCut;
			}
			foreach (Scrap scrap in _ticket.Scraps) {
				// A copy with zero wane and the effective size is drawn, so the wane strip is not
				// painted as scrap.
				Scrap s = new Scrap (scrap);
				s.Wane = new SheetWane (new MeasuredValue (0, MeasureSystem.Millimeter));
				s.Length = scrap.EffectiveDimension.Length;
				s.Width = scrap.EffectiveDimension.Width;
				//don't print scraps
				if (!_settings.AllowScraps) {
					// With scraps disabled, every scrap is shown as waste, and the numbering
					// counter is not advanced.
					context._graphics.FillRectangle (context.WasteBrush, _view.CalcScrapRect (s, _ticket.PatternStyle));
					continue;
				} else {
					if (!s.Usable) {
						context._graphics.FillRectangle (context.WasteBrush, _view.CalcScrapRect (s, _ticket.PatternStyle));
						continue;
					}
				}
				context._graphics.FillRectangle (context.ScrapBrush, _view.CalcScrapRect (s, _ticket.PatternStyle));
				if (!laserCut && !context._simpleMap) {
					DimentionFormatter.GetScrapDimension (scrap, ref str_w, ref str_h);
					StringRect swidth = new StringRect (str_w);
					StringRect slength = new StringRect (str_h);
					StringRect numb = new StringRect ((smap + 1).ToString ());
					Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
					swidth.Font = pref.ScrapSizeFont;
					slength.Font = pref.ScrapSizeFont;
					numb.Font = pref.ScrapNumberFont;
					PointF pos = ScrapLocation (s);
					SizeF size = _view.CalcSize (s.EffectiveDimension.Length, s.EffectiveDimension.Width);
					swidth.PagePosition = pos;
					slength.PagePosition = pos;
					swidth.RecalcSize (context._graphics, swidth.Font);
					slength.RecalcSize (context._graphics, slength.Font);
					numb.RecalcSize (context._graphics, numb.Font);
					// The number is centred in the scrap; like details, positions start from the
					// lower-left corner.
					numb.PagePosition = new PointF (pos.X + (size.Width - numb.Width) / 2,
						pos.Y - (size.Height + numb.Height) / 2);
					swidth.PagePosition += new System.Drawing.SizeF ((size.Width - swidth._size.Width) / 2, -size.Height);
					// start size pos
					if (size.Width > swidth.Width &&
					size.Width > slength.Width &&
					size.Height > swidth.Height * 3 &&
					size.Height > slength.Width && size.Width > slength.Height * 3) {
						// The size labels are laid out the same way as for details: width across
						// the top and length vertical on the right, then a retry with TicketFont,
						// then a combined "w×h" string.
						swidth.Draw (context);
						slength.PagePosition += new SizeF (size.Width, -(size.Height - slength._size.Width) / 2);
						slength.DrawVertical (context, slength.Font);
					} else {
						Font font = _settings.TicketFont;
						swidth.Font = font; slength.Font = font; numb.Font = _settings.BoldFont;
						swidth.PagePosition = pos;
						slength.PagePosition = pos;
						swidth.RecalcSize (context._graphics, swidth.Font);
						slength.RecalcSize (context._graphics, slength.Font);
						swidth.PagePosition += new System.Drawing.SizeF ((size.Width - swidth._size.Width) / 2, -size.Height);
						if (size.Width > swidth.Width &&
							size.Width > slength.Width &&
							size.Height > swidth.Height * 3 &&
							size.Height > slength.Width && size.Width > slength.Height * 3) {
							swidth.Draw (context);
							slength.PagePosition += new SizeF (size.Width, -(size.Height - slength._size.Width) / 2);
							slength.DrawVertical (context, slength.Font);
						} else {
							swidth = new StringRect (string.Format("{0}×{1}", str_w, str_h));
							swidth.Font = _settings.ScrapSizeFont;
							swidth.RecalcSize (context._graphics, swidth.Font);
							if (size.Height < size.Width) {
								if (swidth.Width + numb.Width + 10 > size.Width ||
									swidth.Height > size.Height + 10) {
									swidth.Font = _settings.SmallTicketFont;
									swidth.RecalcSize (context._graphics, swidth.Font);
								}
								if (swidth.Width + numb.Width + 10 > size.Width) {
									numb.RecalcSize (context._graphics, numb.Font);
									if (swidth.Width + numb.Width + 5 < size.Width) {
										numb.Font = _settings.BoldFont;

									} else {
										numb.RecalcSize (context._graphics, numb.Font);
									}
								}
								if (swidth.Width + numb.Width + 10 > size.Width) {
									numb.RecalcSize (context._graphics, numb.Font);
									if (swidth.Width + numb.Width + 5 < size.Width) {
										numb.Font = _settings.TicketFont;

									} else {
										numb.RecalcSize (context._graphics, numb.Font);
									}
								}
								if (swidth.Width + numb.Width + 10 < size.Width) {
									numb.PagePosition += new System.Drawing.SizeF (-swidth.Width / 2, 0);
									swidth.PagePosition = numb.PagePosition + new System.Drawing.SizeF (numb.Width + 5, 0);
									swidth.Draw (context);
								}
							} else {
								if (swidth.Width + numb.Height + 5 > size.Height ||
									swidth.Width > size.Height + 5) {
									swidth.Font = _settings.SmallTicketFont;
									swidth.RecalcSize (context._graphics, swidth.Font);
								}
								if (swidth.Width + numb.Width + 10 > size.Width) {
									numb.RecalcSize (context._graphics, numb.Font);
									if (swidth.Width + numb.Width + 5 < size.Width) {
										numb.Font = _settings.BoldFont;

									} else {
										numb.RecalcSize (context._graphics, numb.Font);
									}
								}
								if (swidth.Width + numb.Height + 5 > size.Height) {
									numb.RecalcSize (context._graphics, numb.Font);
									if (swidth.Width + numb.Height + 5 < size.Height) {
										numb.Font = _settings.TicketFont;

									} else {
										numb.RecalcSize (context._graphics, numb.Font);
									}
								}
								if (swidth.Width + numb.Height + 5 < size.Height) {
									numb.PagePosition += new System.Drawing.SizeF (0, swidth.Width / 2);
									swidth.PagePosition = numb.PagePosition + new System.Drawing.SizeF (swidth.Height, 0);
									if (swidth.Height < size.Width) {
										swidth.DrawVertical (context, swidth.Font);
									}
								}
							}

						}
						// end size pos
					}
					// The number is drawn even when no size text fits; smap rises only for
					// labelled scraps, in step with CreateScrapsTable.
					numb.Draw (context);
					smap++;
				}
			}
		}
		/// <summary>
		/// Defects exist only on scrap billets, which are cast to ISheetScrap to read them; each
		/// defect is filled as a rectangle.
		/// </summary>
		private void DrawDefects (DrawingContext context) {
			if (!_ticket.Billet.IsScrap) { return; }
			List<IDefect> lst = (_ticket.Billet as ISheetScrap).DefectList;
			for (int i = 0; i < lst.Count; i++) {
				IDefect d = lst [i];
				RectangleF rect = _view.CalcDefectRect (d, _ticket.PatternStyle);
				context._graphics.FillRectangle (context.DefectBrush, rect);
			}
		}
		/// <summary>
		/// Draws black lines along the ticket's edges, spanning the billet, to separate wane from
		/// usable area. Then the top wane labels are drawn horizontally and the left ones
		/// vertically.
		/// </summary>
		private void DrawWane (DrawingContext context, PatternDisplayStyle style) {
			Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
			// цвет сетки заготовки
			context._graphics.DrawLine (Pens.Black, _view.TicketRect.Left, _view.BilletRect.Bottom, _view.TicketRect.Left, _view.BilletRect.Top);
			context._graphics.DrawLine (Pens.Black, _view.TicketRect.Right, _view.BilletRect.Bottom, _view.TicketRect.Right, _view.BilletRect.Top);
			context._graphics.DrawLine (Pens.Black, _view.BilletRect.Left, _view.TicketRect.Top, _view.BilletRect.Right, _view.TicketRect.Top);
			context._graphics.DrawLine (Pens.Black, _view.BilletRect.Left, _view.TicketRect.Bottom, _view.BilletRect.Right, _view.TicketRect.Bottom);
			_waneTitle [2].Font = pref.WaneSizeFont;
			_waneTitle [2].Draw (context);
			_waneTitle [3].Font = pref.WaneSizeFont;
			_waneTitle [3].Draw (context);
			_waneTitle [0].DrawVertical (context, pref.WaneSizeFont);
			_waneTitle [1].DrawVertical (context, pref.WaneSizeFont);
		}
		/// <summary>
		/// Sets fonts on the title fields and draws them. Map number, barcode, material and tables
		/// are drawn only for printing or Excel, and the details tables only for printing.
		/// </summary>
		private void DrawInfo (DrawingContext context) {
			Properties.DisplayPreferences pref = Properties.DisplayPreferences.Instance;
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutNumber)) {
				_titleMap.Font = pref.TextFont;
				_titleNum.Font = pref.TextFont;
			}
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutCuts)) {
				_regimeString.Font = pref.TextFont;
			}
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutQuantity)) {
				_titleSheet.Font = pref.TextFont;
				_titleSheetNum.Font = pref.TextFont;
			}
			_code.Font = pref.BarcodeFont;
			_material.Font = pref.MaterialNameFont;
			_materialSize.Font = pref.MaterialSizeFont;
			_billetLengthTitle.Font = pref.BilletSizeFont;
			_billetWidthTitle.Font = pref.BilletSizeFont;
			// On screen, the map title and sheet count are drawn here; when printing, the title is
			// drawn again below under PrintMapLayoutNumber.
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutQuantity)) {
				_titleMap.Draw (context);
				_titleSheet.Draw (context);
				_titleSheetNum.Draw (context);
			}
			_billetLengthTitle.Draw (context);
			_billetWidthTitle.DrawVertical (context, pref.BilletSizeFont);
			if (!context.Printing || (context.Printing && _settings.PrintMapLayoutCuts)) {
				_regimeString.Draw (context);
			}
			if (context.Printing || context.Excel) {
				if (_settings.PrintMapLayoutMaterialSize) {
					_materialSize.Draw (context);
				}
				if (_settings.PrintMapLayoutNumber) {
					_titleMap.Draw (context);
					_titleNum.Draw (context);
				}
				if (_settings.PrintMapLayoutBarcode) {
					_code.Draw (context);
				}
				if (!context.Printing || (context.Printing && _settings.PrintMapLayoutMaterial)) {
					_material.Draw (context);
				}
				if (!context.Excel) {
					DrawDetailTable (context, _settings.MapLayoutMaterialTableFont);
				}
			}
		}
		/// <summary>
		/// Places and draws the summaries, tables and info line. It relies on CreateScrapsTable
		/// having built _scrapsTable in the RecalcLayout that Draw runs first. The standard layout
		/// goes under the billet with the scraps table to the right; the side layout goes right of
		/// the billet.
		/// </summary>
		void DrawDetailTable (DrawingContext context, Font font) {
			float padding = Properties.DisplayPreferences.Instance.Padding;
			float doublePadding = padding * 2;
			PointF pt = new PointF (_view.BilletRect.Left + padding, _view.BilletRect.Bottom + font.Height);
			float maxY = Math.Max (_ticketDetailsAmount.Height, _ticketScrapAmount.Height);
			PointF pt1 = pt + new SizeF (0, maxY);
			// The scraps column starts right of the wider of the details table and its summary,
			// plus ten paddings; with nothing there it starts at the details column.
			float dx = Math.Max (_detailsTable == null ? 0 : _detailsTable.Size.Width, _ticketDetailsAmount.Size.Width);
			if (dx > 0) { dx += doublePadding * 5; }
			PointF pt2 = pt1 + new SizeF (dx, 0);
			// In the side layout, details begin right of the billet's top. The scraps summary and
			// table go below the details table, and the edges table and info line return to below
			// the billet.
			if (!_settings.PrintMapLayoutStandard) {
				pt = new PointF (_view.BilletRect.Right + doublePadding, _view.BilletRect.Top - font.Height);
				pt1 = pt + new SizeF (padding + font.Height, _ticketDetailsAmount.Height);
				float y = _detailsTable == null ? 0 : _detailsTable.Size.Height;
				pt2 = pt1 + new SizeF (0, y + padding + font.Height);
			}
			_ticketDetailsAmount.PagePosition = pt;
			if (_settings.PrintMapLayoutStandard) {
				_ticketScrapAmount.PagePosition = new PointF (pt2.X, pt.Y);
			} else {
				_ticketScrapAmount.PagePosition = new PointF (pt.X + doublePadding, pt2.Y);
			}
			// An empty label drawn beside the scraps table.
			_scrapsAmount = new StringRect ("");
			_scrapsAmount.PagePosition = new PointF (pt2.X + doublePadding, pt2.Y);
			_ticketDetailsAmount.Font = font;
			_ticketScrapAmount.Font = font;
			_scrapsAmount.Font = font;
			_ticketDetailsAmount.Draw (context);
			_ticketScrapAmount.Draw (context);
			_scrapsAmount.Draw (context);
			if (_detailsTable != null) {
				_detailsTable.Offset (new SizeF (pt1));
			}
			float dy = 0;
			// In the standard layout, the edges table goes 5 below the taller of the two tables.
			if (_settings.PrintMapLayoutStandard) {
				_scrapsTable.Offset (new SizeF (pt2));
				dy = Math.Max (_detailsTable == null ? 0 : _detailsTable.Size.Height, _scrapsTable.Size.Height);
			} else if (_scrapsTable.RowsCount > 0) {
				_scrapsTable.Offset (new SizeF (pt2.X, pt2.Y + font.Height));
				_scrapsTable.DocPosition = new PointF (pt2.X, pt2.Y + font.Height);
			}
			if (_settings.PrintMapLayoutStandard) {
				pt = pt1 + new SizeF (0, dy + 5);
			} else {
				pt = new PointF (_view.BilletRect.Left, _view.BilletRect.Bottom + font.Height);
			}
			if (_edgesTable != null) {
				_edgesTable.Offset (new SizeF (pt));
				dy += _edgesTable.Size.Height + 5;
			}
			if (_detailsTable != null)
				_detailsTable.Font = font;
			_scrapsTable.Font = font;
			if (_detailsTable != null)
				_detailsTable.Draw (context);
			_scrapsTable.Draw (context);
			if (_edgesTable != null) {
				_edgesTable.Draw (context);
			}
			if (_settings.PrintMapLayoutStandard) {
				_ticketInfo.PagePosition = pt1;
			} else {
				_ticketInfo.PagePosition = pt;
			}
			// The info line goes 3 below everything stacked, with a gray rule 2 units above it
			// across its width.
			_ticketInfo.PagePosition += new SizeF (0, dy + 3);
			// Printing uses page coordinates and other output uses document coordinates.
			PointF p1 = context.Printing ?
				_ticketInfo._pagePos : _ticketInfo._docPos;
			PointF p2 = new PointF (p1.X, p1.Y - 2);
			PointF p3 = new PointF (p2.X + _ticketInfo._size.Width, p2.Y);
			context._graphics.DrawLine (Pens.Gray, p2, p3);
			_ticketInfo.Font = font;
			_ticketInfo.Draw (context);
		}
		/// <summary>
		/// After UpdateDetails the cut levels are re-marked, since blocks may have changed; every
		/// code then goes to DetailsNotify.
		/// </summary>
		public void OnUpdate (NotifyCode code) {
			if (code == NotifyCode.UpdateDetails) {
				MarkTicketLines (Ticket);
			}
			if (DetailsNotify != null) {
				DetailsNotify (code);
			}
		}
		/// <summary>
		/// Reads and writes the flag on the view; a null view reads as false and ignores writes.
		/// </summary>
		public bool SimpleMap {
			get { return (_view == null) ? false : _view._simpleMap; }
			set { if (_view != null) { _view._simpleMap = value; } }
		}
		/// <summary>
		/// Renders the map to a bitmap in Excel mode. A first layout finds the billet's extent; the
		/// bitmap is then rebuilt with the billet's aspect ratio and drawn again. Example: 400×400
		/// with extent 300×150 gives h = 400*150/300 = 200, so a 400×200 image.
		/// </summary>
		public Bitmap GetBitmap (int w, int h) {
			Size size = new Size (w, h);
			Bitmap bmp = new Bitmap (size.Width, size.Height);
			Graphics gr = Graphics.FromImage (bmp);
			DrawingContext context = new DrawingContext (new Rectangle (Point.Empty, size), gr);
			context.Printing = false; context.Excel = true;
			gr.FillRectangle (Brushes.White, new Rectangle (Point.Empty, size));
			Rectangle blockRect = context._viewRect;
			RecalcLayout (context, blockRect);
			int width = (int)(_view.BilletRect.Width + _view.BilletRect.X);
			int high = (int)(_view.BilletRect.Height + _view.BilletRect.Y);
			// A square extent keeps the first bitmap; the integer division rounds the other side
			// down.
			if (width == high) {
				Draw (context);
				return bmp;
			} else if (width > high) {
				h = w * high / width;
			} else if (high > width) {
				w = width * h / high;
			}
			size = new Size (w, h);
			bmp = new Bitmap (size.Width, size.Height);
			gr = Graphics.FromImage (bmp);
			context = new DrawingContext (new Rectangle (Point.Empty, size), gr);
			context.Printing = false; context.Excel = true;
			gr.FillRectangle (Brushes.White, new Rectangle (Point.Empty, size));
			blockRect = context._viewRect;
			RecalcLayout (context, blockRect);
			Draw (context);
			return bmp;
		}
	}
}
