/*
 * Holds a named profile shape made of a name, an identifier and a DetailContour, and moves it to
 * and from XML; IsEqual compares all three, name and id first.
 */
using System;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    public class GeomForm
    {
        public String _name;
        public Guid _id;
        public DetailContour _contour = new DetailContour();

        public GeomForm()
            : base()
        {
        }

        public bool IsEqual(GeomForm form)
        {
            if (_name != form._name) return false;
            if (!_id.Equals(form._id)) return false;
            if (!_contour.IsEqual(form._contour)) return false;

            return true;
        }

        public void ReadGeomForm(System.Xml.XmlReader reader)
        {
            int depth = reader.Depth;

            // Only children of the current element are read, until its end tag at the same depth.
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "GUID")
                    {
                        string s = reader.ReadElementContentAsString();
                        // The Guid constructor throws FormatException on text it cannot parse, and
                        // that exception leaves this method.
                        _id = new Guid(s);
                    }
                    else if (reader.Name == "NAME")
                    {
                        _name = StringToXML.ReadElementStringContent(reader);
                    }
                    else if (reader.Name == "CONTOUR")
                    {
                        _contour.ReadContour(reader);
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// The caller supplies the element name, such as EDGEGEOMFORM from the saw cuts, while the
        /// GUID, NAME and CONTOUR children are fixed. NAME passes through stringToXML to pair with
        /// ReadElementStringContent on reading.
        /// </summary>
        public void WriteGeomForm(System.Xml.XmlWriter writer, string name)
        {
            writer.WriteStartElement(name);
            writer.WriteElementString("GUID", _id.ToString());
            writer.WriteElementString("NAME", StringToXML.stringToXML(_name));
            _contour.WriteContour(writer, "CONTOUR");
            writer.WriteEndElement();
        }
    }
}
