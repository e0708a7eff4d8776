/*
 * Base class for contour pieces: it holds the index, perimeter and edge data, and offers virtual
 * end-point accessors and Reverse for subclasses to override. It also reads and writes the shared
 * "BODY" XML layout, a list of "VERTEXPLINE" elements with X, Y and Z values in millimetres.
 * ReadBody walks the children of the current element and hands each vertex to ReadVertex, which
 * appends one Point3 to the caller's list. WriteBody emits the same layout, taking shifts off X
 * and Y.
 */
using System.Collections.Generic;
using System.Xml;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Manufacturing.Model;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class ContourItem
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ContourItem(){}

        /// <summary>
        /// The base accessors all return a new point at the origin, so a subclass that does not
        /// override them reports (0, 0).
        /// </summary>
        public virtual Point2D StartPoint()
        {
            return (new Point2D(0, 0));
        }

        public virtual Point2D EndPoint()
        {
            return (new Point2D(0, 0));
        }

        public virtual Point2D AfterStartPoint()
        {
            return (new Point2D(0, 0));
        }

        public virtual Point2D BeforeEndPoint()
        {
            return (new Point2D(0, 0));
        }

        /// <summary>
        /// Does nothing here, so reversing a plain ContourItem leaves it unchanged.
        /// </summary>
        public virtual void Reverse()
        {
        }

        #region Свойства
        public MeasuredValue _perimeter = MeasuredValue.zero;
        public int _index;
        public EdgeAlias _edge;
        /// <summary>
        /// Edge загрузка-выгрузка
        /// </summary>
        public EdgeSimple _edgeXML = new EdgeSimple();
        #endregion

        /// <summary>
        /// "BODY" - массив "VERTEXPLINE" её полей "X" "Y" "Z"  
        /// </summary>
        public void ReadBody(XmlReader reader, List<Point3> list)
        {
            // Depth is recorded so the loop stops once the reader leaves the BODY element.
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "VERTEXPLINE")
                    {
                        ReadVertex(reader, list);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// запись структуры 'а-ля "BODY"' в xml
        /// </summary>
        public void WriteBody(XmlWriter writer, List<Point3> list, MeasuredValue shiftx, MeasuredValue shifty)
        {
            writer.WriteStartElement("BODY");
            // Each vertex's INDEX is its position in the list, not a stored value.
            for (int i = 0; i < list.Count; i++)
            {
                writer.WriteStartElement("VERTEXPLINE");
                writer.WriteElementString("INDEX", i.ToString());
                
                // The shift is subtracted before writing, so a shift of 5 mm turns a stored X of
                // 105 into a written 100; Z is written unshifted.
                MeasuredValue x = list[i]._x - shiftx;
                MeasuredValue y = list[i]._y - shifty;
                writer.WriteElementString("X", x.ToMillimeter.ToString());
                writer.WriteElementString("Y", y.ToMillimeter.ToString());
                writer.WriteElementString("Z", list[i]._z.ToMillimeter.ToString());
                
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// чтение поля "VERTEXPLINE" из xml
        /// </summary>
        public void ReadVertex(XmlReader reader, List<Point3> list)
        {
            // Coordinates left unread stay zero from the default constructor.
            Point3 point = new Point3();
            int depth = reader.Depth;
            // ReadElementContentAs* calls already move the reader past the element, so the flag
            // skips the next Read; otherwise the following sibling would be missed.
            bool advanced = false;
            while ((advanced || reader.Read()) && reader.Depth > depth)
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        // INDEX is read only to move past it; the vertex order in the list comes
                        // from document order.
                        reader.ReadElementContentAsInt();
                        advanced = true;
                    }
                    else if (reader.Name == "X")
                    {
                        point._x = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        advanced = true;
                    }
                    else if (reader.Name == "Y")
                    {
                        point._y = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        advanced = true;
                    }
                    else if (reader.Name == "Z")
                    {
                        point._z = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        advanced = true;
                    }
                }
            }
            // A point is appended for every VERTEXPLINE, even one with no X, Y or Z.
            list.Add(point);
        }

    }
}
