/*
 * Models straight saw cuts given by explicit start and end points. DetailSawCut1 holds
 * StraigtSawCut1 items read from STRAIGHTSAWCUT_1 elements and written inside SAWCUT_1, and loops
 * over them for equality, rotation, visibility and crossing tests. After each item is read,
 * CalcDxDy caches the edge form extents, which Crossing then uses as the offset width. Crossing
 * geometry here comes from _start and _end, while _dir only chooses the offset axis.
 */
using System;
using System.Collections.Generic;
using CyteRel.PDM;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class DetailSawCut1
    {
        public List<StraigtSawCut1> _listStraigtSawCut1 = new List<StraigtSawCut1>();

        public DetailSawCut1()
            : base()
        {
        }

        public bool IsEqual(DetailSawCut1 dSawCut)
        {
            // Pairwise by index after a length check, so cut order matters.
            if (_listStraigtSawCut1.Count != dSawCut._listStraigtSawCut1.Count) return false;

            for (int i = 0; i < _listStraigtSawCut1.Count; ++i)
            {
                if (!_listStraigtSawCut1[i].IsEqual(dSawCut._listStraigtSawCut1[i])) return false;
            }

            return true;
        }

        public void ReadSawCut(System.Xml.XmlReader reader, bool fromXML)
        {
            // Only children of the current element are read; the loop ends at its end tag, which
            // has this same depth.
            int depth = reader.Depth;

            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "STRAIGHTSAWCUT_1")
                    {
                        StraigtSawCut1 sawCut = new StraigtSawCut1();
                        sawCut.ReadStraigtSawCut(reader, fromXML);
                        // Cached right after reading, before any crossing test uses dx.
                        sawCut.CalcDxDy();
                        _listStraigtSawCut1.Add(sawCut);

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
            writer.WriteStartElement("SAWCUT_1");

            for (int i = 0; i < _listStraigtSawCut1.Count; ++i)
            {
                _listStraigtSawCut1[i].WriteStraigtSawCut(writer);
            }

            writer.WriteEndElement();
        }

        public void RotateSide(double textureAng, double shiftX, double shiftY)
        {
            for (int i = 0; i < _listStraigtSawCut1.Count; ++i)
            {
                StraigtSawCut1 sawCut = _listStraigtSawCut1[i];

                // Start, end and base are each rotated by textureAng and then shifted; base1 is
                // left as it was.
                double x = sawCut._start._x.ToMillimeter;
                double y = sawCut._start._y.ToMillimeter;
                DetailContour.RotateXY(ref x, ref y, textureAng);
                x += shiftX;
                y += shiftY;

                // Stored back as new millimeter values whatever unit they had before.
                sawCut._start._x = new CyteRel.Works.Core.Measures.MeasuredValue(x, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                sawCut._start._y = new CyteRel.Works.Core.Measures.MeasuredValue(y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                x = sawCut._end._x.ToMillimeter;
                y = sawCut._end._y.ToMillimeter;
                DetailContour.RotateXY(ref x, ref y, textureAng);
                x += shiftX;
                y += shiftY;

                sawCut._end._x = new CyteRel.Works.Core.Measures.MeasuredValue(x, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                sawCut._end._y = new CyteRel.Works.Core.Measures.MeasuredValue(y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                x = sawCut._base._x.ToMillimeter;
                y = sawCut._base._y.ToMillimeter;
                DetailContour.RotateXY(ref x, ref y, textureAng);
                x += shiftX;
                y += shiftY;

                sawCut._base._x = new CyteRel.Works.Core.Measures.MeasuredValue(x, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
                sawCut._base._y = new CyteRel.Works.Core.Measures.MeasuredValue(y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                // The direction is a vector, so it is only rotated.
                DetailContour.RotateXY(ref sawCut._dir._x, ref sawCut._dir._y, textureAng);
            }
        }

		public bool FaceSide()
		{ 
			// True as soon as one cut is not Hidden; an empty list gives false.
			for (int i = 0; i < this._listStraigtSawCut1.Count; ++i)
            {
                if (!this._listStraigtSawCut1[i].Hidden) return true;
            }

			return false;
		}

         public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
	        // The first cut that crosses the polygon ends the search with true.
	        for (int i = 0; i < _listStraigtSawCut1.Count; ++i)
            {
                StraigtSawCut1 sawCut = _listStraigtSawCut1[i];
                if (sawCut.Crossing(list, rotated, detail)) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// One straight cut with explicit _start and _end points, base points, a direction vector, a
    /// length and an edge profile whose bounding box is cached in dx and dy.
    /// </summary>
    public class StraigtSawCut1
    {
        public int _index;
        public string _name;
        public string _boardSide;
        /// <summary>
        /// Private here, yet it is read, compared and written like the public fields.
        /// </summary>
        private string _snapPoint;
        public CyteRel.Works.Core.Measures.MeasuredValue _len = new CyteRel.Works.Core.Measures.MeasuredValue(0.0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
        public Point3 _start = new Point3();
        public Point3 _end = new Point3();
        public Point3 _base = new Point3();
        public Point3 _base1 = new Point3();
        public PointD3 _dir = new PointD3();
        public GeomForm _edgeGeomForm = new GeomForm();

        public double dy;
        public double dx;

		public bool Hidden
        {
			 // Case-insensitive check through ToLower; _boardSide has no default and must be set
			 // first.
			 get { return this._boardSide.ToLower().Contains("back"); }
		}

        /// <summary>
        /// Stops at the first differing field; besides the shared fields it compares start and end,
        /// while _base1, dx and dy take no part.
        /// </summary>
        public bool IsEqual(StraigtSawCut1 sawCut)
        {
            if (_index != sawCut._index) return false;
            if (_name != sawCut._name) return false;
            if (_boardSide != sawCut._boardSide) return false;
            if (_snapPoint != sawCut._snapPoint) return false;
            if (!_len.Equals(sawCut._len)) return false;

            if (!_start.IsEqual(sawCut._start)) return false;
            if (!_end.IsEqual(sawCut._end)) return false;

            if (!_base.IsEqual(sawCut._base)) return false;
            if (!_dir.IsEqual(sawCut._dir)) return false;
            if (!_edgeGeomForm.IsEqual(sawCut._edgeGeomForm)) return false;

            return true;
        }

        public void CalcDxDy()
        {
            Double minX = 0, maxX = 0, minY = 0, maxY = 0;
            double deph = 0.0;
            // Depth 0 is passed, and the reported box becomes the spans dx and dy.
            _edgeGeomForm._contour.GetContourMinMax(deph, ref minX, ref minY, ref maxX, ref maxY);
            dy = Math.Abs(maxY - minY);
            dx = Math.Abs(maxX - minX);
        }

        /// <summary>
        /// Accepts START and END in addition to the fields of the base-and-length cut, in any
        /// order; unknown children are skipped.
        /// </summary>
        public void ReadStraigtSawCut(System.Xml.XmlReader reader, bool fromXML)
        {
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
                    else if (reader.Name == "START")
                    {
                        _start.ReadPoint3(reader);
                    }
                    else if (reader.Name == "END")
                    {
                        _end.ReadPoint3(reader);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }

            // When fromXML is set, base1 is replaced by a copy of base with X re-stored in
            // millimeters, even if a BASE1 element was read. Otherwise base1 stays as read, or at
            // its default.
            if (fromXML)
            {
                _base1 = new Point3(_base);
                _base1._x = new CyteRel.Works.Core.Measures.MeasuredValue(_base1._x.ToMillimeter, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            }
        }

        /// <summary>
        /// START and END are written last, after EDGEGEOMFORM, which reading does not depend on;
        /// only NAME goes through stringToXML.
        /// </summary>
        public void WriteStraigtSawCut(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("STRAIGHTSAWCUT_1");

            writer.WriteElementString("INDEX", _index.ToString());
            writer.WriteElementString("NAME", StringToXML.stringToXML(_name));
            writer.WriteElementString("BOARDSIDE", _boardSide);
            writer.WriteElementString("SNAPPOINT", _snapPoint);
            _base.WritePoint3(writer, "BASE");
            _base1.WritePoint3(writer, "BASE1");
            _dir.WritePoint3(writer, "DIR");
            
            writer.WriteElementString("LEN", _len.ToMillimeter.ToString());
          
            _edgeGeomForm.WriteGeomForm(writer, "EDGEGEOMFORM");

            _start.WritePoint3(writer, "START");
            _end.WritePoint3(writer, "END");

            writer.WriteEndElement();
        }

        /// <summary>
        /// Same two-segment test as the base-and-length cut, but the segment runs from _start to
        /// _end. _dir is consulted only to pick the offset axis, and both offsets use dx / 2.
        /// Example: start (0, 50), end (400, 50), dir (1, 0) and dx 6 give segments at y = 47 and y
        /// = 53.
        /// </summary>
        public bool Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
        {
            double x1 = _start._x.ToMillimeter;
            double y1 = _start._y.ToMillimeter;
            double x2 = _end._x.ToMillimeter;
            double y2 = _end._y.ToMillimeter;

            Point2D a1 = new Point2D(x1, y1);
            Point2D a2 = new Point2D(x2, y2);

            Point2D b1 = new Point2D(x1, y1);
            Point2D b2 = new Point2D(x2, y2);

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

            // Only the four cut end points are turned; the polygon in list is used as given.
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
                // Defaults to the first point so the last edge closes the polygon; an empty list
                // gives false.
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
