/*
 * A point or vector with plain double coordinates, read from and written to X, Y and Z child
 * elements; saw cuts use it as a direction and rotate _x and _y in place by reference.
 */
using System;
using CyteRel.PDM;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class PointD3
    {
        public double _x;
        public double _y;
        public double _z;

        public PointD3(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public PointD3()
        {
            _x = 0.0;
            _y = 0.0;
            _z = 0.0;
        }

        /// <summary>
        /// Exact floating-point comparison with no tolerance.
        /// </summary>
        public bool IsEqual(PointD3 f)
        {
            if (_x != f._x) return false;
            if (_y != f._y) return false;
            if (_z != f._z) return false;
            return true;
        }

        public void ReadPoint3(System.Xml.XmlReader reader)
        {
            int depth = reader.Depth;

            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Separate ifs rather than else-if: ReadElementContentAsString leaves the
                    // reader on the next node, so a Y or Z right after X is handled in the same
                    // pass.
                    if (reader.Name == "X")
                    {
                        string s = reader.ReadElementContentAsString();

                        // Empty text keeps the previous value, which is zero for a new point.
                        if (!System.String.IsNullOrEmpty(s))
                            _x = Parser.ParseDouble(s);
                    }

                    if (reader.Name == "Y")
                    {
                        string s = reader.ReadElementContentAsString();

                        if (!System.String.IsNullOrEmpty(s))
                            _y = Parser.ParseDouble(s);
                    }

                    if (reader.Name == "Z")
                    {
                        string s = reader.ReadElementContentAsString();

                        if (!System.String.IsNullOrEmpty(s))
                            _z = Parser.ParseDouble(s);
                    }
                }
            }
        }

        public void WritePoint3(System.Xml.XmlWriter writer, string name)
        {
            writer.WriteStartElement(name);
            // Written with double.ToString, which follows the current culture's number format.
            writer.WriteElementString("X", _x.ToString());
            writer.WriteElementString("Y", _y.ToString());
            writer.WriteElementString("Z", _z.ToString());
            writer.WriteEndElement();
        }
    }
}
