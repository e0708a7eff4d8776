/*
 * Describes a profile-shaped structural material: thickness, width, scrap length, flexibility, an
 * optional contour and a mapping name, on top of what StructuralMaterial<IShapeBillet> keeps. It
 * serializes as a 'shapematerial' element with lengths in millimeters. Its own attributes come
 * first, and the base content is written and read inside the same element. Clone, Equals and
 * ReplaceContent first go through the base class and then handle the fields declared here.
 * ShapeMaterialModifier moves values in and out through the public properties.
 */
namespace CyteRel.Works.Server
{
    using CyteRel.Works.Assets;
	using CyteRel.Works.Core;
    using CyteRel.Works.Core.Measures;
	using CyteRel.Works.Communication;
	using CyteRel.Works.Manufacturing;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Runtime.InteropServices;


    [Guid("20A3B598-3A1D-4d69-AF56-7894158AF582")]
    public class ShapeMaterial
        : StructuralMaterial<IShapeBillet>, IShapeMaterial, ILocked
    {
        private Guid _lockUser;
        private Guid _modifyUser;

        public Guid LockUser
        {
            get { return _lockUser; }
            set { _lockUser = value; }
        }

        public Guid ModifyUser
        {
            get { return _modifyUser; }
            set { _modifyUser = value; }
        }

        public ShapeMaterial(Guid id) : base(id)
        {
            // Scrap length starts as a copy of LinearDimension.Empty, and both users start as
            // Guid.Empty, which leaves the material unlocked.
            _scrapLength = new LinearDimension(LinearDimension.Empty);
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }
        public ShapeMaterial(IManufacturer manufacturer, string name, Guid id)
        : base(manufacturer, name, id)
        {
            _scrapLength = new LinearDimension(LinearDimension.Empty);
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }
        /// <summary>
        /// Copies the values declared here but not the lock state. A copy starts with both users
        /// set to Guid.Empty, so it is open to every user whatever locks the source held.
        /// </summary>
        public ShapeMaterial(ShapeMaterial copy) : base(copy)
        {
            _thickness = copy._thickness;
            _ignoreThickness = copy._ignoreThickness;
            _thicknessInName = copy._thicknessInName;
            _mappingName = copy._mappingName;
            _scrapLength = copy._scrapLength;
            _width = copy._width;
            _flexible = copy._flexible;
            _shape = copy._shape;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }

        /// <summary>
        /// Same rule as on billets: lock user and modify user must each be empty or equal to the
        /// caller. Example: lock user A and modify user empty; A is enabled and anyone else is not.
        /// </summary>
        public new bool GetEnabled(Guid user)
        {
            return (_lockUser == Guid.Empty || user == _lockUser) &&
                   (_modifyUser == Guid.Empty || user == _modifyUser);
        }

        public static string Node { get { return "shapematerial"; } }

        /// <summary>
        /// The attributes here must be written before base.WriteXml, because XmlWriter accepts
        /// attributes only before the element has content. The base output lands inside this
        /// element, and the closing tag follows it.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            writer.WriteAttributeString("thickness", _thickness.ToMillimeter.ToString());
            writer.WriteAttributeString("ignorethickness", _ignoreThickness.ToString());
            writer.WriteAttributeString("scrapLength", _scrapLength.ToString());
            writer.WriteAttributeString("width", _width.ToMillimeter.ToString());
            writer.WriteAttributeString("flexible", _flexible.ToString());
            writer.WriteAttributeString("mappingname", _mappingName);
            writer.WriteAttributeString("thicknessinname", _thicknessInName.ToString());

            base.WriteXml(writer);

            writer.WriteEndElement();
        }

        public override XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads the seven attributes of a 'shapematerial' element, each one required. Numbers are
        /// trimmed, lowercased and taken as millimeters. After that the reader is handed to
        /// base.ReadXml for the base class's part of the same element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            IMeasureUnit measure = MeasureSystem.Millimeter;

            reader.Read(); // Must move to self node
			int current_depth = reader.Depth;

