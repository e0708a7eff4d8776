/*
 * A polyline contour piece whose points are Point3 values in millimetres, read from and written to
 * a "CONTITEMPLINE" element using the base class's BODY helpers. Correct moves every point and
 * adds the same amount to a running shift, and WriteLine subtracts that shift, so the coordinates
 * written out are those the points had before any Correct calls. The end-point accessors turn the
 * first, second, next-to-last and last points into Point2D, falling back to the origin when too
 * few points exist. Reverse replaces the list, so a reference to the old list no longer follows
 * the item.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ContBase;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class Lines : ContourItem
    {
        #region —войства
        /// <summary>
        /// Replaced by Reverse with a new list, while Correct edits the points in place.
        /// </summary>
        public List<Point3> listLinePoints;  // список точек, из которых состоит отрезок
        #endregion

        #region “ех.переменные
        /// <summary>
        /// Running sum of all offsets applied by Correct, starting at zero.
        /// </summary>
        private MeasuredValue shiftX;
        private MeasuredValue shiftY;
        #endregion

        #region  онструкторы

        /// <summary>
        /// clone constructor
        /// </summary>
        /// <param name="other"></param>
        public Lines(Lines other)
        {
            // Only the shifts and points are copied; _index, _perimeter and the edge fields keep
            // their defaults.
            shiftX = new MeasuredValue(other.shiftX);
            shiftY = new MeasuredValue(other.shiftY);
            listLinePoints = new List<Point3>();
            for (int i = 0; i < other.listLinePoints.Count; i++)
            {
                // Each point gets a new Point3, so a later Correct on either object, which edits
                // _x and _y in place, does not move the other's points.
                Point3 point = other.listLinePoints[i];
                Point3 myPoint = new Point3(point._x, point._y, point._z);
                listLinePoints.Add(myPoint);
            }
        }
        /// <summary>
        /// default constructor
        /// </summary>
        public Lines()
        {
            shiftX = MeasuredValue.zero;
            shiftY = MeasuredValue.zero;
            listLinePoints = new List<Point3>();
        }
        #endregion

        #region PUBLIC методы

        /// <summary>
        /// сравнивает "этот" отрезок с "другим"
        /// </summary>
        /// <param name="line">отрезок</param>
        /// <returns>true - отрезки одинаковые; false - отрезки разные</returns>
        public bool IsEqual(Lines line)
        {
            // Items with the same points but different accumulated shifts count as different.
            if (shiftX != line.shiftX)
                return false;
            if (shiftY != line.shiftY)
                return false;
            if (listLinePoints.Count != line.listLinePoints.Count)
                return false;

            // Points are compared in order, so a reversed copy of the same polyline is not equal.
            for (int i = 0; i < listLinePoints.Count; i++)
            {
                if (!listLinePoints[i].IsEqual(line.listLinePoints[i]))
                    return false;
            }
            return true;
        }
        public override Point2D StartPoint()
        {
            if (listLinePoints.Count > 0)
                return new Point2D(listLinePoints[0]._x.ToMillimeter, listLinePoints[0]._y.ToMillimeter);
            return new Point2D();
        }

        public override Point2D EndPoint()
        {
            int count = listLinePoints.Count;
            if (count > 0)
                return new Point2D(listLinePoints[count - 1]._x.ToMillimeter, listLinePoints[count - 1]._y.ToMillimeter);
            return new Point2D();
        }

        public override Point2D AfterStartPoint()
        {
            // With only one point this returns the origin, not point 0.
            if (listLinePoints.Count > 1)
                return new Point2D(listLinePoints[1]._x.ToMillimeter, listLinePoints[1]._y.ToMillimeter);
            return new Point2D();
        }

        public override Point2D BeforeEndPoint()
        {
            int count = listLinePoints.Count;
            if (count > 1)
                return new Point2D(listLinePoints[count - 2]._x.ToMillimeter, listLinePoints[count - 2]._y.ToMillimeter);
            return new Point2D();
        }

        /// <summary>
        /// определение направления отрезка по часовой стрелки
        /// </summary>
        /// <returns>true - по часовой стрелке; false - против часовой стрелки</returns>
        public bool ClockWise()
        {
            // Points are packed as x, y, 0 triples into one flat array for ContUtil.clockWise; an
            // empty list gives an empty array.
            double[] toInt = new double[listLinePoints.Count * 3];
            int i = 0;
            for (int p = 0; p < listLinePoints.Count; p++)
            {
                toInt[i] = listLinePoints[p]._x.ToMillimeter;
                i++;
                toInt[i] = listLinePoints[p]._y.ToMillimeter;
                i++;
                toInt[i] = 0;
                i++;
            }
            return ContUtil.clockWise(toInt);
        }

        public override void Reverse()
        {
            // The new list holds the same Point3 objects in reverse order; the points themselves
            // are not copied.
            List<Point3> list = new List<Point3>();

            for (int i = listLinePoints.Count - 1; i >= 0; i--)
            {
                list.Add(listLinePoints[i]);
            }

            listLinePoints = list;
        }

        /// <summary>
        /// чтение xml
        /// </summary>
        /// <param name="reader">XmlReader</param>
        public void ReadLine(XmlReader reader)
        {
            int depth = reader.Depth;
            bool advanced = false;
            // Same advance pattern as ReadVertex: the flag is set after ReadElementContentAs*
            // calls, which already move the reader forward.
            while ((advanced || reader.Read()) && reader.Depth > depth)
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        _index = reader.ReadElementContentAsInt();
                        advanced = true;
                    }
                    else if (reader.Name == "PERIMETER")
                    {
                        _perimeter = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        advanced = true;
                    }
                    else if (reader.Name == "EDGE_SIMPLE")
                    {
                        _edgeXML.ReadEdge(reader);
                    }
                    else if (reader.Name == "BODY")
                    {
                        // Points are appended to the existing list, and the shifts are not reset.
                        ReadBody(reader, listLinePoints);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// запис отрезка в xml
        /// </summary>
        /// <param name="writer"></param>
        public void WriteLine(XmlWriter writer)
        {
            writer.WriteStartElement("CONTITEMPLINE");
            writer.WriteElementString("INDEX", _index.ToString());
            writer.WriteElementString("PERIMETER", _perimeter.ToMillimeter.ToString());

            if (_edgeXML != null && !string.IsNullOrEmpty(_edgeXML._materialName))
            {
                writer.WriteStartElement("EDGE_SIMPLE");
                writer.WriteElementString("MATERIAL_NAME", _edgeXML._materialName);
                writer.WriteElementString("THICKNESS", _edgeXML._thickness.ToString());
                writer.WriteEndElement();
            }
            // The accumulated shift is removed here, undoing every earlier Correct in the written
            // output.
            WriteBody(writer, listLinePoints, shiftX, shiftY);

            writer.WriteEndElement();
        }

        /// <summary>
        /// оффсет отрезка
        /// </summary>
        /// <param name="x">смещение по Х</param>
        /// <param name="y">смещение по Y</param>
        public void Correct(MeasuredValue x, MeasuredValue y)
        {
            // Starting from zero, Correct(5, 2) moves each point by (5, 2) and sets the shift to
            // (5, 2); a later WriteLine then writes a point at x 105 as 100.
            shiftX += x;
            shiftY += y;
            for (int i = 0; i < listLinePoints.Count; i++)
            {
                listLinePoints[i]._x += x;
                listLinePoints[i]._y += y;
            }
        }
        #endregion
    }
}
