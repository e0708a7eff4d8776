/*
 * Draws one cutting ticket as a scaled map: the board with its wane border, leftover pieces,
 * defects, parts with their number and size labels, saw cuts, and the board size titles. Draw and
 * DrawNC both start with CreateMapFields and then RecalcLayout. The first builds the title labels;
 * the second has _view work out the scale and the board and ticket rectangles. After that, every
 * screen position comes from _view through the CalcPosition method chosen by the ticket's
 * PatternStyle, so parts, defects and cut lines share one mapping. The cut that matches
 * CurrentACut is drawn thicker and in colour. Size reports the rectangle that RecalcLayout last
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Manufacturing;
#pragma warning disable 618

namespace CyteRel.bCUT.Controls
{

    /// <summary>
    /// A printable block for one map of a ticket. The ticket is held by reference, and the
    /// constructor writes the map number into it, so anything that shares the ticket sees that
    /// number.
    /// </summary>
    public class DisplayMapDocument : PageBlock
    {
        /// <summary>
        /// Source of everything drawn: the billet and its wane, scraps, part blocks, cutting lines
        /// and the pattern style.
        /// </summary>
        private readonly CuttingTicket _ticket;
        private uint _mapNumber;
        /// <summary>
        /// Write-only. When the value and its _cut are not null, the cutting line equal to that
        /// _cut is highlighted in Draw and DrawNC, red if ripFence is set and blue otherwise.
        /// </summary>
        public ACut CurrentACut
        {
            set
            {
                _currentACut = value;
            }
        }
        private ACut _currentACut;
        public bool _insertMode;
        /// <summary>
        /// Holds the block rectangle from the last RecalcLayout call. Draw and DrawNC pass it back
        /// into RecalcLayout, so the rectangle stays the one first given from outside.
        /// </summary>
        private Rectangle _drawRect;

        private StringRect _billetLengthTitle;
        private StringRect _billetWidthTitle;
        /// <summary>
        /// Four wane labels, indexed by the slot computed in CreateMapFields. Slots 0 and 1 are
        /// drawn vertically on the left edge of the board, and slots 2 and 3 horizontally above it.
        /// </summary>
        private StringRect[] _waneTitle;
        /// <summary>
        /// When not null, RecalcLayout scales the view to the stripe's dimension instead of the
        /// whole billet, and DrawScraps skips scraps that lie outside the stripe.
        /// </summary>
        public Stripe _stripe;
        public List<Scrap> _scraps = new List<Scrap> ();
        public List<CuttingDetail> _details = new List<CuttingDetail> ();
        public List<CuttingLine> _cuts = new List<CuttingLine> ();

        /// <summary>
        /// Owns the scale and the board-to-screen mapping. It is only valid after RecalcLayout has
        /// called AdjustScaling.
        /// </summary>
        protected MapView _view;

        public uint MapNumber
        {
            get { return _mapNumber; }
        }

        /// <summary>
        /// Builds a fresh MapView. It also writes mapNumber into the ticket, so the ticket's own
        /// MapNumber follows the most recently created document.
        /// </summary>
        public DisplayMapDocument(CuttingTicket ticket, uint mapNumber)
        {
            _view = new MapView ();
            
            _ticket = ticket;
            _mapNumber = mapNumber;
            _ticket.MapNumber = mapNumber;
            _ticket.PatternStyle = ticket.PatternStyle;
        }
           
        /// <summary>
        /// The copy shares the same ticket object and takes the ticket's current map number. It
        /// does not carry over the stripe, the current cut or the draw rectangle, so those must be
        /// set again on the copy.
        /// </summary>
        public DisplayMapDocument Copy()
        {
            return new DisplayMapDocument(_ticket, _ticket.MapNumber);
        }

        public CuttingTicket Ticket { get { return _ticket; } }

        /// <summary>
        /// Builds the two board size titles and the four wane labels and measures each one. It must
        /// run before RecalcLayout, which reads _waneTitle and _billetWidthTitle and fails if they
        /// have not been created yet.
        /// </summary>
        private void CreateMapFields(Properties.DisplayPreferences pref, PatternDisplayStyle style, DrawingMapContext context)
        {
            var billet = _ticket.Billet.Dimension;

            // Board length and width are shown in the configured default unit and formatted with
            // the "T" format of MeasuredValue.
            var lengthVal = new MeasuredValue(billet.Length, Properties.Settings.DefaultLengthUnit);
            var widthVal = new MeasuredValue(billet.Width, Properties.Settings.DefaultLengthUnit);
            _billetLengthTitle = new StringRect(lengthVal.ToString("T"));
            _billetLengthTitle.RecalcSize(context._graphics, pref.BilletSizeFont);
            _billetWidthTitle = new StringRect(widthVal.ToString("T"));
            _billetWidthTitle.RecalcSize(context._graphics, pref.BilletSizeFont);

            var len = new MeasuredValue(billet.Length, Properties.Settings.DefaultLengthUnit);
            var wid = new MeasuredValue(billet.Width, Properties.Settings.DefaultLengthUnit);
            _waneTitle = new StringRect[4];
            // slot is where the wane value read at index k is drawn. The styles differ in which
            // board edge each index sits on. RodaStyle swaps slots 0 and 1. AltendorStyle swaps 0
            // with 1 and 2 with 3. Any other non-standard style swaps only 2 and 3. Standard keeps
            // the order.
            for (int k = 0; k < 4; k++)
            {
                int slot = k;
                if (style == PatternDisplayStyle.RodaStyle)
                {
                    if (slot == 0) slot = 1;
                    else if (slot == 1) slot = 0;
                }
                else if (style == PatternDisplayStyle.AltendorStyle)
                {
                    if (slot == 0) slot = 1;
                    else if (slot == 1) slot = 0;
                    else if (slot == 2) slot = 3;
                    else if (slot == 3) slot = 2;
                }
                else if (style != PatternDisplayStyle.Standard)
                {
                    if (slot == 2) slot = 3;
                    else if (slot == 3) slot = 2;
                }
                // GetWane(k) is read as millimetres. The value read at index k is stored at the
                // swapped slot, so labels land on the board edge that the style assigns to them.
                var waneVal = new MeasuredValue(_ticket.GetWane(k), MeasureSystem.Millimeter);
                // Wane under 1 mm gets an empty label. For example, 0.4 mm leaves a blank string
                // at that slot, while 3 mm is formatted with "T". Every slot is still filled, so
                // later code can index all four without null checks.
                if (waneVal.ToMillimeter >= 1)
                {
                    _waneTitle[slot] = new StringRect(String.Format("{0:T}", waneVal));
                }
                else
                {
                    _waneTitle[slot] = new StringRect(string.Empty);
                }
                // Measured with WaneSizeFont here. RecalcLayout measures the same labels again
                // with TextFont before the layout uses their sizes.
                _waneTitle[slot].RecalcSize(context._graphics, pref.WaneSizeFont);
            }
        }

        /// <summary>
        /// Stores blockRect, measures the wane labels again, and then asks _view to fit the board
        /// into the context's view rectangle. The inner offset and the outer margin reserve room
        /// for the titles around the board.
        /// </summary>
        public void RecalcLayout(DrawingMapContext context, Rectangle blockRect)
        {
            _drawRect = blockRect;
            var preferences = Properties.DisplayPreferences.Instance;
            var padding = preferences.Padding;
            var font = preferences.TextFont;
            for (int k = 0; k < 4; k++)
            {
                _waneTitle[k].RecalcSize(context._graphics, font);
            }
            // The left offset leaves room for the vertical wane labels, which are one WaneSizeFont
            // line high, and the top offset is just the padding. With padding 10 and a font height
            // of 12, the board starts 22 to the right and 10 down.
            var offset = new PointF(padding + preferences.WaneSizeFont.Height, padding);
            // The right margin holds the vertical board width title, and the bottom margin holds
            // one wane label's height.
            var outerMargin = new SizeF(padding + _billetWidthTitle.Width, padding + _waneTitle[0]._size.Height);
            // When a stripe is set, only the stripe's dimension is scaled to fill the view. The
            // billet wane and the pattern style are passed in both cases.
            if (_stripe != null) _view.AdjustScaling(context._viewRect, offset, outerMargin, _stripe.Dimension(), _ticket.Billet.Wane, _ticket.PatternStyle);
            else _view.AdjustScaling(context._viewRect, offset, outerMargin, _ticket.Billet.Dimension, _ticket.Billet.Wane, _ticket.PatternStyle);
        }

        public override SizeF Size { get { return _drawRect.Size; } }

        /// <summary>
        /// Full map for screen or print. Each element is painted over the ones before it, so the
        /// order sets what stays visible: border fill, scraps, defects, parts, cut lines, outline
        /// and wane labels, and finally the size titles.
        /// </summary>
        public override void Draw(IPrintContext printContext)
        {
            // The context must be a DrawingMapContext; any other IPrintContext throws on this
            // cast.
            var context = (DrawingMapContext)printContext;
            var preferences = Properties.DisplayPreferences.Instance;
            var settingsDefault = Properties.Settings.Default;
            // Labels and layout are rebuilt on every draw, so changes to the ticket style, its
            // wane or the preferences show up without any extra call.
            CreateMapFields(preferences, _ticket.PatternStyle, context);
            RecalcLayout(context, _drawRect);
            
            // Centres the length title horizontally over the board, just above its top edge.
            _billetLengthTitle.PagePosition = new PointF(_view.MiddlePoint.X - _billetLengthTitle.Width / 2, _view.BilletRect.Y - _billetLengthTitle.Height);
            // Places the width title to the right of the board, one text height away and centred
            // vertically. It is drawn rotated in DrawInfo.
            _billetWidthTitle.PagePosition = new PointF(_view.BilletRect.Right + _billetWidthTitle.Height, _view.MiddlePoint.Y - _billetWidthTitle.Height / 2);

            // Slot 0 is drawn vertically, so it is pushed down by its own width. This keeps the
            // rotated text inside the board's left edge, starting at the top.
            _waneTitle[0].PagePosition = new PointF(_view.BilletRect.Left, _view.BilletRect.Top + _waneTitle[0].Width);
            _waneTitle[1].PagePosition = new PointF(_view.BilletRect.Left, _view.BilletRect.Bottom);
            
            // Slots 2 and 3 share one line just above the board. Slot 2 is aligned to the left
            // edge, and slot 3 is right-aligned to the right edge.
            var upper_y = _view.BilletRect.Y - _waneTitle[0].Height;
            _waneTitle[2].PagePosition = new PointF(_view.BilletRect.Left, upper_y);
            _waneTitle[3].PagePosition = new PointF(_view.BilletRect.Right - _waneTitle[3].Width, upper_y);

            // The whole board is filled with the wane colour first, and the ticket area is then
            // filled with the billet colour. Only the band between the two rectangles keeps the
            // wane colour.
            context._graphics.FillRectangle(context.WaneBrush, _view.BilletRect);
            context._graphics.FillRectangle(context.BilletBrush, _view.TicketRect);

            DrawScraps(context);
            DrawDefects(context);
            DrawDetails(context, false, false);

            foreach (var cut in _ticket.CuttingLines)
            {
                var current = false;
                var ripfence = false;
                if (_currentACut != null && _currentACut._cut != null && cut == _currentACut._cut)
                {
                    current = true;
                    ripfence = _currentACut.ripFence;
                }
                // The pen is cloned so that the colour and width changes do not alter the shared
                // CutLinePen.
                var pen = (Pen)context.CutLinePen.Clone();
                pen.Color = Color.Black;
                // The pen is as wide as the saw kerf at the current scale. The highlighted cut is
                // drawn seven times wider so it stands out.
                var lenght = _view.ScreenLength(cut.Width);
                if (current)
                {
                    pen.Color = ripfence ? Color.Red : Color.Blue;
                    pen.Width = lenght * 7;
                }
                else
                {
                    pen.Width = lenght;
                }
                // After this line, lenght is half the kerf on screen. It is used to move the line
                // across its own direction, so that the stroke covers the kerf on the side the
                // style's mapping requires. For a kerf of 4 px, the line moves 2 px. The
                // highlighted cut moves by the same amount, even though its pen is wider.
                lenght /= 2;
                PointF start, end;
                // Each style uses its own mapping and its own shift direction. Altendor shifts by
                // minus X or minus Y. Standard shifts by plus both. Roda shifts by plus X for
                // vertical cuts and minus Y for horizontal ones. Any other style shifts by minus X
                // or plus Y.
                if (_ticket.PatternStyle == PatternDisplayStyle.AltendorStyle)
                {
                    start = _view.CalcPositionAltendorf(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionAltendorf(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X -= lenght;
                        end.X -= lenght;
                    }
                    else
                    {
                        start.Y -= lenght;
                        end.Y -= lenght;
                    }
                }
                else if (_ticket.PatternStyle == PatternDisplayStyle.Standard)
                {
                    start = _view.CalcPositionStandard(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionStandard(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X += lenght;
                        end.X += lenght;
                    }
                    else
                    {
                        start.Y += lenght;
                        end.Y += lenght;
                    }
                }
                else if (_ticket.PatternStyle == PatternDisplayStyle.RodaStyle)
                {
                    start = _view.CalcPositionHolzma(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionHolzma(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X += lenght;
                        end.X += lenght;
                    }
                    else
                    {
                        start.Y -= lenght;
                        end.Y -= lenght;
                    }
                }
                else
                {
                    start = _view.CalcPositionRightDown(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionRightDown(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X -= lenght;
                        end.X -= lenght;
                    }
                    else
                    {
                        start.Y += lenght;
                        end.Y += lenght;
                    }
                }
                context._graphics.DrawLine(pen, start, end);
            }
            // The outline and wane labels come after the cuts so cut lines never cover them.
            DrawWane(context, _ticket.PatternStyle);
            DrawInfo(context);
        }

        /// <summary>
        /// Variant for the machine display. It positions everything by the ticket style, as Draw
        /// does. It draws no scraps, no board size titles and no wane labels, although the
        /// wane titles are still positioned. Part numbers are drawn rotated unless small is set.
        /// </summary>
        public void DrawNC(IPrintContext printContext, bool small)
        {
            // Same casting rule and the same set-up order as Draw. DrawBlock receives vertDraw
            // true here, so part numbers turn vertical whenever small is false.
            var context = (DrawingMapContext)printContext;
            var preferences = Properties.DisplayPreferences.Instance;
            CreateMapFields(preferences, _ticket.PatternStyle, context);
            RecalcLayout(context, _drawRect);

            _waneTitle[0].PagePosition = new PointF(_view.BilletRect.Left, _view.BilletRect.Top + _waneTitle[0].Width);
            _waneTitle[1].PagePosition = new PointF(_view.BilletRect.Left, _view.BilletRect.Bottom);

            var upper_y = _view.BilletRect.Y - _waneTitle[0].Height;
            _waneTitle[2].PagePosition = new PointF(_view.BilletRect.Left, upper_y);
            _waneTitle[3].PagePosition = new PointF(_view.BilletRect.Right - _waneTitle[3].Width, upper_y);

            context._graphics.FillRectangle(context.WaneBrush, _view.BilletRect);
            context._graphics.FillRectangle(context.BilletBrush, _view.TicketRect);

            DrawDefects(context);
            DrawDetails(context, true, small);

            // Identical to the cut loop in Draw: the same highlight colours, the 7x width and the
            // same half-kerf shifts per style.
            foreach (var cut in _ticket.CuttingLines)
            {
                var current = false;
                var ripfence = false;
                if (_currentACut != null && _currentACut._cut != null && cut == _currentACut._cut)
                {
                    current = true;
                    ripfence = _currentACut.ripFence;
                }
                var pen = (Pen)context.CutLinePen.Clone();
                pen.Color = Color.Black;
                var lenght = _view.ScreenLength(cut.Width);
                if (current)
                {
                    pen.Color = ripfence ? Color.Red : Color.Blue;
                    pen.Width = lenght * 7;
                }
                else
                {
                    pen.Width = lenght;
                }
                lenght /= 2;
                // Positioned by the ticket style, so the lines match the parts and defects.
                PointF start, end;
                if (_ticket.PatternStyle == PatternDisplayStyle.AltendorStyle)
                {
                    start = _view.CalcPositionAltendorf(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionAltendorf(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X -= lenght;
                        end.X -= lenght;
                    }
                    else
                    {
                        start.Y -= lenght;
                        end.Y -= lenght;
                    }
                }
                else if (_ticket.PatternStyle == PatternDisplayStyle.Standard)
                {
                    start = _view.CalcPositionStandard(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionStandard(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X += lenght;
                        end.X += lenght;
                    }
                    else
                    {
                        start.Y += lenght;
                        end.Y += lenght;
                    }
                }
                else if (_ticket.PatternStyle == PatternDisplayStyle.RodaStyle)
                {
                    start = _view.CalcPositionHolzma(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionHolzma(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X += lenght;
                        end.X += lenght;
                    }
                    else
                    {
                        start.Y -= lenght;
                        end.Y -= lenght;
                    }
                }
                else
                {
                    start = _view.CalcPositionRightDown(cut.StartX, cut.StartY, true);
                    end = _view.CalcPositionRightDown(cut.EndX, cut.EndY, true);
                    if (cut.IsVertical)
                    {
                        start.X -= lenght;
                        end.X -= lenght;
                    }
                    else
                    {
                        start.Y += lenght;
                        end.Y += lenght;
                    }
                }
                context._graphics.DrawLine(pen, start, end);
            }
        }

        /// <summary>
        /// The fonts are set again before drawing. The length title is drawn horizontally, and the
        /// width title is drawn rotated.
        /// </summary>
        private void DrawInfo(DrawingMapContext context)
        {
            var preferences = Properties.DisplayPreferences.Instance;
            _billetLengthTitle.Font = preferences.BilletSizeFont;
            _billetWidthTitle.Font = preferences.BilletSizeFont;
            _billetLengthTitle.Draw(context);
            _billetWidthTitle.DrawVertical(context, preferences.BilletSizeFont);
        }

        /// <summary>
        /// Draws every part placement in a block. It fills each part rectangle and then places the
        /// part number and the size labels. It tries progressively tighter layouts: separate width
        /// and length labels in DetailSizeFont, then the same in TicketFont, then one combined
        /// label that is shrunk or rotated to fit. A layout that still does not fit draws no size
        /// text, but the number is always drawn.
        /// </summary>
        public void DrawBlock(DrawingMapContext context, DetailBlock block, bool vertDraw, bool small)
        {
            var ticketFont = Properties.Settings.Default.TicketFont;
            var enumer = block.Details.GetEnumerator();
            while (enumer.MoveNext())
            {
                var detail = enumer.Current.Detail;

                // Both strings start as Properties.Strings.Demo and are passed by ref, so the
                // formatter can replace them with the placement's width and length text.
                var dim_width = Properties.Strings.Demo;
                var dim_length = Properties.Strings.Demo;
                DimentionFormatter.GetDetailDimension(enumer.Current, ref dim_width, ref dim_length);

                var size_width = new StringRect(dim_width);
                var size_length = new StringRect(dim_length);
                var number = new StringRect(detail.DetailNumber.ToString());
                size_width.Font = Properties.Settings.Default.DetailSizeFont;
                size_length.Font = Properties.Settings.Default.DetailSizeFont;
                number.Font = Properties.Settings.Default.DetailNumberFont;

                var brush = context.BlockBrush;

                // DetailLocation returns the corner that DrawBlock treats as the bottom-left of
                // the part, so the rectangle extends upward from it by the scaled height.
                var detailSize = _view.CalcSize(enumer.Current.Length, enumer.Current.Width);
                var outerPos = DetailLocation(enumer.Current);
                var outerRect = new RectangleF(outerPos.X, outerPos.Y - detailSize.Height, detailSize.Width, detailSize.Height);
                outerPos.X = outerRect.X;
                outerPos.Y = outerRect.Y + outerRect.Height;
                // innerPos.Y lies half a part height below the bottom edge. The later shift by
                // -detailSize.Height brings it to the centre. For example, with a top of 100 and a
                // height of 40, innerPos.Y is 160, which becomes 120, the middle of 100 to 140.
                var innerPos = new PointF(outerRect.X + outerRect.Width / 2, outerRect.Y + outerRect.Height * 3f / 2);
                detailSize = new SizeF(outerRect.Width, outerRect.Height);

                context._graphics.FillRectangle(brush, outerRect);
                number.RecalcSize(context._graphics, number.Font);
                number.PagePosition = new PointF(innerPos.X - number.Width / 2, innerPos.Y - number.Height / 2);
                if (small)
                {
                    // In small mode, size labels are skipped and only the number is placed, raised
                    // by half the part height.
                    number.PagePosition += new SizeF(0, -outerRect.Height / 2);
                }
                else
                {
                    size_width.PagePosition = outerPos;
                    size_length.PagePosition = outerPos;
                    size_width.RecalcSize(context._graphics, size_width.Font);
                    size_length.RecalcSize(context._graphics, size_length.Font);
                    number.PagePosition += new SizeF(0, -detailSize.Height);
                    size_width.PagePosition += new SizeF(detailSize.Width / 2 - size_width.Width / 2, -detailSize.Height);

                    // The separate labels are used only when the box is wider than both label
                    // widths and taller than three width-label heights. The box must also be
                    // taller than the rotated length label and wider than three length-label
                    // heights. The width label then sits centred along the top, and the length
                    // label runs vertically along the right side.
                    if ((detailSize.Width > size_width.Width) &&
                       (detailSize.Width > size_length.Width) &&
                       (detailSize.Height > size_width.Height * 3) &&
                       (detailSize.Height > size_length.Width) &&
                       (detailSize.Width > size_length.Height * 3))
                    {
                        size_width.Draw(context);
                        size_length.PagePosition += new SizeF(detailSize.Width, -(detailSize.Height - size_length.Width) / 2);
                        size_length.DrawVertical(context, size_length.Font);
                    }

                    else
                    {
                        // Second attempt: the same two-label layout in TicketFont. The number is
                        // measured and centred again before the same fit test is repeated.
                        size_width.Font = ticketFont;
                        size_length.Font = ticketFont;
                        size_width.RecalcSize(context._graphics, size_width.Font);
                        size_length.RecalcSize(context._graphics, size_length.Font);
                        size_width.PagePosition = outerPos;
                        size_length.PagePosition = outerPos;
                        number.RecalcSize(context._graphics, number.Font);
                        number.PagePosition = new PointF(innerPos.X - number.Width / 2, innerPos.Y - number.Height / 2);
                        size_width.RecalcSize(context._graphics, size_width.Font);
                        size_length.RecalcSize(context._graphics, size_length.Font);
                        number.PagePosition += new SizeF(0, -detailSize.Height);
                        size_width.PagePosition += new SizeF(detailSize.Width / 2 - size_width.Width / 2, -detailSize.Height);

                        if ((detailSize.Width > size_width.Width) &&
                           (detailSize.Width > size_length.Width) &&
                           (detailSize.Height > size_width.Height * 3) &&
                           (detailSize.Height > size_length.Width) &&
                           (detailSize.Width > size_length.Height * 3))
                        {
                            size_width.Draw(context);
                            size_length.PagePosition += new SizeF(detailSize.Width, -(detailSize.Height - size_length.Width) / 2);
                            size_length.DrawVertical(context, size_length.Font);
                        }
                        else
                        {
                            // Last attempt: one combined "width×length" label. A wide part places
                            // it beside the number, and a tall part runs it vertically below the
                            // number.
                            size_width = new StringRect(String.Format("{0}×{1}", dim_width, dim_length));
                            size_width.Font = Properties.Settings.Default.DetailSizeFont;
                            size_width.RecalcSize(context._graphics, size_width.Font);

                            // Wider than tall: the font is stepped down to TicketFont and then to
                            // SmallTicketFont while the label plus 5 px does not fit the part
                            // height.
                            if (detailSize.Height < detailSize.Width)
                            {
                                if (size_width.Height + 5 > detailSize.Height)
                                {
                                    size_width.Font = ticketFont;
                                    size_width.RecalcSize(context._graphics, size_width.Font);
                                }
                                if (size_width.Height + 5 > detailSize.Height)
                                {
                                    size_width.Font = Properties.Settings.Default.SmallTicketFont;
                                    size_width.RecalcSize(context._graphics, size_width.Font);
                                }

                                if (size_width.Height < detailSize.Height)
                                {
                                    number.RecalcSize(context._graphics, number.Font);

                                    // Needs 10 px of spare width beside the number. If it is still
                                    // too wide, the label drops to SmallTicketFont, and the number
                                    // may switch fonts while the spare room is between 5 and 10
                                    // px.
                                    if ((size_width.Width + number.Width + 10 > detailSize.Width))
                                    {
                                        size_width.Font = Properties.Settings.Default.SmallTicketFont;
                                        size_width.RecalcSize(context._graphics, size_width.Font);
                                    }
                                    if ((size_width.Width + number.Width + 10 > detailSize.Width) &&
                                         (size_width.Width + number.Width + 5 < detailSize.Width))
                                    {
                                        number.Font = Properties.Settings.Default.BoldFont;
                                        number.RecalcSize(context._graphics, number.Font);
                                    }
                                    if ((size_width.Width + number.Width + 10 > detailSize.Width) &&
                                         (size_width.Width + number.Width + 5 < detailSize.Width))
                                    {
                                        number.Font = Properties.Settings.Default.TicketFont;
                                        number.RecalcSize(context._graphics, number.Font);
                                    }
                                    // The number moves left by half the label width, and the label
                                    // follows it 5 px to the right, so the pair is centred
                                    // together. offsetY centres the label vertically in the part,
                                    // and SmallTicketFont gets 3 px more.
                                    if (size_width.Width + number.Width + 10 < detailSize.Width)
                                    {
                                        number.PagePosition += new SizeF(-size_width.Width / 2, 0);
                                        var offsetY = (detailSize.Height - size_width.Height) / 2;
                                        if (size_width.Font == Properties.Settings.Default.SmallTicketFont) offsetY += 3;
                                        size_width.PagePosition = number.PagePosition + new SizeF(number.Width + 5, offsetY);
                                        size_width.Draw(context);
                                    }
                                }
                            }
                            else
                            {                     
                                // Taller than wide: the label will be rotated, so its height is
                                // compared with the part width, and its width plus the number
                                // height is compared with the part height.
                                number.RecalcSize(context._graphics, number.Font);

                                if ((size_width.Height > detailSize.Width))
                                {
                                    size_width.Font = ticketFont;
                                    size_width.RecalcSize(context._graphics, size_width.Font);
                                }
                                if ((size_width.Height > detailSize.Width))
                                {
                                    size_width.Font = Properties.Settings.Default.SmallTicketFont;
                                    size_width.RecalcSize(context._graphics, size_width.Font);
                                }
                                // If the rotated label would still overrun the part height, it
                                // drops to SmallTicketFont and is centred along the top edge
                                // again.
                                if (size_width.Width + number.Height + 5 > detailSize.Height)
                                {
                                    size_width.Font = Properties.Settings.Default.SmallTicketFont;
                                    size_width.RecalcSize(context._graphics, size_width.Font);
                                    size_width.PagePosition = outerPos;
                                    size_width.PagePosition += new SizeF(detailSize.Width / 2 - size_width.Width / 2, -detailSize.Height);
                                }
                                if ((size_width.Width + number.Height + 5 < detailSize.Height))
                                {
                                    number.Font = Properties.Settings.Default.BoldFont;
                                    number.RecalcSize(context._graphics, number.Font);
                                }
                                if ((size_width.Width + number.Height + 5 < detailSize.Height)
                                    && (size_width.Height <= detailSize.Width))
                                {
                                    // The number moves down by half the label length, and the
                                    // rotated label is placed one text height to its right.
                                    // SmallTicketFont is raised by 3 px.
                                    number.PagePosition += new SizeF(0, size_width.Width / 2);
                                    var offsetY = 0f;
                                    if (size_width.Font == Properties.Settings.Default.SmallTicketFont) offsetY = -3;
                                    size_width.PagePosition = number.PagePosition + new SizeF(size_width.Height, offsetY);
                                    size_width.DrawVertical(context, size_width.Font);
                                }
                            }

                        }
                    }
                }

                // Rotated numbers are used only when the caller asks for vertical drawing and
                // small mode is off.
                if (vertDraw && !small) number.DrawVertical(context, number.Font);
                else number.Draw(context);
            }
        }

        /// <summary>
        /// Blocks are drawn in ticket order, so where parts overlap, a later block paints over an
        /// earlier one.
        /// </summary>
        private void DrawDetails(DrawingMapContext context, bool vertDraw, bool small)
        {
            foreach (var block in _ticket.Blocks)
            {
                DrawBlock(context, block, vertDraw, small);
            }
        }

        /// <summary>
        /// Picks which corner of the part to map for each style, because each mapping flips the
        /// board differently. Altendor maps the far corner (offset plus length and width). Roda
        /// maps the offset plus width. Standard maps the offset itself. Any other style maps the
        /// offset plus length.
        /// </summary>
        private PointF DetailLocation(DetailBlock.DetailPlacement detailPlacement)
        {
            if (_ticket.PatternStyle == PatternDisplayStyle.AltendorStyle)
            {
                return _view.CalcPositionAltendorf(
                    detailPlacement.Detail.OffsetX + detailPlacement.Length,
                    detailPlacement.Detail.OffsetY + detailPlacement.Width, true);
            }
            if (_ticket.PatternStyle == PatternDisplayStyle.RodaStyle)
            {
                return _view.CalcPositionHolzma(
                    detailPlacement.Detail.OffsetX,
                    detailPlacement.Detail.OffsetY + detailPlacement.Width, true);
            }
            return _ticket.PatternStyle == PatternDisplayStyle.Standard ?
                         _view.CalcPositionStandard(detailPlacement.Detail.OffsetX, detailPlacement.Detail.OffsetY, true) :
                         _view.CalcPositionRightDown(
                             detailPlacement.Detail.OffsetX + detailPlacement.Length,
                             detailPlacement.Detail.OffsetY, true);
        }

        /// <summary>
        /// With no stripe, every scrap counts as inside. Otherwise the scrap must lie entirely
        /// within the stripe, with edges inclusive, where length runs along X and width along Y.
        /// For example, a stripe at X 0 with length 1000 contains a scrap at X 900 with length 100,
        /// because 1000 &lt;= 1000.
        /// </summary>
        private bool InStripe(Scrap scrap)
        {
            if (_stripe == null) return true;
            var scrap_x = scrap.X;
            var scrap_width = scrap.EffectiveDimension.Width;
            var scrap_y = scrap.Y;
            var scrap_length = scrap.EffectiveDimension.Length;
            var strip_x = _stripe.X;
            var strip_width = _stripe.Width;
            var strip_y = _stripe.Y;
            var strip_length = _stripe.Length;
            if (scrap_x >= strip_x && scrap_x + scrap_length <= strip_x + strip_length &&
                scrap_y >= strip_y && scrap_y + scrap_width <= strip_y + strip_width) return true;
            return false;
        }
        /// <summary>
        /// Draws waste pieces as plain fills and usable offcuts as fills with a running number and
        /// size labels. The size labels use the same stepped fitting as the parts.
        /// </summary>
        private void DrawScraps(DrawingMapContext context)
        {
            // Counts usable scraps in ticket order. Scraps outside the stripe still advance it, so
            // numbers stay the same whether or not a stripe is shown. Waste scraps never advance
            // it.
            uint nextNumber = 0;
            var widthTxt = string.Empty;
            var lengthTxt = string.Empty;
            var useStripColien = false;

            foreach (var scrapOrign in _ticket.Scraps)
            {
                // Changes are made on a new Scrap rather than on the ticket's own scrap: wane is
                // zeroed and the effective size is used, so the rectangle and the stripe test use
                // the trimmed size.
                var scrap = new Scrap(scrapOrign);
                scrap.Wane = new SheetWane(new MeasuredValue(0, MeasureSystem.Millimeter));
                scrap.Length = scrapOrign.EffectiveDimension.Length;
                scrap.Width = scrapOrign.EffectiveDimension.Width;

                if (!InStripe(scrap))
                {
                    if (scrap.Usable) nextNumber++;
                    continue;
                }

                // Waste gets the waste colour and no label.
                if (!scrap.Usable)
                {
                    context._graphics.FillRectangle(context.WasteBrush, _view.CalcScrapRect(scrap, _ticket.PatternStyle));
                    continue;
                }

                var fillBrush = context.ScrapBrush;
                var outerRect = _view.CalcScrapRect(scrap, _ticket.PatternStyle);

                context._graphics.FillRectangle(fillBrush, outerRect);
                if (useStripColien) continue;

                DimentionFormatter.GetScrapDimension(scrapOrign, ref widthTxt, ref lengthTxt);

                var width_txt = new StringRect(widthTxt);
                var length_txt = new StringRect(lengthTxt);
                // Labels are 1-based, so the first usable scrap shows "1".
                var number = new StringRect((nextNumber + 1).ToString());

                var preferences = Properties.DisplayPreferences.Instance;
                width_txt.Font = preferences.ScrapSizeFont;
                length_txt.Font = preferences.ScrapSizeFont;
                number.Font = preferences.ScrapNumberFont;

                var outerPos = new PointF(outerRect.X, outerRect.Y + outerRect.Height);
                var origSize = new SizeF(outerRect.Width, outerRect.Height);

                width_txt.PagePosition = outerPos;
                length_txt.PagePosition = outerPos;
                width_txt.RecalcSize(context._graphics, width_txt.Font);
                length_txt.RecalcSize(context._graphics, length_txt.Font);

                number.RecalcSize(context._graphics, number.Font);

                // Centres the number in the scrap. outerPos.Y is the bottom edge, so with a bottom
                // of 200, a height of 60 and a number height of 10, the top is 200 - 35 = 165,
                // which centres it on 170.
                number.PagePosition = new PointF(outerPos.X + (origSize.Width - number.Width) / 2, outerPos.Y - (origSize.Height + number.Height) / 2);

                width_txt.PagePosition += new SizeF((origSize.Width - width_txt._size.Width) / 2, -origSize.Height);

                // Same fit rule as for parts: the width label goes horizontally at the top, and
                // the length label goes vertically on the right.
                if ((origSize.Width > width_txt.Width) &&
                   (origSize.Width > length_txt.Width) &&
                   (origSize.Height > width_txt.Height * 3) &&
                   (origSize.Height > length_txt.Width) &&
                   (origSize.Width > length_txt.Height * 3))
                {
                    width_txt.Draw(context);
                    length_txt.PagePosition += new SizeF(origSize.Width, -(origSize.Height - length_txt._size.Width) / 2);
                    length_txt.DrawVertical(context, length_txt.Font);
                }
                else
                {
                    // Retry in TicketFont with a bold number. The number is not measured again
                    // until a later step needs it.
                    var ticketFont = CyteRel.bCUT.Properties.Settings.Default.TicketFont;

                    width_txt.Font = ticketFont;
                    length_txt.Font = ticketFont;
                    number.Font = Properties.Settings.Default.BoldFont;
                    width_txt.PagePosition = outerPos;
                    length_txt.PagePosition = outerPos;
                    width_txt.RecalcSize(context._graphics, width_txt.Font);
                    length_txt.RecalcSize(context._graphics, length_txt.Font);
                    width_txt.PagePosition += new SizeF((origSize.Width - width_txt._size.Width) / 2, -origSize.Height);

                    if ((origSize.Width > width_txt.Width) &&
                       (origSize.Width > length_txt.Width) &&
                       (origSize.Height > width_txt.Height * 3.0f) &&
                       (origSize.Height > length_txt.Width) &&
                       (origSize.Width > length_txt.Height * 3.0f))
                    {
                        width_txt.Draw(context);
                        length_txt.PagePosition += new SizeF(origSize.Width, -(origSize.Height - length_txt._size.Width) / 2);
                        length_txt.DrawVertical(context, length_txt.Font);
                    }
                    else
                    {
                        // Combined label in the settings' ScrapSizeFont. A wide scrap puts it
                        // beside the number, and a tall scrap puts it rotated below the number. It
                        // is drawn only when the final size fits, but the number is always drawn.
                        width_txt = new StringRect(string.Format("{0}×{1}", widthTxt, lengthTxt));
                        width_txt.Font = CyteRel.bCUT.Properties.Settings.Default.ScrapSizeFont;
                        width_txt.RecalcSize(context._graphics, width_txt.Font);
                        if (origSize.Height < origSize.Width)
                        {
                            // Falls back to SmallTicketFont when the label plus the number and 10
                            // px is wider than the scrap, or when its height exceeds the scrap
                            // height by more than 10.
                            if ((width_txt.Width + number.Width + 10 > origSize.Width) || (width_txt.Height > origSize.Height + 10))
                            {
                                width_txt.Font = CyteRel.bCUT.Properties.Settings.Default.SmallTicketFont;
                                width_txt.RecalcSize(context._graphics, width_txt.Font);
                            }
                            if (width_txt.Width + number.Width + 10 > origSize.Width)
                            {
                                number.RecalcSize(context._graphics, number.Font);
                                if (width_txt.Width + number.Width + 5 < origSize.Width)
                                {
                                    number.Font = CyteRel.bCUT.Properties.Settings.Default.BoldFont;
                                }
                                else
                                {
                                    number.RecalcSize(context._graphics, number.Font);
                                }
                            }
                            if (width_txt.Width + number.Width + 10 > origSize.Width)
                            {
                                number.RecalcSize(context._graphics, number.Font);
                                if (width_txt.Width + number.Width + 5 < origSize.Width)
                                {
                                    number.Font = CyteRel.bCUT.Properties.Settings.Default.TicketFont;
                                }
                                else
                                {
                                    number.RecalcSize(context._graphics, number.Font);
                                }
                            }
                            // Shifts the number left by half the label width and puts the label 5
                            // px after it, so the pair is centred.
                            if (width_txt.Width + number.Width + 10 < origSize.Width)
                            {
                                number.PagePosition += new SizeF(-width_txt.Width / 2, 0);
                                width_txt.PagePosition = number.PagePosition + new SizeF(number.Width + 5, 0);
                                width_txt.Draw(context);
                            }
                        }
                        else
                        {
                            // The rotated label's length is checked against the scrap height, with
                            // room left for the number.
                            if (width_txt.Width + number.Height + 5 > origSize.Height || width_txt.Width > origSize.Height + 5)
                            {
                                width_txt.Font = Properties.Settings.Default.SmallTicketFont;
                                width_txt.RecalcSize(context._graphics, width_txt.Font);
                            }
                            if (width_txt.Width + number.Width + 10 > origSize.Width)
                            {
                                number.RecalcSize(context._graphics, number.Font);
                                if (width_txt.Width + number.Width + 5 < origSize.Width)
                                {
                                    number.Font = CyteRel.bCUT.Properties.Settings.Default.BoldFont;
                                }
                                else
                                {
                                    number.RecalcSize(context._graphics, number.Font);
                                }
                            }
                            if (width_txt.Width + number.Height + 5 > origSize.Height)
                            {
                                number.RecalcSize(context._graphics, number.Font);
                                if (width_txt.Width + number.Height + 5 < origSize.Height)
                                {
                                    number.Font = CyteRel.bCUT.Properties.Settings.Default.TicketFont;
                                }
                                else
                                {
                                    number.RecalcSize(context._graphics, number.Font);
                                }
                            }
                            if (width_txt.Width + number.Height + 5 < origSize.Height)
                            {
                                // Moves the number down by half the label length and sets the
                                // rotated label beside it. The label is drawn only if its
                                // thickness fits the scrap width.
                                number.PagePosition += new SizeF(0, width_txt.Width / 2);
                                width_txt.PagePosition = number.PagePosition + new SizeF(width_txt.Height, 0);
                                if (width_txt.Height < origSize.Width)
                                {
                                    width_txt.DrawVertical(context, width_txt.Font);
                                }
                            }
                        }
                    }
                }

                number.Draw(context);
                nextNumber++;
            }
        }

        /// <summary>
        /// Defects exist only when the billet is itself a scrap board. Any other billet draws none,
        /// and an empty defect list draws nothing.
        /// </summary>
        private void DrawDefects(DrawingMapContext context)
        {
            if (!_ticket.Billet.IsScrap) return;
            var billet = (ISheetScrap)_ticket.Billet;
            var defects = billet.DefectList;
            for (var k = 0; k < defects.Count; k++)
            {
                var defect = defects[k];
                var rect = _view.CalcDefectRect(defect, _ticket.PatternStyle);
                context._graphics.FillRectangle(context.DefectBrush, rect);
            }
        }

        /// <summary>
        /// Extends the four ticket edges out to the board edges as thin black lines, marking where
        /// the trim cuts fall. It then draws the wane labels: slots 2 and 3 horizontally above the
        /// board, and slots 0 and 1 rotated along the left side. Labels under 1 mm are empty
        /// strings and show nothing.
        /// </summary>
        private void DrawWane(DrawingMapContext context, PatternDisplayStyle style)
        {
            var preferences = Properties.DisplayPreferences.Instance;
            //draw rec from ticket
            {
                context._graphics.DrawLine(Pens.Black, _view.TicketRect.Left,
                    _view.BilletRect.Bottom, _view.TicketRect.Left, _view.BilletRect.Top);
                context._graphics.DrawLine(Pens.Black, _view.TicketRect.Right,
                    _view.BilletRect.Bottom, _view.TicketRect.Right, _view.BilletRect.Top);
                context._graphics.DrawLine(Pens.Black, _view.BilletRect.Left, _view.TicketRect.Top,
                    _view.BilletRect.Right, _view.TicketRect.Top);
                context._graphics.DrawLine(Pens.Black, _view.BilletRect.Left, _view.TicketRect.Bottom,
                    _view.BilletRect.Right, _view.TicketRect.Bottom);
            }
            _waneTitle[2].Font = preferences.WaneSizeFont;
            _waneTitle[2].Draw(context);
            _waneTitle[3].Font = preferences.WaneSizeFont;
            _waneTitle[3].Draw(context);
            _waneTitle[0].DrawVertical(context, preferences.WaneSizeFont);
            _waneTitle[1].DrawVertical(context, preferences.WaneSizeFont);
        }
    }
}
