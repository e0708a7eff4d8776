/*
 * Holds a part outline as an ordered chain of Arc and Lines items in millimetres, together with
 * the geometry that cutting layout needs around it. Items are read from XML or written to it, then
 * chained end to start by Orderliness or ReOrder, which set each item's direction and the winding
 * kept in _clockWise. Most queries first flatten the chain into a point polygon with GetShape and
 * test it with the angle-sum or the ray-casting point-in-polygon routine. Offsetting builds new
 * contours of loose pieces moved by edge allowances, and LockContour joins neighbouring pieces by
 * trimming, extending or filleting them. Arcs are used through their _points approximation, so
 * most methods that change an arc call ReCalcArc right after.
 */
using ContBase;
using CyteRel.Works.Core.Measures;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public partial class DetailContour
    {
        /// <summary>
        /// Set only by the size constructor. When true, WriteContour writes nothing, and the copy
        /// constructor does not carry the flag over.
        /// </summary>
        public bool _made = false;
        /// <summary>
        /// Outline items in travel order. Orderliness and ReOrder arrange them so that each item
        /// starts where the one before it ends, within 0.1 mm on both axes. In a closed outline the
        /// last item ends at the first item's start.
        /// </summary>
        public List<ContourItem> _listContour = new List<ContourItem>();
        /// <summary>
        /// Wanted winding. ClockWise overwrites it with the measured winding, and
        /// ReverseListContour toggles it. Orderliness reverses the whole list when the measured
        /// winding differs from the value held here before the call.
        /// </summary>
        public bool _clockWise = true;
        /// <summary>
        /// Set by the size constructor, the copy constructor and the PERIMETER element in
        /// ReadContour. The geometry-changing methods in this file do not update it.
        /// </summary>
        public MeasuredValue _perimeter = new MeasuredValue(0, MeasureSystem.Millimeter);
        /// <summary>
        /// Set to true whenever ReBegin, ReOrder or Orderliness rebuild the list. The copy
        /// constructor copies it from the source contour.
        /// </summary>
        public bool _lockContour = true;

        public DetailContour()
        {
        }

        /// <summary>
        /// Only the list is new. It holds the same item objects as other, so changing an item
        /// through the copy with ShiftContour, LockContour or RotateArcs also changes it in other.
        /// _made is not copied and stays false.
        /// </summary>
        public DetailContour(DetailContour other)
        {
            _listContour.AddRange(other._listContour);
            _clockWise = other._clockWise;
            _lockContour = other._lockContour;
            _perimeter = other._perimeter;
        }

        /// <summary>
        /// Passes step to ReCalcArc of each Arc so its point approximation is rebuilt. Lines are
        /// left alone. CalcMirrorContour calls this with 15, while the other methods here call
        /// ReCalcArc with 5 on single arcs.
        /// </summary>
        public void ReCalcArcs(int step)
        {
            for (var i = 0; i < _listContour.Count; i++)
            {
                var arc = _listContour[i] as Arc;
                if (arc != null)
                    arc.ReCalcArc(step);
            }
        }

        /// <summary>
        /// Builds an axis-aligned rectangle of length l along X and width w along Y from the origin
        /// as four two-point Lines. The path runs (0,0) to (0,w) to (l,w) to (l,0) and back.
        /// ClockWise measures this order as clockwise, which matches the default of _clockWise.
        /// </summary>
        public DetailContour(MeasuredValue l, MeasuredValue w)
        {
            Point3 _01 = new Point3();
            Point3 _02 = new Point3(MeasuredValue.zero, w, MeasuredValue.zero);
            Point3 _03 = new Point3(l, w, MeasuredValue.zero);
            Point3 _04 = new Point3(l, MeasuredValue.zero, MeasuredValue.zero);

            Lines lineY1 = new Lines();
            lineY1.listLinePoints.Add(_01);
            lineY1.listLinePoints.Add(_02);
            _listContour.Add(lineY1);

            lineY1 = new Lines();
            lineY1.listLinePoints.Add(_02);
            lineY1.listLinePoints.Add(_03);
            _listContour.Add(lineY1);

            lineY1 = new Lines();
            lineY1.listLinePoints.Add(_03);
            lineY1.listLinePoints.Add(_04);
            _listContour.Add(lineY1);

            lineY1 = new Lines();
            lineY1.listLinePoints.Add(_04);
            lineY1.listLinePoints.Add(_01);
            _listContour.Add(lineY1);

            // Perimeter is 2(l + w) in millimetres, e.g. l = 600 and w = 400 give 2000.
            _perimeter = new MeasuredValue((l.ToMillimeter + w.ToMillimeter) * 2, MeasureSystem.Millimeter);
            // Marks the contour as generated, so WriteContour skips it.
            _made = true;
        }

        /// <summary>
        /// Compares items pair by pair at the same index, so the same outline started at another
        /// item, or run the other way, counts as different. A null contour or a different item
        /// count gives false.
        /// </summary>
        public bool IsEqual(DetailContour contour)
        {
            if (contour == null)
                return false;

            if (_listContour.Count != contour._listContour.Count)
                return false;

            for (int i = 0; i < _listContour.Count; i++)
            {
                // This contour's item alone decides whether the pair is compared as arcs or as
                // lines. The other item is handed over as cast, which is null when its type
                // differs.
                var arc0 = _listContour[i] as Arc;
                var arc1 = contour._listContour[i] as Arc;
                if (arc0 != null)
                {
                    if (!arc0.IsEqual(arc1))
                        return false;
                }
                else
                {
                    var line0 = _listContour[i] as Lines;
                    var line1 = contour._listContour[i] as Lines;
                    if (!line0.IsEqual(line1))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares the arc's start point with the first point of the first approximating item. It
        /// returns false when the two lie within 0.1 on both axes or when either argument is null,
        /// and true otherwise. aprox must hold at least one item.
        /// </summary>
        public static bool ReversArray(ContItem[] aprox, Arc arc)
        {
            if (aprox == null || arc == null)
                return false;
            var p = arc.StartPoint();
            // FirstPoint is read as an array with X at index 0 and Y at index 1.
            var point = aprox[0].FirstPoint;
            var dx = Math.Abs(p.X - point[0]);
            var dy = Math.Abs(p.Y - point[1]);
            if (dx < 0.1 && dy < 0.1)
                return false;
            return true;
        }

        #region смещение контура

        /// <summary>
        /// Adds dx, dy millimetres to the points in each item's point list. For arcs only the
        /// _points list is touched; cX, cY, _center and the axis arrays keep their values. Shift,
        /// by contrast, moves those and rebuilds the points.
        /// </summary>
        public void ShiftContour(double dx, double dy)
        {
            // Line points hold MeasuredValue coordinates, so the offsets are wrapped once before
            // the loop. Arc points are plain doubles and take dx, dy directly.
            var mdx = new MeasuredValue(dx, MeasureSystem.Millimeter);
            var mdy = new MeasuredValue(dy, MeasureSystem.Millimeter);

            for (var j = 0; j < _listContour.Count; j++)
            {
                var item = _listContour[j];
                var arc = _listContour[j] as Arc;
                if (arc != null)
                {
                    for (var k = 0; k < arc._points.Count; k++)
                    {
                        var aPoint = arc._points[k];
                        aPoint.X += dx;
                        aPoint.Y += dy;
                    }
                }
                else
                {
                    var line = _listContour[j] as Lines;
                    if (line != null)
                        for (var k = 0; k < line.listLinePoints.Count; k++)
                        {
                            var aPoint = line.listLinePoints[k];
                            aPoint._x += mdx;
                            aPoint._y += mdy;
                        }
                }
            }

        }

        /// <summary>
        /// Returns the Lines item that owns the segment whose midpoint has the smallest X. Arcs are
        /// never candidates, and null comes back when the list has no lines. The strict test keeps
        /// the earlier segment on a tie. For the 600 by 400 rectangle the midpoints are (0,200),
        /// (300,400), (600,200) and (300,0), so the first line is the left item.
        /// </summary>
        public ContourItem LeftItem()
        {
            // double.MaxValue ensures the first segment midpoint always replaces the start value.
            var minX = double.MaxValue;
            ContourItem result = null;
            for (int j = 0; j < _listContour.Count; j++)
            {
                ContourItem item = _listContour[j];
                Lines line = item as Lines;
                if (line != null)
                {
                    // Each consecutive pair of points is one segment, so a polyline can win
                    // through any of its segments.
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        var p = new Point2D((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
                        if (p.X < minX)
                        {
                            minX = p.X;
                            result = item;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same search as LeftItem, but for the largest midpoint X. In the rectangle example the
        /// third line, with midpoint (600,200), wins.
        /// </summary>
        public ContourItem RightItem()
        {
            // double.MinValue is the most negative double, so any real midpoint replaces it.
            var maxX = double.MinValue;
            ContourItem result = null;
            for (int j = 0; j < _listContour.Count; j++)
            {
                ContourItem item = _listContour[j];
                Lines line = item as Lines;
                if (line != null)
                {
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        var p = new Point2D((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
                        if (p.X > maxX)
                        {
                            maxX = p.X;
                            result = item;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Allowance in millimetres of the edge on the item LeftItem picks. Gives 0 when there is
        /// no line or the item has no edge.
        /// </summary>
        public double LeftAllowance()
        {
            var item = LeftItem();
            if (item != null && item._edge != null)
            {
                return item._edge.Allowance.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Thickness of the left item's edge material. Gives 0 when the item, its edge or the edge
        /// material is missing.
        /// </summary>
        public double LeftEdgeThickness()
        {
            var item = LeftItem();
            if (item != null && item._edge != null)
            {
                if (item._edge.Material != null)
                    return item._edge.Material.Thickness.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Allowance of the edge on the item RightItem picks, with the same 0 fallbacks as
        /// LeftAllowance.
        /// </summary>
        public double RightAllowance()
        {
            var item = RightItem();
            if (item != null && item._edge != null)
            {
                return item._edge.Allowance.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Edge material thickness of the right item, or 0 when any link in item, edge and material
        /// is missing.
        /// </summary>
        public double RightEdgeThickness()
        {
            var item = RightItem();
            if (item != null && item._edge != null)
            {
                if (item._edge.Material != null)
                    return item._edge.Material.Thickness.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Same midpoint search over Lines, keeping the lowest Y. In the rectangle example the
        /// fourth line, with midpoint (300,0), wins.
        /// </summary>
        public ContourItem BottomItem()
        {
            ContourItem result = null;
            var minY = double.MaxValue;
            for (int j = 0; j < _listContour.Count; j++)
            {
                ContourItem item = _listContour[j];
                Lines line = item as Lines;
                if (line != null)
                {
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        var p = new Point2D((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
                        if (p.Y < minY)
                        {
                            minY = p.Y;
                            result = item;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same midpoint search keeping the highest Y. In the rectangle example the second line,
        /// with midpoint (300,400), wins.
        /// </summary>
        public ContourItem TopItem()
        {
            ContourItem result = null;
            var maxY = double.MinValue;
            for (int j = 0; j < _listContour.Count; j++)
            {
                ContourItem item = _listContour[j];
                Lines line = item as Lines;
                if (line != null)
                {
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        var p = new Point2D((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
                        if (p.Y > maxY)
                        {
                            maxY = p.Y;
                            result = item;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Allowance of the bottom item's edge, or 0 without a line or an edge.
        /// </summary>
        public double BottomAllowance()
        {
            var item = BottomItem();
            if (item != null && item._edge != null)
            {
                return item._edge.Allowance.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Edge material thickness of the bottom item, or 0 when item, edge or material is missing.
        /// </summary>
        public double BottomEdgeThickness()
        {
            var item = BottomItem();
            if (item != null && item._edge != null)
            {
                if (item._edge.Material != null)
                    return item._edge.Material.Thickness.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Allowance of the top item's edge, or 0 without a line or an edge.
        /// </summary>
        public double TopAllowance()
        {
            var item = TopItem();
            if (item != null && item._edge != null)
            {
                return item._edge.Allowance.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Edge material thickness of the top item, or 0 when item, edge or material is missing.
        /// </summary>
        public double TopEdgeThickness()
        {
            var item = TopItem();
            if (item != null && item._edge != null)
            {
                if (item._edge.Material != null)
                    return item._edge.Material.Thickness.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Allowance of the item's edge in millimetres, or 0 when it has no edge. The item itself
        /// must not be null. The two-argument OffsetContourByEdges leaves out items for which this
        /// returns 0.
        /// </summary>
        public double findEdgeAllowance(ContourItem item)
        {
            if (item._edge != null)
            {
                return item._edge.Allowance.ToMillimeter;
            }
            return 0;
        }

        /// <summary>
        /// Builds a new contour in which each item is moved sideways by its edge allowance. Arcs
        /// are copied and given the offset through SetCalcParam. Every segment of a Lines item
        /// becomes its own two-point line. Edge data is kept, but the result's _clockWise stays at
        /// its default. The pieces no longer meet at their ends, so joining them is left to a later
        /// step such as LockContour.
        /// </summary>
        public DetailContour OffsetContourByEdges(bool inside)
        {
            DetailContour result = new DetailContour();
            // The polygon of this contour is taken once and used below to decide on which side an
            // offset arc falls.
            var shape = this.GetShape();
            // d is declared outside the loop and is only set when an item has an edge. An item
            // without an edge is therefore offset by the allowance of the last earlier item that
            // had one, or by 0 if there was none.
            double d = 0;
            for (int j = 0; j < _listContour.Count; j++)
            {
                var item = _listContour[j];
                if (item._edge != null)
                {
                    d = item._edge.Allowance.ToMillimeter;
                }
                Arc arc = _listContour[j] as Arc;
                if (arc != null)
                {
                    var d1 = d;
                    // Rounding to 4 decimals makes a sweep stored as, say, 359.99999 compare equal
                    // to 360.
                    var startAngle = Math.Round(arc.startAngle, 4);
                    var sweepAngle = Math.Round(arc.sweepAngle, 4);
                    // A full circle has no ends to probe, so the sign depends only on inside: d1
                    // becomes -d for inside and stays d otherwise.
                    if (sweepAngle == 360)
                    {
                        if (inside)
                            d1 = -d;
                    }
                    else
                    {
                        // For a partial arc, a probe point is computed on the arc with both radii
                        // reduced by d for inside, or increased by d for outside. It is tested
                        // against this outline. If the probe lands strictly inside, d1 takes the
                        // sign -d; a probe on the boundary keeps +d. A bulging arc and a notch
                        // therefore end up with opposite signs.
                        if (inside)
                        {
                            var p = Arc.CalcArcPoint(arc.rX - d, arc.rY - d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                            if (pointInPolygon(p, shape) == INSIDE)
                                d1 = -d;
                        }
                        else
                        {
                            var p = Arc.CalcArcPoint(arc.rX + d, arc.rY + d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                            if (pointInPolygon(p, shape) == INSIDE)
                                d1 = -d;
                        }

                    }
                    // The offset is applied to a new Arc built from the source arc. It is dropped
                    // from the result unless both radii stay positive afterwards.
                    var arc1 = new Arc(arc);
                    arc1.SetCalcParam(d1);
                    if (arc1.rX > 0 && arc1.rY > 0)
                    {
                        // Points and _ciAprox are rebuilt before the arc is added, because the
                        // crossing and polygon helpers read _points.
                        arc1.ReCalcArc(5);
                        arc1._ciAprox = arc1.GetEllipseAprox();
                        arc1._edge = arc._edge;
                        arc1._edgeXML = arc._edgeXML;
                        result._listContour.Add(arc1);
                    }
                }
                else
                {
                    Lines line = _listContour[j] as Lines;
                    if (line != null)
                    {
                        // A Lines item with n points gives n - 1 separate two-point lines in the
                        // result.
                        for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                        {
                            var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                            var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                            double dX = 0, dY = 0;
                            // CalcdXdY gets -d and returns the normal offset without direction.
                            // ShiftLine then picks the sign pair that moves the segment to the
                            // requested side, judged against this contour.
                            this.CalcdXdY(ref dX, ref dY, -d, p0, p1);
                            var line2 = ShiftLine(inside, dX, dY, p0, p1);
                            line2._edge = line._edge;
                            line2._edgeXML = line._edgeXML;
                            result._listContour.Add(line2);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Offsets like the single-argument overload with three differences: each item's own
        /// allowance is looked up fresh, items with zero allowance (including those without an
        /// edge) are left out of the result, and the offset pieces carry no edge data.
        /// </summary>
        public DetailContour OffsetContourByEdges(CuttingDetail detail, bool inside)
        {
            DetailContour result = new DetailContour();
            var shape = this.GetShape();
            for (int j = 0; j < _listContour.Count; j++)
            {
                var item = _listContour[j];
                // The allowance is looked up per item here, so no value carries over from earlier
                // items.
                var d = findEdgeAllowance(item);
                if (d != 0)
                {
                    var arc = _listContour[j] as Arc;
                    if (arc != null)
                    {
                        var d1 = d;
                        var startAngle = Math.Round(arc.startAngle, 4);
                        var sweepAngle = Math.Round(arc.sweepAngle, 4);
                        if (sweepAngle == 360)
                        {
                            if (inside)
                                d1 = -d;
                        }
                        else
                        {
                            if (inside)
                            {
                                var p = Arc.CalcArcPoint(arc.rX - d, arc.rY - d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                                if (pointInPolygon(p, shape) == INSIDE)
                                    d1 = -d;
                            }
                            else
                            {
                                var p = Arc.CalcArcPoint(arc.rX + d, arc.rY + d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                                if (pointInPolygon(p, shape) == INSIDE)
                                    d1 = -d;
                            }

                        }
                        var arc1 = new Arc(arc);
                        arc1.SetCalcParam(d1);
                        if (arc1.rX > 0 && arc1.rY > 0)
                        {
                            arc1.ReCalcArc(5);
                            arc1._ciAprox = arc1.GetEllipseAprox();
                            result._listContour.Add(arc1);
                        }
                    }
                    else
                    {
                        Lines line = _listContour[j] as Lines;
                        if (line != null)
                        {
                            for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                            {
                                var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                                var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                                double dX = 0, dY = 0;
                                this.CalcdXdY(ref dX, ref dY, -d, p0, p1);
                                var line2 = ShiftLine(inside, dX, dY, p0, p1);
                                result._listContour.Add(line2);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors the outline within the detail's finished size. The X limit is Length minus
        /// LengthAllowance and the Y limit is Width minus WidthAllowance. The reflection itself is
        /// done by the Arc mirror constructor and DetailPreprocessing.MirrorPoint. Polylines are
        /// split into two-point lines, and arcs that lose positive radii are dropped. The pieces
        /// are then passed to ReOrder, and the arcs are rebuilt with step 15.
        /// </summary>
        public DetailContour CalcMirrorContour(bool mirrorX, bool mirrorY, CuttingDetail detail)
        {
            // _realWidth comes from Length and _realLength from Width, the same pairing that Turn
            // uses for an unturned detail.
            var _realWidth = detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;
            var _realLength = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            DetailContour result = new DetailContour();
            for (int j = 0; j < _listContour.Count; j++)
            {
                Arc arc = _listContour[j] as Arc;
                if (arc != null)
                {
                    Arc arc0 = new Arc(arc, mirrorX, mirrorY, _realWidth, _realLength);
                    if (arc0.rX > 0 && arc0.rY > 0)
                    {
                        arc0.ReCalcArc(5);
                        arc0._ciAprox = arc0.GetEllipseAprox();
                        result._listContour.Add(arc0);
                    }
                }
                else
                {
                    Lines line = _listContour[j] as Lines;
                    if (line != null)
                    {
                        for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                        {
                            Point3 P0 = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, _realWidth, _realLength, line.listLinePoints[k]);
                            Point3 P1 = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, _realWidth, _realLength, line.listLinePoints[k + 1]);
                            Lines line0 = new Lines();
                            line0.listLinePoints.Add(P0);
                            line0.listLinePoints.Add(P1);
                            result._listContour.Add(line0);
                        }
                    }
                }
            }
            // ReOrder keeps the item order and only reverses items whose start does not meet the
            // previous end within 0.1 mm.
            result.ReOrder();
            result.ReCalcArcs(15);
            return result;
        }

        /// <summary>
        /// Offsets every item by the same distance d to the requested side. It uses the arc sign
        /// test and per-segment line shifting of OffsetContourByEdges and copies the winding flag.
        /// Edge data is not copied, and the pieces are left unjoined.
        /// </summary>
        public DetailContour CalcShiftContour(bool inside, double d)
        {
            DetailContour result = new DetailContour();
            result._clockWise = _clockWise;

            // The polygon of this contour is the reference for the arc probe below and, inside
            // ShiftLine, for the line side test.
            var shape = this.GetShape();

            for (int j = 0; j < _listContour.Count; j++)
            {
                Arc arc = _listContour[j] as Arc;
                if (arc != null)
                {
                    var d1 = d;
                    var startAngle = Math.Round(arc.startAngle, 4);
                    var sweepAngle = Math.Round(arc.sweepAngle, 4);
                    if (sweepAngle == 360)
                    {
                        if (inside)
                            d1 = -d;
                    }
                    else
                    {
                        if (inside)
                        {
                            var p = Arc.CalcArcPoint(arc.rX - d, arc.rY - d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                            if (pointInPolygon(p, shape) == INSIDE)
                                d1 = -d;
                        }
                        else
                        {
                            var p = Arc.CalcArcPoint(arc.rX + d, arc.rY + d, arc.cX, arc.cY, startAngle, sweepAngle, arc.transformAngle);
                            if (pointInPolygon(p, shape) == INSIDE)
                                d1 = -d;
                        }

                    }
                    var arc1 = new Arc(arc);
                    arc1.SetCalcParam(d1);
                    if (arc1.rX > 0 && arc1.rY > 0)
                    {
                        arc1.ReCalcArc(5);
                        arc1._ciAprox = arc1.GetEllipseAprox();
                        result._listContour.Add(arc1);
                    }
                }
                else
                {
                    Lines line = _listContour[j] as Lines;
                    if (line != null)
                    {
                        for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                        {
                            var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                            var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                            double dX = 0, dY = 0;
                            this.CalcdXdY(ref dX, ref dY, -d, p0, p1);
                            var line2 = ShiftLine(inside, dX, dY, p0, p1);
                            result._listContour.Add(line2);
                        }
                    }
                }
            }

            return result;
        }

        private Point3 CalcNewXY(Point3 C, Point3 P, double delt)
        {
            var dx = P._x.ToMillimeter - C._x.ToMillimeter;
            var dy = P._y.ToMillimeter - C._y.ToMillimeter;
            var cd = Math.Sqrt(dx * dx + dy * dy);
            var dY = new MeasuredValue(dy * delt / cd, MeasureSystem.Millimeter);
            var dX = new MeasuredValue(dx * delt / cd, MeasureSystem.Millimeter);
            return new Point3(P._x + dX, P._y + dY, P._z);
        }

        /// <summary>
        /// Gives the components of a sideways offset of length |d| for segment a1-a2: dX =
        /// |Δy|/len·d and dY = |Δx|/len·d. Both carry only the sign of d; ShiftLine or ShiftPoint
        /// chooses the direction. For (0,0)-(3,4) and d = -5: a = 3, b = 4, c = 5, so dX = -4 and
        /// dY = -3. A zero-length segment gives 0/0, so both results are NaN.
        /// </summary>
        public void CalcdXdY(ref double dX, ref double dY, double d, Point2D a1, Point2D a2)
        {
            var a = Math.Abs(a1.X - a2.X);
            var b = Math.Abs(a1.Y - a2.Y);
            var c = Math.Sqrt(a * a + b * b);
            dX = b / c * d;
            dY = a / c * d;
        }

        /// <summary>
        /// Moves segment a1-a2 sideways by the components from CalcdXdY and returns it as a new
        /// two-point Lines in millimetres. There are two candidate offsets, one normal to each
        /// side. The first candidate is probed against this contour, and inside then decides which
        /// candidate is used.
        /// </summary>
        private Lines ShiftLine(bool inside, double dX, double dY, Point2D a1, Point2D a2)
        {
            var x2x1 = a2.X - a1.X;
            var y2y1 = a2.Y - a1.Y;
            var _dX = dX;
            var _dX_ = dX;
            var _dY = dY;
            var _dY_ = dY;
            // When Δx and Δy have the same sign, or either is zero, the candidates are (dX, -dY)
            // and (-dX, dY). When their signs differ, the candidates are (-dX, -dY) and (dX, dY).
            // Because dX and dY share one sign, each pair points to opposite sides of the segment.
            if ((x2x1 >= 0 && y2y1 >= 0) || (x2x1 <= 0 && y2y1 <= 0))
            {
                _dY *= -1;
                _dX_ *= -1;
            }
            else if ((x2x1 > 0 && y2y1 < 0) || (x2x1 < 0 && y2y1 > 0))
            {
                _dX *= -1;
                _dY *= -1;
            }
            // The probe is the midpoint moved by the first candidate. insideContour tests it
            // against the unturned outline with the ray test, so a probe on the boundary counts as
            // not inside.
            var p = new Point2D((a1.X + a2.X) / 2 + _dX, (a1.Y + a2.Y) / 2 + _dY);
            var n = insideContour(p, 0, null);
            // Example: the left side (0,0)-(0,10) of a 10 by 10 outline, with the caller passing
            // -2, gives dX = -2 and dY = 0. The first candidate (-2, 0) puts the probe at (-2, 5),
            // which is outside. So inside moves the segment by (2, 0) to x = 2, and outside moves
            // it to x = -2.
            if (inside)
            {
                if (n == INSIDE)
                {
                    a1.X += _dX;
                    a1.Y += _dY;
                    a2.X += _dX;
                    a2.Y += _dY;
                }
                else
                {
                    a1.X += _dX_;
                    a1.Y += _dY_;
                    a2.X += _dX_;
                    a2.Y += _dY_;
                }
            }
            else
            {
                if (n == INSIDE)
                {
                    a1.X += _dX_;
                    a1.Y += _dY_;
                    a2.X += _dX_;
                    a2.Y += _dY_;
                }
                else
                {
                    a1.X += _dX;
                    a1.Y += _dY;
                    a2.X += _dX;
                    a2.Y += _dY;
                }
            }

            // Results are new millimetre Point3 values with Z set to zero.
            var L1 = new Point3(new MeasuredValue(a1.X, MeasureSystem.Millimeter),
                                new MeasuredValue(a1.Y, MeasureSystem.Millimeter),
                                MeasuredValue.zero);

            var L2 = new Point3(new MeasuredValue(a2.X, MeasureSystem.Millimeter),
                                new MeasuredValue(a2.Y, MeasureSystem.Millimeter),
                                MeasuredValue.zero);

            return new Lines() { listLinePoints = { L1, L2 } };
        }

        /// <summary>
        /// Uses the same side choice as ShiftLine but returns only the moved end point a2.
        /// LockContour calls it with inside set to get a point lying d towards the inside from a
        /// line's end, and passes that point with d to the Arc constructor for a fillet.
        /// </summary>
        public Point2D ShiftPoint(bool inside, double dX, double dY, Point2D a1, Point2D a2)
        {
            var x2x1 = a2.X - a1.X;
            var y2y1 = a2.Y - a1.Y;
            var _dX = dX;
            var _dX_ = dX;
            var _dY = dY;
            var _dY_ = dY;
            if ((x2x1 >= 0 && y2y1 >= 0) || (x2x1 <= 0 && y2y1 <= 0))
            {
                _dY *= -1;
                _dX_ *= -1;
            }
            else if ((x2x1 > 0 && y2y1 < 0) || (x2x1 < 0 && y2y1 > 0))
            {
                _dX *= -1;
                _dY *= -1;
            }
            var p = new Point2D((a1.X + a2.X) / 2 + _dX, (a1.Y + a2.Y) / 2 + _dY);
            var n = insideContour(p, 0, null);
            if (inside)
            {
                if (n == INSIDE)
                {
                    a1.X += _dX;
                    a1.Y += _dY;
                    a2.X += _dX;
                    a2.Y += _dY;
                }
                else
                {
                    a1.X += _dX_;
                    a1.Y += _dY_;
                    a2.X += _dX_;
                    a2.Y += _dY_;
                }
            }
            else
            {
                if (n == INSIDE)
                {
                    a1.X += _dX_;
                    a1.Y += _dY_;
                    a2.X += _dX_;
                    a2.Y += _dY_;
                }
                else
                {
                    a1.X += _dX;
                    a1.Y += _dY;
                    a2.X += _dX;
                    a2.Y += _dY;
                }
            }
            return a2;
        }

        #endregion смещение контура

        #region экранные координаты
        /// <summary>
        /// True when any edge of the closed polygon list crosses any segment of this contour,
        /// including the edge from the last point back to the first. Each contour segment is first
        /// turned by rotated within detail. Arcs are tested through their _points chords and Lines
        /// through each pair of consecutive points. The segment test itself is
        /// DetailPreprocessing.CrossingLineLine.
        /// </summary>
        public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail,
                             double shiftX, double shiftY)
        {
            for (int j = 0; j < list.Count; j++)
            {
                var p0 = new Point2D(list[j]);
                // p1 defaults to the first point, so the last point pairs with it and the polygon
                // is closed.
                var p1 = new Point2D(list[0]);
                if (j + 1 < list.Count)
                    p1 = new Point2D(list[j + 1]);

                for (int i = 0; i < _listContour.Count; i++)
                {
                    if (_listContour[i] is Arc arc)
                    {
                        // With Count - 1 as the bound, an arc with fewer than two points yields no
                        // segment.
                        for (int k = 0; k < arc._points.Count - 1; k++)
                        {
                            Point2D p0_ = new Point2D(arc._points[k].X, arc._points[k].Y);
                            Point2D p1_ = new Point2D(arc._points[k + 1].X, arc._points[k + 1].Y);
                            if (rotated > 0)
                            {
                                Turn(ref p0_, rotated, detail);
                                Turn(ref p1_, rotated, detail);
                            }

                            if (DetailPreprocessing.CrossingLineLine(p0, p1, p0_, p1_))
                                return true;
                        }
                    }
                    else if (_listContour[i] is Lines line)
                    {
                        for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                        {
                            Point2D p0_ = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                            Point2D p1_ = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                            if (rotated > 0)
                            {
                                Turn(ref p0_, rotated, detail);
                                Turn(ref p1_, rotated, detail);
                            }

                            if (DetailPreprocessing.CrossingLineLine(p0, p1, p0_, p1_))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True if any segment of this contour, turned by thisRotated, crosses any segment of the
        /// other contour, turned by rotated and then moved by the offset.
        /// </summary>
        public bool Crossing(DetailContour other, double offsetX, double offsetY,
                             int rotated, CuttingDetail detail, int thisRotated, CuttingDetail thisDetail)
        {
            // Each item is flattened to millimetre points first, so arcs and lines share one
            // segment loop.
            for (int i = 0; i < _listContour.Count; i++)
            {
                List<Point2D> points = new List<Point2D>();
                if (_listContour[i] is Arc arc)
                    points.AddRange(arc._points);
                else if (_listContour[i] is Lines line)
                    foreach (Point3 p in line.listLinePoints)
                        points.Add(new Point2D(p._x.ToMillimeter, p._y.ToMillimeter));

                for (int k = 0; k + 1 < points.Count; k++)
                {
                    Point2D a1 = new Point2D(points[k].X, points[k].Y);
                    Point2D a2 = new Point2D(points[k + 1].X, points[k + 1].Y);
                    // Segments of this contour are turned by thisRotated within thisDetail. The
                    // other contour's segments get their own turn and offset inside
                    // CrossingContourLine.
                    if (thisRotated > 0)
                    {
                        Turn(ref a1, thisRotated, thisDetail);
                        Turn(ref a2, thisRotated, thisDetail);
                    }
                    if (CrossingContourLine(a1, a2, other._listContour, offsetX, offsetY, rotated, detail))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks one segment a1-a2 against every chord of the items in list. Each chord is turned
        /// by rotated within detail first and moved by the offset afterwards, so the offset acts in
        /// turned coordinates.
        /// </summary>
        public bool CrossingContourLine(Point2D a1, Point2D a2, List<ContourItem> list,
                                        double offsetX, double offsetY,
                                        int rotated, CuttingDetail detail)
        {
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] is Arc arc)
                {
                    for (int k = 0; k < arc._points.Count - 1; k++)
                    {
                        Point2D p0 = new Point2D(arc._points[k].X, arc._points[k].Y);
                        Point2D p1 = new Point2D(arc._points[k + 1].X, arc._points[k + 1].Y);
                        if (rotated > 0)
                        {
                            Turn(ref p0, rotated, detail);
                            Turn(ref p1, rotated, detail);
                        }

                        p0.X += offsetX;
                        p0.Y += offsetY;
                        p1.X += offsetX;
                        p1.Y += offsetY;
                        if (DetailPreprocessing.CrossingLineLine(a1, a2, p0, p1))
                            return true;
                    }
                }
                else if (list[j] is Lines line)
                {
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        Point2D p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        Point2D p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        if (rotated > 0)
                        {
                            Turn(ref p0, rotated, detail);
                            Turn(ref p1, rotated, detail);
                        }

                        p0.X += offsetX;
                        p0.Y += offsetY;
                        p1.X += offsetX;
                        p1.Y += offsetY;
                        if (DetailPreprocessing.CrossingLineLine(a1, a2, p0, p1))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns p in place by rotated quarter turns inside the finished detail rectangle. Its X
        /// size is Length minus LengthAllowance and its Y size is Width minus WidthAllowance, and
        /// results are cast to float. A rotated of 0, a null detail, or any value other than 1, 2
        /// or 3 leaves p unchanged.
        /// </summary>
        public static void Turn(ref PointF p, int rotated, CuttingDetail detail)
        {
            if (rotated == 0)
                return;

            if (detail == null)
                return;

            var _realWidth = detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;
            var _realLength = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            // For a quarter turn the rectangle's sides swap, so _realWidth becomes the Y size and
            // _realLength the X size before the mapping.
            if (rotated == 1 || rotated == 3)
            {
                _realLength = _realWidth;
                _realWidth = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;
            }

            // Y is saved because each branch overwrites one coordinate that its second assignment
            // still needs.
            var temp = p.Y;

            // Example with Length 100, Width 50, no allowances and rotated 1: after the swap the X
            // size is 50 and the Y size 100. (x, y) goes to (50 - y, x), so (0,0) lands on (50,0)
            // and (100,0) on (50,100).
            if (rotated == 1)
            {
                p.Y = p.X;
                p.X = (float)(_realWidth - temp);
            }
            else if (rotated == 2)
            {
                // Half turn inside the unswapped 100 by 50 rectangle: (x, y) goes to (100 - x, 50
                // - y).
                p.Y = (float)(_realLength - temp);
                p.X = (float)(_realWidth - p.X);
            }
            else if (rotated == 3)
            {
                // Three quarter turns with the swapped sizes: (x, y) goes to (y, 100 - x), so
                // (0,0) lands on (0,100).
                p.Y = (float)(_realLength - p.X);
                p.X = (float)temp;
            }
        }

        /// <summary>
        /// Same mapping as the PointF overload, kept in doubles without the float cast.
        /// </summary>
        public static void Turn(ref Point2D p, int rotated, CuttingDetail detail)
        {
            if (rotated == 0)
                return;

            if (detail == null)
                return;

            var _realWidth = detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;
            var _realLength = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            if (rotated == 1 || rotated == 3)
            {
                _realLength = _realWidth;
                _realWidth = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;
            }

            var temp = p.Y;

            if (rotated == 1)
            {
                p.Y = p.X;
                p.X = _realWidth - temp;
            }
            else if (rotated == 2)
            {
                p.Y = _realLength - temp;
                p.X = _realWidth - p.X;
            }
            else if (rotated == 3)
            {
                p.Y = _realLength - p.X;
                p.X = temp;
            }
        }

        /// <summary>
        /// Same mapping with the rectangle given directly: l0 is the X size and w0 the Y size
        /// before turning. GetSymmetry reaches it through SameAfterTurn.
        /// </summary>
        public static void Turn(ref Point2D p, int rotated, double l0, double w0)
        {
            if (rotated == 0)
                return;

            var _realWidth = l0;
            var _realLength = w0;

            if (rotated == 1 || rotated == 3)
            {
                _realLength = _realWidth;
                _realWidth = w0;
            }

            var temp = p.Y;

            if (rotated == 1)
            {
                p.Y = p.X;
                p.X = _realWidth - temp;
            }
            else if (rotated == 2)
            {
                p.Y = _realLength - temp;
                p.X = _realWidth - p.X;
            }
            else if (rotated == 3)
            {
                p.Y = _realLength - p.X;
                p.X = temp;
            }
        }

        /// <summary>
        /// Same mapping on a Point3 through millimetre values, with Z left as it is. For rotated 1
        /// the old X MeasuredValue is assigned to Y as it stands instead of being rebuilt.
        /// </summary>
        public static void Turn(ref Point3 p, int rotated, CuttingDetail detail)
        {
            if (rotated == 0)
                return;

            if (detail == null)
                return;

            var _realWidth = detail.Length.ToMillimeter - detail.LengthAllowance.ToMillimeter;
            var _realLength = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;

            if (rotated == 1 || rotated == 3)
            {
                _realLength = _realWidth;
                _realWidth = detail.Width.ToMillimeter - detail.WidthAllowance.ToMillimeter;
            }

            // The old Y is kept in millimetres because every branch rewrites _y before the value
            // is needed again.
            var temp = p._y.ToMillimeter;

            if (rotated == 1)
            {
                p._y = p._x;
                p._x = new MeasuredValue(_realWidth - temp, MeasureSystem.Millimeter);
            }
            else if (rotated == 2)
            {
                p._y = new MeasuredValue(_realLength - temp, MeasureSystem.Millimeter);
                p._x = new MeasuredValue(_realWidth - p._x.ToMillimeter, MeasureSystem.Millimeter);
            }
            else if (rotated == 3)
            {
                p._y = new MeasuredValue(_realLength - p._x.ToMillimeter, MeasureSystem.Millimeter);
                p._x = new MeasuredValue(temp, MeasureSystem.Millimeter);
            }
        }

        #endregion экранные координаты

        #region intersection

        /// <summary>
        /// Classifies p against this outline with the ray-casting test and returns INSIDE, OUTSIDE
        /// or BOUNDARY. The outline is turned when rotated is positive and detail is given. The
        /// turned shape repeats points at item joins, and the ray test skips the resulting
        /// zero-length edges.
        /// </summary>
        public int insideContour(Point2D p, int rotated, CuttingDetail detail)
        {
            List<Point2D> shape = GetShape(rotated, detail);
            return pointInPolygonRobust(p, shape);
        }

        /// <summary>
        /// Returns 2 when the outline's vertices map onto themselves after a quarter turn within an
        /// l0 by w0 rectangle. Otherwise it returns 1 when they do so after a half turn, and 0
        /// otherwise. Only the vertex set is compared, and the quarter turn is tried first, so a
        /// shape that passes both tests gives 2.
        /// </summary>
        public int GetSymmetry(double l0, double w0)
        {
            List<Point2D> shape = this.GetShape();
            if (SameAfterTurn(shape, 1, l0, w0))
                return 2;

            if (SameAfterTurn(shape, 2, l0, w0))
                return 1;
            
            return 0;
        }

        /// <summary>
        /// True when each point of shape, once turned, matches some point of shape within 1e-6 on
        /// both axes. The check runs in one direction only and does not count matches, so several
        /// points may pair with the same target. An empty shape gives true.
        /// </summary>
        public static bool SameAfterTurn(List<Point2D> shape, int rotated, double l0, double w0)
        {
            foreach (var item in shape)
            {
                Point2D p = new Point2D() { X = item.X, Y = item.Y };
                Turn(ref p, rotated, l0, w0);

                bool exist = false;
                foreach (var item2 in shape)
                {
                    if (Math.Abs(item2.X - p.X) < 0.000001 && Math.Abs(item2.Y - p.Y) < 0.000001)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)                
                    return false;                
            }
            return true;
        }

        /// <summary>
        /// Finds an item long enough for dist and makes it the first in the list. Lines are tried
        /// first, then arcs, and the first item to reach dist wins. The list is rotated rather than
        /// reordered, so the chain stays connected, and a hit already at the front leaves it as it
        /// is. Returns whether any item qualified.
        /// </summary>
        public bool FindZigzagItem(double dist)
        {
            var found = false;
            int index = -1;
            for (int j = 0; j < _listContour.Count; j++)
            {
                Lines line = _listContour[j] as Lines;
                if (line != null)
                {
                    // A line's length here is the straight distance from its start to its end, so
                    // a bent polyline counts as shorter than its path.
                    Point2D StartPoint = new Point2D(line.StartPoint());
                    Point2D EndPoint = new Point2D(line.EndPoint());
                    var dX = EndPoint.X - StartPoint.X;
                    var dY = EndPoint.Y - StartPoint.Y;
                    var d = Math.Sqrt(dX * dX + dY * dY);
                    if (d >= dist)
                    {
                        index = j;
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
            {
                for (int j = 0; j < _listContour.Count; j++)
                {
                    Arc arc = _listContour[j] as Arc;
                    if (arc != null)
                    {
                        double length = 0;
                        Point2D start = arc.StartPoint();
                        // An arc's length is summed chord by chord, and the scan stops as soon as
                        // dist is reached. For example, dist 30 with chords of 12 stops after the
                        // third chord.
                        for (int k = 1; k < arc._points.Count; k++)
                        {
                            Point2D next = arc._points[k];
                            var dX = start.X - next.X;
                            var dY = start.Y - next.Y;
                            length += Math.Sqrt(dX * dX + dY * dY);
                            start = next;
                            if (length >= dist)
                            {
                                index = j;
                                found = true;
                                break;
                            }
                        }
                        if (index >= 0)
                            break;
                    }
                }
            }
            if (index < 0)
            {
                for (int j = 0; j < _listContour.Count; j++)
                {
                    var item = _listContour[j];
                    Arc arc = _listContour[j] as Arc;
                    if (arc != null)
                    {
                        double length = 0;
                        Point2D start = arc.StartPoint();
                        for (int k = 1; k < arc._points.Count; k++)
                        {
                            Point2D next = arc._points[k];
                            var dX = start.X - next.X;
                            var dY = start.Y - next.Y;
                            length += Math.Sqrt(dX * dX + dY * dY);
                            start = next;
                            if (length >= dist)
                            {
                                index = j;
                                found = true;
                                break;
                            }
                        }
                        if (index >= 0)
                            break;
                    }
                    else
                    {
                        Lines line = _listContour[j] as Lines;
                        if (line != null)
                        {
                            Point2D StartPoint = new Point2D(line.StartPoint());
                            Point2D EndPoint = new Point2D(line.EndPoint());
                            var dX = EndPoint.X - StartPoint.X;
                            var dY = EndPoint.Y - StartPoint.Y;
                            var d = Math.Sqrt(dX * dX + dY * dY);
                            if (d >= dist)
                            {
                                index = j;
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The test is index > 0 because a hit at index 0 is already first. Items before the
            // hit move to the end in their order: for A B C D with the hit at C, the list becomes
            // C D A B.
            if (index > 0)
            {
                List<ContourItem> list = new List<ContourItem>();

                for (int j = index; j < _listContour.Count; j++)
                {
                    var item = _listContour[j];
                    list.Add(item);
                }
                for (int j = 0; j < index; j++)
                {
                    var item = _listContour[j];
                    list.Add(item);
                }
                _listContour = list;
            }

            return found;
        }

        /// <summary>
        /// Closes the gaps between consecutive items, with the last item wrapping to the first,
        /// wherever an end and the next start differ by more than 0.1 mm on either axis. Two lines
        /// are brought to the meeting point of their end segments, or joined by an inserted fillet
        /// arc of radius d. When an arc is involved, its circle of radius rX is met with the line
        /// or with the other circle, the arc's angles are trimmed to that point, and the line end
        /// is moved there.
        /// </summary>
        public void LockContour(double d, bool rounding)
        {
            // The winding is measured first because the fillet arc below orders its end points by
            // it.
            _clockWise = this.ClockWise();
            for (int j = 0; j < _listContour.Count; j++)
            {
                ContourItem item0 = _listContour[j];
                // item1 defaults to the first item, so the last item is paired with it and the
                // outline is closed.
                ContourItem item1 = _listContour[0];
                if (j < _listContour.Count - 1)
                    item1 = _listContour[j + 1];
                var endPoint0 = new Point2D(item0.EndPoint().X, item0.EndPoint().Y);
                var startPoint1 = new Point2D(item1.StartPoint().X, item1.StartPoint().Y);
                // Gaps of up to 0.1 on both axes count as closed and are left alone.
                if (!IsEqual(endPoint0, startPoint1))
                {
                    Lines line0 = item0 as Lines;
                    Lines line1 = item1 as Lines;
                    Arc arc0 = item0 as Arc;
                    Arc arc1 = item1 as Arc;
                    if (line0 != null && line1 != null)
                    {

                        // Meeting point of the infinite lines through line0's last segment and
                        // line1's first segment. It is null when they are parallel, and the gap
                        // then stays open.
                        var p = IntersectionPoint(line0, line1);
                        if (p != null)
                        {
                            var p3 = new Point3(new MeasuredValue(p.X, MeasureSystem.Millimeter),
                                                new MeasuredValue(p.Y, MeasureSystem.Millimeter),
                                                MeasuredValue.zero);
                            // A fillet is made only when d is non-zero, rounding is set, and the
                            // meeting point lies outside the bounding boxes of both end segments,
                            // i.e. both lines would have to be lengthened to meet. Otherwise both
                            // ends are moved to the meeting point.
                            if (d != 0 && rounding && !Crossing(p, line0, line1))
                            {
                                var dx = 0.0;
                                var dy = 0.0;
                                CalcdXdY(ref dx, ref dy, -d, line0.StartPoint(), line0.EndPoint());
                                // ShiftPoint with inside set moves line0's end point by d towards
                                // the inside of the outline.
                                var p0 = ShiftPoint(true, dx, dy, line0.StartPoint(), line0.EndPoint());

                                // The two line ends are passed in winding order: for a clockwise
                                // outline line1's start comes first, otherwise line0's end.
                                var p1 = _clockWise ? line1.StartPoint() : line0.EndPoint();
                                var p2 = _clockWise ? line0.EndPoint() : line1.StartPoint();

                                var arc = new Arc(p0, d, p1, p2);
                                _listContour.Insert(j + 1, arc);
                                // j is advanced past the inserted arc so that it is not taken as
                                // item0 on the next pass.
                                j++;
                            }
                            else
                            {
                                // Both lines now meet exactly at the intersection: line0 at its
                                // last point and line1 at its first.
                                var count = line0.listLinePoints.Count;
                                line0.listLinePoints[count - 1]._x = p3._x;
                                line0.listLinePoints[count - 1]._y = p3._y;
                                line1.listLinePoints[0]._x = p3._x;
                                line1.listLinePoints[0]._y = p3._y;
                            }
                        }
                    }
                    else
                    {
                        arc0 = item0 as Arc;
                        arc1 = item1 as Arc;
                        // Line followed by arc: the line through line0's last segment is met with
                        // arc1's circle, using radius rX.
                        if (line0 != null && arc1 != null)
                        {
                            var count = line0.listLinePoints.Count;
                            var p0 = new Point2D(line0.listLinePoints[count - 2]._x.ToMillimeter, line0.listLinePoints[count - 2]._y.ToMillimeter);
                            var p1 = new Point2D(line0.listLinePoints[count - 1]._x.ToMillimeter, line0.listLinePoints[count - 1]._y.ToMillimeter);
                            var p = IntersectionPoint(arc1, p0, p1);
                            if (p.Count > 0)
                            {
                                var C = new Point2D(arc1.cX, arc1.cY);
                                var P = p[0];
                                // When there are two meeting points, the one nearer line0's end is
                                // kept.
                                if (p.Count == 2)
                                    P = Close(p1, p[0], p[1]);
                                var clockWise = arc1.ClockWise();
                                // start2 and end2 are the arc's ends, swapped for a clockwise arc,
                                // so end2 is then its StartPoint.
                                var start2 = clockWise ? new Point2D(arc1.EndPoint().X, arc1.EndPoint().Y) : new Point2D(arc1.StartPoint().X, arc1.StartPoint().Y);
                                var end2 = clockWise ? new Point2D(arc1.StartPoint().X, arc1.StartPoint().Y) : new Point2D(arc1.EndPoint().X, arc1.EndPoint().Y);
                                // p2 is the meeting point relative to the arc centre, which is the
                                // form RootOnArc and the angle corrections take.
                                var p2 = new Point2D(P.X - arc1.cX, P.Y - arc1.cY);
                                // The arc is trimmed only when RootOnArc accepts the point. The
                                // line end is moved to P in either case.
                                if (DetailPreprocessing.RootOnArc(arc1.transformAngle, arc1.rX, arc1.rY, p2))
                                {
                                    if (clockWise)
                                    {
                                        // Clockwise arc: the correction in degrees is added to
                                        // startAngle and subtracted from sweepAngle, so startAngle
                                        // + sweepAngle, the far end, stays where it was.
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleStart(C, end2, p2));
                                        arc1.startAngle += appliedAngle;
                                        arc1.sweepAngle -= appliedAngle;
                                    }
                                    else
                                    {
                                        // Counter-clockwise arc: only sweepAngle shrinks, so the
                                        // start angle stays and the other end moves.
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleEnd(C, start2, p2));
                                        arc1.sweepAngle -= appliedAngle;
                                    }
                                    // Points are rebuilt at step 5. If that flips the arc's
                                    // measured direction, Reverse restores it, and _ciAprox is
                                    // then rebuilt from the final points.
                                    arc1.ReCalcArc(5);
                                    if (clockWise != arc1.ClockWise())
                                        arc1.Reverse();
                                    arc1._ciAprox = arc1.GetEllipseAprox();
                                }
                                line0.listLinePoints[count - 1]._x = new MeasuredValue(P.X, MeasureSystem.Millimeter);
                                line0.listLinePoints[count - 1]._y = new MeasuredValue(P.Y, MeasureSystem.Millimeter);
                            }
                        }
                        // Arc followed by line: arc0's circle is met with line1's first segment,
                        // and of two meeting points the one nearer line1's start is kept.
                        if (line1 != null && arc0 != null)
                        {
                            var p0 = new Point2D(line1.listLinePoints[0]._x.ToMillimeter, line1.listLinePoints[0]._y.ToMillimeter);
                            var p1 = new Point2D(line1.listLinePoints[1]._x.ToMillimeter, line1.listLinePoints[1]._y.ToMillimeter);
                            var p = IntersectionPoint(arc0, p0, p1);
                            if (p.Count > 0)
                            {
                                var C = new Point2D(arc0.cX, arc0.cY);
                                var P = p[0];
                                if (p.Count == 2)
                                    P = Close(p0, p[0], p[1]);
                                var clockWise = arc0.ClockWise();
                                var start2 = clockWise ? new Point2D(arc0.EndPoint().X, arc0.EndPoint().Y) : new Point2D(arc0.StartPoint().X, arc0.StartPoint().Y);
                                var end2 = clockWise ? new Point2D(arc0.StartPoint().X, arc0.StartPoint().Y) : new Point2D(arc0.EndPoint().X, arc0.EndPoint().Y);
                                var p2 = new Point2D(P.X - arc0.cX, P.Y - arc0.cY);
                                if (DetailPreprocessing.RootOnArc(arc0.transformAngle, arc0.rX, arc0.rY, p2))
                                {
                                    if (clockWise)
                                    {
                                        // Here the corrections are swapped relative to arc1 above,
                                        // because arc0's end, not its start, faces the gap.
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleEnd(C, start2, p2));
                                        arc0.sweepAngle -= appliedAngle;
                                    }
                                    else
                                    {
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleStart(C, end2, p2));
                                        arc0.startAngle += appliedAngle;
                                        arc0.sweepAngle -= appliedAngle;
                                    }
                                    arc0.ReCalcArc(5);
                                    if (clockWise != arc0.ClockWise())
                                        arc0.Reverse();
                                    arc0._ciAprox = arc0.GetEllipseAprox();
                                }
                                line1.listLinePoints[0]._x = new MeasuredValue(P.X, MeasureSystem.Millimeter);
                                line1.listLinePoints[0]._y = new MeasuredValue(P.Y, MeasureSystem.Millimeter);
                            }
                        }
                        // Two arcs: their circles, each of radius rX, are intersected, and the
                        // same meeting point is used to trim both arcs.
                        if (arc0 != null && arc1 != null)
                        {
                            var p = IntersectionPoint(arc0, arc1);
                            if (p.Count > 0)
                            {
                                var P = p[0];
                                var clockWise = arc0.ClockWise();
                                var start0 = clockWise ? new Point2D(arc0.EndPoint().X, arc0.EndPoint().Y) : new Point2D(arc0.StartPoint().X, arc0.StartPoint().Y);
                                var end0 = clockWise ? new Point2D(arc0.StartPoint().X, arc0.StartPoint().Y) : new Point2D(arc0.EndPoint().X, arc0.EndPoint().Y);
                                // When there are two meeting points, the one nearer start0 is
                                // kept.
                                if (p.Count == 2)
                                    P = Close(start0, p[0], p[1]);

                                var C = new Point2D(arc0.cX, arc0.cY);
                                var p2 = new Point2D(P.X - arc0.cX, P.Y - arc0.cY);
                                // The point must also lie within arc0's angular span according to
                                // RootInArc. Each arc is trimmed only if it passes both tests on
                                // its own.
                                if (DetailPreprocessing.RootOnArc(arc0.transformAngle, arc0.rX, arc0.rY, p2) && DetailPreprocessing.RootInArc(C, end0, start0, p2))
                                {
                                    if (clockWise)
                                    {
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleEnd(C, start0, p2));
                                        arc0.sweepAngle -= appliedAngle;
                                    }
                                    else
                                    {
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleStart(C, end0, p2));
                                        arc0.startAngle += appliedAngle;
                                        arc0.sweepAngle -= appliedAngle;
                                    }
                                    arc0.ReCalcArc(5);
                                    if (clockWise != arc0.ClockWise())
                                        arc0.Reverse();
                                    arc0._ciAprox = arc0.GetEllipseAprox();
                                }

                                // The same test and trim for arc1, with the start and end
                                // corrections swapped relative to arc0.
                                clockWise = arc1.ClockWise();
                                start0 = clockWise ? new Point2D(arc1.EndPoint().X, arc1.EndPoint().Y) : new Point2D(arc1.StartPoint().X, arc1.StartPoint().Y);
                                end0 = clockWise ? new Point2D(arc1.StartPoint().X, arc1.StartPoint().Y) : new Point2D(arc1.EndPoint().X, arc1.EndPoint().Y);

                                C = new Point2D(arc1.cX, arc1.cY);
                                p2 = new Point2D(P.X - arc1.cX, P.Y - arc1.cY);
                                if (DetailPreprocessing.RootOnArc(arc1.transformAngle, arc1.rX, arc1.rY, p2) && DetailPreprocessing.RootInArc(C, end0, start0, p2))
                                {
                                    if (clockWise)
                                    {
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleStart(C, end0, p2));
                                        arc1.startAngle += appliedAngle;
                                        arc1.sweepAngle -= appliedAngle;
                                    }
                                    else
                                    {
                                        var appliedAngle = FromRadToGrad(DetailPreprocessing.CorrectAngleEnd(C, start0, p2));
                                        arc1.sweepAngle -= appliedAngle;
                                    }
                                    arc1.ReCalcArc(5);
                                    if (clockWise != arc1.ClockWise())
                                        arc1.Reverse();
                                    arc1._ciAprox = arc1.GetEllipseAprox();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns whichever of p1 and p2 lies nearer p by squared distance. A tie gives p2.
        /// </summary>
        private Point2D Close(Point2D p, Point2D p1, Point2D p2)
        {
            var t2 = (p1.X - p.X) * (p1.X - p.X) + (p1.Y - p.Y) * (p1.Y - p.Y);
            var t1 = (p2.X - p.X) * (p2.X - p.X) + (p2.Y - p.Y) * (p2.Y - p.Y);
            if (t2 < t1)
                return p1;
            return p2;
        }

        /// <summary>
        /// Meets the infinite line through (x1,y1),(x2,y2) with the one through (x3,y3),(x4,y4) in
        /// slope form. Vertical lines are detected by exact X equality, and parallel lines,
        /// including two verticals, give null. Example: (0,0)-(10,0) and (5,-5)-(5,5) give k1 = 0
        /// and B1 = 0, the second line is vertical, so the result is (5, 0).
        /// </summary>
        private Point2D IntersectionPoint(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            if (x1 == x2)
            {
                if (x3 == x4)
                    return null;

                var k2 = (y3 - y4) / (x3 - x4);
                var B2 = y3 - x3 * k2;
                return new Point2D(x1, k2 * x1 + B2);
            }

            var k1 = (y1 - y2) / (x1 - x2);
            var B1 = y1 - x1 * k1;

            if (x3 == x4)
                return new Point2D(x3, k1 * x3 + B1);

            var k = (y3 - y4) / (x3 - x4);
            var B = y3 - x3 * k;
            // Parallelism is decided by exact slope equality, so nearly parallel lines give a
            // point very far away.
            if (k1 == k)
                return null;

            // Solves k1·x + B1 = k·x + B for x.
            double x = (B1 - B) / (k - k1);
            double y = k1 * x + B1;
            return new Point2D(x, y);
        }

        /// <summary>
        /// True when p lies inside the bounding box, edges included, of line1's last segment or of
        /// line2's first segment. LockContour reads a false result as both lines having to be
        /// lengthened. Each line needs at least two points.
        /// </summary>
        private bool Crossing(Point2D p, Lines line1, Lines line2)
        {
            var count = line1.listLinePoints.Count;
            var _x1 = line1.listLinePoints[count - 2]._x.ToMillimeter;
            var _y1 = line1.listLinePoints[count - 2]._y.ToMillimeter;
            var _x2 = line1.listLinePoints[count - 1]._x.ToMillimeter;
            var _y2 = line1.listLinePoints[count - 1]._y.ToMillimeter;
            var minX = Math.Min(_x1, _x2);
            var maxX = Math.Max(_x1, _x2);
            var minY = Math.Min(_y1, _y2);
            var maxY = Math.Max(_y1, _y2);
            if (p.X >= minX && p.X <= maxX && p.Y >= minY && p.Y <= maxY)
                return true;

            _x1 = line2.listLinePoints[0]._x.ToMillimeter;
            _y1 = line2.listLinePoints[0]._y.ToMillimeter;
            _x2 = line2.listLinePoints[1]._x.ToMillimeter;
            _y2 = line2.listLinePoints[1]._y.ToMillimeter;
            minX = Math.Min(_x1, _x2);
            maxX = Math.Max(_x1, _x2);
            minY = Math.Min(_y1, _y2);
            maxY = Math.Max(_y1, _y2);
            if (p.X >= minX && p.X <= maxX && p.Y >= minY && p.Y <= maxY)
                return true;
            return false;
        }

        /// <summary>
        /// Uses line1's last segment and line2's first segment, the two pieces that meet at the
        /// gap.
        /// </summary>
        private Point2D IntersectionPoint(Lines line1, Lines line2)
        {
            var count = line1.listLinePoints.Count;
            var _x1 = line1.listLinePoints[count - 2]._x.ToMillimeter;
            var _y1 = line1.listLinePoints[count - 2]._y.ToMillimeter;
            var _x2 = line1.listLinePoints[count - 1]._x.ToMillimeter;
            var _y2 = line1.listLinePoints[count - 1]._y.ToMillimeter;

            var _x3 = line2.listLinePoints[0]._x.ToMillimeter;
            var _y3 = line2.listLinePoints[0]._y.ToMillimeter;
            var _x4 = line2.listLinePoints[1]._x.ToMillimeter;
            var _y4 = line2.listLinePoints[1]._y.ToMillimeter;

            return IntersectionPoint(_x1, _y1, _x2, _y2, _x3, _y3, _x4, _y4);
        }

        /// <summary>
        /// Meets the circle of radius r around p with the infinite line through a0 and b0,
        /// returning zero, one or two points. The line is shifted so the circle sits at the origin,
        /// and x² + y² = r² is solved. Horizontal and vertical lines are handled directly, and a
        /// horizontal or vertical line touching the circle returns the same point twice.
        /// </summary>
        public List<Point2D> IntersectionPoint(Point2D p, double r, Point2D a0, Point2D b0)
        {
            // New points are built from a0 and b0 before the shift below.
            Point2D a = new Point2D(a0);
            Point2D b = new Point2D(b0);

            List<Point2D> result = new List<Point2D>();
            a.X -= p.X;
            a.Y -= p.Y;
            b.X -= p.X;
            b.Y -= p.Y;
            // Horizontal line y = Y: x = ±√(r² − Y²). For example, r = 5 and Y = 3 give x = ±4,
            // and the centre is added back.
            if (a.Y == b.Y)
            {
                var Y = a.Y;
                if (r * r < Y * Y)
                    return result;

                var X = Math.Sqrt(r * r - Y * Y);
                var p1 = new Point2D(X + p.X, Y + p.Y);
                result.Add(p1);
                var p0 = new Point2D(-X + p.X, Y + p.Y);
                result.Add(p0);
                return result;
            }
            // Vertical line x = X: y = ±√(r² − X²), with the centre added back.
            if (a.X == b.X)
            {
                var X = a.X;
                if (r * r < X * X)
                    return result;

                var Y = Math.Sqrt(r * r - X * X);
                var p1 = new Point2D(X + p.X, Y + p.Y);
                result.Add(p1);
                var p0 = new Point2D(X + p.X, -Y + p.Y);
                result.Add(p0);
                return result;
            }

            // The line is written as y = a1*x + b1, so a1 is the slope dy/dx. Keep both
            // consistent if this is touched.
            var a1 = (a.Y - b.Y) / (a.X - b.X);
            var b1 = a.Y - a1 * a.X;

            // Substituting y = a1·x + b1 into x² + y² = r² gives (1 + a1²)x² + 2·a1·b1·x + (b1² −
            // r²) = 0. A, B and the third argument below are its coefficients.
            var A = 1 + a1 * a1;
            var B = 2 * a1 * b1;
            var D1 = DetailPreprocessing.Discriminant(A, B, b1 * b1 - r * r);
            // A negative result means the line misses the circle, and an empty list is returned.
            // Zero gives a single touching point.
            if (D1 < 0)
                return result;

            if (D1 == 0)
            {
                var X1 = DetailPreprocessing.Root(A, B, D1, true);
                var p1 = new Point2D(X1 + p.X, a1 * X1 + b1 + p.Y);
                result.Add(p1);
                return result;
            }

            // The two roots come from DetailPreprocessing.Root with the flag true, then false. y
            // follows from the line equation, and the centre is added back.
            var x = DetailPreprocessing.Root(A, B, D1, true);
            var P = new Point2D(x + p.X, a1 * x + b1 + p.Y);
            result.Add(P);

            x = DetailPreprocessing.Root(A, B, D1, false);
            var P_ = new Point2D(x + p.X, a1 * x + b1 + p.Y);
            result.Add(P_);

            return result;
        }

        /// <summary>
        /// Meets the circle of an arc with the line through a0 and b0.
        /// </summary>
        public List<Point2D> IntersectionPoint(Arc arc, Point2D a0, Point2D b0)
        {
            // Only rX is used, so an elliptic arc is met as a circle of radius rX.
            return IntersectionPoint(new Point2D(arc.cX, arc.cY), arc.rX, a0, b0);
        }

        /// <summary>
        /// Meets the circles of two arcs.
        /// </summary>
        public List<Point2D> IntersectionPoint(Arc arc0, Arc arc1)
        {
            // Both arcs are taken as circles of radius rX.
            return IntersectionPoint(new Point2D(arc0.cX, arc0.cY), arc0.rX, new Point2D(arc1.cX, arc1.cY), arc1.rX);
        }

        /// <summary>
        /// Meets the circle of radius r around c2d with the circle of radius r1 around c2d1,
        /// returning zero, one or two points. Subtracting one circle equation from the other gives
        /// the straight line through both meeting points, which is then solved against the first
        /// circle.
        /// </summary>
        public List<Point2D> IntersectionPoint(Point2D c2d, double r, Point2D c2d1, double r1)
        {
            List<Point2D> result = new List<Point2D>();

            var x0 = c2d.X;
            var x1 = c2d1.X;
            var delt_x = x1 - x0;

            var y0 = c2d.Y;
            var y1 = c2d1.Y;
            var delt_y = y1 - y0;

            var L = Math.Sqrt(delt_x * delt_x + delt_y * delt_y);
            // Centres farther apart than r + r1 cannot meet. One circle lying inside the other is
            // not tested here; it shows up below as q < 0 or a negative discriminant.
            if (r + r1 < L)
                return result;

            if (delt_y == 0)
            {
                // Circles with the same centre give an empty result, even when they are equal.
                if (delt_x == 0)
                    return result;

                // With equal Y the common line is vertical at x = Mx = (r² − r1² − x0² +
                // x1²)/(2·Δx), and y = y0 ± √(r² − (Mx − x0)²). Example: centres (0,0) and (8,0),
                // both radius 5, give Mx = 4 and q = 9, so the points are (4,3) and (4,−3).
                var Mx = (r * r - r1 * r1 - x0 * x0 + x1 * x1) / 2 / delt_x;
                var q = r * r - ((Mx - x0) * (Mx - x0));
                if (q < 0)
                    return result;

                if (q == 0)
                {
                    var My = y0;
                    var M = new Point2D(Mx, My);
                    result.Add(M);
                    return result;
                }

                var delt_y0 = Math.Sqrt(q);
                var yc = y0 + delt_y0;
                var P = new Point2D(Mx, yc);
                result.Add(P);

                yc = y0 - delt_y0;
                var P_ = new Point2D(Mx, yc);
                result.Add(P_);
                return result;
            }

            // Otherwise the common line is y = b − A·x with A = Δx/Δy, and putting it into the
            // first circle gives a·x² + B·x + C = 0. Example: centres (0,0) and (0,8), both radius
            // 5, give A = 0, b = 4, a = 1, B = 0 and C = −9. The quadratic formula below then
            // gives x = ±3, so the points are (3,4) and (−3,4).
            var A = delt_x / delt_y;
            var b = (r * r - r1 * r1 + x1 * x1 - x0 * x0 + y1 * y1 - y0 * y0) / 2 / (y1 - y0);
            var a = 1 + A * A;
            var B = 2 * (A * (y0 - b) - x0);
            var C = (b - y0) * (b - y0) + x0 * x0 - r * r;
            var D = DetailPreprocessing.Discriminant(a, B, C);
            if (D < 0)
                return result;

            if (D == 0)
            {
                var _x = -B / 2 / a;
                var _y = -_x * A + b;
                var p = new Point2D(_x, _y);
                result.Add(p);
                return result;
            }

            var sD = Math.Sqrt(D);
            var x = (-B + sD) / 2 / a;
            var y = -x * A + b;
            Point2D p1 = new Point2D(x, y);
            result.Add(p1);
            var x_ = (-B - sD) / 2 / a;
            var y_ = -x_ * A + b;
            Point2D p2 = new Point2D(x_, y_);
            result.Add(p2);

            return result;
        }

        #endregion intersection

        #region operation

        /// <summary>
        /// Subtracts 90 degrees and folds the result only when it leaves the range −360 to 360. So
        /// 45 becomes −45 rather than 315, and −300 becomes −390 + 360 = −30.
        /// </summary>
        public static double RotateAngle90(double a)
        {
            var result = a;
            result -= 90;
            if (result > 360)
                result -= 360;
            else if (result < -360)
                result += 360;
            return result;
        }

        /// <summary>
        /// Reads the items of one contour from the reader's current element down to its end. Inside
        /// ITEMSEXT, CONTITEMARC becomes an Arc, CONTITEMPLINE becomes a Lines, PERIMETER sets
        /// _perimeter, and QTY or any other element is skipped. Items are appended to whatever the
        /// list already holds. Orderliness then chains them and sets the winding to _clockWise.
        /// </summary>
        public void ReadContour(XmlReader reader)
        {
            var depth = reader.Depth;
            // The loop ends once reading brings the reader back to the starting depth, i.e. past
            // this element's children.
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "ITEMSEXT")
                {
                    var depth1 = reader.Depth;
                    var advanced = false;
                    // advanced is set after PERIMETER so that the next pass works on the node the
                    // reader is already on instead of calling Read first.
                    while ((advanced || reader.Read()) && reader.Depth > depth1)
                    {
                        advanced = false;
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "QTY")
                            {
                                Skip(reader);
                            }
                            else if (reader.Name == "PERIMETER")
                            {
                                _perimeter = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                                advanced = true;
                            }
                            else if (reader.Name == "CONTITEMARC")
                            {
                                Arc arc = new Arc();
                                arc.ReadArc(reader);
                                // Radii differing by less than 0.5 are both set to the larger one.
                                // For example, rX 99.8 and rY 100.1 both become 100.1. Larger
                                // differences are kept as read.
                                if (arc.rX != arc.rY)
                                {
                                    if (Math.Abs(arc.rX - arc.rY) < 0.5)
                                    {
                                        if (arc.rX < arc.rY)
                                            arc.rX = arc.rY;
                                        else
                                            arc.rY = arc.rX;
                                    }
                                }

                                _listContour.Add(arc);
                            }
                            else if (reader.Name == "CONTITEMPLINE")
                            {
                                Lines line = new Lines();
                                line.ReadLine(reader);
                                _listContour.Add(line);
                            }
                            else
                            {
                                Skip(reader);
                            }
                        }
                    }
                }
            }
            // Orderliness runs once after all items are read, so the order in the file need not
            // match the chain order.
            Orderliness();
        }

        /// <summary>
        /// Results of the point-in-polygon tests: boundary, inside and outside. They are plain
        /// static fields compared with == at each use.
        /// </summary>
        public static int BOUNDARY = 0;
        public static int INSIDE = 1;
        public static int OUTSIDE = -1;

        private bool Inside(Point2D point, double maxX, double minX, double maxY, double minY)
        {
            if (point.X < maxX && point.X > minX) return true;
            if (point.Y < maxY && point.Y > minY) return true;
            return false;
        }

        /// <summary>
        /// Two points count as the same when each coordinate differs by at most 0.1. This is a
        /// square tolerance, so (0,0) and (0.1,0.1) match although they are about 0.14 apart.
        /// Chaining, gap detection and AddThirdPoint all rely on it.
        /// </summary>
        private bool IsEqual(Point2D p0, Point2D p1)
        {
            double eps = 0.1;
            double dx = Math.Abs(p0.X - p1.X);
            double dy = Math.Abs(p0.Y - p1.Y);
            if (dx <= eps && dy <= eps)
                return true;
            return false;
        }

        private bool IsEqual(PointF p0, PointF p1)
        {
            float eps = 0.1f;
            float dx = Math.Abs(p0.X - p1.X);
            float dy = Math.Abs(p0.Y - p1.Y);
            if (dx <= eps && dy <= eps)
                return true;
            return false;
        }

        /// <summary>
        /// Index of the item whose start point lies nearest the origin by squared distance. A tie
        /// keeps the earlier item, and the list must not be empty.
        /// </summary>
        public int GetFistPointItem()
        {
            var minX = GetMinX();
            var minY = GetMinY();
            var item = _listContour[0];
            double l = item.StartPoint().X * item.StartPoint().X + item.StartPoint().Y * item.StartPoint().Y;
            var index = 0;
            for (int j = 1; j < _listContour.Count; j++)
            {
                item = _listContour[j];
                var t = item.StartPoint().X * item.StartPoint().X + item.StartPoint().Y * item.StartPoint().Y;
                if (t < l)
                {
                    l = t;
                    index = j;
                }
            }
            return index;
        }

        /// <summary>
        /// Rotates the list so that item beg comes first while keeping the cyclic order. beg must
        /// lie from 0 to Count, and both ends of that range leave the order as it is. An empty list
        /// is left alone.
        /// </summary>
        public void ReBegin(int beg)
        {
            if (_listContour.Count == 0)
                return;

            List<ContourItem> list = new List<ContourItem>();

            for (int j = beg; j < _listContour.Count; j++)
            {
                var item = _listContour[j];
                list.Add(item);
            }
            for (int j = 0; j < beg; j++)
            {
                var item = _listContour[j];
                list.Add(item);
            }
            _lockContour = true;
            _listContour = list;
        }

        /// <summary>
        /// Walks the list in its present order and only decides each item's direction. An item
        /// whose start meets the running end is kept, and one whose end meets it is reversed.
        /// Otherwise the endpoint nearer the running end decides, with the start winning ties.
        /// Unlike Orderliness it never picks items out of order, so the sequence must already be
        /// right.
        /// </summary>
        public void ReOrder()
        {
            if (_listContour.Count == 0)
                return;

            List<ContourItem> contour = new List<ContourItem>();
            var contourItem = _listContour[0];
            contour.Add(contourItem);
            // Items move from _listContour into contour one at a time, and the new list replaces
            // the old one at the end.
            _listContour.Remove(contourItem);
            var end0 = contourItem.EndPoint();
            while (_listContour.Count > 0)
            {
                contourItem = _listContour[0];
                {
                    Point2D start = contourItem.StartPoint();
                    Point2D end = contourItem.EndPoint();
                    if (IsEqual(end0, start))
                    {
                        contour.Add(contourItem);
                        end0 = end;
                        _listContour.Remove(contourItem);
                    }
                    else if (IsEqual(end0, end))
                    {
                        contourItem.Reverse();
                        contour.Add(contourItem);
                        // start was read before Reverse, so after the reversal it is the item's
                        // new end.
                        end0 = start;
                        _listContour.Remove(contourItem);
                    }
                    else
                    if (IsClosed(end0, start, end))
                    {
                        contour.Add(contourItem);
                        end0 = end;
                        _listContour.Remove(contourItem);
                    }
                    else
                    {
                        contourItem.Reverse();
                        contour.Add(contourItem);
                        end0 = start;
                        _listContour.Remove(contourItem);
                    }
                }
                if (_listContour.Count == 0)
                    break;
            }
            _lockContour = true;
            _listContour = contour;
        }

        /// <summary>
        /// True when point lies at least as near p1 as p2, by squared distance.
        /// </summary>
        private bool IsClosed(Point2D point, Point2D p1, Point2D p2)
        {
            var lV2 = (point.X - p1.X) * (point.X - p1.X) + (point.Y - p1.Y) * (point.Y - p1.Y);
            var lV1 = (point.X - p2.X) * (point.X - p2.X) + (point.Y - p2.Y) * (point.Y - p2.Y);
            return lV2 <= lV1;
        }

        /// <summary>
        /// Chains the items into one path starting from the first item. Each step takes the first
        /// remaining item with an end within 0.1 mm of the current end, reversing it when its end
        /// matched. When none matches, it takes the item with the nearest endpoint of either kind.
        /// It then measures the winding and reverses the whole list when it differs from the
        /// _clockWise held before the call.
        /// </summary>
        private void Orderliness()
        {
            if (_listContour.Count == 0)
                return;

            List<ContourItem> _contour = new List<ContourItem>();
            var contourItem = _listContour[0];
            _contour.Add(contourItem);
            _listContour.Remove(contourItem);
            var end0 = contourItem.EndPoint();
            var count = _listContour.Count;// количество элементов
            while (_listContour.Count > 0)
            {
                var reverse = false;
                // GetNextItem checks an item's start before its end, so an item touching at both
                // ends keeps its direction.
                var index = GetNextItem(end0, ref reverse);
                if (index >= 0)
                {
                    contourItem = _listContour[index];
                    if (reverse)
                    {
                        contourItem.Reverse();
                        _contour.Add(contourItem);
                        end0 = contourItem.EndPoint();
                        _listContour.Remove(contourItem);
                    }
                    else
                    {
                        _contour.Add(contourItem);
                        end0 = contourItem.EndPoint();
                        _listContour.Remove(contourItem);
                    }
                }
                else
                {
                    reverse = false;
                    // GetCloseItem returns an index whenever items remain, so each pass removes
                    // one item and the loop ends.
                    index = GetCloseItem(end0, ref reverse);
                    if (index >= 0)
                    {
                        contourItem = _listContour[index];
                        if (reverse)
                        {
                            contourItem.Reverse();
                        }
                        _contour.Add(contourItem);
                        end0 = contourItem.EndPoint();
                        _listContour.Remove(contourItem);
                    }
                }
            }
            _lockContour = true;
            if (_listContour.Count > 0)
            {
                _lockContour = false;
                for (int j = 0; j < _contour.Count; j++)
                {
                    contourItem = _contour[j];
                    _listContour.Add(contourItem);
                }
            }
            else
                _listContour = _contour;

            // ClockWise recomputes and overwrites _clockWise from the geometry, so the wanted
            // winding is saved first and the list is reversed when the measured one differs.
            var clockWise = _clockWise;
            if (ClockWise() == false)
            {
                if (clockWise == true)
                    ReverseListContour();
            }
            else
            {
                if (clockWise == false)
                    ReverseListContour();
            }
        }

        /// <summary>
        /// Index of the item whose start or end lies nearest end0, with reverse set when the
        /// nearest point is an end. Ties keep the earlier item, and within one item the start. The
        /// list must not be empty.
        /// </summary>
        public int GetCloseItem(Point2D end0, ref bool reverse)
        {
            int index = 0;
            var contourItem = _listContour[0];
            var d = end0.Distance(contourItem.StartPoint());
            reverse = false;
            var d0 = end0.Distance(contourItem.EndPoint());
            if (d > d0)
            {
                reverse = true;
                d = d0;
            }

            for (int j = 1; j < _listContour.Count; j++)
            {
                contourItem = _listContour[j];
                d0 = end0.Distance(contourItem.StartPoint());
                if (d > d0)
                {
                    reverse = false;
                    d = d0;
                    index = j;
                }

                d0 = end0.Distance(contourItem.EndPoint());
                if (d > d0)
                {
                    reverse = true;
                    d = d0;
                    index = j;
                }
            }
            return index;
        }

        /// <summary>
        /// First item, in list order, whose start or end lies within 0.1 of end0 on both axes, with
        /// reverse set when the match was the end. Returns -1 when nothing matches, and reverse
        /// then keeps its incoming value.
        /// </summary>
        public int GetNextItem(Point2D end0, ref bool reverse)
        {
            int result = -1;
            for (int j = 0; j < _listContour.Count; j++)
            {
                var item = _listContour[j];
                Point2D start = item.StartPoint();
                Point2D end = item.EndPoint();
                if (IsEqual(end0, start))
                {
                    reverse = false;
                    return j;
                }
                if (IsEqual(end0, end))
                {
                    reverse = true;
                    return j;
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses the order of the items and the direction of each one, so the same outline runs
        /// the other way. _clockWise is flipped to match.
        /// </summary>
        public void ReverseListContour()
        {
            List<ContourItem> list = new List<ContourItem>();
            for (int j = _listContour.Count - 1; j >= 0; j--)
            {
                var item = _listContour[j];
                item.Reverse();
                list.Add(item);
            }
            _listContour = list;
            _clockWise = !_clockWise;
        }

        /// <summary>
        /// Measures the winding with the shoelace sum over the GetShape polygon and stores it in
        /// _clockWise. A negative sum, meaning negative signed area with Y pointing up, counts as
        /// clockwise. An empty list gives true without touching _clockWise.
        /// </summary>
        public bool ClockWise()
        {
            if (_listContour.Count == 0)
                return true;

            List<Point2D> shape = GetShape();

            var square = 0.0;

            var total = shape.Count;
            for (int j = 0; j < total - 1; j++)
            {
                var s = shape[j].X * shape[j + 1].Y - shape[j + 1].X * shape[j].Y;
                square += s;
            }

            // The closing term joins the last point back to the first. For the corners (0,10),
            // (10,10), (10,0), (0,0) the terms are −100, −100, 0 and 0, summing to −200, so the
            // outline is clockwise.
            var s0 = shape[total - 1].X * shape[0].Y - shape[0].X * shape[total - 1].Y;
            square += s0;

            _clockWise = square < 0;
            return _clockWise;
        }

        /// <summary>
        /// Writes the outline as an element called name holding one ITEMSEXT. Inside come PERIMETER
        /// in millimetres and then each item in list order, the layout ReadContour reads back.
        /// Contours from the size constructor are not written at all.
        /// </summary>
        public void WriteContour(XmlWriter writer, string name)
        {
            if (_made == true)
                return;
            writer.WriteStartElement(name); // записываем контур
            writer.WriteStartElement("ITEMSEXT"); //записываем элементы
            writer.WriteElementString("PERIMETER", _perimeter.ToMillimeter.ToString());// периметр детали 
            for (int j = 0; j < _listContour.Count; j++)// количество элементов контура
            {
                Arc arc = _listContour[j] as Arc;
                if (arc != null)// если это дуга
                    arc.WriteArc(writer);
                else
                    (_listContour[j] as Lines).WriteLine(writer);// или отрезок
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads on until the reader leaves the depth of the element it was on, passing over that
        /// element's subtree.
        /// </summary>
        public static void Skip(XmlReader reader)
        {
            var depth = reader.Depth;
            do { } while (reader.Read() && reader.Depth > depth);
        }

        /// <summary>
        /// Subtracts turn in degrees and folds the result only beyond ±360, like RotateAngle90.
        /// </summary>
        private double RotateAngle(double a, double turn)
        {
            var result = a;
            result -= turn;
            if (result > 360)
                result -= 360;
            else if (result < -360)
                result += 360;
            return result;
        }

        /// <summary>
        /// Turns (x, y) about the origin by textureAng radians, counter-clockwise for a positive
        /// angle with Y pointing up. Quarter and half turns are done by swapping and negating so
        /// they stay exact; for example π/2 turns (1, 0) into (0, 1). Other angles go through the
        /// polar form.
        /// </summary>
        public static void RotateXY(ref double x, ref double y, double textureAng)
        {
            if (Math.Abs(textureAng - Math.PI / 2) < 0.0001)
            {
                var t = x;
                x = -y;
                y = t;
                return;
            }
            if (Math.Abs(textureAng + Math.PI / 2) < 0.0001)
            {
                var t = x;
                x = y;
                y = -t;
                return;
            }
            if (Math.Abs(textureAng - Math.PI) < 0.0001 || Math.Abs(textureAng + Math.PI) < 0.0001)
            {
                x = -x;
                y = -y;
                return;
            }

            var delt = 0.01;
            // Points within 0.01 of the origin on both axes are left as they are.
            if (Math.Abs(x) < delt && Math.Abs(y) < delt)// округление
                return;

            // Atan2 gives the full direction of the point, so every quadrant is kept.
            var grad = 0.0;
            // Near the Y axis the direction is set to ±90 degrees in radians from the sign of y.
            if (Math.Abs(x) < delt)
            {
                grad = Math.PI / 2;
                if (y < 0)
                    grad = -Math.PI / 2;
            }
            else
                grad = Math.Atan2(y, x);

            var Ra = Math.Sqrt(x * x + y * y);

            // Example: (1, 1) turned by π/4 has radius √2 and direction π/2, giving (0, √2).
            x = Math.Cos(grad + textureAng) * Ra;
            y = Math.Sin(grad + textureAng) * Ra;
        }

        /// <summary>
        /// Degrees from radians, e.g. π gives 180.
        /// </summary>
        public static double FromRadToGrad(double rad)
        {
            return rad * 180 / Math.PI;
        }

        /// <summary>
        /// Turns and moves only the Arc items. Their centre, _center and both axis points are
        /// turned by textureAng and then shifted by shiftX, shiftY, and transformAngle is reduced
        /// through RotateAngle by the angle in degrees. Points and approximation are then rebuilt.
        /// Lines are not touched. Orderliness re-chains the list at the end.
        /// </summary>
        public void RotateArcs(double textureAng, double shiftX, double shiftY)
        {
            if (_listContour.Count == 0)
                return;

            double TurnAngle = FromRadToGrad(textureAng);
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    arc.transformAngle = RotateAngle(arc.transformAngle, TurnAngle);
                    // cX and cY are fields passed by ref, so RotateXY turns them in place.
                    RotateXY(ref arc.cX, ref arc.cY, textureAng);
                    arc.cX += shiftX;
                    arc.cY += shiftY;

                    RotateXY(ref arc._center[0], ref arc._center[1], textureAng);
                    arc._center[0] += shiftX;
                    arc._center[1] += shiftY;
                    RotateXY(ref arc._X_axis[0], ref arc._X_axis[1], textureAng);
                    arc._X_axis[0] += shiftX;
                    arc._X_axis[1] += shiftY;
                    RotateXY(ref arc._Y_axis[0], ref arc._Y_axis[1], textureAng);
                    arc._Y_axis[0] += shiftX;
                    arc._Y_axis[1] += shiftY;

                    // Points and _ciAprox are rebuilt after the turn and shift, because the
                    // crossing and polygon helpers read _points.
                    arc.ReCalcArc(5);
                    arc._ciAprox = arc.GetEllipseAprox();
                }
            }
            Orderliness();
        }

        /// <summary>
        /// Turns every item about the origin by textureAng: for arcs the centre, _center, axis
        /// points and transformAngle, and for lines every point through millimetre values. No shift
        /// is applied, and the list is not re-chained here. Returns false only for an empty list.
        /// </summary>
        public bool RotateSide(double textureAng)
        {
            if (_listContour.Count == 0)
                return false;

            double TurnAngle = FromRadToGrad(textureAng);
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    RotateXY(ref arc.cX, ref arc.cY, textureAng);
                    RotateXY(ref arc._center[0], ref arc._center[1], textureAng);
                    RotateXY(ref arc._X_axis[0], ref arc._X_axis[1], textureAng);
                    RotateXY(ref arc._Y_axis[0], ref arc._Y_axis[1], textureAng);
                    arc.transformAngle = RotateAngle(arc.transformAngle, TurnAngle);
                }
                else if (_listContour[j] is Lines line)
                {
                    for (int k = 0; k < line.listLinePoints.Count; k++)
                    {
                        var x = line.listLinePoints[k]._x.ToMillimeter;
                        var y = line.listLinePoints[k]._y.ToMillimeter;
                        RotateXY(ref x, ref y, textureAng);

                        line.listLinePoints[k]._x = new MeasuredValue(x, MeasureSystem.Millimeter);
                        line.listLinePoints[k]._y = new MeasuredValue(y, MeasureSystem.Millimeter);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Widens the box minX..maxX and minY..maxY to cover the outline, with Lines contributing
        /// their points. Arcs are sampled every whole degree from startAngle on the ellipse from
        /// mod_ell_top around the centre w − cY. After CalkMinMax turns Y back with w − y, each
        /// sample sits at cY − r·sin(angle). All four values must be 0 on the first call.
        /// </summary>
        public void GetContourMinMax(double w, ref double minX, ref double minY,
                                                   ref double maxX, ref double maxY)
        {
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    var X_Axis_Angle = arc.transformAngle;
                    var rotaingAngle = arc.startAngle;
                    var rX = arc.rX;
                    var rY = arc.rY;
                    var cX = arc.cX;
                    var cY = w - arc.cY;

                    var texX = FromGradToRad(X_Axis_Angle);// этот угол контура
                    // One sample per whole degree of (int)sweepAngle: a sweep of 90.6 gives
                    // samples at 0 to 90 degrees, and a negative sweep gives none.
                    for (int i = 0; i <= (int)arc.sweepAngle; i++)// расчет по 1 гр
                    {
                        var k_ang = FromGradToRad(rotaingAngle + i);
                        var pointTmp = mod_ell_top(rX, rY, cX, cY, k_ang);
                        // With a turned axis, the sample is replaced by the point at the same
                        // distance from the centre along the direction k_ang + texX.
                        if (texX != 0)// смещаем дугу для корректности касания
                        {
                            var x = pointTmp.X - cX;
                            x = x * x;
                            var y = pointTmp.Y - cY;
                            y = y * y;
                            var R = Math.Sqrt(x + y);
                            pointTmp = mod_ell_top(R, R, cX, cY, k_ang + texX);
                        }
                        CalkMinMax(ref minX, ref minY, ref maxX, ref maxY, pointTmp, w);
                    }
                }
                else
                {
                    Lines line = _listContour[j] as Lines;
                    if (line != null)
                    {
                        for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                        {
                            // The w − y here and the wf − y in CalkMinMax cancel, so line points
                            // enter the box with their own Y.
                            var p0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, w - line.listLinePoints[k]._y.ToMillimeter);
                            var p1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, w - line.listLinePoints[k + 1]._y.ToMillimeter);
                            CalkMinMax(ref minX, ref minY, ref maxX, ref maxY, p0, w);
                            CalkMinMax(ref minX, ref minY, ref maxX, ref maxY, p1, w);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Point of the ellipse with semi-axes rx along X and ry along Y around (cx, cy), in the
        /// direction a radians. It uses the polar radius rx·ry/√(ry²cos²a + rx²sin²a). Example with
        /// rx 10 and ry 5: a = 0 gives x = cx + 10, and a = π/2 gives y = cy + 5.
        /// </summary>
        public static Point2D mod_ell_top(double rx, double ry, double cx, double cy, double a)
        {
            Point2D p = new Point2D(0, 0);
            double k = rx * ry;
            double cos_a = Math.Cos(a);
            double sin_a = Math.Sin(a);
            double cos2 = cos_a * cos_a;
            double sin2 = sin_a * sin_a;
            rx *= rx;
            ry *= ry;

            p.X = cx + k * cos_a / Math.Sqrt(cos2 * ry + sin2 * rx);
            p.Y = cy + k * sin_a / Math.Sqrt(cos2 * ry + sin2 * rx);
            return p;
        }

        /// <summary>
        /// All four values being exactly 0 means no point has been taken yet, so the first point
        /// seeds them. Y is stored as wf − p.Y.
        /// </summary>
        private void CalkMinMax(ref double minX, ref double minY, ref double maxX, ref double maxY,
                                Point2D p, double wf)
        {
            if (minX == 0 && minY == 0 && maxX == 0 && maxY == 0)
            {
                minX = p.X;
                maxX = p.X;
                minY = wf - p.Y;
                maxY = wf - p.Y;
            }
            else
            {
                minX = Math.Min(p.X, minX);
                maxX = Math.Max(p.X, maxX);
                minY = Math.Min(wf - p.Y, minY);
                maxY = Math.Max(wf - p.Y, maxY);
            }
        }

        /// <summary>
        /// Radians from degrees, e.g. 90 gives π/2.
        /// </summary>
        public static double FromGradToRad(double grad)
        {
            return grad / 180 * Math.PI;
        }

        /// <summary>
        /// Moves every item by shiftX, shiftY. For arcs this covers the centre, _center and axis
        /// points, followed by rebuilding the points and approximation; for lines every point moves
        /// through millimetre values. Orderliness then re-chains the list and restores the winding
        /// held in _clockWise.
        /// </summary>
        public void Shift(double shiftX, double shiftY)
        {
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    arc.cX += shiftX;
                    arc.cY += shiftY;

                    arc._center[0] += shiftX;
                    arc._center[1] += shiftY;
                    arc._X_axis[0] += shiftX;
                    arc._X_axis[1] += shiftY;
                    arc._Y_axis[0] += shiftX;
                    arc._Y_axis[1] += shiftY;

                    arc.ReCalcArc(5);
                    arc._ciAprox = arc.GetEllipseAprox();
                }
                else if (_listContour[j] is Lines line)
                {
                    for (int k = 0; k < line.listLinePoints.Count; k++)
                    {
                        var x = line.listLinePoints[k]._x.ToMillimeter;
                        var y = line.listLinePoints[k]._y.ToMillimeter;
                        x += shiftX;
                        y += shiftY;
                        line.listLinePoints[k]._x = new MeasuredValue(x, MeasureSystem.Millimeter);
                        line.listLinePoints[k]._y = new MeasuredValue(y, MeasureSystem.Millimeter);
                    }
                }
            }
            Orderliness();
        }

        /// <summary>
        /// Gets the outline's bounding box, using w as the flip height, and returns the shift that
        /// puts its minimum corner on the origin. The extents are written back into l (X) and w
        /// (Y). Example: X from 20 to 620 and Y from 10 to 410 give shiftX −20, shiftY −10, l 600
        /// and w 400. For an empty list it returns false and leaves all four unchanged.
        /// </summary>
        public bool CalcShift(ref double shiftX, ref double shiftY,
                              ref double w, ref double l)
        {
            if (_listContour.Count == 0)   // проверка ненулевых размеров и смещение
                return false;

            double wf = w;
            double minX = 0, minY = 0, maxX = 0, maxY = 0;
            GetContourMinMax(wf, ref minX, ref minY, ref maxX, ref maxY);
            shiftX = -minX;
            shiftY = -minY;
            l = maxX - minX;
            w = maxY - minY;
            return true;
        }

        /// <summary>
        /// Tolerance of 0.01, used by polarAngle to treat small coordinates as zero.
        /// </summary>
        public static bool isZero(double val)
        {
            return Math.Abs(val) < 0.01;
        }

        /// <summary>
        /// Direction of point from the origin in degrees, from 0 up to 360. Gives −1 within 0.01 of
        /// the origin and 90 or 270 near the Y axis; otherwise Atan is shifted by quadrant. A point
        /// on the positive X axis gives 360, which signedAngle treats like 0 once it folds the
        /// difference.
        /// </summary>
        public static double polarAngle(Point2D point)
        {
            if (isZero(point.X) && isZero(point.Y))
                return -1;
            if (isZero(point.X))
                return point.Y > 0 ? 90 : 270;

            // Atan alone only covers −90 to 90 degrees, so the branches below add 180 for negative
            // X and 360 for the fourth quadrant. For example, (−1, 1) gives −45 + 180 = 135.
            double temp = Math.Atan(point.Y / point.X);
            temp = temp * (180 / Math.PI);

            if (point.X > 0)
                if (point.Y > 0)
                    return temp;
                else
                    return temp + 360;
            else
                return temp + 180;
        }

        /// <summary>
        /// Angle swept from begin to end as seen from point, in degrees folded into −180 to 180.
        /// Gives 180 when point lies on the segment, ends included, or within 0.01 of either end.
        /// Example from (0,0): begin (1,0) at 360 and end (0,1) at 90 differ by −270, which folds
        /// to 90.
        /// </summary>
        public static double signedAngle(Point2D point, Point2D begin, Point2D end)
        {
            Point2D a = new Point2D(begin.X - point.X, begin.Y - point.Y);
            Point2D b = new Point2D(end.X - point.X, end.Y - point.Y);
            if (IsPointOnSegment(point, begin, end))
                return 180;

            double a1 = polarAngle(a);
            double b1 = polarAngle(b);
            if (a1 == -1 || b1 == -1)
                return 180;

            double temp = b1 - a1;
            if (temp < -180)
                return temp + 360;
            else if (temp > 180)
                return temp - 360;
            return temp;
        }

        /// <summary>
        /// 线上的点
        /// </summary>
        /// <param name="point"></param>
        /// <param name="segStart"></param>
        /// <param name="segEnd"></param>
        /// <returns></returns>
        public static bool IsPointOnSegment(Point2D point, Point2D segStart, Point2D segEnd)
        {
            // 检查线段是否只是一个点
            if (Math.Abs(segStart.X - segEnd.X) < 1e-10 && Math.Abs(segStart.Y - segEnd.Y) < 1e-10)
            {
                return Math.Abs(point.X - segStart.X) < 1e-10 && Math.Abs(point.Y - segStart.Y) < 1e-10;
            }

            // 检查点是否在无限长的线上
            if (Math.Abs((point.Y - segStart.Y) * (segEnd.X - segStart.X) - (point.X - segStart.X) * (segEnd.Y - segStart.Y)) > 1e-10)
            {
                // The cross product must be within 1e-10 of zero. The bound is absolute and not
                // scaled by the segment's length.
                return false;
            }

            // 检查点是否在线段的范围之内
            double dotProduct = (point.X - segStart.X) * (segEnd.X - segStart.X) + (point.Y - segStart.Y) * (segEnd.Y - segStart.Y);
            // The dot product places the projection between the segment's start (0) and its end
            // (the squared length), both ends included.
            if (dotProduct < 0)
            {
                return false;
            }

            double squaredLength = Math.Pow(segEnd.X - segStart.X, 2) + Math.Pow(segEnd.Y - segStart.Y, 2);
            if (dotProduct > squaredLength)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 转角法判断一个点是否在多边形内部。
        /// </summary>
        /// <param name="point">要判断的点</param>
        /// <returns>BOUNDARY: 在边界上, INSIDE: 在内部, OUTSIDE: 在外部。</returns>
        public static int pointInPolygon(Point2D point, List<Point2D> shape)
        {
            // 检查polygon是否为null或包含少于3个顶点的问题
            if (shape == null || shape.Count < 3)
            {
                return OUTSIDE; // 不是一个有效的多边形
            }

            // The signed angles of all edges seen from the point are summed: about ±360 inside and
            // about 0 outside, with any size above 180 counted as inside. For a point in the
            // middle of a square, each of the four edges adds 90, or each adds −90.
            double angleSum = 0;
            int n = shape.Count;

            // 遍历多边形的每一条边
            for (int i = 0; i < n; i++)
            {
                Point2D p1 = shape[i];
                // The modulo wraps the last vertex to the first, so the closing edge is included.
                Point2D p2 = shape[(i + 1) % n];

                if (IsPointOnSegment(point, p1, p2))
                {
                    return BOUNDARY;
                }

                // 计算从测试点到多边形每一条边的角度
                double angle = signedAngle(point, p1, p2);
                angleSum += angle;
            }

            // 检查计算出的角度总和是否接近+-360度
            const double EPSILON = 1e-10;
            return Math.Abs(angleSum) > 180 - EPSILON ? INSIDE : OUTSIDE; // 如果接近+-360度，则点在多边形内，否则在外
        }

        /// <summary>
        /// 射线法判断一个点是否在多边形内部。
        /// </summary>
        /// <param name="point">要判断的点</param>
        /// <param name="polygon">定义多边形顶点的列表</param>
        /// <returns>BOUNDARY: 在边界上, INSIDE: 在内部, OUTSIDE: 在外部。</returns>
        public static int pointInPolygonRobust(Point2D point, List<Point2D> polygon)
        {
            if (polygon == null || polygon.Count < 3)
            {
                return OUTSIDE; // 不是一个有效的多边形
            }

            // Ray casting towards +X: each edge that straddles the point's Y and crosses to its
            // right flips insideFlag, so an odd count means inside.
            int n = polygon.Count;
            bool insideFlag = false;
            int edges = 0; // 记录有效边的数量
            // j trails i by one and starts at the last vertex, so the closing edge is tested
            // first.
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                Point2D pointi = polygon[i];
                // Zero-length edges, which GetShape(rotated, detail) produces at every join, are
                // skipped. The straddle test excludes horizontal edges, so the division in the
                // crossing test never has equal Y values.
                Point2D pointj = polygon[j];

                // 检查是否存在重合的点
                if (Math.Abs(pointi.X - pointj.X) < 1e-10 && Math.Abs(pointi.Y - pointj.Y) < 1e-10)
                {
                    if (Math.Abs(point.X - pointi.X) < 1e-10 && Math.Abs(point.Y - pointi.Y) < 1e-10)
                    {
                        return BOUNDARY; // 点在多边形的顶点上
                    }
                    continue; // 并跳过边交叉检查
                }
                else
                {
                    edges++; // 增加有效边的数量
                }

                // 如果点在边上的 情况 BOUNDARY
                if (IsPointOnSegment(point, pointj, pointi))
                {
                    return BOUNDARY;
                }

                // 如果测试点的y坐标在边的y坐标范围之内，并且X坐标在交点之左
                if (((pointi.Y > point.Y) != (pointj.Y > point.Y)) &&
                    (point.X < (pointj.X - pointi.X) * (point.Y - pointi.Y) / (pointj.Y - pointi.Y) + pointi.X))
                {
                    insideFlag = !insideFlag; // 切换位置状态
                }
            }

            // 检查是否多边形只有垂直或水平的线并且没有完全形成一个闭合的多边形状
            if (edges == 0)
            {
                return OUTSIDE; // 不是一个有效的多边形
            }

            return insideFlag ? INSIDE : OUTSIDE; // 如果奇数次交叉，则点在多边形内，否则在外
        }

        /// <summary>
        /// 判断点是否在轮廓内
        /// </summary>					   
        public int PointInContour(Point2D point)
        {
            // Uses the angle-sum test on the unturned GetShape polygon, unlike insideContour,
            // which uses the ray test on the turned shape.
            List<Point2D> shape = GetShape();
            return pointInPolygon(point, shape); // 求点与多边形的包含关系,-1 不在，0 边上，1 多边形内
        }
        #endregion operation

        #region size
        /// <summary>
        /// Largest Y of the GetShape polygon.
        /// </summary>
        public double GetMaxY()
        {
            List<Point2D> shape = this.GetShape();
            // shape[0] seeds the maximum, so the outline must yield at least one point.
            var max = shape[0].Y;
            for (int j = 0; j < shape.Count; j++)
            {
                if (max < shape[j].Y)
                    max = shape[j].Y;
            }
            return max;
        }

        /// <summary>
        /// Smallest Y of the GetShape polygon, which must not be empty.
        /// </summary>
        public double GetMinY()
        {
            List<Point2D> shape = this.GetShape();
            var min = shape[0].Y;
            for (int j = 0; j < shape.Count; j++)
            {
                if (min > shape[j].Y)
                    min = shape[j].Y;
            }
            return min;
        }

        /// <summary>
        /// Largest X of the GetShape polygon, which must not be empty.
        /// </summary>
        public double GetMaxX()
        {
            List<Point2D> shape = this.GetShape();
            var maxX = shape[0].X;
            for (int j = 0; j < shape.Count; j++)
            {
                if (maxX < shape[j].X)
                    maxX = shape[j].X;
            }
            return maxX;
        }

        /// <summary>
        /// Smallest X of the GetShape polygon, which must not be empty.
        /// </summary>
        public double GetMinX()
        {
            List<Point2D> shape = this.GetShape();
            var minX = shape[0].X;
            for (int j = 0; j < shape.Count; j++)
            {
                if (minX > shape[j].X)
                    minX = shape[j].X;
            }
            return minX;
        }

        /// <summary>
        /// Flattens the outline to one point per vertex. Each item adds all its points except the
        /// first, which equals the previous item's end in a chained outline. The first item's start
        /// is therefore present only through the last item's end, which holds for a closed outline.
        /// Arcs add their _points approximation.
        /// </summary>
        private List<Point2D> GetShape()
        {
            List<Point2D> shape = new List<Point2D>();
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    for (int k = 1; k < arc._points.Count; k++)
                    {
                        Point2D P = new Point2D(arc._points[k].X, arc._points[k].Y);
                        shape.Add(P);
                    }
                }
                else if (_listContour[j] is Lines line)
                {
                    for (int k = 1; k < line.listLinePoints.Count; k++)
                    {
                        Point2D P = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        shape.Add(P);
                    }
                }
            }
            return shape;
        }

        /// <summary>
        /// Unlike GetShape(), this adds every point of each item, and for Lines both ends of every
        /// segment, so joins and inner polyline points appear twice. Points are turned when rotated
        /// is positive and detail is given.
        /// </summary>
        private List<Point2D> GetShape(int rotated, CuttingDetail detail)
        {
            List<Point2D> shape = new List<Point2D>();
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (_listContour[j] is Arc arc)
                {
                    for (int k = 0; k < arc._points.Count; k++)
                    {
                        Point2D P = new Point2D(arc._points[k].X, arc._points[k].Y);
                        if (rotated > 0 && detail != null)
                            Turn(ref P, rotated, detail);
                        shape.Add(P);
                    }
                }
                else if (_listContour[j] is Lines line)
                {
                    for (int k = 0; k + 1 < line.listLinePoints.Count; k++)
                    {
                        Point2D P0 = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        Point2D P1 = new Point2D(line.listLinePoints[k + 1]._x.ToMillimeter, line.listLinePoints[k + 1]._y.ToMillimeter);
                        if (rotated > 0 && detail != null)
                        {
                            Turn(ref P0, rotated, detail);
                            Turn(ref P1, rotated, detail);
                        }
                        shape.Add(P0);
                        shape.Add(P1);
                    }
                }
            }
            return shape;
        }

        #endregion size

        #region open and closed contour points

        /// <summary>
        /// Extends a point run by one neighbour from the outline. If the run's last point matches
        /// an item's start, that item's point after its start is appended. Otherwise, if the run's
        /// first point matches an item's end, the point before that end is put in front. The list
        /// is changed and returned; it must not be empty, and without a match it comes back as it
        /// was.
        /// </summary>
        public List<Point2D> AddThirdPoint(List<Point2D> points)
        {
            var PLast = points[points.Count - 1];
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (IsEqual(PLast, _listContour[j].StartPoint()))
                {
                    Point2D P = _listContour[j].AfterStartPoint();
                    points.Add(P);
                    return points;
                }
            }

            var PFirst = points[0];
            for (int j = 0; j < _listContour.Count; j++)
            {
                if (IsEqual(PFirst, _listContour[j].EndPoint()))
                {
                    Point2D P = _listContour[j].BeforeEndPoint();
                    points.Insert(0, P);
                    return points;
                }
            }

            return points;
        }

        /// <summary>
        /// Start point of the first item, or null for a null or empty list.
        /// </summary>
        public Point2D GetFirstPoint()
        {
            if (_listContour != null && _listContour.Count > 0)
                return _listContour[0].StartPoint();

            return null;
        }

        /// <summary>
        /// Splits the outline into runs of points that end where it touches the border of the
        /// rectangle X, Y, Width, Height. Arc points always join the current run, which closes when
        /// the arc's last point lies on the border. A line point on the border closes the current
        /// run, after being added unless it repeats the run's last point. Whatever is left at the
        /// end forms the last run.
        /// </summary>
        public List<List<Point2D>> GetContourPoints(double X, double Y, double Width, double Height)
        {
            List<List<Point2D>> lists = new List<List<Point2D>>();
            List<Point2D> list_points = new List<Point2D>();
            List<ContourItem> contours = _listContour;
            foreach (var i in contours)
            {
                if (i is Arc arc)
                {
                    List<Point2D> aprox = new List<Point2D>();
                    for (int k = 0; k < arc._points.Count; k++)
                    {
                        Point2D P = new Point2D(arc._points[k].X, arc._points[k].Y);
                        aprox.Add(P);
                    }
                    var p_last = new Point2D(aprox[aprox.Count - 1].X, aprox[aprox.Count - 1].Y);
                    var inside = TestPointOnRect(X, Y, Width, Height, p_last);
                    for (int k = 0; k < aprox.Count; k++)
                    {
                        Point2D po = new Point2D(aprox[k].X, aprox[k].Y);
                        list_points.Add(po);
                    }
                    if (inside)
                    {
                        lists.Add(list_points);
                        list_points = new List<Point2D>();
                    }
                }
                else if (i is Lines line)
                {

                    for (int k = 0; k < line.listLinePoints.Count; k++)
                    {
                        var p = new Point2D(line.listLinePoints[k]._x.ToMillimeter, line.listLinePoints[k]._y.ToMillimeter);
                        if (TestPointOnRect(X, Y, Width, Height, p))
                        {
                            if (list_points.Count > 0)
                            {
                                if (!IsEqual(list_points[list_points.Count - 1], p))
                                {
                                    list_points.Add(p);
                                }
                                lists.Add(list_points);
                                list_points = new List<Point2D>();
                            }
                            else if (k > 0)
                            {
                                // A border point with no open run: when the previous line point is
                                // also on the border but their midpoint is not, the segment leaves
                                // the border between them and is kept as its own two-point run.
                                Point2D before = new Point2D((float)(line.listLinePoints[k - 1]._x).ToMillimeter, (float)(line.listLinePoints[k - 1]._y).ToMillimeter);
                                bool inside = TestPointOnRect(X, Y, Width, Height, before);
                                if (inside)
                                {
                                    var mid = new Point2D((before.X + p.X) / 2, (before.Y + p.Y) / 2);
                                    var mid_inside = TestPointOnRect(X, Y, Width, Height, mid);
                                    if (!mid_inside)
                                    {
                                        var listTemp = new List<Point2D>();
                                        listTemp.Add(before);
                                        listTemp.Add(p);
                                        lists.Add(listTemp);

                                    }
                                }
                            }
                        }
                        else
                        {
                            // A run that opens partway along a line starts with the previous line
                            // point, so its first segment is kept whole.
                            if (list_points.Count == 0 && k > 0)
                            {
                                var po = new Point2D(line.listLinePoints[k - 1]._x.ToMillimeter, line.listLinePoints[k - 1]._y.ToMillimeter);
                                list_points.Add(po);
                            }
                            list_points.Add(p);
                        }
                    }
                }
            }
            if (list_points.Count > 0)
            {
                lists.Add(list_points);
            }

            return lists;
        }
        /// <summary>
        /// True when p lies on one of the rectangle's four sides, ends included. The comparisons
        /// use exact equality, so a point off a side by any amount, however small, does not count.
        /// </summary>
        private bool TestPointOnRect(double X, double Y, double Width, double Height, Point2D p)
        {
            if (X == p.X || p.X == X + Width)
            {
                if (p.Y >= Y && p.Y <= Y + Height)
                    return true;
            }
            if (Y == p.Y || p.Y == Y + Height)
            {
                if (p.X >= X && p.X <= X + Width)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion open and closed contour points

    }
}
