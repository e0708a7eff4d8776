/*
 * Keeps the billet for a sawing operation sheet, together with a billets count and a list of scrap
 * undo entries. SawingWithdrawalDocument holds both a pointer to the billet and a
 * CustomSheetBillet cache built from it. WriteXml writes the billet's id, dimensions, material
 * data and wane in default units. ReadXml rebuilds the cache from those elements and points at the
 * billet by its id, or at the cache when no id was stored. ResolveReferences then turns the id
 * into the billet object and reports a billet it cannot find as a load error.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Server
{
    [Guid("D986D93C-B914-4404-B2EA-2B8940C8A343")]
    class SawingWithdrawalDocument : PDM.Document, IExternalReferring, IXmlSerializable
    {
        /// <summary>
        /// Element names for the billet XML; ReadBillet matches the child elements by these names.
        /// </summary>
        private static class XML
        {
            public const string Id = "id";
            public const string Billet = "billet";
            public const string BilletLength = "length";
            public const string BilletWidth = "width";
            public const string BilletThickness = "thickness";
            public const string BilletName = "name";
            public const string Isotropic = "isotropic";
            public const string ScrapLength = "scrap-length";
            public const string ScrapWidth = "scrap-width"; 
            public const string WaneLeft = "wane-left";
            public const string WaneRight = "wane-right";
            public const string WaneTop = "wane-top";
            public const string WaneBottom = "wane-bottom";
            public const string BilletsCount = "billets-packetCount";
        }

        #region Поля

        private SawingDocumentation _parent;

        // Список выпиленных отходов
        private List<IScrapUndo> _scrapSetList;

        /// <summary>
        /// After ReadXml this holds either an id to be resolved or the cached billet itself.
        /// </summary>
        private GuidPtr<ISheetBillet> _billetPtr;
        /// <summary>
        /// Copy of the billet data, rebuilt whenever Billet is set and on reading, so that
        /// SetBilletFromCashe can point the document back at it.
        /// </summary>
        private CustomSheetBillet _billetCache;
        private UInt32 _billetsCount;
        #endregion

        public SawingWithdrawalDocument(SawingDocumentation parent)
            : this(parent, UniqueObject.NewObjectID)
        {
        }
        public SawingWithdrawalDocument(SawingDocumentation parent, Guid id)
            : base(id)
        {
            // Starts with an empty billet pointer and no billet cache.
            _parent = parent;
            _billetPtr = new GuidPtr<ISheetBillet>();
            _scrapSetList = new List<IScrapUndo>();
        }

        /// <summary>
        /// Copies the name, a new cache built from the copy's cache, the billets count and the
        /// billet pointer; the scrap list keeps its current contents.
        /// </summary>
        public void ReadDocument(SawingWithdrawalDocument copy)
        {
            this.SetName(copy.Name);
            
            _billetCache = new CustomSheetBillet(copy._billetCache);
            _billetsCount = copy._billetsCount;
            _billetPtr = new GuidPtr<ISheetBillet>(copy._billetPtr);
        }
        #region Свойства
        /// <summary>
        /// Текущая заготовка
        /// </summary>
        public ISheetBillet Billet
        {
            get
            {
                return _billetPtr.Object;
            }
            set
            {
                // Setting a billet also rebuilds the cache from it, with the material name and an
                // empty string; a null value throws NullReferenceException when its Material is
                // read.
                _billetCache = new CustomSheetBillet(value, value.Material.Name, String.Empty);
                _billetPtr = new GuidPtr<ISheetBillet>(value);
            }
        }
        /// <summary>
        /// Установка заготовки по сохранённым в кэш данным 
        /// </summary>
        public void SetBilletFromCashe()
        {
            // Points at the cache instead of the resolved billet, so later reads see the cached
            // dimensions.
            _billetPtr = new GuidPtr<ISheetBillet>(_billetCache);
        }

        public Guid BilletID
        {
            get 
            { 
                return _billetPtr.ID;
            }
        }

        public List<IScrapUndo> ScrapSetList
        {
            get { return _scrapSetList; }
            set { _scrapSetList = value; }
        }

       
        /// <summary>
        /// Количество заготовок в пачке
        /// для задачи формирования раскладки с одинаковыми заготовками
        /// </summary>
        public UInt32 BilletsCount
        {
            get { return _billetsCount; }
            set { _billetsCount = value; }
        }
        #endregion
        #region Документ для сервера

        public override IPersistent Holder
        {
            // Returns the parent documentation as holder, whereas the settings document returns
            // itself.
            get { return this._parent; }
        }

        public override Guid DocumentClass
        {
            get
            {
                // Uses the runtime type's Guid attribute, so a subclass reports its own class id.
                return this.GetType().GUID;
            }
        }
        #endregion

        #region IExternalReferring Members

        public void OnLink(IUnique item)
        {
        }

        public void OnUnLink(IUnique item)
        {
        }

        /// <summary>
        /// An ErrorException from the resolver is replaced by a new ErrorException whose message
        /// joins the localized load-error text with the missing billet id; other exceptions pass
        /// through unchanged.
        /// </summary>
        public void ResolveReferences(IReferenceResolver resolver)
        {
            try
            {
                resolver.ResolveReference<ISheetBillet>(_billetPtr);
            }
            catch(ErrorException)
            {
                string error = string.Format(global::CyteRel.Works.Server.Properties.Strings.MissedBilletWithID, _billetPtr.ID.ToString());
                throw new ErrorException(string.Format("{0} {1}", 
                    global::CyteRel.Works.Server.Properties.Strings.OperationLoadError, 
                    error));
            }
        }

        public void GetReferredItems(List<Link> links)
        {
            // Reports the billet pointer as the only referred item.
            links.Add(new Link(this._billetPtr, false));
        }
        #endregion


        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Writes one billet element, with the billet id as an attribute and each dimension as a
        /// child element converted to the default unit, and then the billets count as a sibling
        /// element after it.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Billet);

            ISheetBillet billet = Billet;

            writer.WriteAttributeString(XML.Id, billet.ID.ToString());
            writer.WriteElementString(XML.BilletLength, billet.Dimension.Length.BringToDefault.ToString());
            writer.WriteElementString(XML.BilletWidth, billet.Dimension.Width.BringToDefault.ToString());
            writer.WriteElementString(XML.BilletThickness, billet.Material.Thickness.BringToDefault.ToString());
			// The name goes through StringToXML.stringToXML here and is read back through
			// StringToXML.ReadElementStringContent in ReadBillet.
			string Name = StringToXML.stringToXML(billet.Material.Name);
			writer.WriteElementString(XML.BilletName, Name);
			writer.WriteElementString(XML.Isotropic, billet.Material.Isotropic.ToString());
			writer.WriteElementString(XML.ScrapLength, billet.Material.ScrapSize.Length.BringToDefault.ToString());
            writer.WriteElementString(XML.ScrapWidth, billet.Material.ScrapSize.Width.BringToDefault.ToString());
            writer.WriteElementString(XML.WaneLeft, billet.Wane.Left.BringToDefault.ToString());
            writer.WriteElementString(XML.WaneRight, billet.Wane.Right.BringToDefault.ToString());
            writer.WriteElementString(XML.WaneTop, billet.Wane.Top.BringToDefault.ToString());
            writer.WriteElementString(XML.WaneBottom, billet.Wane.Bottom.BringToDefault.ToString());
            
            writer.WriteEndElement();
            writer.WriteElementString(XML.BilletsCount, BilletsCount.ToString());
        }

        /// <summary>
        /// Reads the billet and the billets count from the children of the current element. The
        /// advanced flag is set after a branch has consumed a whole element and left the reader on
        /// the following node; the loop then checks that node directly instead of calling Read,
        /// which would skip it.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            int depth = reader.Depth;
            bool advanced = false;
            while (advanced || reader.Read())
            {
                advanced = false;
                if (reader.Depth <= depth)
                    break;

                if (reader.NodeType != XmlNodeType.Element)
                    continue;


                if (reader.Name == XML.Billet)
                {
                    Guid id = Guid.Empty;
                    if (reader.MoveToAttribute(XML.Id))
                    {
                        // The attribute must hold a valid GUID, or the Guid constructor throws
                        // FormatException.
                        id = new Guid(reader.ReadContentAsString());
                    }
                    // MoveToContent moves the reader from the id attribute back to the billet
                    // element, so ReadBillet takes that element's depth as its limit.
                    reader.MoveToContent();
                    CustomSheetBillet	billetCache = ReadBillet(reader);

                    SetBillet(billetCache, id);
                    advanced = true;
                }
                else if (reader.Name == XML.BilletsCount)
                {
                    // A negative number wraps through the cast to a large unsigned count.
                    this.BilletsCount = (UInt32)reader.ReadElementContentAsInt();
                    advanced = true;
                }
            }
        }

        /// <summary>
        /// Builds a CustomSheetBillet from the billet's child elements, reading each size with its
        /// unit from the length measure system; wane sides that are absent stay at 0 m.
        /// </summary>
        private CustomSheetBillet ReadBillet(XmlReader reader)
        {
            CustomSheetBillet	result = new CustomSheetBillet();

            MeasuredValue waneLeft = new MeasuredValue(0, MeasureSystem.Meter);
            MeasuredValue waneRight = new MeasuredValue(0, MeasureSystem.Meter);
            MeasuredValue waneBottom = new MeasuredValue(0, MeasureSystem.Meter);
            MeasuredValue waneTop = new MeasuredValue(0, MeasureSystem.Meter);

            int depth = reader.Depth;
            bool advanced = false;
            // Because these are separate ifs rather than else-if, one pass can consume several
            // consecutive elements in the order the checks are listed. An element whose check
            // comes earlier is handled on the next pass, which runs without Read because advanced
            // is set.
            while (advanced || reader.Read())
            {
                advanced = false;
                if (reader.Depth <= depth)
                    break;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.BilletName)
                    {
                        result._material._name = StringToXML.ReadElementStringContent(reader);
                        advanced = true;
                    }
                    
                    if (reader.Name == XML.BilletLength)
                    {
                        result._length = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }

                    
                    if (reader.Name == XML.BilletWidth)
                    {
                        result._width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }
                    
                    if (reader.Name == XML.WaneLeft)
                    {
                        waneLeft = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }
                    
                    if (reader.Name == XML.WaneRight)
                    {
                        waneRight = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }

                    
                    if (reader.Name == XML.WaneTop)
                    {
                        waneTop = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }

                    
                    if (reader.Name == XML.WaneBottom)
                    {
                        waneBottom = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }

                    
                    if (reader.Name == XML.BilletThickness)
                    {
                        result._material._thickness = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }
                    
                    if (reader.Name == XML.ScrapLength)
                    {
                        result._material._scrapLength = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }
                    
                    if (reader.Name == XML.ScrapWidth)
                    {
                        result._material._scrapWidth = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                        advanced = true;
                    }

                    if (reader.Name == XML.Isotropic)
                    {
                        result._material._isotropic = XMLUtil.ReadElementAsBool(reader);
                        advanced = true;
                    }

                }
            }

            // The sides are passed in top, left, bottom, right order.
            result.Wane = new SheetWane(waneTop, waneLeft, waneBottom, waneRight);
            return result;
        }
        /// <summary>
        /// Keeps the read data as the cache. With no stored id the pointer refers to the cache
        /// itself; otherwise it carries only the id until ResolveReferences looks the billet up.
        /// </summary>
        private void SetBillet(CustomSheetBillet billetCache, Guid id)
        {
            _billetCache = billetCache;

            if (id == Guid.Empty)
            {
                this._billetPtr = new GuidPtr<ISheetBillet>(_billetCache);
            }
            else 
            {
                this._billetPtr = new GuidPtr<ISheetBillet>(id);
            }
        }
        #endregion
    }
}
