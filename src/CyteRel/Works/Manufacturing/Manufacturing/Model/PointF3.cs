/*
 * Holds a point as three double coordinates, compares two points coordinate by coordinate, and
 * reads or writes a point as XML child elements named X, Y and Z. ReadPoint3 expects the reader to
 * be on the point's enclosing element and reads only that element's descendants. WritePoint3
 * writes the same child layout under an element name the caller chooses.
 */
using CyteRel.Works.Core;
using System.Xml;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class PointF3
    {
        public double _x;
        public double _y;
        public double _z;
        public PointF3(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public PointF3()
        {
            _x = 0;
            _y = 0;
            _z = 0;
        }

        /// <summary>
        /// Compares with exact equality and no tolerance, so 0.1 + 0.2 against 0.3 returns false.
        /// </summary>
        public bool IsEqual(PointF3 f)
        {
            if (_x != f._x)
            {
                return false;
            }

            if (_y != f._y)
            {
                return false;
            }

            if (_z != f._z)
            {
                return false;
            }

            return true;
        }

        public void ReadPoint3(XmlReader reader)
        {
            // Remembers the enclosing element's depth, so the loop ends at its end tag or at end
            // of input.
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "X")
                    {
                        // Reading the content moves the reader past this element, so the checks
                        // that follow test whichever node the reader now sits on.
                        string xmlValue = reader.ReadElementContentAsString();

                        // Empty content keeps the current coordinate, for example 0 from the
                        // parameterless constructor.
                        if (!string.IsNullOrEmpty(xmlValue))
                        {
                            _x = Parser.ParseDouble(xmlValue);
                        }
                    }

                    if (reader.Name == "Y")
                    {
                        string xmlValue = reader.ReadElementContentAsString();

                        if (!string.IsNullOrEmpty(xmlValue))
                        {
                            _y = Parser.ParseDouble(xmlValue);
                        }
                    }

                    if (reader.Name == "Z")
                    {
                        string xmlValue = reader.ReadElementContentAsString();

                        if (!string.IsNullOrEmpty(xmlValue))
                        {
                            _z = Parser.ParseDouble(xmlValue);
                        }
                    }
                }
            }
        }

        public void WritePoint3(XmlWriter writer, string name)
        {
            // The caller-supplied name becomes the wrapping element, and each coordinate is
            // written with default double formatting.
            writer.WriteStartElement(name);
            writer.WriteElementString("X", _x.ToString());
            writer.WriteElementString("Y", _y.ToString());
            writer.WriteElementString("Z", _z.ToString());
            writer.WriteEndElement();
        }
    }
}
