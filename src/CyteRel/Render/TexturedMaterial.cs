/*
 * Refers to a texture by its Guid. On save, only the texture's ID is written; on load, that Guid
 * is kept until Resolve asks a resolver for the object. Through the reference interface the
 * material reports its texture as a link and lets a resolver re-point it, dropping the texture if
 * that fails. Equality compares texture Guids, using the stored one while no texture is attached.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;

using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace CyteRel.Render
{
    [Guid("FE4B606B-A927-4dd2-84C7-D86465B68639")]
    public class TexturedMaterial : RenderMaterialBase, IReferring, IPreviewable
    {
        public ITexture _texture;
        private Guid _id = default(Guid);

        internal TexturedMaterial() : this(null, Guid.NewGuid()) { }
        public Guid _textureID = Guid.Empty;

        public TexturedMaterial(ITexture texture, Guid id)
        {
            this._texture = texture;
            this._id = id;

            // With a texture, the stored Guid is taken from it; without one, it stays Guid.Empty.
            if (texture != null)
                this._textureID = _texture.ID;
        }

        public TexturedMaterial(ITexture texture) : this(texture, Guid.NewGuid()) { }

        public override object Clone()
        {
            // The clone shares the texture reference and the id with this material.
            return new TexturedMaterial(_texture, _id);
        }

        public override bool Equals(IRenderMaterial other)
        {
            // A material that was loaded but not yet resolved has no texture, so its stored
            // texture Guid is compared instead.
            if (!base.Equals(other)) return false;
            TexturedMaterial o = (TexturedMaterial)other;
            Guid mine = _texture != null ? _texture.ID : _textureID;
            Guid theirs = o._texture != null ? o._texture.ID : o._textureID;
            return mine == theirs;
        }

        public ITexture Texture
        {
            get { return _texture; }
            set { _texture = value; }
        }

        public Guid ID { get { return _id; } }

        #region IRenderMaterial Members

        public override IPreviewable Preview
        {
            get { return this; }
        }

        #endregion

        #region IPreviewable Members

        bool IPreviewable.IsSolidColoring
        {
            get { return false; }
        }

        Brush IPreviewable.FillBrush
        {
            get { return new TextureBrush(_texture.DrawImage); }
        }


        #endregion

        protected override void WriteContent(XmlWriter writer)
        {
            writer.WriteStartElement("texture-based");

            string texID = string.Empty;

            // Only an attached texture's ID is written. With none, the Guid element is left empty,
            // and ReadXml turns that into Guid.Empty.
            if (_texture != null) texID = _texture.ID.ToString();

            writer.WriteElementString("Guid", texID);

            writer.WriteEndElement();
        }

        public override void ReadXml(XmlReader reader)
        {
            // Load calls this with the reader on the class-id attribute, one level below
            // render-material, so the loop covers that element's children.
            int baseDepth = reader.Depth;

            while (reader.Read() && reader.Depth >= baseDepth)
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Guid")
                {
                    string text = reader.ReadElementContentAsString().ToLower();

                    // An empty Guid element, which is what a material saved without a texture
                    // produces, is read as Guid.Empty.
                    _textureID = text.Length == 0 ? Guid.Empty : new Guid(text);
                }
            }
        }

        #region IReferring Members

        public void ResolveReferences(IReferenceResolver resolver)
        {
            if (_texture != null)
            {
                try
                {
                    GuidPtr<ITexture> ptr = new GuidPtr<ITexture>(this._texture);

                    resolver.ResolveReference<ITexture>(ptr);
                }
                catch (System.Exception)
                {
                    // Any exception raised while resolving detaches the texture instead of passing
                    // the failure on.
                    this._texture = null;
                }
            }
        }

        /// <summary>
        /// No link is added while no texture is attached, as with a loaded material before Resolve.
        /// </summary>
        public void GetReferredItems(List<Link> links)
        {
            if (_texture != null)
            {
                GuidPtr<ITexture> ptr = new GuidPtr<ITexture>(this._texture);

                links.Add(new Link(ptr, false));
            }
        }

        #endregion

        /// <summary>
        /// ReadXml must run first so that _textureID holds the loaded Guid. The explicit cast
        /// throws InvalidCastException if the resolver returns an object that is not an ITexture.
        /// </summary>
        public void Resolve(IReferenceResolver resolver, Guid typeID)
        {
            GuidPtr ptr = new GuidPtr(this._textureID, typeID);
            this._texture = (ITexture)resolver.GetObject(ptr);
        }
    }
}
