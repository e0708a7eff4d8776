/*
 * Adds sheet-specific data to a manufactured material: thickness, an ignore-thickness flag, a
 * scrap size, a mapping name, and optional back and edge appearances. It saves as a
 * "sheetmaterial" element that wraps the base element, and it reads back in the same order.
 * Appearance IDs are kept until Resolve looks them up after the base references. Equality, content
 * swapping and cloning extend the base versions. Editing is gated by the same lock-user and
 * modify-user rule that SheetBillet uses, and the billet list kept by the base accepts only
 * ISheetBillet items.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;

using CyteRel.Render;
using System.Runtime.InteropServices;

namespace CyteRel.Works.Server
{
    [GuidAttribute("7BDC5FB5-46F6-482e-9E22-8A72DB2683F6")]
    public class SheetMaterial : StructuralMaterial<ISheetBillet>, ISheetMaterial, ILocked
    {
        public string mappingName
        {
            get { return _mappingName; }
            set { _mappingName = value; }
        }
        /// <summary>
        /// Both public and internal constructors start with an empty scrap size and mapping name
        /// and with no lock or modify user.
        /// </summary>
        public SheetMaterial(Guid id)
            : base(id)
        {
            _scrapSize = SquareDimension.Empty;
            _mappingName = string.Empty;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }

        internal SheetMaterial(IManufacturer manufacturer, string name, Guid id)
            : base(manufacturer, name, id)
        {
            _scrapSize = SquareDimension.Empty;
            _mappingName = string.Empty;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }

        /// <summary>
        /// The appearance objects are carried over but their stored IDs are not. Lock and modify
        /// users are reset, so the copy starts unlocked.
        /// </summary>
        internal SheetMaterial(SheetMaterial copy) : base(copy)
        {
            _thickness = copy._thickness;
            _ignoreThickness = copy._ignoreThickness;
            _scrapSize = copy._scrapSize;
            _mappingName = copy._mappingName;
            _backAppearance = copy._backAppearance;
            _edgeAppearance = copy._edgeAppearance;

            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
        }

        Guid _lockUser;
        public Guid LockUser
        {
            get { return this._lockUser; }
            set { _lockUser = value; }
        }

        Guid _modifyUser;
        public Guid ModifyUser
        {
            get { return _modifyUser; }
            set { _modifyUser = value; }
        }

        /// <summary>
        /// Same rule as SheetBillet.GetEnabled: each of the two users must be Guid.Empty or equal
        /// to the caller.
        /// </summary>
        public bool GetEnabled(Guid user)
        {
            return ((_lockUser == Guid.Empty || user == _lockUser) && (_modifyUser == Guid.Empty || user == _modifyUser));
        }




        MeasuredValue _thickness;
        bool _ignoreThickness;
        
        public SquareDimension _scrapSize;

        string _mappingName = string.Empty;

        IAppearance _backAppearance;
        IAppearance _edgeAppearance;
        /// <summary>
        /// Appearance IDs read by ReadXml. Resolve fills the appearance fields from them, and
        /// Guid.Empty, which WriteXml writes for a missing appearance, means there is nothing to
        /// look up.
        /// </summary>
        Guid _backAppearanceID;
        Guid _edgeAppearanceID;

        public static string Node
        {
            get { return "sheetmaterial"; }
        }

        /// <summary>
        /// The sheet element wraps the base "manufacturing" element as a child, and ReadXml depends
        /// on this nesting. All lengths are written in millimetres; a missing appearance is written
        /// as Guid.Empty.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            writer.WriteAttributeString("thickness", _thickness.ToMillimeter.ToString());
            writer.WriteAttributeString("ignorethickness", _ignoreThickness.ToString());
            writer.WriteAttributeString("scrapLength", _scrapSize.Length.ToMillimeter.ToString());
            writer.WriteAttributeString("scrapWidth", _scrapSize.Width.ToMillimeter.ToString());
            writer.WriteAttributeString("mappingname", _mappingName);
            writer.WriteAttributeString("backappearance_guid", (_backAppearance != null ? _backAppearance.ID : Guid.Empty).ToString());
            writer.WriteAttributeString("edgeappearance_guid", (_edgeAppearance != null ? _edgeAppearance.ID : Guid.Empty).ToString());
            base.WriteXml(writer);
            writer.WriteEndElement();
        }

        public override XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Expects a "sheetmaterial" element carrying all seven sheet attributes, then hands the
        /// reader to the base ReadXml for the wrapped material element.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            IMeasureUnit fraction = MeasureSystem.Millimeter;

            reader.Read();
            int depth = reader.Depth;

            while (reader.Read() && reader.Depth >= depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name != Node)
                    {
                        throw new XmlException("Invalid SheetMaterial declaration in source xml.");
                    }



                    //  <sheetmaterial thickness="" ignorethickness=""
                    if (!reader.MoveToAttribute("thickness"))
                    {
                        throw new XmlException("SheetMaterial thickness is undefined in source xml.");
                    }
                    string strThickness = reader.Value.Trim().ToLower();
                    double thickness = Parser.ParseDouble(strThickness);
                    _thickness = new MeasuredValue(thickness, fraction);

                    if (!reader.MoveToAttribute("ignorethickness"))
                    {
                        throw new XmlException("SheetMaterial ignorethickness is undefined in source xml.");
                    }
                    // Boolean.Parse accepts the True or False text that WriteXml produces,
                    // ignoring case, and throws FormatException on anything else.
                    _ignoreThickness = Boolean.Parse(reader.Value);

                

                    if (!reader.MoveToAttribute("scrapLength"))
                    {
                        throw new XmlException("SheetMaterial scrapLength is undefined in source xml.");
                    }
                    string strLength = reader.Value.Trim().ToLower();
                    double length = Parser.ParseDouble(strLength);

                    if (!reader.MoveToAttribute("scrapWidth"))
                    {
                        throw new XmlException("SheetMaterial scrapWidth is undefined in source xml.");
                    }
                    string strWidth = reader.Value.Trim().ToLower();
                    double width = Parser.ParseDouble(strWidth);

                    // The scrap length and width are read as millimetre numbers and combined only
                    // after both are parsed.
                    _scrapSize = new SquareDimension(length, width, fraction);

                    if (!reader.MoveToAttribute("mappingname"))
                    {
                        throw new XmlException("SheetMaterial mappingname is undefined in source xml.");
                    }
                    _mappingName = reader.Value;

                    if (!reader.MoveToAttribute("backappearance_guid"))
                    {
                        throw new XmlException("SheetMaterial backappearance_guid is undefined in source xml.");
                    }
                    // Only the IDs are stored here; Resolve looks the appearances up.
                    _backAppearanceID = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("edgeappearance_guid"))
                    {
                        throw new XmlException("SheetMaterial edgeappearance_guid is undefined in source xml.");
                    }
                    _edgeAppearanceID = new Guid(reader.Value);

                    // Base reading continues from the reader's current position, so all sheet
                    // attributes must be read before this call.
                    base.ReadXml(reader);
                }
            }
        }

        /// <summary>
        /// The base references are resolved first. An appearance whose ID is Guid.Empty is not
        /// looked up, and its field keeps its current value.
        /// </summary>
        public override void Resolve(IReferenceResolver resolver)
        {
            base.Resolve(resolver);
            if (_backAppearanceID != Guid.Empty)
            {
                _backAppearance = (IAppearance)resolver.GetObject(new GuidPtr(_backAppearanceID, EntitiesGuid.Appearance));
            }
            if (_edgeAppearanceID != Guid.Empty)
            {
                _edgeAppearance = (IAppearance)resolver.GetObject(new GuidPtr(_edgeAppearanceID, EntitiesGuid.Appearance));
            }
        }

        public override object Clone()
        {
            return new SheetMaterial(this);
        }



        public override bool Equals(IModifiable other)
        {
            return Equals(other as SheetMaterial);
        }

        /// <summary>
        /// Adds the sheet fields to the base comparison; the back and edge appearances take part in
        /// ReplaceContent but not in this comparison.
        /// </summary>
        public virtual bool Equals(SheetMaterial material)
        {
            if (!base.Equals(material))
            {
                return false;
            }

            if (_ignoreThickness != material._ignoreThickness)
            {
                return false;
            }

            if (_scrapSize != material._scrapSize)
            {
                return false;
            }

            if (_thickness != material._thickness)
            {
                return false;
            }
            if (_mappingName != material._mappingName)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Base content is swapped first, then the sheet fields. The cast throws when other is not
        /// a SheetMaterial. The appearance IDs and the lock and modify users stay in place.
        /// </summary>
        public override void ReplaceContent(IModifiable other)
        {
            base.ReplaceContent(other);

            SheetMaterial material = (SheetMaterial)other;

            Swap.swap(ref _ignoreThickness, ref material._ignoreThickness);
            Swap.swap(ref _scrapSize, ref material._scrapSize);
            Swap.swap(ref _thickness, ref material._thickness);
            Swap.swap(ref _mappingName, ref material._mappingName);
            Swap.swap(ref _backAppearance, ref material._backAppearance);
            Swap.swap(ref _edgeAppearance, ref material._edgeAppearance);
        }



        public override IMaterialType MaterialType
        {
            get { return SheetMaterialType.Instanse; }
        }

        #region ISheetMaterial Members

        public MeasuredValue Thickness
        {
            // Each read wraps the stored value with MeasureSystem.Millimeter; the setter stores
            // the value as given.
            get { return new MeasuredValue(_thickness, MeasureSystem.Millimeter); }
            set { _thickness = value; }
        }

        public double MaterialThickness
        {
            // Reads the stored field directly rather than going through the Thickness getter.
            get { return _thickness.BringToDefault; }
        }

        public bool IgnoreThickness
        {
            get { return _ignoreThickness; }
            set { _ignoreThickness = value; }
        }

        public SquareDimension ScrapSize
        {
            get { return _scrapSize; }
            set { _scrapSize = value; }
        }

        public List<ISheetBillet> Billets
        {
            // _billets belongs to the base class; SheetBillet.Billets returns this same list.
            get { return _billets; }
        }

        public IAppearance BackAppearance
        {
            get { return _backAppearance; }
            set { _backAppearance = value; }
        }

        public IAppearance EdgeAppearance
        {
            get { return _edgeAppearance; }
            set { _edgeAppearance = value; }
        }

        #endregion

        /// <summary>
        /// Сделано для устранения ошибки при использовании элемента с коллекйии Billets отличного типа
        /// </summary>

        public override bool IsItemSuitable(IUnique item)
        {
            return item is ISheetBillet;
        }
    }
}
