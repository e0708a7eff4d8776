using System;
using System.Xml;
using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    // Карман в детали
    public class Notch
    {
        // идентификатор кармана
        public int _index;
        // наименование кармана
        public string _name;

        // координата X позиции кармана
        public MeasuredValue _posX;
        // координата Y позиции кармана
        public MeasuredValue _posY;
        // размер по X
        public MeasuredValue _sizeX;
        // размер по Y
        public MeasuredValue _sizeY;

        // контур кармана
        public DetailContour _contour = new DetailContour();
        // контур детали в месте кармана до его создания
        public DetailContour _contourScrap = new DetailContour();
        // контур детали в месте кармана до его создания, зеркальный
        public DetailContour _contourScrapMirror = new DetailContour();

        // кромка кармана
        public Edge _edge = new Edge();

        public Notch()
        {
            // New notches start with a counter-clockwise contour; a CONTOUR element read later is
            // handled by ReadContour.
            _contour._clockWise = false;
        }

        /// <summary>
        /// Compares index, name, position, size, contour and edge only; the two scrap contours are
        /// ignored, so notches that differ only there count as equal. Throws if any measured value
        /// here is null.
        /// </summary>
        public bool IsEqual(Notch notch)
        {
            if (_index != notch._index) return false;
            if (_name != notch._name) return false;
            if (_posX.Equals(notch._posX) == false) return false;
            if (_posY.Equals(notch._posY) == false) return false;
            if (_sizeX.Equals(notch._sizeX) == false) return false;
            if (_sizeY.Equals(notch._sizeY) == false) return false;
            if (_contour.IsEqual(notch._contour) == false) return false;
            if (_edge.IsEqual(notch._edge) == false) return false;
            return true;
        }

        // чтение кармана в детали
        public void ReadNotch(XmlReader reader)
        {
            // Remembers the start element's depth so the loop stops at the first node that is not
            // inside it.
            int depth = reader.Depth;
            bool advance = true;
            while ((!advance || reader.Read()) && (reader.Depth > depth))
            {
                advance = true;
                // Unknown elements are skipped whole, so new tags in the file do not break
                // reading.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    int childDepth = reader.Depth;
                    if (reader.Name == "INDEX")
                        _index = reader.ReadElementContentAsInt();
                    else if (reader.Name == "POSX")
                        _posX = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "POSY")
                        _posY = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "SIZEX")
                        _sizeX = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "SIZEY")
                        _sizeY = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "EDGE")
                        _edge.ReadEdge(reader);
                    else if (reader.Name == "NAME")
                        _name = StringToXML.ReadElementStringContent(reader);
                    else if (reader.Name == "CONTOUR")
                        _contour.ReadContour(reader);
                    else
                        DetailContour.Skip(reader);
                    // Content readers may already leave the reader on the following node; only
                    // move on when it still sits on the element's own end tag.
                    advance = reader.NodeType == XmlNodeType.EndElement && reader.Depth == childDepth;
                }
            }
        }

        // запись данных на диск
        public void WriteNotch(XmlWriter writer)
        {
            // начало кармана
            writer.WriteStartElement("BOARDNOTCH");
            // номер кармана
            writer.WriteElementString("INDEX", _index.ToString());
            // позиция
            writer.WriteElementString("POSX", _posX.ToMillimeter.ToString());
            // Values are written in millimetres, matching the unit ReadNotch reads them back in.
            writer.WriteElementString("POSY", _posY.ToMillimeter.ToString());
            // размер
            writer.WriteElementString("SIZEX", _sizeX.ToMillimeter.ToString());
            writer.WriteElementString("SIZEY", _sizeY.ToMillimeter.ToString());
            // The EDGE element is written here, inside BOARDNOTCH, which is where ReadNotch
            // expects it.
            _edge.WriteEdge(writer);
            // The name is passed through StringToXML before writing; ReadNotch reads it back
            // through StringToXML.ReadElementStringContent.
            writer.WriteElementString("NAME", StringToXML.stringToXML(_name));

            // The scrap contours are not written, so they come back empty after a save and reload.
            _contour.WriteContour(writer, "CONTOUR");
            // конец кармана
            writer.WriteEndElement();
        }
    }
}
