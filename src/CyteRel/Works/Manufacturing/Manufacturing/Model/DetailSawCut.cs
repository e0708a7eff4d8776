/*
 * Models straight saw cuts on a detail: DetailSawCut holds a list of StraigtSawCut items and
 * mostly loops over them. Each cut is read from a STRAIGHTSAWCUT element, and CalcDxDy then caches
 * the extents of its edge form. Crossing later uses dx from that cache, so reading must come
 * before any crossing test. CalcBase clamps cut lengths to the detail's length l and width w,
 * snaps each cut's base points onto the detail contour and turns the direction toward the detail's
 * middle. RotateSide moves base points and direction into a rotated and shifted frame, storing
 * millimeter values.
 */
using System;
using System.Collections.Generic;
using CyteRel.PDM;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class DetailSawCut
    {
        public List<StraigtSawCut> _listStraigtSawCut = new List<StraigtSawCut>();

        public DetailSawCut()
            : base()
        {
        }

        public bool IsEqual(DetailSawCut dSawCut)
        {
            // Pairwise by index after a length check, so cut order matters.
            if (_listStraigtSawCut.Count != dSawCut._listStraigtSawCut.Count) return false;

            for (int i = 0; i < _listStraigtSawCut.Count; ++i)
            {
                if (!_listStraigtSawCut[i].IsEqual(dSawCut._listStraigtSawCut[i])) return false;
            }

            return true;
        }

        public void ReadSawCut(System.Xml.XmlReader reader, bool fromXML)
        {
            // The loop reads only the children of the current element and ends at its end tag,
            // which has this same depth.
            int depth = reader.Depth;

            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "STRAIGHTSAWCUT")
                    {
                        StraigtSawCut sawCut = new StraigtSawCut();
                        sawCut.ReadStraigtSawCut(reader, fromXML);
                        // Extents are cached right after parsing, because the edge form is only
                        // filled by the read above.
                        sawCut.CalcDxDy();
                        _listStraigtSawCut.Add(sawCut);

                        continue;
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
        }

        public void WriteSawCut(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("SAWCUT");

            for (int i = 0; i < _listStraigtSawCut.Count; ++i)
            {
                _listStraigtSawCut[i].WriteStraigtSawCut(writer);
            }

            writer.WriteEndElement();
        }

        public void RotateSide(double textureAng, double shiftX, double shiftY)
        {
            for (int i = 0; i < _listStraigtSawCut.Count; ++i)
            {
                StraigtSawCut sawCut = _listStraigtSawCut[i];

                // Base and base1 are each rotated by textureAng through RotateXY and then shifted;
                // Z is left as it was.
                double x = sawCut._base._x.ToMillimeter;
                double y = sawCut._base._y.ToMillimeter;
                DetailContour.RotateXY(ref x, ref y, textureAng);
                x += shiftX;
                y += shiftY;

                // Coordinates are stored back as new millimeter values, so whatever unit they had
                // before becomes millimeters.
                sawCut._base._x = new CyteRel.Works.Core.Measures.MeasuredValue(x, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                sawCut._base._y = new CyteRel.Works.Core.Measures.MeasuredValue(y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                x = sawCut._base1._x.ToMillimeter;
                y = sawCut._base1._y.ToMillimeter;
                DetailContour.RotateXY(ref x, ref y, textureAng);
                x += shiftX;
                y += shiftY;

                sawCut._base1._x = new CyteRel.Works.Core.Measures.MeasuredValue(x, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                sawCut._base1._y = new CyteRel.Works.Core.Measures.MeasuredValue(y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                // The direction is a vector, so it is rotated in place but never shifted.
                DetailContour.RotateXY(ref sawCut._dir._x, ref sawCut._dir._y, textureAng);
            }
        }

        /// <summary>
        /// Clamps each cut's length to the detail before snapping: a nonzero X direction caps it at
        /// l, a nonzero Y direction caps it at w. For example, dir (1, 0), length 800 and l = 600
        /// give length 600. With both components nonzero, both checks apply in turn, so a length
        /// above either bound ends at most min(l, w).
        /// </summary>
        public void CalcBase(DetailContour contour, double w, double l)
        {
            for (int i = 0; i < _listStraigtSawCut.Count; ++i)
            {
                StraigtSawCut saw = _listStraigtSawCut[i];

                // если распилы проходят через коонтур то нужно восстановить начало пропила на контуре
                if (saw._dir._x != 0 && saw._len.ToMillimeter > l)
                {
                    saw._len = new CyteRel.Works.Core.Measures.MeasuredValue(l, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                }
                if (saw._dir._y != 0 && saw._len.ToMillimeter > w)
                {
                    saw._len = new CyteRel.Works.Core.Measures.MeasuredValue(w, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                }

                saw.CalcBase(contour, w, l);
            }
        }

		public bool FaceSide()
		{ 
			// True as soon as one cut is not Hidden; an empty list gives false.
			for (int i = 0; i < this._listStraigtSawCut.Count; ++i)
            {
                if (!this._listStraigtSawCut[i].Hidden) return true;
            }

			return false;
		}

        public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
	        // Cuts are tested in list order, and the first cut that crosses the polygon ends the
	        // search with true.
	        for (int i = 0; i < _listStraigtSawCut.Count; ++i)
            {
                StraigtSawCut sawCut = _listStraigtSawCut[i];

                if (sawCut.Crossing(list, rotated, detail)) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// One straight cut given by a base point, a second point base1, a direction vector _dir and a
    /// length, plus the edge profile _edgeGeomForm whose bounding box is cached in dx and dy.
    /// </summary>
    public class StraigtSawCut
    {
        public int _index;
        public string _name;
        public string _boardSide;
        public string _snapPoint;
        public CyteRel.Works.Core.Measures.MeasuredValue _len = new CyteRel.Works.Core.Measures.MeasuredValue(0.0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
        public Point3 _base = new Point3();
        public Point3 _base1 = new Point3();
        public PointD3 _dir = new PointD3();
        public GeomForm _edgeGeomForm = new GeomForm();

        /// <summary>
        /// Height and width of the edge form's bounding box, set by CalcDxDy; both stay zero until
        /// it runs.
        /// </summary>
        public double dy;
        public double dx;

        public bool Hidden
        {
			 // ToLower makes the check case-insensitive, so BACK or Back also count as hidden;
			 // _boardSide has no default and must be set before this is read.
			 get { return this._boardSide.ToLower().Contains("back"); }
		}

        /// <summary>
        /// Field-by-field comparison that stops at the first difference; _base1, dx and dy take no
        /// part in it.
        /// </summary>
        public bool IsEqual(StraigtSawCut sawCut)
        {
            if (_index != sawCut._index) return false;
            if (_name != sawCut._name) return false;
            if (_boardSide != sawCut._boardSide) return false;
            if (_snapPoint != sawCut._snapPoint) return false;
            if (!_len.Equals(sawCut._len)) return false;
            if (!_base.IsEqual(sawCut._base)) return false;
            if (!_dir.IsEqual(sawCut._dir)) return false;
            if (!_edgeGeomForm.IsEqual(sawCut._edgeGeomForm)) return false;

            return true;
        }

        /// <summary>
        /// Snaps base and base1 onto the detail contour. From each point, a probe line runs dir.x *
        /// l in X and dir.y * w in Y. Every crossing with the contour is collected, and the point
        /// moves to the nearest one, rounded to 0.1 mm; a point with no crossing stays put. Finally
        /// each direction component is flipped where needed so it points from the base toward the
        /// middle of the l by w rectangle.
        /// </summary>
        public void CalcBase(DetailContour contour, double w, double l)
        {
            double x = _base._x.ToMillimeter;
            double y = _base._y.ToMillimeter;
            // These locals shadow the dx and dy fields; the same probe offsets are reused for
            // base1 below, before any flip of the direction.
            double dx = _dir._x * l;
            double dy = _dir._y * w;

            Line line = new Line(x, y, x + dx, y + dy);

            // вычисляем точки пересечения с контуром
            List<Point2D> listCross = GetCrossing(line, contour);

            // выбираем ближайшую
            Point2D pr = GetClosePoint(new Point2D(_base._x.ToMillimeter, _base._y.ToMillimeter), listCross);
            if (pr != null)
            {
                _base._x = new CyteRel.Works.Core.Measures.MeasuredValue(Math.Round(pr.X, 1), CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                _base._y = new CyteRel.Works.Core.Measures.MeasuredValue(Math.Round(pr.Y, 1), CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            }

            x = _base1._x.ToMillimeter;
            y = _base1._y.ToMillimeter;
            line = new Line(x, y, x + dx, y + dy);

            listCross = GetCrossing(line, contour);

            pr = GetClosePoint(new Point2D(_base1._x.ToMillimeter, _base1._y.ToMillimeter), listCross);
            if (pr != null)
            {
                _base1._x = new CyteRel.Works.Core.Measures.MeasuredValue(Math.Round(pr.X, 1), CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                _base1._y = new CyteRel.Works.Core.Measures.MeasuredValue(Math.Round(pr.Y, 1), CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            }

            // Example: l = 600, base x = 0 and dir x = -1 give 0 < 300 with a negative component,
            // so dir x becomes 1. A base x of 600 with dir x = 1 becomes -1, and a base exactly at
            // the middle keeps its sign.
            if ((_base._x.ToMillimeter < l / 2.0) && (_dir._x < 0.0))
            {
                _dir._x = -_dir._x;
            }
            else if ((_base._x.ToMillimeter > l / 2.0) && (_dir._x > 0.0))
            {
                _dir._x = -_dir._x;
            }

            if ((_base._y.ToMillimeter < w / 2.0) && (_dir._y < 0.0))
            {
                _dir._y = -_dir._y;
            }
            else if ((_base._y.ToMillimeter > w / 2.0) && (_dir._y > 0.0))
            {
                _dir._y = -_dir._y;
            }
        }

        public void CalcDxDy()
        {
            Double minX = 0, maxX = 0, minY = 0, maxY = 0;
            double deph = 0.0;
            // Depth 0 is passed, and the box reported by GetContourMinMax is turned into spans; a
            // contour from (0, 0) to (4, 10) gives dx = 4 and dy = 10.
            _edgeGeomForm._contour.GetContourMinMax(deph, ref minX, ref minY, ref maxX, ref maxY);
            dy = Math.Abs(maxY - minY);
            dx = Math.Abs(maxX - minX);
        }

        // ищем ближайшую точку к базе из списка точек
        private Point2D GetClosePoint(Point2D bas, List<Point2D> list)
        {
            // An empty list yields null, which CalcBase treats as leaving the point unchanged.
            if (list.Count == 0) return null;

            Point2D clPoint = list[0];
            double dy = clPoint.Y - bas.Y;
            double dx = clPoint.X - bas.X;
            double clLen = Math.Sqrt(dy * dy + dx * dx);

            for (int i = 1; i < list.Count; ++i)
            {
                Point2D p = list[i];
                dy = p.Y - bas.Y;
                dx = p.X - bas.X;
                double len = Math.Sqrt(dy * dy + dx * dx);
                // Strict less-than keeps the earlier point when two are equally distant.
                if (len < clLen)
                {
                    clPoint = p;
                    clLen = len;
                }
            }

            return clPoint;
        }

        // возвращаем список точек пересечения с контуром
        private List<Point2D> GetCrossing(Line l1, DetailContour contour)
        {
            // Each Arc is treated as the polyline through its _points and each Lines element as
            // the polyline through its listLinePoints; other contour elements are ignored. A point
            // is kept only when it lies on both the probe and the contour segment and l1.InLimit
            // is false for it.
            List<Point2D> listCross = new List<Point2D>();

            for (int i = 0; i < contour._listContour.Count; ++i)
            {
                Arc arc = contour._listContour[i] as Arc;

                if (arc != null)
                {
                    // j + 1 < Count walks consecutive pairs, so an element with fewer than two
                    // points adds nothing.
                    for (int j = 0; j + 1 < arc._points.Count; ++j)
                    {
                        // находим точки пересечения
                        Line l2 = new Line(arc._points[j].X, arc._points[j].Y, arc._points[j + 1].X, arc._points[j + 1].Y);
                        Point2D p = getLineXPoint(l1, l2);

                        if (p != null)
                        {
                            // если находится на линиях
                            if (l1.In(p) && l2.In(p) && !l1.InLimit(p))
                            {
                                listCross.Add(p);
                            }
                        }
                    }
                }
                else
                {
                    Lines lines = contour._listContour[i] as Lines;
                    if (lines == null) continue;

                    for (int j = 0; j + 1 < lines.listLinePoints.Count; ++j)
                    {
                        // находим точки пересечения
                        Line l2 = new Line(lines.listLinePoints[j]._x.ToMillimeter, lines.listLinePoints[j]._y.ToMillimeter, lines.listLinePoints[j + 1]._x.ToMillimeter, lines.listLinePoints[j + 1]._y.ToMillimeter);
                        Point2D p = getLineXPoint(l1, l2);

                        if (p != null)
                        {
                            // если находится на линиях
                            if (l1.In(p) && l2.In(p) && !l1.InLimit(p))
                            {
                                listCross.Add(p);
                            }
                        }
                    }
                }
            }

            return listCross;
        }

        /// <summary>
        /// Intersects the infinite lines through l1 and l2 using the dx, dy and c that Line
        /// provides. Y comes from a nearly horizontal line (|dy| &lt; 0.01), checking l1 first, and
        /// otherwise from Cramer's rule; X is found likewise from a nearly vertical line. Example:
        /// l1 from (0, 5) to (10, 5) and l2 from (3, 0) to (3, 8) give Y = 5 from l1 and X = 3 from
        /// l2. Parallel lines make the shared denominator zero, which yields NaN or infinity and a
        /// null result.
        /// </summary>
        public static Point2D getLineXPoint(Line l1, Line l2)
        {
            Point2D p = new Point2D();
            double eps = 0.01;

            // если одна из прямых параллельна одной из координатных осей
            if (Math.Abs(l1.dy) < eps)
            {
                p.Y = l1.y1;
            }
            else
                if (Math.Abs(l2.dy) < eps)
                {
                    p.Y = l2.y1;
                }
                else
                {
                    p.Y = (l1.c * l2.dy - l2.c * l1.dy) / (l2.dx * l1.dy - l1.dx * l2.dy); //решение системы уравнений по правилу Крамера
                }

            //в данном случае отрезки не параллельны координатным осям
            if (Math.Abs(l1.dx) < eps)
            {
                p.X = l1.x1;
            }
            else
                if (Math.Abs(l2.dx) < eps)
                {
                    p.X = l2.x1;
                }
                else
                {
                    p.X = (l1.dx * l2.c - l2.dx * l1.c) / (l1.dy * l2.dx - l2.dy * l1.dx);//решение системы уравнений по правилу Крамера
                }

            // эпсилонная точность иногда дает неверный результ
            if (Double.IsNaN(p.Y) || Double.IsInfinity(p.Y) || Double.IsNaN(p.X) || Double.IsInfinity(p.X))
            {
                p = null;
            }

            return p;
        }

        /// <summary>
        /// Reads the children of a STRAIGHTSAWCUT element in any order and skips unknown ones;
        /// fromXML plays no part here.
        /// </summary>
        public void ReadStraigtSawCut(System.Xml.XmlReader reader, bool fromXML)
        {
            bool fBase1 = false;

            int depth = reader.Depth;

            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        _index = reader.ReadElementContentAsInt();
                    }
                    else if (reader.Name == "NAME")
                    {
                        _name = StringToXML.ReadElementStringContent(reader);
                    }
                    else if (reader.Name == "BOARDSIDE")
                    {
                        _boardSide = StringToXML.ReadElementStringContent(reader);
                    }
                    else if (reader.Name == "SNAPPOINT")
                    {
                        _snapPoint = StringToXML.ReadElementStringContent(reader);
                    }
                    else if (reader.Name == "BASE")
                    {
                        _base.ReadPoint3(reader);
                    }
                    else if (reader.Name == "BASE1")
                    {
                        _base1.ReadPoint3(reader);
                        fBase1 = true;
                    }
                    else if (reader.Name == "DIR")
                    {
                        _dir.ReadPoint3(reader);
                    }
                    else if (reader.Name == "LEN")
                    {
                        _len = XMLUtil.ReadElementAsNamedValue(reader, Works.Core.Measures.MeasureSystem.Millimeter);
                    }
                    else if (reader.Name == "EDGEGEOMFORM")
                    {
                        _edgeGeomForm.ReadGeomForm(reader);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }

            // Without a BASE1 element, base1 becomes a copy of base with its X re-stored as a
            // millimeter value, so later code finds both points set.
            if (!fBase1)
            {
                _base1 = new Point3(_base);
                _base1._x = new CyteRel.Works.Core.Measures.MeasuredValue(_base1._x.ToMillimeter, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            }
        }

        /// <summary>
        /// Writes children in a fixed order, which ReadStraigtSawCut accepts in any order. Only
        /// NAME goes through stringToXML, pairing with ReadElementStringContent on reading. LEN is
        /// written as a plain millimeter number.
        /// </summary>
        public void WriteStraigtSawCut(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("STRAIGHTSAWCUT");

            writer.WriteElementString("INDEX", _index.ToString());
            writer.WriteElementString("NAME", StringToXML.stringToXML(_name));
            writer.WriteElementString("BOARDSIDE", _boardSide);
            writer.WriteElementString("SNAPPOINT", _snapPoint);
            _base.WritePoint3(writer, "BASE");
            _base1.WritePoint3(writer, "BASE1");
            _dir.WritePoint3(writer, "DIR");
            writer.WriteElementString("LEN", _len.ToMillimeter.ToString());
            _edgeGeomForm.WriteGeomForm(writer, "EDGEGEOMFORM");

            writer.WriteEndElement();
        }

        /// <summary>
        /// Tests the cut against the closed polygon in list. The centerline runs from base along
        /// dir for len millimeters. Two copies are then offset by dx / 2 to either side: along X
        /// when dir.x is zero, along Y when dir.y is zero, and not at all for a slanted direction.
        /// Example: base (100, 0), dir (0, 1), len 300 and dx 4 give segments at x = 98 and x = 102
        /// from y = 0 to y = 300.
        /// </summary>
        public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            double x = _base._x.ToMillimeter;
            double y = _base._y.ToMillimeter;
            double len = _len.ToMillimeter;
            double endx = x + _dir._x * len;
            double endy = y + _dir._y * len;
            Point2D a1 = new Point2D(x, y);
            Point2D a2 = new Point2D(endx, endy);

            Point2D b1 = new Point2D(x, y);
            Point2D b2 = new Point2D(endx, endy);

            if (_dir._x == 0.0)
            {
                a1.X -= dx / 2;
                a2.X -= dx / 2;

                b1.X += dx / 2;
                b2.X += dx / 2;
            }
            else
                if (_dir._y == 0.0)
                {
                    a1.Y -= dx / 2;
                    a2.Y -= dx / 2;

                    b1.Y += dx / 2;
                    b2.Y += dx / 2;
                }

            // Only the four cut end points are turned into the rotated frame; the polygon points
            // in list are used as given.
            if (rotated > 0)
            {
                DetailContour.Turn(ref a2, rotated, detail);
                DetailContour.Turn(ref a1, rotated, detail);

                DetailContour.Turn(ref b2, rotated, detail);
                DetailContour.Turn(ref b1, rotated, detail);
            }

            for (int j = 0; j < list.Count; ++j)
            {
                Point2D list0 = new Point2D(list[j]);
                // list1 defaults to the first point so the last edge closes the polygon back to
                // list[0]; an empty list tests no edge and gives false.
                Point2D list1 = new Point2D(list[0]);
                if (j + 1 < list.Count)
                {
                    list1 = new Point2D(list[j + 1]);
                }

                if (DetailPreprocessing.CrossingLineLine(list0, list1, a1, a2)) return true;
                if (DetailPreprocessing.CrossingLineLine(list0, list1, b1, b2)) return true;
            }

            return false;
        }
    }
}
