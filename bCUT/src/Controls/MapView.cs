/*
 * Maps billet, ticket and part geometry between lengths and screen coordinates for a
 * cutting-pattern map. AdjustScaling must run first: it fits the billet into a view rectangle and
 * sets ViewScale and BilletRect. It also sets TicketRect, the billet minus its wane. The Calc
 * methods then turn sizes and positions into screen rectangles for four display styles, each
 * placing the origin at a different corner, and the BackCalc methods invert the ticket mappings.
 * _simpleMap switches those three shared values between two stored sets, so a full and a simple
 * map keep separate scales.
 */
using System;
using System.Drawing;
using CyteRel.Geometry;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Controls
{
    public class MapView
    {
        /// <summary>
        /// Both scales start at 1, so ScreenLength returns unscaled lengths before any
        /// AdjustScaling call.
        /// </summary>
        private double _viewScaleFull = 1;
        private double _viewScaleSimple = 1;

        private RectangleF _ticketRectFull;
        private RectangleF _ticketRectSimple;

        private RectangleF _billetRectFull;
        private RectangleF _billetRectSimple;

        /// <summary>
        /// Read by ViewScale, TicketRect and BilletRect on every access. It must hold the same
        /// value when AdjustScaling runs and when positions are later computed, or the other set of
        /// values is read.
        /// </summary>
        public bool _simpleMap = false;

        public MapView()
        { }

        /// <summary>
        /// Fits the billet into viewRect reduced by size, then centres it. Example: view 800 by
        /// 600, size zero, billet 2800 by 2070 at scale 1. xScale is 800/2800 ≈ 0.2857 and yScale
        /// is 600/2070 ≈ 0.2899. The smaller xScale wins, the height becomes round(2070 × 0.2857) =
        /// 591, and Y moves down (600 − 591)/2 = 4.5.
        /// </summary>
        public void AdjustScaling(RectangleF viewRect, PointF offset, SizeF size,
            SquareDimension billetDimension, SheetWane billetWane, PatternDisplayStyle style)
        {
            RectangleF rect = new RectangleF(Point.Empty, viewRect.Size);

            // The reset makes dimSize the billet's unscaled length. A scale left over from an
            // earlier call would otherwise shrink dimSize, and the new ratio would be computed
            // against it.
            ViewScale = 1;
            rect.Offset(offset);
            rect.Width -= size.Width;
            rect.Height -= size.Height;

            SquareDimension realDim = billetDimension;

            SizeF dimSize = new SizeF(ScreenLength(realDim.Length), ScreenLength(realDim.Width));

            double xScale = (double)rect.Width / dimSize.Width;
            double yScale = (double)rect.Height / dimSize.Height;
            // Taking the smaller ratio makes both sides fit; only the other side is then shrunk to
            // keep the proportions, rounded to whole pixels.
            ViewScale = xScale < yScale ? xScale : yScale;

            if (xScale < yScale)
                rect.Height = (float)Math.Round(dimSize.Height * ViewScale);
            else
                rect.Width = (float)Math.Round(dimSize.Width * ViewScale);

            // Centring measures against the full viewRect size and adds to the offset already
            // applied.
            rect.X += (viewRect.Width - rect.Width) / 2;
            rect.Y += (viewRect.Height - rect.Height) / 2;

            BilletRect = new RectangleF(rect.Location, rect.Size);

            RectangleF ticketRect = rect;

            // The wane sizes are computed after ViewScale is set, so they are already in screen
            // units. sizeL holds the left and top wane, sizeR the right and bottom.
            SizeF sizeL = CalcSize(billetWane.Left, billetWane.Top);
            SizeF sizeR = CalcSize(billetWane.Right, billetWane.Bottom);
            // Each style shifts the ticket origin by a different wane pair. Holzma uses left width
            // and bottom height, Altendorf right width and bottom height, StandardProcess left
            // width and top height, and any other style right width and top height.
            if (style == PatternDisplayStyle.Holzma)
            {
                ticketRect.X += sizeL.Width;
                ticketRect.Y += sizeR.Height;
            }
            else if (style == PatternDisplayStyle.Altendorf)
            {
                ticketRect.X += sizeR.Width;
                ticketRect.Y += sizeR.Height;
            }
            else if (style == PatternDisplayStyle.StandardProcess)
            {
                ticketRect.X += sizeL.Width;
                ticketRect.Y += sizeL.Height;
            }
            else
            {
                ticketRect.X += sizeR.Width;
                ticketRect.Y += sizeL.Height;
            }
            // Whatever the style, the ticket loses both wanes on each axis: a width of 800 with
            // wanes of 10 and 6 leaves 784.
            ticketRect.Width -= sizeR.Width + sizeL.Width;
            ticketRect.Height -= sizeR.Height + sizeL.Height;

            TicketRect = ticketRect;
        }

        /// <summary>
        /// Print variant of AdjustScaling. It does not centre the billet. When
        /// PrintMapLayoutStandard is set, it takes tablesHeight off the available height before the
        /// vertical ratio, leaving that space free below the map.
        /// </summary>
        public void AdjustScaling(RectangleF viewRect, PointF offset, SizeF size,
            SquareDimension billetDimension, SheetWane billetWane, PatternDisplayStyle style, ref float tablesHeight)
        {
            RectangleF rect = new RectangleF(Point.Empty, viewRect.Size);

            ViewScale = 1;
            rect.Offset(offset);
            rect.Width -= size.Width;
            rect.Height -= size.Height;

            SquareDimension realDim = billetDimension;

            SizeF dimSize = new SizeF(ScreenLength(realDim.Length), ScreenLength(realDim.Width));

            // xScale is taken before the table height is removed, so only the vertical fit is
            // reduced by the reserved space.
            double xScale = (double)rect.Width / dimSize.Width;

            if (Properties.Settings.Default.PrintMapLayoutStandard)
                rect.Height -= tablesHeight;

            double yScale = (double)rect.Height / dimSize.Height;
            ViewScale = xScale < yScale ? xScale : yScale;

            if (xScale < yScale)
                rect.Height = (float)Math.Round(dimSize.Height * ViewScale);
            else
                rect.Width = (float)Math.Round(dimSize.Width * ViewScale);

            // With no centring step, the billet rectangle starts at the offset.
            BilletRect = new RectangleF(rect.Location, rect.Size);

            RectangleF ticketRect = rect;

            SizeF sizeL = CalcSize(billetWane.Left, billetWane.Top);
            SizeF sizeR = CalcSize(billetWane.Right, billetWane.Bottom);
            if (style == PatternDisplayStyle.Holzma)
            {
                ticketRect.X += sizeL.Width;
                ticketRect.Y += sizeR.Height;
            }
            else if (style == PatternDisplayStyle.Altendorf)
            {
                ticketRect.X += sizeR.Width;
                ticketRect.Y += sizeR.Height;
            }
            else if (style == PatternDisplayStyle.StandardProcess)
            {
                ticketRect.X += sizeL.Width;
                ticketRect.Y += sizeL.Height;
            }
            else
            {
                ticketRect.X += sizeR.Width;
                ticketRect.Y += sizeL.Height;
            }

            ticketRect.Width -= sizeR.Width + sizeL.Width;
            ticketRect.Height -= sizeR.Height + sizeL.Height;

            TicketRect = ticketRect;
        }

        /// <summary>
        /// Maps a rectangle given relative to a detail's screen position, with y growing upward as
        /// in CalcPosition. The mapped X and Y become the result's top-left corner.
        /// </summary>
        public RectangleF CalcRect(PointF detailPosition, RectangleF rect)
        {
            SizeF rectSize = CalcSize(rect.Width, rect.Height);
            PointF pos = CalcPosition(rect.X, rect.Y, detailPosition);
            return new RectangleF(pos, rectSize); 
        }

        /// <summary>
        /// Centre of the current TicketRect, which follows _simpleMap like the rectangle itself.
        /// </summary>
        public PointF MiddlePoint
        {
            get
            {
                float middleX = TicketRect.X + TicketRect.Width / 2;
                float middleY = TicketRect.Y + TicketRect.Height / 2;

                return new PointF(middleX, middleY);
            }
        }

        public SizeF CalcSize(MeasuredValue length, MeasuredValue width)
        {
            return new SizeF(ScreenLength(length), ScreenLength(width));
        }

        public SizeF CalcSize(double length, double width)
        {
            return new SizeF(ScreenLength(length), ScreenLength(width));
        }

        /// <summary>
        /// Holzma mapping: origin at the top-left, x to the right and y downward. With ticket true,
        /// positions are measured from TicketRect; otherwise from BilletRect.
        /// </summary>
        public PointF CalcPositionHolzma(MeasuredValue x, MeasuredValue y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Left + ScreenLength(x),
                    TicketRect.Top + ScreenLength(y));

            return new PointF(
                BilletRect.Left + ScreenLength(x),
                BilletRect.Top + ScreenLength(y));
        }

        public PointF CalcPositionHolzma(double x, double y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Left + ScreenLength(x),
                    TicketRect.Top + ScreenLength(y));

            return new PointF(
                BilletRect.Left + ScreenLength(x),
                BilletRect.Top + ScreenLength(y));
        }

        /// <summary>
        /// Inverts the Holzma ticket mapping by subtracting the ticket's top-left and dividing by
        /// ViewScale. Example: scale 0.5, TicketRect.Left 20 and screen x 120 give 200.
        /// </summary>
        public PointF BackCalcPositionHolzma(double x, double y)
        {
            return new PointF(
                FromScreenLength(x - TicketRect.Left),
                FromScreenLength(y - TicketRect.Top));
        }

        /// <summary>
        /// Altendorf mapping: origin at the top-right, x running leftward and y downward.
        /// </summary>
        public PointF CalcPositionAltendorf(MeasuredValue x, MeasuredValue y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Right - ScreenLength(x),
                    TicketRect.Top + ScreenLength(y));

            return new PointF(
                BilletRect.Right - ScreenLength(x),
                BilletRect.Top + ScreenLength(y));
        }

        public PointF CalcPositionAltendorf(double x, double y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Right - ScreenLength(x),
                    TicketRect.Top + ScreenLength(y));

            return new PointF(
                BilletRect.Right - ScreenLength(x),
                BilletRect.Top + ScreenLength(y));
        }

        public PointF BackCalcPositionAltendorf(double x, double y)
        {
            return new PointF(
                FromScreenLength(TicketRect.Right - x),
                FromScreenLength(y - TicketRect.Top));
        }

        /// <summary>
        /// Converts a screen offset rather than a point, so no origin is subtracted.
        /// </summary>
        public PointF BackCalcDelt(double x, double y)
        {
            return new PointF(
                FromScreenLength(x),
                FromScreenLength(y));
        }

        /// <summary>
        /// StandardProcess mapping: origin at the bottom-left, x to the right and y upward.
        /// </summary>
        public PointF CalcPositionStandard(MeasuredValue x, MeasuredValue y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Left + ScreenLength(x),
                    TicketRect.Bottom - ScreenLength(y));

            return new PointF(
                BilletRect.Left + ScreenLength(x),
                BilletRect.Bottom - ScreenLength(y));
        }

        public PointF CalcPositionStandard(double x, double y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Left + ScreenLength(x),
                    TicketRect.Bottom - ScreenLength(y));

            return new PointF(
                BilletRect.Left + ScreenLength(x),
                BilletRect.Bottom - ScreenLength(y));
        }

        /// <summary>
        /// Inverts the StandardProcess ticket mapping: x is measured from the left edge and y
        /// upward from the bottom edge.
        /// </summary>
        public PointF BackCalcPositionStandard(double x, double y)
        {
            return new PointF(
                FromScreenLength(-TicketRect.Left + x),
                FromScreenLength(TicketRect.Bottom - y));
        }

        /// <summary>
        /// Mapping used for every style other than the three named ones: origin at the
        /// bottom-right, x leftward and y upward.
        /// </summary>
        public PointF CalcPositionRightDown(MeasuredValue x, MeasuredValue y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Right - ScreenLength(x),
                    TicketRect.Bottom - ScreenLength(y));

            return new PointF(
                BilletRect.Right - ScreenLength(x),
                BilletRect.Bottom - ScreenLength(y));
        }

        public PointF CalcPositionRightDown(double x, double y, bool ticket)
        {
            if (ticket)
                return new PointF(
                    TicketRect.Right - ScreenLength(x),
                    TicketRect.Bottom - ScreenLength(y));

            return new PointF(
                BilletRect.Right - ScreenLength(x),
                BilletRect.Bottom - ScreenLength(y));
        }

        public PointF BackCalcPositionRightDown(double x, double y)
        {
            return new PointF(
                FromScreenLength(TicketRect.Right - x),
                FromScreenLength(TicketRect.Bottom - y));
        }

        /// <summary>
        /// A RectangleF is placed by its top-left corner, so each style maps the scrap corner that
        /// lands there. Altendorf adds the length to x, StandardProcess adds the width to y, and
        /// the fallback style adds both.
        /// </summary>
        public RectangleF CalcScrapRect(Scrap scrap, PatternDisplayStyle style)
        {
            SizeF sizeScrap = CalcSize(scrap.EffectiveDimension.Length, scrap.EffectiveDimension.Width);
            // The position starts past the scrap's left wane. Only Holzma also adds the bottom
            // wane to y; the other styles use scrap.Y as given. The size comes from
            // EffectiveDimension.
            MeasuredValue posX = scrap.X + scrap.Wane.Left;
            if (style == PatternDisplayStyle.Holzma)
                return new RectangleF(CalcPositionHolzma(posX, scrap.Y + scrap.Wane.Bottom, true), sizeScrap);

            if (style == PatternDisplayStyle.Altendorf)
                return new RectangleF(CalcPositionAltendorf(posX + scrap.EffectiveDimension.Length, scrap.Y, true), sizeScrap);

            if (style == PatternDisplayStyle.StandardProcess)
                return new RectangleF(CalcPositionStandard(posX, scrap.Y + scrap.EffectiveDimension.Width, true), sizeScrap);

            return new RectangleF(CalcPositionRightDown(posX + scrap.EffectiveDimension.Length, scrap.Y + scrap.EffectiveDimension.Width, true), sizeScrap);
        }

        /// <summary>
        /// The hole's size goes straight through the double overload of ScreenLength. Its position
        /// is wrapped as millimetre MeasuredValues so the MeasuredValue position overloads can add
        /// length and offset.
        /// </summary>
        public RectangleF CalcClipRect(ClipRect hole, PatternDisplayStyle style)
        {
            SizeF sizeClip = CalcSize(hole.W, hole.H);
            MeasuredValue x = new MeasuredValue(hole.X, MeasureSystem.Millimeter);
            MeasuredValue y = new MeasuredValue(hole.Y, MeasureSystem.Millimeter);
            MeasuredValue w = new MeasuredValue(hole.W, MeasureSystem.Millimeter);
            MeasuredValue h = new MeasuredValue(hole.H, MeasureSystem.Millimeter);

            if (style == PatternDisplayStyle.Holzma)
                return new RectangleF(CalcPositionHolzma(x, y, true), sizeClip);

            if (style == PatternDisplayStyle.Altendorf)
                return new RectangleF(CalcPositionAltendorf(x + w, y, true), sizeClip);

            if (style == PatternDisplayStyle.StandardProcess)
                return new RectangleF(CalcPositionStandard(x, y + h, true), sizeClip);

            return new RectangleF(CalcPositionRightDown(x + w, y + h, true), sizeClip);
        }

        /// <summary>
        /// Same corner choice as CalcScrapRect. Example, Altendorf with values at scale 0.5:
        /// TicketRect.Right 900, X 100, Length 400 gives left 900 − 250 = 650 and width 200, so the
        /// right edge 850 matches X 100.
        /// </summary>
        public RectangleF CalcDetailRect(RectangularBillet detail, PatternDisplayStyle style)
        {
            SizeF sizeRec = CalcSize(detail.Length, detail.Width);
            if (style == PatternDisplayStyle.Holzma)
                return new RectangleF(CalcPositionHolzma(detail.X, detail.Y, true), sizeRec);

            if (style == PatternDisplayStyle.Altendorf)
                return new RectangleF(CalcPositionAltendorf(detail.X + detail.Length, detail.Y, true), sizeRec);

            if (style == PatternDisplayStyle.StandardProcess)
                return new RectangleF(CalcPositionStandard(detail.X, detail.Y + detail.Width, true), sizeRec);

            return new RectangleF(CalcPositionRightDown(detail.X + detail.Length, detail.Y + detail.Width, true), sizeRec);
        }

        /// <summary>
        /// Same corner choice for a rectangle whose values go through the double overloads.
        /// </summary>
        public RectangleF CalcRect(RectangleF rect, PatternDisplayStyle style)
        {
            SizeF rectSize = CalcSize((double)rect.Width, (double)rect.Height);
            if (style == PatternDisplayStyle.Holzma)
                return new RectangleF(CalcPositionHolzma((double)rect.X, (double)rect.Y, true), rectSize);
            if (style == PatternDisplayStyle.Altendorf)
                return new RectangleF(CalcPositionAltendorf((double)(rect.X + rect.Width), (double)rect.Y, true), rectSize);
            if (style == PatternDisplayStyle.StandardProcess)
                return new RectangleF(CalcPositionStandard((double)rect.X, (double)(rect.Y + rect.Height), true), rectSize);
            return new RectangleF(CalcPositionRightDown((double)(rect.X + rect.Width), (double)(rect.Y + rect.Height), true), rectSize);
        }

        public PointF CalcPoint(PointF detailPosition, PointF point)
        {
            return CalcPosition(point.X, point.Y, detailPosition);
        }

        /// <summary>
        /// Holzma uses CalcPosition1, Altendorf CalcPosition2 and StandardProcess CalcPosition;
        /// every other style uses CalcPosition3. Each of them adds x to and subtracts y from the
        /// given point.
        /// </summary>
        public PointF CalcPoint1(PointF detailPosition, PointF point, PatternDisplayStyle style)
        {
            if (style == PatternDisplayStyle.Holzma)
                return CalcPosition1(point.X, point.Y, detailPosition);
            else if (style == PatternDisplayStyle.Altendorf)
                return CalcPosition2(point.X, point.Y, detailPosition);
            else if (style == PatternDisplayStyle.StandardProcess)
                return CalcPosition(point.X, point.Y, detailPosition);
            return CalcPosition3(point.X, point.Y, detailPosition);
        }

        /// <summary>
        /// Subtracting y means a positive y moves up the screen from the given point.
        /// </summary>
        public PointF CalcPosition(double x, double y, PointF point)
        {
            return new PointF(
                point.X + ScreenLength(x),
                point.Y - ScreenLength(y));
        }

        public PointF CalcPosition1(double x, double y, PointF point)
        {
            return new PointF(
                point.X + ScreenLength(x),
                point.Y - ScreenLength(y));
        }

        public PointF CalcPosition2(double x, double y, PointF point)
        {
            return new PointF(
                point.X + ScreenLength(x),
                point.Y - ScreenLength(y));
        }

        public PointF CalcPosition3(double x, double y, PointF point)
        {
            return new PointF(
                point.X + ScreenLength(x),
                point.Y - ScreenLength(y));
        }

        /// <summary>
        /// Defects use ticket false, so they are measured from BilletRect, which includes the wane,
        /// rather than from TicketRect.
        /// </summary>
        public RectangleF CalcDefectRect(IDefect defect, PatternDisplayStyle style)
        {
            SizeF rectSize = CalcSize(defect.W, defect.H);
            if (style == PatternDisplayStyle.Holzma)
                return new RectangleF(CalcPositionHolzma(defect.X, defect.Y, false), rectSize);
            if (style == PatternDisplayStyle.Altendorf)
                return new RectangleF(CalcPositionAltendorf(defect.X + defect.W, defect.Y, false), rectSize);
            if (style == PatternDisplayStyle.StandardProcess)
                return new RectangleF(CalcPositionStandard(defect.X, defect.Y + defect.H, false), rectSize);
            return new RectangleF(CalcPositionRightDown(defect.X + defect.W, defect.Y + defect.H, false), rectSize);
        }

        /// <summary>
        /// BringToDefault times 1000 gives the same unit as Length_mm, and ViewScale then turns it
        /// into screen units. Example: BringToDefault 0.5 at scale 0.2 gives 100.
        /// </summary>
        public float ScreenLength(MeasuredValue v)
        {
            return (float)(v.BringToDefault * ViewScale *1000);
        }

        /// <summary>
        /// Divides by ViewScale, undoing the double overload of ScreenLength, so the result is in
        /// that overload's units rather than the MeasuredValue default.
        /// </summary>
        public float FromScreenLength(double l)
        {
            return (float)(l / ViewScale);
        }

        public float ScreenLength(double lInMM)
        {
            return (float)(lInMM * ViewScale);
        }

        public double Length_mm(MeasuredValue v)
        {
            return v.BringToDefault*1000;
        }
        
        /// <summary>
        /// Reads and writes the full-map or simple-map scale according to _simpleMap, the same
        /// switch used by TicketRect and BilletRect.
        /// </summary>
        public double  ViewScale
        {
            get {if (!_simpleMap) return _viewScaleFull; else return _viewScaleSimple; }
            set {if (_simpleMap) _viewScaleSimple = value; else _viewScaleFull = value; }
        }
        
        public RectangleF TicketRect
        {
            get { if (!_simpleMap) return _ticketRectFull; else return _ticketRectSimple; }
            set { if (_simpleMap) _ticketRectSimple = value; else _ticketRectFull = value; }
        }

        public RectangleF BilletRect
        {
            get { if (!_simpleMap) return _billetRectFull; else return _billetRectSimple; }
            set { if (_simpleMap) _billetRectSimple = value; else _billetRectFull = value; }
        }
    }
}
