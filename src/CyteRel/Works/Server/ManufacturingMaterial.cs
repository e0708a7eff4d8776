/*
 * Holds the data shared by manufactured materials: name, description, colour, composite density,
 * article, symbol, and links to a manufacturer and a body material. This data moves through XML,
 * comparison and content swapping. Saving writes only the IDs of the manufacturer and body
 * material. ReadXml keeps the IDs it reads in fields, and Resolve must run afterwards to turn them
 * back into objects through the reference resolver. Derived classes supply Clone and MaterialType,
 * and can extend the virtual XML, Resolve, Equals and ReplaceContent members by calling these base
 * versions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public abstract class ManufacturingMaterial : NamedModelObject, IManufacturingMaterial, IModifiable, IReferring, IXmlSerializable
    {
        public abstract object Clone();

        /// <summary>
        /// The three-argument constructor calls this override for its manufacturer check, so it
        /// must not depend on anything the derived constructor body sets.
        /// </summary>
        public abstract IMaterialType MaterialType { get; }
        

        string _description;
        Color _colorCode;
        MeasuredValue _compositeDensity;
        /// <summary>
        /// _bodyMaterialID and _manufacturerID hold the IDs read by ReadXml until Resolve looks up
        /// the matching objects; nothing else here assigns them.
        /// </summary>
        Guid _bodyMaterialID;
        IPhysicalMaterial _bodyMaterial;
        IManufacturer _manufacturer;
        Guid _manufacturerID = Guid.Empty;
        MaterialSymbol _materialSymbol;

        string _article;

        


        /// <summary>
        /// Starts with an empty name and description, a new symbol and a density of 0 from
        /// MeasureSystem.Density.CreateDefault. The manufacturer and body material stay null until
        /// they are assigned or resolved.
        /// </summary>
        protected ManufacturingMaterial(Guid id)
            : base(id)
        {
		    _name = string.Empty;
            _description = string.Empty;
            _materialSymbol = new MaterialSymbol();
            _compositeDensity = MeasureSystem.Density.CreateDefault(0);
        }

        protected ManufacturingMaterial(IManufacturer manufacturer, string name, Guid id)
            : base(id)
        {
            // The check runs before any field is set, so a manufacturer that does not produce this
            // material type ends construction with an ErrorException.
            if (!manufacturer.Produce(MaterialType))
            {
                throw new ErrorException("Can not create material with manufacturer that does not produce it.");
            }

            _manufacturer = manufacturer;
            _name = name;
            _description = string.Empty;
            _materialSymbol = new MaterialSymbol();
            _compositeDensity = MeasureSystem.Density.CreateDefault(0);
        }

        /// <summary>
        /// Goes through the checking constructor, so the copy repeats the manufacturer check and
        /// gets a new ID. The symbol is rebuilt as a new MaterialSymbol, while the body material
        /// reference is taken over as is.
        /// </summary>
        protected ManufacturingMaterial(ManufacturingMaterial copy)
            : this(copy._manufacturer, copy._name, Guid.NewGuid())
        {
            _bodyMaterial = copy._bodyMaterial;
            _colorCode = copy._colorCode;
            _description = copy._description;
            _compositeDensity = copy._compositeDensity;
            _materialSymbol = new MaterialSymbol(copy._materialSymbol);
            _article = copy._article;
        }



        // <manufacturing name="" color="" description="" body_material_id="" manufacturer_id="" >

        private static string Node
        {
            get { return "manufacturing"; }
        }

        /// <summary>
        /// Writes one "manufacturing" element with every field as an attribute. The manufacturer
        /// and body material appear only as IDs passed through Substitution.GetGuid, and ReadXml
        /// requires every one of these attribute names.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);

            writer.WriteAttributeString("name", _name);
            // The colour is stored by name and read back with Color.FromName. A colour without a
            // known name is stored as its ARGB hex text and parsed back from that text.
            writer.WriteAttributeString("color", _colorCode.Name);
            writer.WriteAttributeString("description", _description);
            writer.WriteAttributeString("compositeDensity", _compositeDensity.ToString());

            writer.WriteAttributeString("article", _article);
            writer.WriteAttributeString("sybmolblock", _materialSymbol.SybmolBlock.ToString());
            writer.WriteAttributeString("viewname", _materialSymbol.ViewName);
            writer.WriteAttributeString("materialarticle", _materialSymbol.Article);

            Guid materialID = Substitution.GetGuid(_bodyMaterial.ID);
            writer.WriteAttributeString("body_material_id", materialID.ToString());

            materialID = Substitution.GetGuid(_manufacturer.ID);
            writer.WriteAttributeString("manufacturer_id", materialID.ToString());

            writer.WriteEndElement();
        }

        public virtual MeasuredValue Thickness
        {
             get; 
        }



        public virtual XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Reads once to step in and notes that depth, then visits every node until the reader
        /// leaves it. Each element met must be named "manufacturing" and carry every attribute, or
        /// an XmlException names the missing one.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            IMeasureUnit fraction = MeasureSystem.Density.MeasureUnit;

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

                    if (!reader.MoveToAttribute("name"))
                    {
                        throw new XmlException("ManufacturingMaterial name is undefined in source xml.");
                    }
                    _name = reader.Value;

                    if (!reader.MoveToAttribute("color"))
                    {
                        throw new XmlException("ManufacturingMaterial color is undefined in source xml.");
                    }
                    _colorCode = Color.FromName(reader.Value);
                    int argb;
                    // Example: a stored value of ff336699 is not a known colour name, parses as
                    // hex and gives alpha 0xFF, red 0x33, green 0x66, blue 0x99.
                    if (!_colorCode.IsKnownColor && int.TryParse(reader.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
                    {
                        _colorCode = Color.FromArgb(argb);
                    }

                    if (!reader.MoveToAttribute("description"))
                    {
                        throw new XmlException("ManufacturingMaterial description is undefined in source xml.");
                    }
                    _description = reader.Value;
                  
                
                   // "compositeDensity"

                    if (!reader.MoveToAttribute("compositeDensity"))
                    {
                        throw new XmlException("ManufacturingMaterial compositeDensity is undefined in source xml.");
                    }
                    string strDensity = reader.Value;
                    // The text is trimmed and lower-cased before Parser.ParseDouble. The number is
                    // then paired with MeasureSystem.Density.MeasureUnit rather than with a unit
                    // read from the text.
                    strDensity = strDensity.Trim().ToLower();

                    double density = Parser.ParseDouble(strDensity);
                    _compositeDensity = new MeasuredValue(density, fraction);


                    if (!reader.MoveToAttribute("article"))
                    {
                        throw new XmlException("ManufacturingMaterial article is undefined in source xml.");
                    }
                    _article = reader.Value;



                    if (!reader.MoveToAttribute("sybmolblock"))
                    {
                        throw new XmlException("ManufacturingMaterial sybmolblock is undefined in source xml.");
                    }
                    // new Guid throws FormatException when the attribute text is not a GUID; the
                    // same holds for the two ID attributes below.
                    _materialSymbol.SybmolBlock = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("viewname"))
                    {
                        throw new XmlException("ManufacturingMaterial viewname is undefined in source xml.");
                    }
                    _materialSymbol.ViewName = reader.Value;

                    if (!reader.MoveToAttribute("materialarticle"))
                    {
                        throw new XmlException("ManufacturingMaterial materialarticle is undefined in source xml.");
                    }
                    _materialSymbol.Article = reader.Value;


                    if (!reader.MoveToAttribute("body_material_id"))
                    {
                        throw new XmlException("ManufacturingMaterial body_material_id is undefined in source xml.");
                    }
                    // Only the IDs are kept here; the body material and manufacturer fields keep
                    // their current objects until Resolve replaces them.
                    _bodyMaterialID = new Guid(reader.Value);


                    if (!reader.MoveToAttribute("manufacturer_id"))
                    {
                        throw new XmlException("ManufacturingMaterial manufacturer_id is undefined in source xml.");
                    }
                    _manufacturerID = new Guid(reader.Value);
                }
            }
        }


        /// <summary>
        /// Looks up both IDs through the resolver, tagging each with its entity kind. A result of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        public virtual void Resolve(IReferenceResolver resolver)
        {
            GuidPtr ptr = new GuidPtr(_bodyMaterialID, EntitiesGuid.PhysicalMaterial);
            IUnique unique = resolver.GetObject(ptr);
            _bodyMaterial = (IPhysicalMaterial)unique;

            ptr = new GuidPtr(_manufacturerID, EntitiesGuid.Manufacturer);
            unique = resolver.GetObject(ptr);
            _manufacturer = (IManufacturer)unique;
        }

        public void ResolveReferences(IReferenceResolver resolver)
        {
        }

        /// <summary>
        /// Reports the manufacturer first and the body material second, each as a Link built with
        /// false.
        /// </summary>
        public virtual void GetReferredItems(List<Link> links)
        {
            links.Add(new Link(_manufacturer, false));
            links.Add(new Link(_bodyMaterial, false));
        }

        public virtual bool Equals(IModifiable other)
        {
            return Equals(other as ManufacturingMaterial);
        }

        /// <summary>
        /// The manufacturer and body material are compared by reference, not by content. The symbol
        /// check is skipped when this object has no symbol, and the article is not compared here.
        /// </summary>
        public virtual bool Equals(ManufacturingMaterial material)
        {
            if (!base.Equals(material))
            {
                return false;
            }

            if (!(_bodyMaterial == material._bodyMaterial))
            {
                return false;
            }

            if (!(_manufacturer == material._manufacturer))
            {
                return false;
            }

            if (_materialSymbol != null && !_materialSymbol.Equals(material._materialSymbol))
            {
                return false;
            }

            if (_description != material._description)
            {
                return false;
            }

            if (_colorCode != material._colorCode)
            {
                return false;
            }


            if (_compositeDensity != material._compositeDensity)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Swaps rather than copies, so `other` ends up holding this object's old content.
        /// </summary>
        public virtual void ReplaceContent(IModifiable other)
        {
            // The cast throws InvalidCastException when other is not a ManufacturingMaterial. The
            // object IDs and the stored reference IDs are not swapped.
            ManufacturingMaterial material = (ManufacturingMaterial)other;
            
            Swap.swap(ref _bodyMaterial, ref material._bodyMaterial);
            Swap.swap(ref _manufacturer, ref material._manufacturer);
            Swap.swap(ref _materialSymbol, ref material._materialSymbol);
            Swap.swap(ref _colorCode, ref material._colorCode);
            Swap.swap(ref _description, ref material._description);
            Swap.swap(ref _compositeDensity, ref material._compositeDensity);
            Swap.swap(ref _name, ref material._name);
            Swap.swap(ref _article, ref material._article);
        }



        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Color ColorCode
        {
            get { return _colorCode; }
            set { _colorCode = value; }
        }

        public MeasuredValue CompositeDensity
        {
            get
            {
                // When the body material is not composite, its own density wins. With Composite
                // false, the getter returns PhysicalMaterial.Density even after the setter has
                // stored another value.
                if (!PhysicalMaterial.Composite)
                {
                    return PhysicalMaterial.Density;
                }

                return _compositeDensity; 
            }
            set { _compositeDensity = value; }
        }

        public IPhysicalMaterial PhysicalMaterial
        {
            get { return _bodyMaterial; }
            set { _bodyMaterial = value; }
        }

        public IManufacturer Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        public ISymbolCode Symbol
        {
            get { return _materialSymbol; }
            // The cast throws InvalidCastException for any ISymbolCode that is not a
            // MaterialSymbol.
            set { _materialSymbol = (MaterialSymbol)value; }
        }

        public string Article
        {
            get { return _article; }
            set { _article = value; }
        }

    }    
}
