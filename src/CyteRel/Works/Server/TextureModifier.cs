/*
 * Holds an editable name, full name and category for a texture, together with a reference to the
 * texture itself. Apply copies these, plus the held texture's image, into a target texture.
 */
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using System;
using System.Drawing;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// Contains functionality that is needed for editing textures
    /// </summary>
    public class TextureModifier : IModifier
    {
        #region Class Members

        internal readonly Guid _id;
        public Texture _texture;
        protected readonly IUserContext _context;
        private string _name;
        private string _fullName;
        protected string _category;

        #endregion
        public TextureModifier()
        {
            _context = null;
            _id = Guid.Empty;
            _texture = null;
            _id = Guid.Empty;
            _category = "xx";
        }
        /// <summary>
        /// Chains to the texture constructor, then records the context and the requested id.
        /// </summary>
        public TextureModifier(IUserContext context, Guid EntityId): this(context.GetObject<Texture>(EntityId))
        {
            _context = context;
            _id = EntityId;
        }

        internal TextureModifier(Texture texture)
        {
            _texture = texture;
            _id = texture.ID;
            Name = texture.Name;
            FullName = texture.FullName;
            _category = texture.Category;
        }

        #region Properts

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
            
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public Image TextureImage
        {
            get
            {
                return _texture == null ? null : _texture.DrawImage;
            }
        }


        #endregion
        #region Public Methods

        /// <summary>
        /// Takes the image from the held _texture, so a modifier made with the parameterless
        /// constructor needs _texture set first. The image is assigned, not cloned.
        /// </summary>
        public void Apply(Texture texture)
        {
            texture._image = _texture._image;
            texture.Name = _name;
            texture.FullName = FullName;
            texture.Category = _category;
        }

        #endregion


        #region IModify Members

        /// <summary>
        /// Only Texture items are accepted; others throw InvalidCastException.
        /// </summary>
        public void Modify(IModifiable item)
        {
            this.Apply((Texture)item);
        }

        #endregion
    }
}
