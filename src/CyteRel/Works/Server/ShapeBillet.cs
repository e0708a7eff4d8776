/*
 * Represents one billet of a shape material, with its length, scrap flag and start and end wane,
 * and moves it to and from XML as a single 'shapebillet' element whose lengths are in millimeters.
 * Loading takes two steps. ReadXml keeps only the material's Guid, and Resolve must run afterwards
 * to look up the material object through a resolver. WriteXml reads _material.ID, so it needs a
 * material to be set. Clone, Equals and ReplaceContent work on the same billet fields, the
 * modifier classes reach them through the public properties, and GetEnabled gates editing on the
 * lock and modify users.
 */
namespace CyteRel.Works.Server
{
	using CyteRel.Works.Assets;
	using CyteRel.Works.Manufacturing;
	using CyteRel.Works.Core;
	using CyteRel.Works.Communication;
    using CyteRel.Works.Core.Measures;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Runtime.InteropServices;

    [Guid("4F5B8351-12E4-4a36-AE3F-100192247D6A")]
    public class ShapeBillet : ModelObject, IShapeBillet, IModifiable, IExternalReferring, ILocked, IXmlSerializable
    {
        #region Locking members
        /// <summary>
        /// Guid.Empty in either field leaves that gate open; see GetEnabled.
        /// </summary>
        Guid       _lockUser;
        Guid       _modifyUser;

        public new Guid LockUser
        {
            get { return _lockUser; }
            set { _lockUser = value; }
        }

        public new Guid ModifyUser
        {
            get { return _modifyUser; }
            set { _modifyUser = value; }
        }

        /// <summary>
        /// A user is enabled only if each of the two fields is empty or equals that user. Example:
        /// lock user empty and modify user A; user A passes, but user B gets false because the
        /// second clause fails.
        /// </summary>
        public new bool GetEnabled(Guid user)
        {
            return (_lockUser == Guid.Empty || user == _lockUser) &&
                   (_modifyUser == Guid.Empty || user == _modifyUser);
        }

        #endregion

        public ShapeBillet(Guid id)
            : base(id)
        {
        }
        public ShapeBillet(Guid id, IShapeMaterial material, MeasuredValue length)
            : base(id)
        {
            _material = material;
            _length = length;
        }
        /// <summary>
        /// Backs Clone. It keeps the same ID and copies the five billet fields. _material is copied
        /// as a reference, so the clone points to the same material object.
        /// </summary>
        private ShapeBillet(ShapeBillet copy) : base(copy.ID)
        {
            _length = copy._length;
            _material = copy._material;
            _scrap = copy._scrap;
            _waneEnd = copy._waneEnd;
            _waneStart = copy._waneStart;
        }

        public static string Node { get { return "shapebillet"; } }

        /// <summary>
        /// Lengths go out through ToMillimeter, so ReadXml, which rebuilds them with the millimeter
        /// unit, gets the same values back. The material is written as its Guid, not as nested
        /// content.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            writer.WriteAttributeString("length", _length.ToMillimeter.ToString());
            writer.WriteAttributeString("shape_material_guid", _material.ID.ToString());
            writer.WriteAttributeString("scrap", _scrap.ToString());
            writer.WriteAttributeString("waneEnd", _waneEnd.ToMillimeter.ToString());
            writer.WriteAttributeString("waneStart", _waneStart.ToMillimeter.ToString());
            writer.WriteEndElement();
        }

        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The first Read moves onto the element, and its depth bounds the loop. Each element the
        /// loop reaches at or below that depth must be named 'shapebillet', or an XmlException is
        /// thrown. All five attributes are required, and a missing one throws.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            IMeasureUnit measure = MeasureSystem.Millimeter;

            reader.Read(); // Must move to self node
			int current_depth = reader.Depth;

			while (reader.Read() && reader.Depth >= current_depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // read values
                    if(reader.Name != Node)
        		        throw new XmlException("Invalid ManufacturingMaterial declaration in source xml.");

                    if (!reader.MoveToAttribute("length"))
                        throw new XmlException("ShapeBillet length is undefined in source xml.");

                    // Values are trimmed and lowercased before parsing and are always taken as
                    // millimeters.
                    double meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _length = new MeasuredValue(meas, measure);

                    if (!reader.MoveToAttribute("shape_material_guid"))
                        throw new XmlException("ShapeBillet shape_material_guid is undefined in source xml.");

                    // Only the Guid is stored here; _material keeps its old value until Resolve
                    // runs.
                    _materialGuid = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("scrap"))
                        throw new XmlException("ShapeBillet scrap is undefined in source xml.");

