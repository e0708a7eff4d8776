/*
 * Describes an edge of a part or cut-out in two forms. EdgeSimple holds only a material name and a
 * thickness, while Edge carries index, name, material type, GUID, texture angle and a rotation
 * flag. Each class reads its fields from the children of the current XML element, and Edge also
 * writes them back as an EDGE element. Both readers use a flag so the loop does not call Read
 * again after a content read has already moved the reader past an element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    // описание кромки на детали или в вырезе детали
    public class EdgeSimple
    {
        // какой материал
        public string _materialName;
        // какая толщина
        public double _thickness;

        public EdgeSimple()
        { 
        }
        /// <summary>
        /// Both fields must match exactly: names by string value, and thickness as a double with no
        /// tolerance.
        /// </summary>
        public bool IsEqual(EdgeSimple edge)
        {
            if (_materialName != edge._materialName) return false;
            if (_thickness != edge._thickness) return false;

            return true;
        }

        // чтение кромки
        public void ReadEdge(XmlReader reader)
        {
            // ReadElementContentAsString leaves the reader on the node after the element's end
            // tag, so advanced tells the next loop test not to call Read. Without it, the node
            // right after each value element would be passed over, and a following sibling element
            // could be lost. The loop ends at the first node no deeper than the starting element.
            int depth = reader.Depth;
            bool advanced = false;
            while ((advanced || reader.Read()) && (reader.Depth > depth))
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "MATERIAL_NAME")
                    {
                        _materialName = reader.ReadElementContentAsString();
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "THICKNESS")
                    {
                        string s = reader.ReadElementContentAsString();
                        _thickness = Parser.ParseDouble(s);
                        advanced = true;
                        continue;
                    }
                    DetailContour.Skip(reader);
                }
            }
        }
    }

    // описание кромки на детали или в вырезе детали
    public class Edge
    {
        // номер кромки которая на детали
        public int _index;
        // наименование кромки
        public string _name;
        // какой материал
        public string _materialType;
        // идентификатор кромки
        public Guid _id;
        // угол текстуры
        public double _textureAngle;
        // поворот кромки на 180 градусов
        public bool _rotate;

        public Edge()
        { 
        }
        /// <summary>
        /// All six fields must match exactly, with the texture angle compared as a double and no
        /// tolerance.
        /// </summary>
        public bool IsEqual(Edge edge)
        {
            if (_index != edge._index) return false;
            if (_name != edge._name) return false;
            if (_materialType != edge._materialType) return false;
            if (_id != edge._id) return false;
            if (_textureAngle != edge._textureAngle) return false;
            if (_rotate != edge._rotate) return false;

            return true;
        }

        // чтение кромки
        public void ReadEdge(XmlReader reader)
        {
            // Uses the same advance scheme as EdgeSimple.ReadEdge. Text in GUID that new Guid
            // cannot parse throws FormatException and ends the read.
            int depth = reader.Depth;
            bool advanced = false;
            while ((advanced || reader.Read()) && (reader.Depth > depth))
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        _index = reader.ReadElementContentAsInt();
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "GUID")
                    {
                        string s = reader.ReadElementContentAsString();
                        _id = new Guid(s);
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "NAME")
                    {
                        _name = StringToXML.ReadElementStringContent(reader);
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "MATERIALTYPE")
                    {
                        _materialType = StringToXML.ReadElementStringContent(reader);
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "TEXTUREANG")
                    {
                        string s = reader.ReadElementContentAsString();
                        _textureAngle = Parser.ParseDouble(s);  
                        advanced = true;
                        continue;
                    }
                    if (reader.Name == "ROTATE")
                    {
                        // WriteEdge lowercases this flag because bool.ToString gives True or
                        // False, while ReadElementContentAsBoolean takes the XML Schema forms
                        // true, false, 1 and 0.
                        _rotate = reader.ReadElementContentAsBoolean();
                        advanced = true;
                        continue;
                    }
                    DetailContour.Skip(reader);
                }
            }
        }

        // запись данных на диск
        public void WriteEdge(XmlWriter writer)
        {
            // начало кромки
            writer.WriteStartElement("EDGE");
            // индекс кромки
            writer.WriteElementString("INDEX", _index.ToString());
            // идентификатор кромки
            writer.WriteElementString("GUID", _id.ToString());
            // наименование
            writer.WriteElementString("NAME", _name);
            // какой материал
            writer.WriteElementString("MATERIALTYPE", _materialType);
            // угол текстуры
            writer.WriteElementString("TEXTUREANG", _textureAngle.ToString());
            // поворот кромки на 180
            writer.WriteElementString("ROTATE", _rotate.ToString().ToLower());
            // конец кромки
            writer.WriteEndElement();
        }


    }
}
