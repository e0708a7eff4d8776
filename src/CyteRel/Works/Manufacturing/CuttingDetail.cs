/*
 * Models one part to be cut from a sheet billet. It holds the part's size, length and width
 * allowances, rotation permission, placement offsets, two short edge codes and an optional
 * preprocessing description. It also writes itself to and reads itself from a single "detail" XML
 * element. The billet is kept as an ID pointer: ReadXml restores only the ID, so ResolveReferences
 * (or the Billet setter) must run before Weight or BilletMaterialName, which go through
 * Billet.Material. Clone and CreateInstance build new details through ReadProperties, which copies
 * most state but shares the ticket and preprocessing objects.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using System.Xml;
using System.Xml.Serialization;
using CyteRel.Works.Assets;
using CyteRel.PDM;
using ContBase;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using System.Diagnostics;
using CyteRel.WinApp.Label;
namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// A part placed on a cutting map. It is compared to other billets by its cut-relevant fields,
    /// and it serialises its size, allowances, names, edge codes and any preprocessing.
    /// </summary>
    [DebuggerNonUserCode()]
    public class CuttingDetail : NamedUniqueObject, IBlankingDetail, IUnique, ICloneable, IBillet, IEquatable<IBillet>, IWeighted, IXmlSerializable, ILabel
    {
        #region Detail State

        public enum State
        {
            Excluded, //!< Не входит а наряд query
            Scheduled, //!< Запланирована к раскрою
            Placed, //! Размещена на карте раскроя
            Unplaced //!Не размещена в карту
        }

        public enum AddDetailResult
        {
            Added,
            ZeroDimension,
            ZeroQuantity,
            SizeTooBigToMachine,
            SizeTooBigToTicket,
            HaveNotBoards
        }

        #endregion Detail State

        /// <summary>
        /// The technological document (ticket) this detail belongs to. Copies share the same
        /// object, and it is not written to XML.
        /// </summary>
        private TechnologicalDocument _ticket;

        /// <summary>
        /// Billet reference held by ID. WriteXml stores only the ID, and the object is attached
        /// later by ResolveReferences or the Billet setter.
        /// </summary>
        private GuidPtr<ISheetBillet> _billet;

        private string _code;

        private string
            _taskImported;

        private int
            _errorcCode;

        /// <summary>
        /// Exposed read-write through DetailNumber and read-only through Number. Both read this
        /// same field.
        /// </summary>
        private uint
            _detailNumber;

        private uint _detailBaseCount;

        /// <summary>
        /// Имеет ли право деталь поворачиваться на 90 градусов
        /// </summary>
        private bool _canRotate;

        /// <summary>
        /// Структура c информацией о допусках
        /// </summary>
        private struct Allowance
        {
            /// <summary>
            /// When true, the allowance follows the cutting map. It is written as the "auto"
            /// attribute of the allowance element.
            /// </summary>
            public bool _auto;
            public MeasuredValue _value;
        }

        /// <summary>
        /// Public and defaults to true. Clone does not copy it, and WriteXml does not write it.
        /// </summary>
        public bool _botNorm = true;

        /// <summary>
        /// Set to 0 only by the parameterless constructor. It is neither copied by ReadProperties
        /// nor serialised.
        /// </summary>
        public int _Quantity;

        /// <summary>
        /// Допуск по длине
        /// </summary>
        private Allowance _lengthAllowance;

        /// <summary>
        /// Допуск по ширине
        /// </summary>
        private Allowance _widthAllowance;

        #region Edge Covering

        /// <summary>
        /// Величина единичного припуска на торце детали (оставлено для совместимости со старым форматом)
        /// </summary>
        public double _leftAllowance, _bottomAllowance, _rightAllowance, _topAllowance;

        /// <summary>
        /// Величина единичного припуска на торце детали
        /// </summary>
        public double _leftEdgeThickness, _bottomEdgeThickness, _rightEdgeThickness, _topEdgeThickness;
        /// <summary>
        /// Edge covering objects. ReadProperties does not copy them and WriteXml does not write
        /// them; only the edge thickness and allowance doubles above are carried into copies.
        /// </summary>
        public EdgeCovering leftEdge;
        public EdgeCovering rightEdge;
        public EdgeCovering topEdge;
        public EdgeCovering botEdge;

        /// <summary>
        /// Raw blank sizes, written with double.ToString and read back with XMLUtil.ReadDouble.
        /// Clones do not receive them.
        /// </summary>
        public double _blankSizeX;
        public double _blankSizeY;

        /// <summary>
        /// Short edge codes. _edgeH is stored first and _edgeW second in the combined "edges" text,
        /// and each is expected to take two characters.
        /// </summary>
        private string
            _edgeW,
            _edgeH;
        private DetailPreprocessing _preprocessing;
        private List<EdgeCovering> _edgeList;

        #endregion Edge Covering

        /// <summary>
        /// Replaces any existing preprocessing with a fresh empty one, so any earlier contour or
        /// operations are dropped.
        /// </summary>
        public void CreatePreProcessing()
        {
            _preprocessing = new DetailPreprocessing();
        }

        /// <summary>
        /// Является ли деталь технологическим обрезком
        /// </summary>
        public bool IsScrap
        {
            // Returns false for every detail of this class.
            get
            {
                return false;
            }
        }

        private string _comment = String.Empty;

        /// <summary>
        /// длина и ширина детали в штангах (в/х), определенные при раскрое
        /// </summary>
        private MeasuredValue _x = MeasuredValue.zero, _y = MeasuredValue.zero,
            _length = MeasuredValue.zero, _width = MeasuredValue.zero;
        /// <summary>
        /// Placeholder written in place of an empty _edgeH so the "edges" text keeps its
        /// two-character prefix. ReadXml turns it back into an empty string.
        /// </summary>
        private string _empty = "__";

        /// <summary>
        /// Starts with empty strings, zero numbers and millimetre zero sizes. The billet pointer is
        /// empty until ResolveReferences or the Billet setter fills it.
        /// </summary>
        public CuttingDetail()
        {
            _code = String.Empty;
            _name = String.Empty;
            _comment = String.Empty;
            _edgeW = String.Empty;
            _edgeH = String.Empty;
            _taskImported = String.Empty;
            _errorcCode = 0;
            _detailNumber = 0;
            _billet = new GuidPtr<ISheetBillet>();
            _x = new MeasuredValue(0, MeasureSystem.Millimeter);
            _y = new MeasuredValue(0, MeasureSystem.Millimeter);
            _length = new MeasuredValue(0, MeasureSystem.Millimeter);
            _width = new MeasuredValue(0, MeasureSystem.Millimeter);
            _Quantity = 0;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, but keeps the given billet pointer
        /// object as is instead of creating a new one.
        /// </summary>
        public CuttingDetail(GuidPtr<ISheetBillet> billet)
        {
            _code = String.Empty;
            _name = String.Empty;
            _comment = String.Empty;
            _edgeW = String.Empty;
            _edgeH = String.Empty;
            _taskImported = String.Empty;
            _errorcCode = 0;
            _detailNumber = 0;
            _billet = billet;
            _x = new MeasuredValue(0, MeasureSystem.Millimeter);
            _y = new MeasuredValue(0, MeasureSystem.Millimeter);
            _length = new MeasuredValue(0, MeasureSystem.Millimeter);
            _width = new MeasuredValue(0, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// Copy used by Clone. ReadProperties copies the field values after the base copy
        /// constructor runs.
        /// </summary>
        public CuttingDetail(CuttingDetail copy)
            : base(copy)
        {
            ReadProperties(copy);
        }

        /// <summary>
        /// Used by CreateInstance: the base gets the copy's name and the supplied id, then
        /// ReadProperties fills the rest.
        /// </summary>
        public CuttingDetail(CuttingDetail copy, Guid id)
            : base(copy._name, id)
        {
            ReadProperties(copy);
        }

        /// <summary>
        /// Throws if the billet pointer has not been resolved, since it dereferences Billet and its
        /// Material.
        /// </summary>
        public string BilletMaterialName
        {
            get
            {
                return Billet.Material.Name;
            }
        }

        /// <summary>
        /// Shared by both copy constructors. The error code, quantity, blank sizes, edge covering
        /// objects and edge list are not carried over.
        /// </summary>
        private void ReadProperties(CuttingDetail copy)
        {
            _code = copy._code;
            _name = copy._name;
            _comment = copy._comment;
            _edgeW = copy._edgeW;
            _edgeH = copy._edgeH;
            _taskImported = copy._taskImported;
            // The copy gets its own pointer object built from the source pointer, so later
            // resolving or reassigning on one detail does not go through the other's pointer.
            _billet = new GuidPtr<ISheetBillet>(copy._billet);

            // Ticket and preprocessing are reference assignments, so changing them through one
            // detail changes them for the other.
            _ticket = copy._ticket;
            _detailNumber = copy._detailNumber;
            _canRotate = copy._canRotate;
            _x = copy._x;
            _y = copy._y;
            _length = copy._length;
            _width = copy._width;
            // Allowance is a struct, so these assignments copy both the flag and the value.
            _lengthAllowance = copy._lengthAllowance;
            _widthAllowance = copy._widthAllowance;

            _detailBaseCount = copy._detailBaseCount;

            _preprocessing = copy._preprocessing;

            _leftAllowance = copy._leftAllowance;
            _leftEdgeThickness = copy._leftEdgeThickness;
            _rightAllowance = copy._rightAllowance;
            _rightEdgeThickness = copy._rightEdgeThickness;
            _topAllowance = copy._topAllowance;
            _topEdgeThickness = copy._topEdgeThickness;
            _bottomAllowance = copy._bottomAllowance;
            _bottomEdgeThickness = copy._bottomEdgeThickness;
        }

        public virtual Object Clone()
        {
            return new CuttingDetail(this);
        }

        public virtual Object CreateInstance(Guid id)
        {
            return new CuttingDetail(this, id);
        }

        /// <summary>
        /// Only another CuttingDetail can be equal. It compares rotation, code, sizes, allowance
        /// values, edge codes, name, comment, number and offsets. Allowance auto flags, base count,
        /// billet and preprocessing do not take part.
        /// </summary>
        public bool Equals(IBillet billet)
        {
            if (billet == null || !(billet is CuttingDetail))
                return false;

            // Same instance: true without comparing fields.
            if (this == billet)
                return true;

            CuttingDetail lhs = (CuttingDetail)billet;
            return _canRotate == lhs._canRotate &&
                _code == lhs._code &&
                _length == lhs._length &&
                _lengthAllowance._value == lhs._lengthAllowance._value &&
                _widthAllowance._value == lhs._widthAllowance._value &&
                _edgeW == lhs._edgeW &&
                _edgeH == lhs._edgeH &&
                _name == lhs._name &&
                _comment == lhs._comment &&
                _detailNumber == lhs._detailNumber &&
                _width == lhs._width &&
                _x == lhs._x &&
                _y == lhs._y;
        }

        /// <summary>
        /// When the pointer carries an ID, the resolver is asked to fill it. A detail read without
        /// a billet ID instead gets the supplied billet directly. Call after ReadXml and before
        /// anything that reads Billet.
        /// </summary>
        public void ResolveReferences(IReferenceResolver resolver, ISheetBillet customBillet)
        {
            if (_billet.ID != Guid.Empty)
            {
                resolver.ResolveReference(_billet);
            }
            else
            {
                _billet.Object = customBillet;
            }
        }

        #region CuttingDetail Properties

        public TechnologicalDocument Document
        {
            get
            {
                return _ticket;
            }
            set
            {
                _ticket = value;
            }
        }

        public uint DetailNumber
        {
            get
            {
                return _detailNumber;
            }
            set
            {
                _detailNumber = value;
            }
        }

        /// <summary>
        /// Only SquareDimension can match. Example: a 600×400 detail matches a 600×400 dimension
        /// always, and a 400×600 one only when _canRotate is true.
        /// </summary>
        public bool SuitsDimention(IDimention dim)
        {
            if (dim is SquareDimension)
            {
                SquareDimension new_dim = (SquareDimension)dim;

                if (Width == new_dim.Width && Length == new_dim.Length)
                    return true;

                if (_canRotate
                    && Width == new_dim.Length
                    && Length == new_dim.Width)
                    return true;
            }

            return false;
        }

        public ISheetBillet Billet
        {
            get
            {
                return _billet.Object;
            }
            set
            {
                _billet.Object = value;
            }
        }

        /// <summary>
        ///     Артикул
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null. Comment and
                // ImportedTask do the same.
                _code = (value == null) ? String.Empty : value;
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = (value == null) ? String.Empty : value;
            }
        }

        public string ImportedTask
        {
            get
            {
                return _taskImported;
            }
            set
            {
                _taskImported = (value == null) ? String.Empty : value;
            }
        }

        public int ErrorCode
        {
            get
            {
                return _errorcCode;
            }
            set
            {
                _errorcCode = value;
            }
        }

        public uint Number
        {
            get
            {
                return _detailNumber;
            }
        }

        public uint BaseCount
        {
            get
            {
                return _detailBaseCount;
            }
            set
            {
                _detailBaseCount = value;
            }
        }

        /// <summary>
        /// Определяет, можно ли деталь поворачивать на 90 град.
        /// </summary>
        public bool CanRotate
        {
            get
            {
                return _canRotate;
            }
            set
            {
                if (_billet == null)
                {
                    throw new InvalidOperationException("NOLOC:Can not assing texture orientation without material");
                }

                _canRotate = value;
            }
        }

        /// <summary>
        /// True whenever a preprocessing object is attached, even one created empty by
        /// CreatePreProcessing.
        /// </summary>
        public bool IsDetailPreprocessing
        {
            get
            {
                return _preprocessing != null;
            }
        }

        /// <summary>
        /// Длина детали
        /// </summary>
        public MeasuredValue Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
            }
        }

        /// <summary>
        /// Ширина детали
        /// </summary>
        public MeasuredValue Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Определяет, следуют ли допуски по длине заготовки допускам, установленным на карте раскроя
        /// </summary>
        public bool LengthAllowanceAuto
        {
            get
            {
                return _lengthAllowance._auto;
            }
            set
            {
                _lengthAllowance._auto = value;
            }
        }

        /// <summary>
        /// Суммарный припуск по длине заготовки для этой детали
        /// </summary>
        public MeasuredValue LengthAllowance
        {
            get
            {
                return _lengthAllowance._value;
            }
            set
            {
                _lengthAllowance._value = value;
            }
        }

        /// <summary>
        /// Определяет, следуют ли допуски по ширине заготовки допускам, установленным на карте раскроя
        /// </summary>
        public bool WidthAllowanceAuto
        {
            get
            {
                return _widthAllowance._auto;
            }
            set
            {
                _widthAllowance._auto = value;
            }
        }

        /// <summary>
        /// Суммарный припуск по ширине заготовки для этой детали
        /// </summary>
        public MeasuredValue WidthAllowance
        {
            get
            {
                return _widthAllowance._value;
            }
            set
            {
                _widthAllowance._value = value;
            }
        }

        /// <summary>
        /// Текст длинных кромок
        /// </summary>
        public string EdgeLen
        {
            // Unlike Code or Comment, null is stored as given here and in EdgeHig.
            get
            {
                return _edgeW;
            }
            set
            {
                _edgeW = value;
            }
        }

        /// <summary>
        /// Текст коротких кромок
        /// </summary>
        public string EdgeHig
        {
            get
            {
                return _edgeH;
            }
            set
            {
                _edgeH = value;
            }
        }

        /// <summary>
        /// Смещение детали по длине
        /// </summary>
        public MeasuredValue OffsetX
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        /// Смещение детали по ширине
        /// </summary>
        public MeasuredValue OffsetY
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        ///     Размеры детали в работе в/х
        /// </summary>
        public SquareDimension Dimension
        {
            // Builds a new SquareDimension from the current Length and Width on every call, so
            // changing it does not change the detail.
            get
            {
                return new SquareDimension(Length, Width);
            }
        }

        /// <summary>
        /// Вес детали
        /// </summary>
        public MeasuredValue Weight
        {
            get
            {
                // Area times material thickness times composite density, with MeasuredValue
                // carrying the units. Needs a resolved billet and material.
                return Length * Width * Billet.Material.Thickness * Billet.Material.CompositeDensity;
            }
        }

        /// <summary>
        /// Same formula as Weight, but with a caller-supplied material, so it works without a
        /// resolved billet.
        /// </summary>
        public MeasuredValue detailWeight(ISheetMaterial material)
        {
            return Length * Width * material.Thickness * material.CompositeDensity;
        }


        public DetailPreprocessing Preprocessing
        {
            get { return _preprocessing; }
            set { _preprocessing = value; }
        }

        /// <summary>
        /// Held only here: not copied by ReadProperties and not serialised.
        /// </summary>
        public List<EdgeCovering> EdgeList
        {
            get { return _edgeList; }
            set { _edgeList = value; }
        }

        #endregion CuttingDetail Properties

        #region Xml Serialization

        /// <summary>
        /// Element and attribute names shared by WriteXml and ReadXml. Changing one breaks reading
        /// of files already written.
        /// </summary>
        private static class XML
        {
            public const string
                Detail = "detail",
                Number = "number",
                Length = "length",
                Width = "width",
    blankSizeX = "BLANKSIZEX",
    blankSizeY = "BLANKSIZEY",
                Edges = "edges",
                Edges_v1 = "edges_v1",
                LengthAllowance = "length-allowance",
                WidthAllowance = "width-allowance",
                Rotatable = "rotatable",
                Name = "name",
                Code = "code",
                Comment = "comment",
                ImportTask = "import-task",
                Auto = "auto",
                Billet = "billet",
                BaseCount = "base-count";
        }

        /// <summary>
        /// Writes one "detail" element. It holds number, base count, billet ID, sizes, allowances,
        /// rotation, the four strings, the combined edge codes and then any preprocessing elements.
        /// ReadXml recognises each of these names.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Detail);
            writer.WriteElementString(XML.Number, _detailNumber.ToString());
            writer.WriteElementString(XML.BaseCount, _detailBaseCount.ToString());
            writer.WriteElementString(XML.Billet, _billet.ID.ToString());
            // Sizes are converted with BringToDefault before writing, and ReadXml reads them back
            // as length values.
            writer.WriteElementString(XML.Length, Length.BringToDefault.ToString());
            writer.WriteElementString(XML.Width, Width.BringToDefault.ToString());
            writer.WriteElementString(XML.blankSizeX, _blankSizeX.ToString());
            writer.WriteElementString(XML.blankSizeY, _blankSizeY.ToString());
            // Produces an element whose "auto" attribute holds the flag and whose text holds the
            // allowance value. ReadXml reads the attribute first and then the text.
            writer.WriteStartElement(XML.LengthAllowance);
            writer.WriteStartAttribute(XML.Auto);
            writer.WriteValue(LengthAllowanceAuto);
            writer.WriteEndAttribute();
            writer.WriteString(LengthAllowance.BringToDefault.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement(XML.WidthAllowance);
            writer.WriteStartAttribute(XML.Auto);
            writer.WriteValue(WidthAllowanceAuto);
            writer.WriteEndAttribute();
            writer.WriteString(WidthAllowance.BringToDefault.ToString());
            writer.WriteEndElement();
            writer.WriteElementString(XML.Rotatable, _canRotate.ToString());
            // Text fields go through StringToXML.stringToXML here and are read back with
            // StringToXML.ReadElementStringContent.
            string s = StringToXML.stringToXML(_name);
            writer.WriteElementString(XML.Name, s);
            s = StringToXML.stringToXML(_code);
            writer.WriteElementString(XML.Code, s);
            s = StringToXML.stringToXML(_comment);
            writer.WriteElementString(XML.Comment, s);
            s = StringToXML.stringToXML(_taskImported);
            writer.WriteElementString(XML.ImportTask, s);
            // Example: _edgeH "AB" and _edgeW "CD" give "ABCD"; an empty _edgeH with "CD" gives
            // "__CD". ReadXml splits this text back at position 2.
            string w = string.Copy(_edgeH);
            if (string.IsNullOrEmpty(_edgeH)) { w = _empty; }
            var sw = w + _edgeW;
            writer.WriteElementString(XML.Edges, sw);

            if (_preprocessing != null)
            {
                // The contour tag name passed here must match the "BOARDCONTOURCORE" name ReadXml
                // looks for.
                _preprocessing.WriteContour(writer, "BOARDCONTOURCORE");
                _preprocessing.WriteSawCut(writer);
                _preprocessing.WriteSawCut1(writer);
                _preprocessing.WriteDetailNotch(writer);
                _preprocessing.WriteDetailMilling(writer);
                _preprocessing.WriteTextureRotate(writer);
                _preprocessing.WriteDetailDrilling(writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the children of the current element until the reader climbs back to its starting
        /// depth. Known elements go to fields or setters; the rotation flag goes through the
        /// CanRotate setter. Unknown elements are skipped, and preprocessing tags are collected
        /// into a temporary object.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Collects BOARDCONTOURCORE, NOTCH, SAWCUT, SAWCUT_1, MILLING, DRILLING and TEXTUREANG
            // content. It replaces _preprocessing only after the loop, and only if something was
            // read.
            var pre = new DetailPreprocessing();

            // Depth of the element the reader is on when called. The loop stops at the first node
            // not deeper than this.
            int Depth = reader.Depth;
            bool reread = false;

            // When reread is set, the reader already sits on an unprocessed element, so Read is
            // skipped for one pass.
            while ((reread || reader.Read()) && reader.Depth > Depth)
            {
                reread = false;
                // Parsed as (NodeType == Element) == false: text, whitespace and end tags are
                // skipped.
                if (reader.NodeType == XmlNodeType.Element == false)
                    continue;

                // A nested "detail" start tag is stepped over, and its children are read as this
                // detail's own.
                if (reader.Name == XML.Detail)
                    continue;

                #region Работа

                // Each ReadElementContentAs* call consumes the whole element and leaves the reader
                // after its end tag. The check at the bottom of the loop depends on that.
                if (reader.Name == XML.Number)
                    _detailNumber = (uint)reader.ReadElementContentAsInt();

                else if (reader.Name == XML.BaseCount)
                    _detailBaseCount = (uint)reader.ReadElementContentAsInt();

                else if (reader.Name == XML.Billet)
                {
                    string bt = reader.ReadElementContentAsString();
                    // Only the ID is restored here; the billet object stays unset until
                    // ResolveReferences.
                    _billet = new GuidPtr<ISheetBillet>(new Guid(bt));
                }

                else if (reader.Name == XML.Length)
                    Length = XMLUtil.ReadElementAsNamedValue(reader,MeasureSystem.Length);

                else if (reader.Name == XML.Width)
                    Width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);

                else if (reader.Name == XML.blankSizeX)
                    _blankSizeX = XMLUtil.ReadDouble(reader, 1);

                else if (reader.Name == XML.blankSizeY)
                    _blankSizeY = XMLUtil.ReadDouble(reader, 1);

                else if (reader.Name == XML.LengthAllowance)
                {
                    // The flag is optional. Without the attribute the current auto value is kept.
                    if (reader.MoveToAttribute(XML.Auto))
                        LengthAllowanceAuto = reader.ReadContentAsBoolean();
                    // Returns to the element node so its text content can be read as the allowance
                    // value.
                    reader.MoveToElement();
                    LengthAllowance = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                }

                else if (reader.Name == XML.WidthAllowance)
                {
                    if (reader.MoveToAttribute(XML.Auto))
                        WidthAllowanceAuto = reader.ReadContentAsBoolean();
                    reader.MoveToElement();
                    WidthAllowance = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);
                }

                else if (reader.Name == "BOARDCONTOURCORE")
                    pre.ReadContour(reader);

                else if (reader.Name == "NOTCH")
                    pre.ReadDetailNotch(reader);

                else if (reader.Name == "SAWCUT")
                    pre.ReadSawCut(reader, false);

                else if (reader.Name == "SAWCUT_1")
                    pre.ReadSawCut1(reader, false);

                else if (reader.Name == "MILLING")
                    pre.ReadDetailMilling(reader);

                else if (reader.Name == "DRILLING")
                    pre.ReadDetailDrilling(reader);

                else if (reader.Name == "TEXTUREANG")
                    pre.ReadTextureRotate(reader);

                #endregion Работа

                #region PDM
                else if (reader.Name == XML.Rotatable)
                    CanRotate = XMLUtil.ReadElementAsBool(reader);

                else if (reader.Name == XML.Name)
                    SetName(StringToXML.ReadElementStringContent(reader));

                else if (reader.Name == XML.Code)
                    Code = StringToXML.ReadElementStringContent(reader);

                else if (reader.Name == XML.Comment)
                    Comment = StringToXML.ReadElementStringContent(reader);

                else if (reader.Name == XML.ImportTask)
                    ImportedTask = StringToXML.ReadElementStringContent(reader);

                else if (reader.Name == XML.Edges)
                {
                    // Both codes are cleared first, so a short or empty "edges" text leaves the
                    // missing parts empty.
                    EdgeLen = string.Empty;
                    EdgeHig = string.Empty;

                    string edgesText = reader.ReadElementContentAsString();
                    if (edgesText != null)
                    {
                        // Example: "__CD" gives EdgeHig "__" and EdgeLen "CD", then the
                        // placeholder check turns EdgeHig into "". "AB" gives EdgeHig "AB" and
                        // EdgeLen "".
                        if (edgesText.Length > 0)
                            EdgeHig = edgesText.Substring(0, Math.Min(2, edgesText.Length));
                        // Four or more characters take the next two as EdgeLen; exactly three take
                        // only the third.
                        if (edgesText.Length > 3)
                            EdgeLen = edgesText.Substring(2, 2);
                        else if (edgesText.Length > 2)
                            EdgeLen = edgesText.Substring(2, 1);

                        // Either code equal to the "__" placeholder means no edge and becomes
                        // empty.
                        if (EdgeLen == _empty)
                            EdgeLen = string.Empty;
                        if (EdgeHig == _empty)
                            EdgeHig = string.Empty;
                    }

                }
                else if (reader.Name == XML.Edges_v1)
                {
                    // The edges_v1 format puts EdgeLen first and EdgeHig second, the reverse of
                    // "edges", and it has no "__" placeholder handling.
                    EdgeLen = string.Empty;
                    EdgeHig = string.Empty;

                    string edgesText = reader.ReadElementContentAsString();
                    if (edgesText != null)
                    {
                        if (edgesText.Length > 0)
                            EdgeLen = edgesText.Substring(0, 2);
                        if (edgesText.Length > 2)
                            EdgeHig = edgesText.Substring(2, 2);
                    }
                }
                else
                    continue;
                #endregion

                // A handled element that left the reader on the next sibling element must not be
                // passed over by the next Read.
                reread = reader.NodeType == XmlNodeType.Element;
            }

            // Otherwise the existing _preprocessing is left as it was before the call.
            if (pre.NotEmpty(false) == true)
            {
                _preprocessing = pre;
                // Arcs are rotated only when a nonzero texture angle was read.
                if (_preprocessing.TextureAng != 0.0)
                {
                    pre.RotateArcs();
                }
                // The read contour is locked right after loading.
                if (pre.Contour != null)
                {
                    pre.Contour.LockContour(0.0, false);
                }
            }
        }

        #endregion Xml Serialization


        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion IXmlSerializable Members

        /// <summary>
        /// These flags are false whenever no preprocessing is attached, and otherwise reflect the
        /// preprocessing object.
        /// </summary>
        public bool HaveDrilling
        {
            get { return _preprocessing != null && _preprocessing.HaveDrilling; }
        }

        public bool HaveEdgeDrilling
        {
            get { return _preprocessing != null && _preprocessing.HaveEdgeDrilling; }
        }

        public bool HaveMilling
        {
            get { return _preprocessing != null && _preprocessing.HaveMilling; }
        }

        public bool HaveNotch
        {
            get { return _preprocessing != null && _preprocessing.HaveNotch; }
        }

        /// <summary>
        /// True when either kind of saw cut is present, regardless of the Hidden flag checked by
        /// SawCutBottom.
        /// </summary>
        public bool SawCutTop
        {
            get
            {
                return _preprocessing != null && (_preprocessing.HaveSawCut || _preprocessing.HaveSawCut1);
            }
        }

        /// <summary>
        /// True when any straight saw cut in either saw-cut list is marked Hidden.
        /// </summary>
        public bool SawCutBottom
        {
            get
            {
                if (_preprocessing != null && (_preprocessing.HaveSawCut || _preprocessing.HaveSawCut1))
                {
                    // Both lists are scanned whenever either saw-cut kind is present. The first
                    // Hidden entry ends the search.
                    for (int i = 0; i < _preprocessing.Sawcut._listStraigtSawCut.Count; i++)
                        if (_preprocessing.Sawcut._listStraigtSawCut[i].Hidden)
                            return true;
                    for (int i = 0; i < _preprocessing.Sawcut1._listStraigtSawCut1.Count; i++)
                        if (_preprocessing.Sawcut1._listStraigtSawCut1[i].Hidden)
                            return true;
                }
                return false;
            }
        }
    }
}