                    // bool.Parse ignores case and accepts the 'True'/'False' text that
                    // bool.ToString writes in WriteXml.
                    _scrap = bool.Parse(reader.Value);

                    if (!reader.MoveToAttribute("waneEnd"))
                        throw new XmlException("ShapeBillet waneEnd is undefined in source xml.");

                    meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _waneEnd = new MeasuredValue(meas, measure);

                    if (!reader.MoveToAttribute("waneStart"))
                        throw new XmlException("ShapeBillet waneStart is undefined in source xml.");

                    meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _waneStart = new MeasuredValue(meas, measure);
                }
			}
        }

        /// <summary>
        /// Turns the Guid read by ReadXml into the material object by asking the resolver for a
        /// ShapeMaterial entity. The result is cast, so a non-null object of another type throws
        /// InvalidCastException.
        /// </summary>
        public void Resolve(IReferenceResolver resolver)
        {
            GuidPtr material_ptr = new GuidPtr(_materialGuid, EntitiesGuid.ShapeMaterial);
            IUnique material = resolver.GetObject(material_ptr);
            _material = (IShapeMaterial)material;
        }

        #region IModifiable members

        /// <summary>
        /// Returns false for null or for any billet that isn't a ShapeBillet, and true for the same
        /// reference. Otherwise length, scrap flag, both wanes and material must all match. The
        /// material is compared through its IEquatable&lt;INamed&gt; implementation, which needs
        /// this billet's _material to be set.
        /// </summary>
        public bool Equals(IBillet billet)
        {
            if((billet == null) || !(billet is ShapeBillet))
                return false;
            if(this == billet)
                return true;

            ShapeBillet other = (ShapeBillet)billet;
            return _length == other._length &&
                   _scrap == other._scrap &&
                   _waneEnd == other._waneEnd &&
                   _waneStart == other._waneStart &&
                   ((IEquatable<INamed>)_material).Equals(other._material);
        }

        public new bool Equals(IModifiable other)
        {
            return Equals((object)other);
        }

        public object Clone()
        {
            return new ShapeBillet(this);
        }
        /// <summary>
        /// Swaps rather than copies. After the call this billet holds the other's material, scrap
        /// flag, length and wanes, and other holds this billet's former values. The cast throws
        /// InvalidCastException if other isn't a ShapeBillet.
        /// </summary>
        public void ReplaceContent(IModifiable other)
        {
			ShapeBillet bar = (ShapeBillet)other;

			Swap.swap(ref bar._material, ref _material);
			Swap.swap(ref bar._scrap, ref _scrap);
			Swap.swap(ref bar._length, ref _length);
			Swap.swap(ref bar._waneStart, ref _waneStart);
			Swap.swap(ref bar._waneEnd, ref _waneEnd);
        }
        #endregion

        #region IShapeBillet

        public IShapeMaterial Material
        {
            get { return _material; }
            set { _material = value; }
        }

        public MeasuredValue Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public bool IsScrap
        {
            get { return _scrap; }
            set { _scrap = value; }
        }

        public MeasuredValue StartWane
        {
            get { return _waneStart; }
            set { _waneStart = value; }
        }

        public MeasuredValue EndWane
        {
            get { return _waneEnd; }
            set { _waneEnd = value; }
        }

        /// <summary>
        /// Reports the material as the only referred item, and adds nothing when no material is
        /// set.
        /// </summary>
        public new void GetReferredItems(List<Link> links)
        {
            if (_material != null)
                links.Add(new Link(_material, false));
        }

        public new void OnLink(IUnique item) { }

        public new void OnUnLink(IUnique item) { }

        public new void ResolveReferences(IReferenceResolver resolver) { }
        

        #endregion

        /// <summary>
        /// Filled by ReadXml and used by Resolve; it stays Guid.Empty until XML has been read.
        /// </summary>
        Guid      _materialGuid = Guid.Empty;
        IShapeMaterial _material;
        #region Billet parameters
        MeasuredValue _length;
        bool      _scrap;
        MeasuredValue _waneStart;
        MeasuredValue _waneEnd;
        #endregion

    }
}