			while(reader.Read() && reader.Depth >= current_depth)
			{
                if(reader.NodeType == XmlNodeType.Element)
                {
                    // read values
                    if(reader.Name != Node)
        		        throw new XmlException("Invalid ShapeMaterial declaration in source xml.");
                        
                    if (!reader.MoveToAttribute("thickness"))
                        throw new XmlException("ShapeMaterial thickness is undefined in source xml.");

                    double meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _thickness = new MeasuredValue(meas, measure);
                        
                    if (!reader.MoveToAttribute("ignorethickness"))
                        throw new XmlException("ShapeMaterial ignorethickness is undefined in source xml.");

                    _ignoreThickness = bool.Parse(reader.Value);

                    if (!reader.MoveToAttribute("scrapLength"))
                        throw new XmlException("ShapeMaterial scrapLength is undefined in source xml.");

                    meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _scrapLength = new LinearDimension(meas, measure);
                        
                    if (!reader.MoveToAttribute("width"))
                        throw new XmlException("ShapeMaterial width is undefined in source xml.");

                    meas = Parser.ParseDouble(reader.Value.Trim().ToLower());
                    _width = new MeasuredValue(meas, measure);

                    if (!reader.MoveToAttribute("flexible"))
                        throw new XmlException("ShapeMaterial flexible is undefined in source xml.");

                    _flexible = bool.Parse(reader.Value);

                    if (!reader.MoveToAttribute("mappingname"))
                        throw new XmlException("ShapeMaterial mappingname is undefined in source xml.");

                    // Taken as is, without trimming; an empty attribute gives an empty mapping
                    // name.
                    _mappingName = reader.Value;

                    if (!reader.MoveToAttribute("thicknessinname"))
                        throw new XmlException("ShapeMaterial thicknessinname is undefined in source xml.");

                    _thicknessInName = bool.Parse(reader.Value);

                    // Must be last
                    base.ReadXml(reader);
                }
            }
        }

        /// <summary>
        /// Adds no references of its own and only passes the resolver to the base class.
        /// </summary>
        public override void Resolve(IReferenceResolver resolver)
        {
            base.Resolve(resolver);
        }


        public override object Clone()
        {
            return new ShapeMaterial(this);
        }

        /// <summary>
        /// Anything that isn't a ShapeMaterial reaches Equals(ShapeMaterial) as null, so the result
        /// then depends on base.Equals(null).
        /// </summary>
        public override bool Equals(IModifiable other)
        {
            return Equals(other as ShapeMaterial);
        }
        /// <summary>
        /// Base fields are checked first. Then the flags, measures, scrap length and mapping name
        /// must match, and the contour must be the same reference, since == on an interface type
        /// compares references. Overdraft takes no part.
        /// </summary>
        public virtual bool Equals(ShapeMaterial material)
        {
            if(!base.Equals(material))
                return false;
                
            return _ignoreThickness == material._ignoreThickness &&
                _thickness == material._thickness &&
                _flexible == material._flexible &&
                _shape == material._shape &&
                _width == material._width &&
                _scrapLength == material._scrapLength &&
                _mappingName == material._mappingName &&
                _thicknessInName == material._thicknessInName;
        }

        /// <summary>
        /// After the base swap, the eight fields declared here are exchanged with other, so other
        /// ends up with this material's former values. _overdraft and the lock users stay where
        /// they are.
        /// </summary>
        public override void ReplaceContent(IModifiable other)
        {
            base.ReplaceContent(other);

            ShapeMaterial mat = (ShapeMaterial)other;

            Swap.swap(ref mat._ignoreThickness, ref this._ignoreThickness);
            Swap.swap(ref mat._thicknessInName, ref this._thicknessInName);
            Swap.swap(ref mat._flexible, ref this._flexible);
            Swap.swap(ref mat._thickness, ref this._thickness);
            Swap.swap(ref mat._width, ref this._width);
            Swap.swap(ref mat._scrapLength, ref this._scrapLength);
            Swap.swap(ref mat._shape, ref this._shape);
            Swap.swap(ref mat._mappingName, ref this._mappingName);
        }

        /// <summary>
        /// Starts at 1 and is left out of XML, Clone, Equals and ReplaceContent.
        /// </summary>
        private double _overdraft = 1;

        protected bool  _thicknessInName = true;

        /// <summary>
        /// The getter wraps the stored value with the millimeter unit in a new MeasuredValue; the
        /// setter stores the value as given.
        /// </summary>
        public MeasuredValue Thickness
        {
            get { return new MeasuredValue(_thickness, MeasureSystem.Millimeter); }
            set { _thickness = value; }
        }

        /// <summary>
        /// Gives the stored thickness passed through BringToDefault, as a plain double.
        /// </summary>
        public double Material_Thickness
        {
            get { return _thickness.BringToDefault; }
        }

        public bool IgnoreThickness
        {
            get { return _ignoreThickness; }
            set { _ignoreThickness = value; }
        }

        public LinearDimension ScrapLength
        {
            get { return _scrapLength; }
            set { _scrapLength = value; }
        }

        public MeasuredValue Width
        {
            get { return new MeasuredValue(_width, MeasureSystem.Millimeter); }
            set { _width = value; }
        }
        public double Material_Width
        {
            get { return _width.BringToDefault; }
        }

        public bool Flexible
        {
            get { return _flexible; }
            set { _flexible = value; }
        }

        public IShapeContour Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        /// <summary>
        /// True exactly when no contour is set.
        /// </summary>
        public bool Rectangular { get { return _shape == null; } }

        public override IMaterialType MaterialType
        {
            get { return ShapeMaterialType.Instanse; }
        }

        public string mappingName
        {
            get { return _mappingName; }
            set { _mappingName = value; }
        }

        public double Overdraft
        {
            get { return _overdraft; }
            set { _overdraft = value; }
        }

        public bool ThicknessInName
        {
            get { return _thicknessInName; }
            set { _thicknessInName = value; }
        }

        /// <summary>
        /// Hands out the base class's list itself, so changes made by callers affect this material.
        /// </summary>
        public List<IShapeBillet> Billets
        {
            get { return _billets; }
        }

        /// <summary>
        /// Accepts any IShapeBillet, not only ShapeBillet.
        /// </summary>
        public override bool IsItemSuitable(IUnique item)
        {
            return item is IShapeBillet;
        }
        #region Fields
        private IShapeContour _shape;  // the material can be of this particular shape
        #endregion
        
        #region Fields
        private string _mappingName = string.Empty;
        #endregion

        #region Default values
        private MeasuredValue _thickness;
        private bool _ignoreThickness;
        /// <summary>
        /// Public, so it can be changed without going through ScrapLength.
        /// </summary>
        public  LinearDimension _scrapLength;
        #endregion
        #region Fields
        private MeasuredValue _width;
        private bool _flexible;
        #endregion
    }
}
