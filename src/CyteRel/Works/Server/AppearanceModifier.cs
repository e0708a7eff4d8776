/*
 * Holds an editable copy of an Appearance's settings and writes them back on request. The internal
 * constructor reads every field from an existing appearance, cloning the render material and the
 * reflection and bump textures. Apply, or Modify, pushes the stored values into a target
 * appearance and clones the textures again. The protected parameterless constructor serves
 * builders: it starts with no name, a black solid fill and the field initializer defaults.
 */
using System;
using System.Drawing;
using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// Contains functionality that is needed for editing appearances
    /// </summary>
    public class AppearanceModifier : IModifier
    {
        #region Class Members

        private Appearance _appearance;
        internal readonly Guid _id;
        internal IRenderMaterial _renderMaterial;
        private ITexture _refMap;
        private ITexture _bump;
        public int _R;
        public int _G;
        public int _B;
        /// <summary>
        /// These initializers run for every constructor, but the copying constructor overwrites
        /// them. The values 40, 60, 25, 1 and 1 therefore only survive for builders created through
        /// the protected constructor.
        /// </summary>
        public double _shininess = 40;
        public double _roughness = 60;
        public double _transparensy;
        public double _selfillum;
        public double _reflection = 25;
        public double _randomness;
        public double _refraction = 1;
        public double _textureAmount = 1;
        public bool _textured;
        protected string _name;
        protected string _category;
        protected bool _isotropic;

        #endregion

        /// <summary>
        /// Needs a non-null appearance with a FaceMaterial. Null Reflection or Bump textures stay
        /// null here.
        /// </summary>
        internal AppearanceModifier(Appearance appearance)
        {
            _appearance = appearance;
            _id = appearance.ID;
            _name = appearance.Name;
            _category = appearance.CategoryName;
            _isotropic = appearance.Isotropic;
            _renderMaterial = (IRenderMaterial)appearance.FaceMaterial.Clone();
            _refMap = appearance.Reflection == null ? null : (ITexture)appearance.Reflection.Clone();
            _bump = appearance.Bump == null ? null : (ITexture)appearance.Bump.Clone();
            _R = appearance._R;
            _G = appearance._G;
            _B = appearance._B;
            _shininess = appearance._shininess;
            _roughness = appearance._roughness;
            _transparensy = appearance._transparensy;
            _selfillum = appearance._selfillum;
            _reflection = appearance._reflection;
            _randomness = appearance._randomness;
            _refraction = appearance._refraction;
            _textureAmount = appearance._textureAmount;
            _textured = appearance._textured;
        }

        protected AppearanceModifier()
        {
            _name = null;
            _isotropic = false;
            _renderMaterial = new SolidFillMaterial(System.Drawing.Color.Black);
        }
        /// <summary>
        /// The cast needs the concrete Appearance class; any other IAppearance implementation
        /// throws InvalidCastException.
        /// </summary>
        public AppearanceModifier(IAppearance ap)
            : this((Appearance)ap)
        { }

        /// <summary>
        /// Loads the appearance with the given id from the context and copies it through the
        /// internal constructor.
        /// </summary>
        public AppearanceModifier(IUserContext context, Guid id)
            : this(context.GetObject<Appearance>(id))
        {
        }


        #region Public Methods

        /// <summary>
        /// Writes name, category, isotropy, render material, textures and all colour and shading
        /// values into the target. Textures are cloned on each call, so the target never holds the
        /// modifier's own texture objects.
        /// </summary>
        internal void Apply(Appearance appearance)
        {
            appearance.SetName(_name);
            appearance.CategoryName = this.Category;
            appearance.Isotropic = this.Isotropic;
            appearance.CopyRenderMaterial(this._renderMaterial);
            appearance.Reflection = _refMap == null ? null : (ITexture)_refMap.Clone();
            appearance.Bump = _bump == null ? null : (ITexture)_bump.Clone();
            appearance._R = _R;
            appearance._G = _G;
            appearance._B = _B;
            appearance._shininess = _shininess;
            appearance._roughness = _roughness;
            appearance._transparensy = _transparensy;
            appearance._selfillum = _selfillum;
            appearance._reflection = _reflection;
            appearance._randomness = _randomness;
            appearance._refraction = _refraction;
            appearance._textureAmount = _textureAmount;
            appearance._textured = _textured;
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public bool Isotropic
        {
            get { return _isotropic; }
            set { _isotropic = value; }
        }
        public IRenderMaterial RenderMaterial
        {
            get { return this._renderMaterial; }
            set { this._renderMaterial = value; }
        }

        #endregion


        #region IModify Members

        /// <summary>
        /// Casts the item to Appearance, so only appearances can be modified this way.
        /// </summary>
        public void Modify(IModifiable item)
        {
            this.Apply((Appearance)item);
        }

        #endregion
    }
}
