/*
 * Describes a single-colour fill and moves colours and pens to and from XML as a, r, g, b byte
 * attributes, with a width for pens. The material writes a solid-fill/color element and reads the
 * colour back through the same public static helpers that handle pens, which work on any reader or
 * writer placed on the right element. The object is its own preview and gives a solid brush of the
 * stored colour.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CyteRel.Render
{
    [Guid("60168FF8-71A5-49c5-9C0C-B8567200EEF8")]
    public class SolidFillMaterial : RenderMaterialBase, IPreviewable
    {
        private Color _fillColor;

        /// <summary>
        /// Load uses this internal constructor, which starts with black; ReadXml replaces it when a
        /// color element is found.
        /// </summary>
        internal SolidFillMaterial() : this(Color.Black) { }

        public SolidFillMaterial(Color color)
        {
            _fillColor = color;
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }

        public override object Clone()
        {
            return new SolidFillMaterial(_fillColor);
        }

        public override bool Equals(IRenderMaterial other)
        {
            // Comparing ToArgb values makes a named colour equal to the same unnamed ARGB value,
            // for example Color.Red and Color.FromArgb(255, 255, 0, 0).
            return base.Equals(other) && _fillColor.ToArgb() == ((SolidFillMaterial)other)._fillColor.ToArgb();
        }

        #region IRenderMaterial Members

        public override IPreviewable Preview
        {
            get { return this; }
        }

        #endregion

        #region IPreviewable Members

        bool CyteRel.Render.IPreviewable.IsSolidColoring
        {
            get { return true; }
        }

        System.Drawing.Brush CyteRel.Render.IPreviewable.FillBrush
        {
            // Each read of this property creates a new SolidBrush.
            get { return new SolidBrush(_fillColor); }
        }

        #endregion

        protected override void WriteContent(XmlWriter writer)
        {
            writer.WriteStartElement("solid-fill");

            writer.WriteStartElement("color");

            SolidFillMaterial.WriteColor(writer, _fillColor);

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Load leaves the reader on the class-id attribute, so this first Read moves it to the
            // solid-fill element. baseDepth then takes that element's depth, and the loop runs
            // until the reader reaches the render-material end tag.
            reader.Read();

            int baseDepth = reader.Depth;

            while (reader.Read() && reader.Depth >= baseDepth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "color")
                {
                    _fillColor = SolidFillMaterial.ReadColor(reader);
                }
            }
        }

        public static void WritePen(XmlWriter writer, Pen pen)
        {
            writer.WriteStartElement("pen");

            SolidFillMaterial.WriteColor(writer, pen.Color);

            writer.WriteStartAttribute("width");
            // The width goes out through WriteValue as a float, and ReadPen parses it with the
            // invariant culture.
            writer.WriteValue(pen.Width);

            writer.WriteEndElement();
        }

        public static void WriteColor(XmlWriter writer, Color color)
        {
            // All four components are written as decimal byte values from 0 to 255, so opaque
            // mid-green is a="255" r="0" g="128" b="0".
            writer.WriteAttributeString("a", color.A.ToString());
            writer.WriteAttributeString("r", color.R.ToString());
            writer.WriteAttributeString("g", color.G.ToString());
            writer.WriteAttributeString("b", color.B.ToString());
        }

        public static void ReadPen(XmlReader reader, ref Pen pen)
        {
            // The reader must be on the pen element itself, because the colour and width are both
            // read from that element's attributes.
            if (reader.Name != "pen")
                throw new XmlException("В исходном xml некорректно определен стиль линий.");

            pen.Color = ReadColor(reader);

            if (reader.MoveToAttribute("width"))
            {
                float penWidth = 1f;
                
                // With the invariant culture, "2.5" is read as 2.5 whatever decimal separator the
                // current locale uses.
                float.TryParse(reader.ReadContentAsString(), NumberStyles.Float, CultureInfo.InvariantCulture, out penWidth);

                pen.Width = penWidth;

                return;
            }
            else
                throw new XmlException("В исходном xml не определена толщина линии.");
        }

        public static Color ReadColor(XmlReader reader)
        {
            int[] parts = new int[4];

            // Attributes are looked up by name, so their order in the XML does not matter; a
            // missing one throws XmlException.
            if (reader.MoveToAttribute("r"))
                parts[0] = reader.ReadContentAsInt();
            else
                throw new XmlException("В исходном xml некорректно определен цвет.");

            if (reader.MoveToAttribute("g"))
                parts[1] = reader.ReadContentAsInt();
            else
                throw new XmlException("В исходном xml некорректно определен цвет.");

            if (reader.MoveToAttribute("b"))
                parts[2] = reader.ReadContentAsInt();
            else
                throw new XmlException("В исходном xml некорректно определен цвет.");

            if (reader.MoveToAttribute("a"))
                parts[3] = reader.ReadContentAsInt();
            else
                throw new XmlException("В исходном xml некорректно определен цвет.");

            // Color.FromArgb throws ArgumentException if any part lies outside 0–255.
            return Color.FromArgb(parts[3], parts[0], parts[1], parts[2]);
        }
    }
}
