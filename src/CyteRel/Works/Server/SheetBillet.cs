/*
 * Represents one billet of a sheet material: its material, its overall size, and a wane width on
 * each of the four sides, which EffectiveDimension subtracts from the size. Editing is gated by a
 * lock user and a modify user through GetEnabled. The billet saves as a single XML element with
 * all lengths in millimetres and the material as an ID. After ReadXml, Resolve must run to look
 * that material up. Weight and MaterialThickness are derived from the material, and Billets hands
 * out the material's own billet list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    [GuidAttribute("B208495D-40A9-4635-8678-9B4BD2A80E9F")]

    public class SheetBillet : ModelObject, ISheetBillet, IModifiable, IExternalReferring, ILocked, IXmlSerializable
    {

        Guid _lockUser;
        public Guid LockUser
        {
            get { return this._lockUser; }
            set { _lockUser = value; }
        }

        Guid _modifyUser;
        public Guid ModifyUser
        {
            get { return this._modifyUser; }
            set { _modifyUser = value; }
        }

        /// <summary>
        /// True only when each of the two users is either Guid.Empty or the caller. With lock user
        /// A, no modify user and caller B the result is false; with caller A it is true.
        /// </summary>
        public bool GetEnabled(Guid user)
        {
            return ((_lockUser == Guid.Empty || user == _lockUser) && (_modifyUser == Guid.Empty || user == _modifyUser));
        }

        /// <summary>
        /// _billetID is separate from the model object's ID. Every constructor assigns a fresh one,
        /// while the copy constructor and ReadXml take it over from their source; IsScrap tests it.
        /// </summary>
        public Guid _billetID;
        public ISheetMaterial _material;
        protected SheetWane _wane;
        public SquareDimension _dimension;

        public static string Node
        {
            get { return "sheetbillet"; }
        }

        /// <summary>
        /// Holds the material ID read by ReadXml until Resolve puts the material object in its
        /// place.
        /// </summary>
        private Guid _materialGuid = Guid.Empty;

        /// <summary>
        /// Only the billet ID is set; material, dimension and wane keep their defaults until
        /// ReadXml or the setters fill them.
        /// </summary>
        public SheetBillet(Guid id) : base(id) { _billetID = Guid.NewGuid(); }

        /// <summary>
        /// Starts with a SheetWane built from a single zero length from
        /// MeasureSystem.Length.CreateDefault.
        /// </summary>
        public SheetBillet
            (
            Guid id,
            ISheetMaterial material,
            SquareDimension dimension
            )
            : base(id)
        {
            _billetID = Guid.NewGuid();
            _material = material;
            _dimension = dimension;
            _wane = new SheetWane(MeasureSystem.Length.CreateDefault(0));
        }

        public SheetBillet
            (
            Guid id,
            ISheetMaterial material,
            SquareDimension dimension,
            MeasuredValue leftWane,
            MeasuredValue rightWane,
            MeasuredValue topWane,
            MeasuredValue bottomWane
            )
            : base(id)
        {
            _billetID = Guid.NewGuid();
            _material = material;
            _dimension = dimension;


            _dimension = dimension;
            _material = material;
            // SheetWane takes the sides in the order top, left, bottom, right, which differs from
            // this constructor's parameter order.
            _wane = new SheetWane(topWane, leftWane, bottomWane, rightWane);
        }
        
        /// <summary>
        /// The copy takes the source's billet ID and shares the source's wane object.
        /// </summary>
        private SheetBillet(SheetBillet copy)
            : base(copy)
        {
            _billetID = copy._billetID;
            _dimension = copy._dimension;
            _material = copy._material;
            _wane = copy.Wane;
        }
        #region IXmlSerializable Members

        public void WriteXml(XmlWriter writer)
        {
            //  <sheetbillet billetID="" materialID="" length="" width="" topWane="" bottomWane="" rightWane="" leftWane="" />
            
            writer.WriteStartElement(Node);

            // The billet and material IDs go through Substitution.GetGuid before being written.
            // Sizes and wanes are written as millimetre numbers, matching the millimetre unit
            // ReadXml assumes.
            Guid billetID = Substitution.GetGuid(_billetID);
            writer.WriteAttributeString("billetID", billetID.ToString());

            Guid materialID = Substitution.GetGuid(_material.ID);
            writer.WriteAttributeString("materialID", materialID.ToString());

            writer.WriteAttributeString("length", _dimension.Length.ToMillimeter.ToString()); ;
            writer.WriteAttributeString("width", _dimension.Width.ToMillimeter.ToString());

            writer.WriteAttributeString("topWane", _wane.Top.ToMillimeter.ToString());
            writer.WriteAttributeString("bottomWane", _wane.Bottom.ToMillimeter.ToString());
            writer.WriteAttributeString("leftWane", _wane.Left.ToMillimeter.ToString()); ;
            writer.WriteAttributeString("rightWane", _wane.Right.ToMillimeter.ToString());

            writer.WriteEndElement();
        }

        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Steps in once and notes the depth, then handles every element until the reader leaves
        /// that depth. Each element must be "sheetbillet" and carry all eight attributes, or an
        /// XmlException is thrown.
        /// </summary>
        public void ReadXml(XmlReader reader)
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
                        throw new XmlException("Invalid ManufacturingMaterial declaration in source xml.");
                    }

                    if (!reader.MoveToAttribute("billetID"))
                    {
                        throw new XmlException("SheetBillet billetID is undefined in source xml.");
                    }
                    _billetID = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("materialID"))
                    {
                        throw new XmlException("SheetBillet materialID is undefined in source xml.");
                    }
                    _materialGuid = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("length"))
                    {
                        throw new XmlException("SheetBillet length is undefined in source xml.");
                    }
                    string strLength = reader.Value;
                    strLength = strLength.Trim().ToLower();
                    double length = Parser.ParseDouble(strLength);

                    if (!reader.MoveToAttribute("width"))
                    {
                        throw new XmlException("SheetBillet width is undefined in source xml.");
                    }
                    string strWidth = reader.Value;
                    strWidth = strWidth.Trim().ToLower();
                    double width = Parser.ParseDouble(strWidth);

                    // Length and width are both parsed before the dimension is built, and both are
                    // taken as millimetres.
                    _dimension = new SquareDimension(length, width, fraction);

                    if (!reader.MoveToAttribute("topWane"))
                    {
                        throw new XmlException("SheetBillet topWane is undefined in source xml.");
                    }
                    string strTop = reader.Value;
                    strTop = strTop.Trim().ToLower();
                    MeasuredValue topWane = new MeasuredValue(Parser.ParseDouble(strTop), fraction);

                    if (!reader.MoveToAttribute("bottomWane"))
                    {
                        throw new XmlException("SheetBillet bottomWane is undefined in source xml.");
                    }
                    string strBottom = reader.Value;
                    strBottom = strBottom.Trim().ToLower();
                    MeasuredValue bottomWane = new MeasuredValue(Parser.ParseDouble(strBottom), fraction);


                    if (!reader.MoveToAttribute("leftWane"))
                    {
                        throw new XmlException("SheetBillet leftWane is undefined in source xml.");
                    }
                    string strLeft = reader.Value;
                    strLeft = strLeft.Trim().ToLower();
                    MeasuredValue leftWane = new MeasuredValue(Parser.ParseDouble(strLeft), fraction);

                    if (!reader.MoveToAttribute("rightWane"))
                    {
                        throw new XmlException("SheetBillet rightWane is undefined in source xml.");
                    }
                    string strRight = reader.Value;
                    strRight = strRight.Trim().ToLower();
                    MeasuredValue rightWane = new MeasuredValue(Parser.ParseDouble(strRight), fraction);

                    // The wanes are read in the order top, bottom, left, right, but are passed to
                    // SheetWane as top, left, bottom, right.
                    _wane = new SheetWane(topWane, leftWane, bottomWane, rightWane);

                }
            }
        }

        /// <summary>
        /// Must follow ReadXml. A resolver result that is not an ISheetMaterial makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public void Resolve(IReferenceResolver resolver)
        {
             GuidPtr ptr = new GuidPtr(_materialGuid, EntitiesGuid.SheetMaterial);          
             IUnique unique = resolver.GetObject(ptr);
             _material = (ISheetMaterial)unique;
        }

        #endregion


        private int _lockedCounter;
        public int LockedCounter
        {
            get { return _lockedCounter; }
            set { _lockedCounter = value; }
        }

        private bool _lockedForEdit;
        public bool LockedForEdit
        {
            get { return _lockedForEdit; }
            set { _lockedForEdit = value; }
        }

       
       
        #region IBillet Members

        /// <summary>
        /// Returns 0 when no material is set; otherwise it returns the material's Thickness after
        /// BringToDefault.
        /// </summary>
        public double MaterialThickness
        {
            get
            {
                if (_material == null)
                {
                    return 0;
                }
                return _material.Thickness.BringToDefault;
            }
        }

        public SheetWane Wane
        {
            get { return _wane; }
            set { _wane = value; }
        }

        /// <summary>
        /// Only SheetBillet instances can be equal. The dimension is compared with ==, then the
        /// wane, then the material, and the billet ID plays no part.
        /// </summary>
        public bool Equals(IBillet billet)
        {
            if (billet == null || (!(billet is SheetBillet)))
            {
                return false;
            }

            // To preclude long calculation.
            if (this == billet)
            {
                return true;
            }

            SheetBillet board = (SheetBillet)billet;

            if (_dimension == board._dimension)
            {
                if (Wane.Equals(board.Wane))
                {
                    return _material.Equals(board._material);
                }
            }

            return false;
        }
        #endregion

        #region IModifyable Members

        public bool Equals(IModifiable other)
        {
            // The cast to object makes this call the Equals(object) overload, not Equals(IBillet)
            // above.
            return this.Equals((object)other);
        }

        /// <summary>
        /// Swaps with other, so other ends up holding this billet's old wane, dimension and
        /// material. The billet ID and the lock fields stay in place. Throws InvalidCastException
        /// when other is not a SheetBillet.
        /// </summary>
        public void ReplaceContent(IModifiable other)
        {
            SheetBillet board = (SheetBillet)other;

            CyteRel.Works.Core.Swap.swap(ref board._wane, ref _wane);
            CyteRel.Works.Core.Swap.swap(ref board._dimension, ref _dimension);
            
            CyteRel.Works.Core.Swap.swap(ref board._material, ref _material);

        }

        #endregion

        #region IExternalReferring Members

        public void GetReferredItems(List<Link> links)
        {
            
            links.Add(new Link(_material, false));
        }

        public void OnLink(IUnique item)
        {
            
        }

        public void OnUnLink(IUnique item)
        {
            
        }

        #endregion

        #region IReferring Members

        public void ResolveReferences(IReferenceResolver resolver)
        {
         
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            return new SheetBillet(this);
        }

        #endregion
        #region IBillet Members


        /// <summary>
        /// Returns the material's own list, shared by every billet of that material. The cast
        /// throws when Material is an ISheetMaterial other than SheetMaterial.
        /// </summary>
        public List<ISheetBillet> Billets
        {
            get { return ((SheetMaterial)Material).Billets; }
        }


        #endregion

        #region IWeighted Members

        public MeasuredValue Weight
        {
            get
            {
                // Multiplies Dimension.Value by thickness and composite density. With
                // Dimension.Value 2, thickness 0.02 and density 500, the result is 2 × 0.02 × 500
                // = 20 in the product of their units.
                return Dimension.Value * Material.Thickness * Material.CompositeDensity;
            }
        }

        #endregion
        public bool IsScrap
        {
            get
            {
                // Constructors assign a fresh ID, so an empty one comes from ReadXml, from copying
                // such a billet, or from a direct write to the public field.
                return this._billetID == Guid.Empty;
            }
        }
        public ISheetMaterial Material
        {
            get { return _material; }
            set { _material = value; }
        }

        public SquareDimension Dimension
        {
            get { return _dimension; }
            set { _dimension = value; }
        }

        public SquareDimension EffectiveDimension
        {
            get
            {
                // Example: length 2500 mm with left wane 10 and right wane 15 gives 2475; width
                // 1250 with top and bottom wanes of 5 gives 1240.
                MeasuredValue length = _dimension.Length - (_wane.Right + _wane.Left);
                MeasuredValue width = _dimension.Width - (_wane.Top + _wane.Bottom);
                return new SquareDimension(length, width);
            }
        }

        /// <summary>
        /// Replaces the wane and dimension together. The parameters arrive as left, right, top,
        /// bottom and are reordered for SheetWane.
        /// </summary>
        public void Apply(MeasuredValue leftWane, MeasuredValue rightWane, MeasuredValue topWane, MeasuredValue bottomWane, SquareDimension dimension)
        {
            _wane = new SheetWane(topWane, leftWane, bottomWane, rightWane);
            _dimension = dimension;
        }
    }
}
