/*
 * Stores a render material that fills with a bitmap, writes the bitmap into XML as hex-encoded
 * bytes and reads it back into a new Bitmap. The base class calls WriteContent inside the
 * render-material element. RenderMaterialBase.Load builds an instance through the internal
 * constructor and then runs ReadXml on it. The object is its own preview and hands out a texture
 * brush over the current image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace CyteRel.Render
{
    /// <summary>
    /// RenderMaterialBase writes this Guid as the class-id, and Load matches it to choose this
    /// type, so changing it stops XML already written with this value from loading as this
    /// material.
    /// </summary>
    [Guid("E5F5E4A1-C383-4ba5-9E85-74896E2431ED")]
    public class ImageFillMaterial : RenderMaterialBase, IPreviewable
    {
        private Image _image;
        private Guid _id = default(Guid);

        internal ImageFillMaterial() : this(null, Guid.NewGuid()) { }

        public ImageFillMaterial(Image image, Guid id)
        {
            this._image = image;
            this._id = id;
        }

        public ImageFillMaterial(Image image) : this(image, Guid.NewGuid()) { }

        public override object Clone()
        {
            // The clone shares the same Image object and id; the bitmap is not copied.
            return new ImageFillMaterial(_image, _id);
        }

        public override bool Equals(IRenderMaterial other)
        {
            // base.Equals has already required the same runtime type, so the cast holds. Two
            // materials match only when they hold the very same Image instance, not when their
            // pixels are equal.
            return base.Equals(other) && object.ReferenceEquals(_image, ((ImageFillMaterial)other)._image);
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        #region IRenderMaterial Members

        public override IPreviewable Preview
        {
            get { return this; }
        }

        #endregion

        protected override void WriteContent(XmlWriter writer)
        {
            writer.WriteStartElement("image-based");

            writer.WriteStartElement("image");   
         
            if (_image != null)
            {
                writer.WriteStartElement("data");

                using (MemoryStream stream = new MemoryStream())
                {
                    // The lock is taken on the image object itself while the copy is made, so
                    // other code that locks the same image waits during the read.
                    lock (_image)
                    {
                        Image saveImage = new Bitmap(_image);
                        // The copy is saved in the format of the source image, so the stored bytes
                        // keep that format; an in-memory bitmap has no encoder and is saved as PNG.
                        saveImage.Save(stream, _image.RawFormat.Equals(ImageFormat.MemoryBmp) ? ImageFormat.Png : _image.RawFormat);
                    }

                    byte[] imgBytes = stream.ToArray();

                    writer.WriteStartAttribute("byte-length");
                    writer.WriteValue(imgBytes.Length);
                    writer.WriteEndAttribute();

                    writer.WriteBinHex(imgBytes, 0, imgBytes.Length);
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            int baseDepth = reader.Depth;

            // When called from Load, the reader sits on the class-id attribute, whose depth is one
            // more than the render-material element. The loop therefore walks that element's
            // descendants and ends at its closing tag.
            while (reader.Read() && reader.Depth >= baseDepth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "data")
                {
                    int bytesLen = 0;

                    if (reader.MoveToAttribute("byte-length"))
                        bytesLen = reader.ReadContentAsInt();
                    else
                        throw new XmlException("Invalid image declaration in the source xml.");

                    // The buffer is sized from byte-length, so a value of 2048 gives a 2048-byte
                    // array for the hex content to be decoded into.
                    byte[] rowBytes = new byte[bytesLen];

                    // MoveToContent takes the reader from the byte-length attribute back to the
                    // data element, where ReadElementContentAsBinHex has to start.
                    reader.MoveToContent();
                    reader.ReadElementContentAsBinHex(rowBytes, 0, rowBytes.Length);

                    // The Bitmap is made from the stream, which stays open for the lifetime of the
                    // Bitmap as GDI+ requires.
                    MemoryStream stream = new MemoryStream(rowBytes);
                    _image = new Bitmap(stream);

                    rowBytes = null;
                }
            }
        }

        #region IPreviewable Members

        bool CyteRel.Render.IPreviewable.IsSolidColoring
        {
            get { return false; }
        }

        System.Drawing.Brush  CyteRel.Render.IPreviewable.FillBrush
        {
            get { return new TextureBrush(_image); }
        }

        #endregion
    }
}
