/*
 * Represents a named image asset with a category, a full name, an ID and lock users. Equality uses
 * ID, name and category; Similar drops the ID, and neither one looks at the image or the full
 * name. Serialization writes a texture-image element holding the name data and the image bytes as
 * BinHex with their length, and ReadXml reverses it; EncodeTexture and DecodeTexture carry that
 * XML as a string. ReplaceContent swaps content between two instances while each keeps its ID.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using System.Runtime.InteropServices;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Server
{
    [Guid("664B5766-D89D-4176-94C9-B1676DDBFDD6")]
    [NamedStorage("Texture")]
    public class Texture : ModelObject, ITexture, ITextureImage, IUnique, INamed, IComparable<INamed>, IEquatable<INamed>, IComparable<string>, IEquatable<string>, ICloneable, IEquatable<ITexture>, IModifiable, IEquatable<IModifiable>, IXmlSerializable, ILocked
    {
        /// <summary>
        /// May be null; WriteContent then writes an image element with no data.
        /// </summary>
        public Image _image;
        private string _name = string.Empty;
        internal string _fullName = string.Empty;
        protected string _category = string.Empty;
        /// <summary>
        /// Backslash separator that the Name setter uses to keep only the last path segment.
        /// </summary>
        private char[] separator = new char[] {'\\'};
        private Guid _lockUser;
        private Guid _modifyUser;

        public Texture(Guid id)
            : base(id)
        {
            _image = null;
        }

        /// <summary>
        /// The copy keeps the original ID, so it compares Equal to its source; the Image object is
        /// shared, not copied.
        /// </summary>
        public Texture(Texture copy)
            : base(copy.ID)

        {
            _name = String.Copy(copy.Name);
            _image = copy._image;
            _fullName = String.Copy(copy._fullName);
            _category = copy._category;
        }
    
        public static Guid TypeID
        {
            // Same literal as the Guid attribute above, so it equals typeof(Texture).GUID; the two
            // must change together.
            get { return new Guid("664B5766-D89D-4176-94C9-B1676DDBFDD6"); }
        }

        public string Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null or empty leaves the old name. Otherwise only the text after the last
                // backslash is kept: dir\oak.png stores oak.png, and a name with no backslash is
                // kept whole.
                if ( !string.IsNullOrEmpty(value) )
                {
                    string[] segments = value.Split(this.separator);
                    _name = segments[segments.Length - 1];
                }
            }
        }

	    public string FullName
	    {
	        get
	        {
	            return this._fullName;
	        }
	        set
	        {
                _fullName = value;
            }
	    }

        object ICloneable.Clone()
        {
            return new Texture(this);
        }

        public override bool Equals(object other)
        {
            // Requires an exact type match, so an instance of a subclass never equals a Texture.
            if (other == null || other.GetType() != GetType())
                return false;

            Texture another = (Texture)other;
            return ID == another.ID && _name == another._name && _category == another._category;
        }

        /// <summary>
        /// Like Equals but without the ID, so a texture carrying another ID still matches on name
        /// and category.
        /// </summary>
        public bool Similar(object other)
        {
            if (other == null || other.GetType() != GetType())
                return false;

            Texture another = (Texture)other;
            return _name == another._name && _category == another._category;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #region IComparable<String> Members

        /// <summary>
        /// Compares by name only, using string.CompareTo's culture-sensitive ordering.
        /// </summary>
        int IComparable<string>.CompareTo(string other)
        {
            return _name.CompareTo(other);
        }
        #endregion

        #region IComparable<INamed> Members

        int IComparable<INamed>.CompareTo(INamed other)
        {
            return _name.CompareTo(other.Name);
        }

        #endregion

        #region IEquatable<IModifiable> Members

        /// <summary>
        /// These interface overloads all route to Equals(object), so an argument that is not a
        /// Texture gives false.
        /// </summary>
        bool IEquatable<IModifiable>.Equals(IModifiable other)
        {
            return Equals((object)other);
        }

        bool IEquatable<INamed>.Equals(INamed other)
        {
            return Equals((object)other);
        }

        bool IEquatable<ITexture>.Equals(ITexture other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Matches on name alone, ignoring ID and category.
        /// </summary>
        bool IEquatable<string>.Equals(string name)
        {
            return _name == name;
        }
        #endregion

        /// <summary>
        /// Casts without checking, so an argument that is not a Texture throws
        /// InvalidCastException. Name, full name, category and image are exchanged; the ID and lock
        /// users stay.
        /// </summary>
        void IModifiable.ReplaceContent(IModifiable other)
        {
            Texture another = (Texture)other;

            Swap.swap(ref another._name, ref _name);
            Swap.swap(ref another._fullName, ref _fullName);
            Swap.swap(ref another._category, ref _category);
            Swap.swap(ref another._image, ref _image);
        }

        public Image DrawImage
        {
            get { return _image; }
            set { _image = value; }
        }

        #region ITextureImage Members


        public static string TextureImageNode
        {
            get { return "texture-image"; }
        }

        protected void WriteContent(XmlWriter writer)
        {
            writer.WriteStartElement("image");
            if (_image != null)
            {
                writer.WriteStartElement("data");
                byte[] imageBins;

                using (MemoryStream buffer = new MemoryStream())
                {
                    // Locking the shared Image keeps other code that locks on it out while it is
                    // copied; the copy is saved in the image's own RawFormat.
                    lock (_image)
                    {
                        Bitmap b = new Bitmap(_image);
                        b.Save(buffer, _image.RawFormat);
                    }
                    imageBins = buffer.ToArray();
                }

                // The byte count is written before the BinHex text so ReadXml can size its buffer
                // first: 3 bytes become 6 hex characters with byte-length 3.
                writer.WriteStartAttribute("byte-length");
                writer.WriteValue(imageBins.Length);
                writer.WriteEndAttribute();

                writer.WriteBinHex(imageBins, 0, imageBins.Length);
                writer.WriteEndElement(); // data
            }

            writer.WriteEndElement(); // image
        }

        /// <summary>
        /// FullName is not written; only ID, name and category go into texture-name.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(TextureImageNode); // texture-image
            writer.WriteStartElement("texture-name");
            writer.WriteAttributeString("id", ID.ToString());
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("category", _category);
            writer.WriteEndElement();

            WriteContent(writer);
            writer.WriteEndElement(); // texture-image
        }


        /// <summary>
        /// Reads until the reader leaves the starting depth. The id attribute is not read, so the
        /// object keeps its own ID, and the name is stored as written, without the Name setter's
        /// path trimming.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            int rootDepth = reader.Depth;
            while (reader.Read() && reader.Depth >= rootDepth)
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "texture-name")
                    {
                        if (!reader.MoveToAttribute("name"))
                            throw new XmlException("Appearance name is undefined in source xml.");

                        _name = reader.Value;
                        if (!reader.MoveToAttribute("category"))
                            throw new XmlException("Appearance category is undefined in source xml.");

                        _category = reader.Value;
                    }
                    if (reader.Name == "data")
                    {
                        int length = 0;
                        // byte-length is required; ReadContentAsInt reads the attribute's value.
                        if (reader.MoveToAttribute("byte-length"))
                            length = reader.ReadContentAsInt();
                        else
                            throw new XmlException("Invalid image declaration in the source xml.");
                        byte[] dataBytes = new byte[length];
                        // When the reader is on an attribute, MoveToContent returns it to the
                        // owning data element so its BinHex text can be read into the buffer.
                        reader.MoveToContent();
                        reader.ReadElementContentAsBinHex(dataBytes, 0, dataBytes.Length);
                        // The bitmap is built from a stream that stays open for the bitmap's
                        // lifetime, since GDI+ may read the stream again later.
                        MemoryStream buffer = new MemoryStream(dataBytes);
                        _image = new Bitmap(buffer);
                        dataBytes = null;
                    }
                }
        }

        #endregion

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region ITextureImage Members

        /// <summary>
        /// Disposing the writer at the end of the using flushes it, which must happen before the
        /// StringBuilder is read.
        /// </summary>
        public string EncodeTexture()
        {
            StringBuilder buffer = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(buffer))
                WriteXml(writer);
            return buffer.ToString();
        }

        public void DecodeTexture(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            using (XmlReader xmlReader = XmlReader.Create(reader))
            {
                // The first Read consumes the leading node, which for EncodeTexture output is the
                // XML declaration. Each texture-image element after it is loaded in turn, so if
                // there are several, later ones overwrite earlier values.
                xmlReader.Read();
                int rootDepth = xmlReader.Depth;

                while (xmlReader.Read() && xmlReader.Depth >= rootDepth)
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == Texture.TextureImageNode)
                        TextuteImageLoad(xmlReader);
            }
        }


        private void TextuteImageLoad(XmlReader reader)
        {
            if (reader.Name != TextureImageNode)
                throw new XmlException("Invalid texture declaration in source xml.");
            ReadXml(reader);
        }
        #endregion 

        
		/// <summary>
		/// Reports the texture itself as a link.
		/// </summary>
		public void GetReferredItems(List<CyteRel.Works.Core.Link> links)
		{
			GuidPtr<ITexture> ptr = new GuidPtr<ITexture>(this);
			links.Add(new Link(ptr, false));
		}

        #region ILocked Members

        public Guid LockUser
        {
            get
            {
                return _lockUser;
            }
            set
            {
                _lockUser = value;
            }
        }

        public Guid ModifyUser
        {
            get
            {
                return _modifyUser;
            }
            set
            {
                _modifyUser = value;
            }
        }
        public bool GetEnabled(Guid user)
        {
            // Same rule as Manufacturer.GetEnabled: the lock user and the modify user must each be
            // unset or equal to user.
            return ((this._lockUser == Guid.Empty) || (user == this._lockUser)) && ((this._modifyUser == Guid.Empty) || (user == this._modifyUser));
        }        
        #endregion
    }
}
