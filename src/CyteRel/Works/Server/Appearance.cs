/*
 * Holds a named surface look for the renderer: a render material, optional reflection and bump
 * textures, colour components and numeric shading values, plus lock and modify users that decide
 * who may edit it. The copy constructor clones it, Equals compares it field by field, and
 * ReplaceContent swaps its content wholesale with another instance. WriteXml and ReadXml carry
 * only the name, category, isotropic flag and render material. EncodeRenderMaterial and
 * DecodeRenderMaterial move the render material alone as an XML string. Resolve and
 * GetReferredItems expose the textures the appearance points to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Summary description for Appearance.
	/// </summary>
	[Guid("49F3ABAF-8FFE-4a40-A3C6-15B95CEA49BB")]
	internal class Appearance : NamedModelObject, IAppearance, IXmlSerializable, IModifiable, ICloneable, ILocked
	{
		/// <summary>
		/// Требуемый тонуальный вид здесь не определен и задается в рантайме.
		/// </summary>
		public Appearance(string name, Guid id)
			: base(name, id)
		{
			_isotropic = false;
			// Starting from an empty string rather than null keeps the copy constructor's
			// string.Copy from throwing and gives WriteXml a category attribute to write.
			_category = string.Empty;

		}

		/// <summary>
		/// The copy gets the same name but a new Guid. Lock and modify users are not carried over,
		/// so the copy starts with both empty.
		/// </summary>
		public Appearance(Appearance copy)
			: base(copy.Name, Guid.NewGuid())
		{
			_isotropic = copy._isotropic;
			_category = string.Copy(copy._category);

			// FaceMaterial is cloned without a null check, so the source must hold a render
			// material that implements ICloneable. The two textures below are optional and stay
			// null when absent.
			_renderMaterial = (IRenderMaterial)((ICloneable)copy.FaceMaterial).Clone();

			_refMap = (copy.Reflection == null) ? null : ((ITexture)((ICloneable)copy.Reflection).Clone());
			_bump = (copy.Bump == null) ? null : ((ITexture)((ICloneable)copy.Bump).Clone());

			_R = copy._R;
			_G = copy._G;
			_B = copy._B;
			_shininess = copy._shininess;
			_roughness = copy._roughness;
			_transparensy = copy._transparensy;
			_selfillum = copy._selfillum;
			_size_x = copy._size_x;
			_size_y = copy._size_y;
			_reflection = copy._reflection;
			_randomness = copy._randomness;
			_refraction = copy._refraction;
			_textureAmount = copy._textureAmount;
			_textured = copy._textured;
		}
		
		// Public for pure .NET serialization
		
		public ITexture _refMap;
		public ITexture _bump;

		public int _R;
		public int _G;
		public int _B;
		/// <summary>
		/// These starting values hold for objects built from a name and id; the copy constructor
		/// overwrites every one of them.
		/// </summary>
		public double _shininess = 40;
		public double _roughness = 60;
		public double _transparensy;
		public double _selfillum;
		public double _reflection = 25;
		public double _randomness;
		public double _refraction = 1;
		public double _textureAmount = 1;
		public double _size_x = 100;
		public double _size_y = 100;

		public bool _textured;
		private Guid _lockUser;

		#region ILockable Members

		public Guid LockUser
		{
			get { return _lockUser; }
			set { _lockUser = value; }
		}

		private Guid _modifyUser;
		public Guid ModifyUser
		{
			get { return _modifyUser; }
			set { _modifyUser = value; }
		}


		public bool GetEnabled(Guid user)
		{
			// A user may edit only if no lock is held or the lock is theirs, and the same test
			// applies to the modify user. With the lock empty and the modify user set to A, user A
			// gets true and user B gets false.
			return (_lockUser == Guid.Empty || user == _lockUser) &&
				   (_modifyUser == Guid.Empty || user == _modifyUser);
		}

		#endregion

		#region IReferenceResolver Members

		public void Resolve(IReferenceResolver resolver)
		{
			// Only a TexturedMaterial has references to resolve here; the reflection and bump
			// textures are not touched.
			TexturedMaterial texturedMaterial = _renderMaterial as TexturedMaterial;
			if(texturedMaterial != null)
				texturedMaterial.Resolve(resolver, EntitiesGuid.Texture);
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return new Appearance(this);
		}

		#endregion
		
		

		/// <summary>
		/// Two null textures count as equal, and one null against one non-null does not. Otherwise
		/// both must have the same runtime type, ID and name; their other content is not compared.
		/// </summary>
		private bool TexturedEquals(ITexture _this, ITexture other)
		{
			if(_this == null && other == null)
				return true;
			if(_this == null != (other == null))
				return false;
			if(other == null || other.GetType() != _this.GetType())
				return false;
			return _this.ID == other.ID && _this.Name == other.Name;
        }

		public override bool Equals(object other)
		{
			if(!base.Equals(other))
				return false;
			// This cast is reached only after base.Equals has accepted other, and other must then
			// be an Appearance.
			Appearance otherA = (Appearance)other;
			return	otherA._isotropic == _isotropic &&
					otherA._category == _category &&
					object.Equals(otherA._renderMaterial, _renderMaterial) &&

					otherA._R == _R &&
					otherA._G == _G &&
					otherA._B == _B &&
					otherA._shininess == _shininess &&
					otherA._roughness == _roughness &&
					otherA._transparensy == _transparensy &&
					otherA._selfillum == _selfillum &&
					otherA._reflection == _reflection &&
					otherA._randomness == _randomness &&
					otherA._refraction == _refraction &&
					otherA._textureAmount == _textureAmount &&
					otherA._textured == _textured &&
					TexturedEquals(_refMap, otherA._refMap) &&
					TexturedEquals(_bump, otherA._bump);
		}
	
		/// <summary>
		/// Hashing on the base alone stays consistent with Equals, since every pair Equals accepts
		/// has already passed base.Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}

		bool IEquatable<IModifiable>.Equals(IModifiable other)
		{
			return Equals(other);
		}

		/// <summary>
		/// Every field listed here is exchanged rather than copied, so each object ends up with the
		/// other's content and a second call restores both. The ID is not part of the swap.
		/// </summary>
		void IModifiable.ReplaceContent(IModifiable other)
		{
			Appearance oapp = (Appearance)other;

			string _str;

			_str = oapp._name;
			oapp._name = _name;
			_name = _str;

			_str = oapp._category;
			oapp._category = _category;
			_category = _str;

			System.Boolean _bl;

			_bl = oapp._isotropic;
			oapp._isotropic = _isotropic;
			_isotropic = _bl;

			IRenderMaterial material = oapp._renderMaterial;
			oapp._renderMaterial = _renderMaterial;
			_renderMaterial = material;

			ITexture texture = oapp._refMap;
			oapp._refMap = _refMap;
			_refMap = texture;

			texture = oapp._bump;
			oapp._bump = _bump;
			_bump = texture;

			System.Int32 _i;

			_i = oapp._R;
			oapp._R = _R;
			_R = _i;

			_i = oapp._G;
			oapp._G = _G;
			_G = _i;

			_i = oapp._B;
			oapp._B = _B;
			_B = _i;

			System.Double _d;

			_d = oapp._shininess;
			oapp._shininess = _shininess;
			_shininess = _d;

			_d = oapp._roughness;
			oapp._roughness = _roughness;
			_roughness = _d;

			_d = oapp._transparensy;
			oapp._transparensy = _transparensy;
			_transparensy = _d;

			_d = oapp._selfillum;
			oapp._selfillum = _selfillum;
			_selfillum = _d;

			_d = oapp._reflection;
			oapp._reflection = _reflection;
			_reflection = _d;

			_d = oapp._randomness;
			oapp._randomness = _randomness;
			_randomness = _d;

			_d = oapp._refraction;
			oapp._refraction = _refraction;
			_refraction = _d;

			_d = oapp._textureAmount;
			oapp._textureAmount = _textureAmount;
			_textureAmount = _d;

			System.Boolean _b;

			_b = oapp._textured;
			oapp._textured = _textured;
			_textured = _b;
		}

		private string _category;

		public string CategoryName
		{
			get { return _category; }
			set { _category = value; }
		}

		/// <summary>
		/// Анизотропный материал или нет.
		/// </summary>
		private bool _isotropic;

		public bool Isotropic
		{
			get { return _isotropic; }
			set { _isotropic = value; }
		}

		private IRenderMaterial _renderMaterial;

		public IRenderMaterial FaceMaterial
		{
			get { return _renderMaterial; }
			set { _renderMaterial = value; }
		}
		
        /// <summary>
        /// The FaceMaterial setter stores the given reference, but this method keeps a clone, so
        /// later changes to the argument do not reach this appearance. The argument must implement
        /// ICloneable.
        /// </summary>
        public void CopyRenderMaterial(IRenderMaterial material)
        {
            _renderMaterial = (IRenderMaterial)((ICloneable)material).Clone();
        }
    
		public ITexture Reflection
		{
			get { return _refMap; }
			set { _refMap = value; }
		}

		public ITexture Bump
		{
			get { return _bump; }
			set { _bump = value; }
		}

		#region IReferring Members

		/// <summary>
		/// Each link is added with the flag false. The textured material's texture comes first,
		/// then reflection, then bump.
		/// </summary>
		public void GetReferredItems(List<Link> links)
		{
			if(_renderMaterial is TexturedMaterial)
				links.Add(new Link(new GuidPtr<ITexture>((_renderMaterial as TexturedMaterial)._texture), false));

			if(_refMap != null)
				links.Add(new Link(new GuidPtr<ITexture>(_refMap), false));

			if(_bump != null)
				links.Add(new Link(new GuidPtr<ITexture>(_bump), false));
		}

		#endregion
		
        #region IAppearance Members

        public string EncodeRenderMaterial()
        {
            StringBuilder stb = new StringBuilder();
            // The writer is disposed before the builder is read so that all buffered output is
            // flushed into it.
            using (XmlWriter writer = XmlWriter.Create(stb))
            {
                ((IXmlSerializable)_renderMaterial).WriteXml(writer);
            }
            return stb.ToString();
        }

        public void DecodeRenderMaterial(string xml)
        {
            using (StringReader sw = new StringReader(xml))
            {
                using (XmlReader reader = XmlReader.Create(sw))
                {
                    // If reading throws, the exception is caught and dropped, and the render
                    // material keeps whatever the last completed step left in it.
                    try
                    {
                        // The depth of the first node marks the scope. Any element named
                        // RenderMaterialBase.Node at or below that depth is loaded, and the last
                        // one found becomes the render material.
                        reader.Read();
                        int depth = reader.Depth;
                        while (reader.Read() && reader.Depth >= depth)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == RenderMaterialBase.Node)
                                {
                                    _renderMaterial = RenderMaterialBase.Load(reader);
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Element name that WriteXml writes and that ReadXml requires of every element it meets in
        /// its scope.
        /// </summary>
        public static string Node
		{
			get { return "appearance"; }
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(Node);

			// The id attribute holds the Guid that Substitution.GetGuid returns for this object's
			// ID, which need not be the ID itself.
			Guid ID = Substitution.GetGuid(base.ID);
			writer.WriteAttributeString("id", ID.ToString());
			writer.WriteAttributeString("name", _name);
			writer.WriteAttributeString("category", _category);
			writer.WriteAttributeString("isotropic", _isotropic.ToString());

			((IXmlSerializable)_renderMaterial).WriteXml(writer);

			writer.WriteEndElement();
		}

		public XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void ReadXml(XmlReader reader)
		{
			// This uses the same depth scheme as DecodeRenderMaterial. Every element met in scope
			// must be an appearance element carrying name, category and isotropic attributes, or
			// an XmlException is thrown.
			reader.Read();
			int depth = reader.Depth;
			while(reader.Read() && reader.Depth >= depth)
			{
				if(reader.NodeType == XmlNodeType.Element)
				{
					if(reader.Name!=Node)
						throw new XmlException("Invalid appearance declaration in source xml.");

					if(!reader.MoveToAttribute("name"))
						throw new XmlException("Appearance name is undefined in source xml.");
						_name = reader.Value;

					if(!reader.MoveToAttribute("category"))
						throw new XmlException("Appearance category is undefined in source xml.");
					_category = reader.Value;
						
					if(!reader.MoveToAttribute("isotropic"))
						throw new XmlException("Appearance isotropic is undefined in source xml.");
					string isotropic = reader.Value;
					// Surrounding spaces and letter case are removed before Boolean.Parse, so a
					// value such as " TRUE " is read as true.
					isotropic = isotropic.Trim().ToLower();
					_isotropic = Boolean.Parse(isotropic);

					// The reader now sits on the isotropic attribute, one level below the element,
					// so iDepth equals the depth of the element's children and the loop stops at
					// the closing tag.
					int iDepth = reader.Depth;
					while(reader.Read() && reader.Depth >= iDepth)
					{
						if(reader.NodeType == XmlNodeType.Element)
						{
							// Each child element replaces the render material, so with several
							// children the last one wins.
							_renderMaterial = RenderMaterialBase.Load(reader);
						}
					}
					// An appearance element with no child material is rejected here.
					if(_renderMaterial == null)
						throw new XmlException("Invalid _renderMaterial");
				}
			}
		}

		#endregion
	}
}
