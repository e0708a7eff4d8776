/*
 * Holds the manufacturing data for cutting sheet billets. It has a static table that remaps
 * identifiers, a rectangle base class that stores position and size and writes or reads them as
 * one XML element, the options of a sawing operation, a saw with separate direct and cross cut
 * parameters, and a sheet billet of free size that carries its own copy of material data.
 * SawingProcess writes its two cuts as child elements and reads them back by walking the reader
 * until it leaves the element; each Cut reads only the attributes of the node it is given.
 * Substitution keeps one process-wide list, so pairs added in one run stay visible until ClearList
 * is called. Measured values are written as plain numbers in the default unit of their measure and
 * read back into that unit.
 */
using System;
using System.Collections.Generic;

using CyteRel.PDM;
using CyteRel.Render;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;
using System.CodeDom.Compiler;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Таблица подстановки идентификаторов
    /// </summary>
    public class Substitution
    {
        /// <summary>
        /// Pairs of {old ID, new ID}, kept in insertion order and shared by every caller in the
        /// process; lookups scan it from the start.
        /// </summary>
        static List<Guid[]> _list = new List<Guid[]>();

        /// <summary>
        /// Empties the table; without this, pairs from an earlier run would still answer GetGuid.
        /// </summary>
        public static void ClearList()
        {
            _list.Clear();
        }

        public static void Add(Guid entityID, Guid newID)
        {
            // An identity pair would change nothing, so it is not stored. Duplicates are not
            // checked: adding the same entityID twice keeps both pairs, but only the first one is
            // ever returned.
            if (newID == entityID)
                return;

            _list.Add(new Guid[2] { entityID, newID });
        }

        /// <summary>
        /// Returns the replacement for entityID, or entityID itself when no pair matches. The
        /// search is linear and takes one step only: after Add(A, B) and Add(B, C), GetGuid(A) is
        /// B, not C.
        /// </summary>
        public static Guid GetGuid(Guid entityID)
        {
            for (var i = 0; i < _list.Count; i++)
            {
                var cpl = _list[i];
                if (cpl[0] == entityID)
                    return cpl[1];
            }
            return entityID;
        }
    }

    /// <summary>
    /// Base for billets described by an axis-aligned rectangle: X and Y place it, Length and Width
    /// size it. All four start at zero, and subclasses store them through WriteRectangle and
    /// ReadRectangle.
    /// </summary>
    public abstract class RectangularBillet
    {
        protected internal MeasuredValue _x = MeasuredValue.zero;
        protected internal MeasuredValue _y = MeasuredValue.zero;
        protected internal MeasuredValue _length = MeasuredValue.zero;
        protected internal MeasuredValue _width = MeasuredValue.zero;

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
        public MeasuredValue X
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
        public MeasuredValue Y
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
        /// Names of the rectangle element and its attributes; they are the same strings as the
        /// literals written and read below.
        /// </summary>
        private static class XML
        {
            public const string Rectangle = "rectangle";
            public const string X = "x";
            public const string Y = "y";
            public const string Length = "length";
            public const string Width = "width";
        }

        /// <summary>
        /// Writes one empty rectangle element. Each value is first converted to the default unit of
        /// its measure, so the file holds plain numbers without unit names.
        /// </summary>
        protected void WriteRectangle(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("rectangle");
            writer.WriteAttributeString("x", _x.BringToDefault.ToString());
            writer.WriteAttributeString("y", _y.BringToDefault.ToString());
            writer.WriteAttributeString("length", _length.BringToDefault.ToString());
            writer.WriteAttributeString("width", _width.BringToDefault.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// The reader must be on the rectangle element itself. All four attributes are required,
        /// and the first missing one throws XmlException after the fields read before it have
        /// already been replaced. Each value is read as a length, and the reader is left on the
        /// width attribute, not moved past the element.
        /// </summary>
        protected void ReadRectangle(System.Xml.XmlReader reader)
        {
            if (reader.Name != "rectangle")
                throw new System.Xml.XmlException("Invalid recangle declaration");
            if (!reader.MoveToAttribute("x"))
                throw new System.Xml.XmlException("Invalid recangle declaration");
            _x = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (!reader.MoveToAttribute("y"))
                throw new System.Xml.XmlException("Invalid recangle declaration");
            _y = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (!reader.MoveToAttribute("length"))
                throw new System.Xml.XmlException("Invalid recangle declaration");
            _length = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (!reader.MoveToAttribute("width"))
                throw new System.Xml.XmlException("Invalid recangle declaration");
            _width = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
        }
    }

    /// <summary>
    /// Plain storage for the options of a sawing operation; nothing here checks ranges or links one
    /// option to another.
    /// </summary>
    public class SawingSettings : OperationSettings
    {
        /// <summary>
        /// Several names share one value: None and Length equal Any (0), Horizontal, LeftToRight
        /// and Width equal Horziontal (1), and WithRotation equals Vertical (2). Comparisons go by
        /// value, so FirstCut == Direction.Width is true for Horziontal, and ToString on such a
        /// value may return any of its names.
        /// </summary>
        public enum Direction
        {
            Any,        // Любое направление
            Horziontal, // Горизонтальный рез
            Vertical,   // Вертикальный рез
            // The names callers use: no forced direction, or the side the first cut runs along.
            None = Any, Length = Any, Horizontal = Horziontal, LeftToRight = Horziontal, Width = Horziontal, WithRotation = Vertical,
        }

        /// <summary>
        /// Length is the same value as LongCuts (3), and Optimized1 is the same as Optimal (1).
        /// </summary>
        public enum Optimization
        {
            Economical,     // Наиболее экономичное использование сырья
            Optimal,        // Оптимальный для остатка раскрой
            Manufacturable, // Технологичный раскрой
            LongCuts,       // Длинные резы
            Length = LongCuts, Optimized1 = Optimal,
        }

        /// <summary>
        /// Length equals FromMinToMax (1), and both Width and Hight equal FromMaxToMin (2), so
        /// Width == Hight is true.
        /// </summary>
        public enum SortBands
        {
            NotSort,        // Без сортировки
            FromMinToMax,   // Увеличение ширины полос обрезанных заготовок
            FromMaxToMin,   // Уменьшение ширины полос обрезанных заготовок
            MinToCenter,    // От минимальной в центр
            // The names of the stored band mode (0..3) and of the task default.
            None = NotSort, Length = FromMinToMax, Width = FromMaxToMin, Area = MinToCenter, Hight = FromMaxToMin,
        }

        private Direction _firstCut;
        private SortBands _bandsMode;
        private Optimization _optimization;
        private bool _stripeMode;
        private bool _checkTurns;
        private uint _maxTurns;
        private int _fixDepth;
        private uint _sheetInPackage;
        private bool _onlyPack;
        private uint _filling;

        /// <summary>
        /// Sets the defaults: any first-cut direction, economical cutting, no stripe mode, no band
        /// sorting, turns not checked, MaxTurns 999 and FixDepth 5. SheetInPackage, OnlyPack and
        /// Filling are not set here and keep 0 and false.
        /// </summary>
        public SawingSettings()
            : base()
        {
            _firstCut = Direction.Any;
            _optimization = Optimization.Economical;
            _stripeMode = false;
            _bandsMode = SawingSettings.SortBands.NotSort;
            _checkTurns = false;
            _maxTurns = 999;
            _fixDepth = 5;
        }

        public Direction FirstCut
        {
            get
            {
                return _firstCut;
            }
            set
            {
                _firstCut = value;
            }
        }
        public SortBands BandsMode
        {
            get
            {
                return _bandsMode;
            }
            set
            {
                _bandsMode = value;
            }
        }
        public Optimization CuttingMethod
        {
            get
            {
                return _optimization;
            }
            set
            {
                _optimization = value;
            }
        }
        public bool StripeMode
        {
            get
            {
                return _stripeMode;
            }
            set
            {
                _stripeMode = value;
            }
        }
        public bool CheckTurns
        {
            get
            {
                return _checkTurns;
            }
            set
            {
                _checkTurns = value;
            }
        }
        public uint MaxTurns
        {
            get
            {
                return _maxTurns;
            }
            set
            {
                _maxTurns = value;
            }
        }
        public int FixDepth
        {
            get
            {
                return _fixDepth;
            }
            set
            {
                _fixDepth = value;
            }
        }
        public uint SheetInPackage
        {
            get
            {
                return _sheetInPackage;
            }
            set
            {
                _sheetInPackage = value;
            }
        }
        public bool OnlyPack
        {
            get
            {
                return _onlyPack;
            }
            set
            {
                _onlyPack = value;
            }
        }
        public uint Filling
        {
            get
            {
                return _filling;
            }
            set
            {
                _filling = value;
            }
        }
    }

    /// <summary>
    /// Пилящий станок для ЛПМ и МДФ
    /// </summary>
    public sealed class SawingProcess : NamedUniqueObject
    {
        /// <summary>
        /// Parameters of one kind of cut. Two cuts are equal when blade thickness, allowance and
        /// speed all match, and WriteXml and ReadXml use the same three attribute names.
        /// </summary>
        public struct Cut
        {
            MeasuredValue _bladeThickness;

            /// <summary>    
            /// Припуск на рез, ширина пропила    
            /// </summary>   
            MeasuredValue _allowance;

            /// <summary>
            /// Скорость резания
            /// </summary>
            MeasuredValue _cuttingSpeed;

            public MeasuredValue BladeThickness { get { return _bladeThickness; } set { _bladeThickness = value; } }
            public MeasuredValue Allowance { get { return _allowance; } set { _allowance = value; } }
            public MeasuredValue CuttingSpeed { get { return _cuttingSpeed; } set { _cuttingSpeed = value; } }

            /// <summary>
            /// Only a boxed Cut can match; the value comparison itself is left to operator ==.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || obj.GetType() != GetType())
                    return false;
                if (object.ReferenceEquals(this, obj))
                    return true;
                Cut o = (Cut)obj;
                return this == o;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode() ^ _bladeThickness.GetHashCode() ^ _allowance.GetHashCode() ^ _cuttingSpeed.GetHashCode();
            }

            /// <summary>
            /// Compares field by field with MeasuredValue inequality and stops at the first
            /// difference.
            /// </summary>
            public static bool operator ==(Cut first, Cut second)
            {
                if (first._bladeThickness != second._bladeThickness)
                    return false;
                if (first._allowance != second._allowance)
                    return false;
                if (first._cuttingSpeed != second._cuttingSpeed)
                    return false;
                return true;
            }

            public static bool operator !=(Cut first, Cut second)
            {
                return !(first == second);
            }

            /// <summary>
            /// Adds three attributes to the element the caller has already opened; it writes no
            /// element of its own. Values go out in the default unit of their measure.
            /// </summary>
            internal void WriteXml(System.Xml.XmlWriter writer)
            {
                writer.WriteAttributeString("blade-thickness", BladeThickness.BringToDefault.ToString());
                writer.WriteAttributeString("allowance", Allowance.BringToDefault.ToString());
                writer.WriteAttributeString("speed", CuttingSpeed.BringToDefault.ToString());
            }

            /// <summary>
            /// The reader must be on the cut element. Each attribute is required, may stand in any
            /// order in the file, and throws XmlException if absent. Each number is parsed, rounded
            /// to six decimals and stored in the default unit: blade thickness and allowance as
            /// lengths, speed as a velocity, so 4.40000004 becomes 4.4. If a later attribute is
            /// missing, the earlier fields have already been replaced.
            /// </summary>
            internal void ReadXml(System.Xml.XmlReader reader)
            {
                if (!reader.MoveToAttribute("blade-thickness"))
                    throw new System.Xml.XmlException("Can not find blade-thickness attribute in xml node.");
                double value = Math.Round(Parser.ParseDouble(reader.ReadContentAsString()), 6);
                _bladeThickness = MeasureSystem.Length.CreateDefault(value);

                if (!reader.MoveToAttribute("allowance"))
                    throw new System.Xml.XmlException("Can not find allowance attribute in xml node.");
                value = Parser.ParseDouble(reader.ReadContentAsString());
                _allowance = MeasureSystem.Length.CreateDefault(Math.Round(value, 6));

                if (!reader.MoveToAttribute("speed"))
                    throw new System.Xml.XmlException("Can not find speed attribute in xml node.");
                value = Parser.ParseDouble(reader.ReadContentAsString());
                _cuttingSpeed = MeasureSystem.Velocity.CreateDefault(Math.Round(value, 6));
            }
        }

        /// <summary>  
        /// Припуски и ширина продольного реза (red_2)   
        /// </summary>   
        private Cut _directCut;
        /// <summary>    
        /// Припуски и ширина поперечного реза (red_4)    
        /// </summary>   
        private Cut _crossCut;

        /// <summary>
        /// Both cuts start with a 4.4 mm blade, zero allowance and a speed of 30 in the default
        /// velocity unit.
        /// </summary>
        public SawingProcess(string name, Guid id) : base(name, id) 
        {
            _directCut.BladeThickness = new MeasuredValue(4.4, MeasureSystem.Millimeter);
            _directCut.Allowance = new MeasuredValue(0, MeasureSystem.Millimeter);
            _directCut.CuttingSpeed = MeasureSystem.Velocity.CreateDefault(30.0);
            _crossCut.BladeThickness = new MeasuredValue(4.4, MeasureSystem.Millimeter);
            _crossCut.Allowance = new MeasuredValue(0, MeasureSystem.Millimeter);
            _crossCut.CuttingSpeed = MeasureSystem.Velocity.CreateDefault(30.0);
        }

        public SawingProcess(string name)
            : this(name, UniqueObject.NewObjectID)
        {
        }

        /// <summary>
        /// Only the two blade thicknesses are replaced; allowance and speed keep the defaults from
        /// the main constructor.
        /// </summary>
        public SawingProcess(string name, MeasuredValue directCut, MeasuredValue crossCut)
            : this(name, UniqueObject.NewObjectID)
        {
            _directCut.BladeThickness = directCut;
            _crossCut.BladeThickness = crossCut;
        }

        /// <summary>
        /// Cut is a struct, so both cuts are copied by value and later assignments to one process's
        /// cuts do not reach the other.
        /// </summary>
        public SawingProcess(SawingProcess copy)
            : base(copy)
        {
            _directCut = copy.DirectCut;
            _crossCut = copy.CrossCut;
        }

        /// <summary>
        /// The base comparison comes first; then each cut must match in all three values.
        /// </summary>
        public bool Equals(SawingProcess other)
        {
            if (!base.Equals(other))
                return false;
            if (_directCut != other._directCut)
                return false;
            if (_crossCut != other._crossCut)
                return false;
            return true;
        }

        /// <summary>
        /// Cut is a struct, so the getter returns a copy and assigning DirectCut.Allowance directly
        /// is not allowed in C#. Read the cut, change it and assign it back.
        /// </summary>
        public Cut DirectCut
        {
            get { return _directCut; }
            set { _directCut = value; }
        }

        public Cut CrossCut
        {
            get { return _crossCut; }
            set { _crossCut = value; }
        }

        /// <summary>
        /// Element name that WriteXml writes and ReadXml requires; reading fails on any other
        /// element.
        /// </summary>
        public static string XmlTag { get { return "sawing-process"; } }

        /// <summary>
        /// Writes a sawing-process element with id and name attributes, then direct-cut and
        /// cross-cut children whose attributes come from Cut.WriteXml.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(XmlTag);
            writer.WriteAttributeString("id", base.ID.ToString());
            writer.WriteAttributeString("name", Name);
            writer.WriteStartElement("direct-cut");
            _directCut.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteStartElement("cross-cut");
            _crossCut.WriteXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads what WriteXml produced. The name attribute is required. The id attribute is not
        /// read, so the object keeps the ID it was built with.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.Name != XmlTag)
                throw new System.Xml.XmlException("Invalid node while reading SawingProcess.");
            if (!reader.MoveToAttribute("name"))
                throw new System.Xml.XmlException("Can not find name attribute in xml node.");
            SetName(reader.ReadContentAsString());
            // The depth is taken while the reader sits on the name attribute. The loop then visits
            // every following node at that depth or deeper, which covers the children, and stops
            // once the reader climbs back out.
            int value = reader.Depth;
            reader.Read();
            while (value <= reader.Depth)
            {
                // Only direct-cut and cross-cut elements are used, in either order, and other
                // nodes are skipped. An absent child leaves that cut as it was, and a repeated
                // child overwrites the earlier one.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (reader.Name == "direct-cut")
                        _directCut.ReadXml(reader);
                    else if (reader.Name == "cross-cut")
                        _crossCut.ReadXml(reader);
                }
                reader.Read();
            }
        }
    }

    /// <summary>
    /// Кроеный лист, плитная заготовка неопределённого размера
    /// </summary>
    public sealed class CustomSheetBillet : ISheetBillet
    {
        /// <summary>
        /// Счетчик блокировки заготовки
        /// </summary>
        private int _lockedCounter;

        /// <summary>
        /// Признак заблокированности заготовки
        /// </summary>
        private bool _lockedForEdit;

        /// <summary>
        /// Длина (мм)
        /// </summary>
        public MeasuredValue _length;

        /// <summary>
        /// Ширина (мм)
        /// </summary>
        public MeasuredValue _width;

        /// <summary>
        /// Обзол в образце
        /// </summary>
        private SheetWane _wane;

        /// <summary>
        /// материал кроеного листа
        /// </summary>
        public CustomMaterial _material;

        /// <summary>
        /// Sheet material held by value inside the billet: name, code, isotropy, thickness and
        /// scrap size. Its ID is Guid.Empty and its article is empty, so only these fields tell two
        /// of them apart.
        /// </summary>
        public sealed class CustomMaterial : ISheetMaterial
        {
            public string _name;
            public string _code;
            public bool _isotropic;
            public MeasuredValue _thickness;
            public MeasuredValue _scrapLength;
            public MeasuredValue _scrapWidth;

            /// <summary>
            /// Blank material: empty name, zero thickness and zero scrap size, isotropic. The code
            /// stays null.
            /// </summary>
            public CustomMaterial()
            {
                _name = string.Empty;
                _scrapLength = MeasureSystem.Length.CreateDefault(0.0);
                _scrapWidth = MeasureSystem.Length.CreateDefault(0.0);
                _thickness = MeasureSystem.Length.CreateDefault(0.0);
                _isotropic = true;
            }

            /// <summary>
            /// Copies every field, so replacing a field on the copy does not affect the source.
            /// </summary>
            public CustomMaterial(CustomMaterial copy)
            {
                _name = copy._name;
                _code = copy._code;
                _isotropic = copy._isotropic;
                _thickness = copy._thickness;
                _scrapLength = copy._scrapLength;
                _scrapWidth = copy._scrapWidth;
            }

            public CustomMaterial(string name, string code, bool isotropic, MeasuredValue thickness, MeasuredValue scrapLength, MeasuredValue scrapWidth)
            {
                _name = name;
                _code = code;
                _isotropic = isotropic;
                _thickness = thickness;
                _scrapLength = scrapLength;
                _scrapWidth = scrapWidth;
            }

            public MeasuredValue Thickness { get { return _thickness; } }

            bool IStructuralMaterial.Isotropic { get { return _isotropic; } }

            /// <summary>
            /// Thickness as a plain number in the default length unit.
            /// </summary>
            public double MaterialThickness { get { return _thickness.BringToDefault; } }

            MeasuredValue ISheetMaterial.Thickness { get { return _thickness; } }

            /// <summary>
            /// The scrap size is built from the two stored lengths and split back into them, so
            /// setting it replaces both.
            /// </summary>
            SquareDimension ISheetMaterial.ScrapSize
            {
                get { return new SquareDimension(_scrapLength, _scrapWidth); }
                set
                {
                    _scrapLength = value.Length;
                    _scrapWidth = value.Width;
                }
            }

            #region IUnique Members

            Guid IUnique.ID { get { return Guid.Empty; } }

            #endregion

            #region INamed Members

            string INamed.Name { get { return _name; } }

            #endregion

            #region IManufacturingMaterial Members

            string IManufacturingMaterial.Article
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Always empty; the setter discards the value.
            /// </summary>
            public string mappingName
            {
                get { return ""; }
                set {  }
            }

            bool IStructuralMaterial.Coverable
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            bool ISheetMaterial.IgnoreThickness
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            IAppearance IStructuralMaterial.SurfaceAppearance
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            /// <summary>
            /// BackAppearance and EdgeAppearance both return null for this material.
            /// </summary>
            public IAppearance BackAppearance
            {
                get { return null; }
            }

            public IAppearance EdgeAppearance
            {
                get { return null; }
            }

            bool IStructuralMaterial.HasBillets
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            IPhysicalMaterial IManufacturingMaterial.PhysicalMaterial
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            MeasuredValue IManufacturingMaterial.CompositeDensity
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            string IManufacturingMaterial.Description
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            System.Drawing.Color IManufacturingMaterial.ColorCode
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            CyteRel.Works.Core.ISymbolCode IManufacturingMaterial.Symbol
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            IMaterialType IManufacturingMaterial.MaterialType
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            IManufacturer IManufacturingMaterial.Manufacturer
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }


            #endregion

            #region IComparable<INamed> Members

            int IComparable<INamed>.CompareTo(INamed other)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion

            #region IEquatable<INamed> Members

            bool IEquatable<INamed>.Equals(INamed other)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion

            #region IComparable<string> Members

            int IComparable<string>.CompareTo(string other)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion

            #region IEquatable<string> Members

            bool IEquatable<string>.Equals(string other)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion
        }


        // 06.10.2017 3.3
        public CustomSheetBillet()
        {
            // Zero size, zero wane and a blank material.
            _material = new CustomMaterial();
            _length = MeasureSystem.Length.CreateDefault(0.0);
            _width = MeasureSystem.Length.CreateDefault(0.0);
            _wane = new SheetWane(MeasureSystem.Length.CreateDefault(0.0));
        }

        // 06.10.2017 3.3
        public CustomSheetBillet(ISheetBillet billet, string materialName, string materialCode)
        {
            // The material takes the given name and code but copies isotropy, thickness and scrap
            // size from the source material. Size and wane come from the source billet.
            _material = new CustomMaterial(materialName, materialCode, billet.Material.Isotropic, billet.Material.Thickness, billet.Material.ScrapSize.Length, billet.Material.ScrapSize.Width);

            _length = billet.Dimension.Length;
            _width = billet.Dimension.Width;
            _wane = billet.Wane;
        }

        public CustomSheetBillet(CustomSheetBillet copy)
        {
            // A null copy gives a billet with only a blank material; size and wane keep their
            // default values.
            if (copy != null)
            {
                _length = copy._length;
                _width = copy._width;
                _wane = copy._wane;
                // The material is copied rather than shared, so later changes to its public fields
                // stay with one billet.
                _material = new CustomMaterial(copy._material);
            }
            else
                _material = new CustomMaterial();
        }

        /// <summary>
        /// Stored as given; nothing in this class reads or changes the lock state.
        /// </summary>
        public int LockedCounter
        {
            get { return _lockedCounter; }
            set { _lockedCounter = value; }
        }
        public bool LockedForEdit
        {
            get { return _lockedForEdit; }
            set { _lockedForEdit = value; }
        }

        public SheetWane Wane
        {
            get
            {
                return _wane;
            }
            set
            {
                _wane = value;
            }
        }    

        public double MaterialThickness
        {
            get
            {
                // Zero when no material is set; otherwise the thickness in the default length
                // unit.
                if (_material != null)
                    return _material._thickness.BringToDefault;
                return 0.0;
            }
        }

        /// <summary>
        /// Признак отрезанной кромки
        /// </summary>
        bool ISheetBillet.IsScrap { get { return false; } }

        #region IUnique Members

        Guid IUnique.ID
        {
            get { return Guid.Empty; }
        }

        #endregion

        #region IWeighted Members

        MeasuredValue IWeighted.Weight
        {
            // Weight cannot be asked of this billet; the getter always throws.
            get { throw new Exception("Custom sheet billet is not supposed to be weightable."); }
        }

        #endregion

        #region ISheetBillet Members

        /// <summary>
        /// Габарит полезной части
        /// </summary>
        SquareDimension ISheetBillet.EffectiveDimension
        {
            get
            {
                // The size minus the wane on opposite sides. For example, a 2800 by 2070 sheet
                // with 10 of wane on each side gives 2780 by 2050.
                MeasuredValue length = _length - (_wane.Left + _wane.Right);
                MeasuredValue width = _width - (_wane.Top + _wane.Bottom);
                return new SquareDimension(length, width);
            }
        }

        ISheetMaterial ISheetBillet.Material
        {
            get { return _material; }
            // Because of the cast, only a CustomMaterial or null can be assigned; any other
            // ISheetMaterial throws InvalidCastException.
            set { _material = (CustomMaterial)value; }
        }
        SquareDimension ISheetBillet.Dimension
        {
            // A new SquareDimension is made on each read; setting one copies both sides into the
            // fields.
            get { return new SquareDimension(_length, _width); }
            set 
            {
                _length = value.Length;
                _width = value.Width;
            }
        }

        #endregion

        #region IBillet Members

        /// <summary>
        /// Compares size, all four wane sides and the material. Two custom materials are compared
        /// field by field; any other material goes through object.Equals.
        /// </summary>
        public bool Equals(IBillet billet)
        {
            // A null or non-sheet billet is never equal.
            if (billet == null || !(billet is ISheetBillet))
                return false;

            if (object.ReferenceEquals(this, billet))
                return true;

            ISheetBillet sheet = (ISheetBillet)billet;

            // Length, width and each wane side are compared in turn, and the first difference ends
            // the check.
            if (_length != sheet.Dimension.Length)
                return false;
            if (_width != sheet.Dimension.Width)
                return false;
            if (_wane.Left != sheet.Wane.Left)
                return false;
            if (_wane.Right != sheet.Wane.Right)
                return false;
            if (_wane.Top != sheet.Wane.Top)
                return false;
            if (_wane.Bottom != sheet.Wane.Bottom)
                return false;
            if (!SameMaterial(_material, sheet.Material))
                return false;

            return true;
        }

        /// <summary>
        /// Two custom materials match when all six fields match. Otherwise object.Equals decides:
        /// two nulls match, but a custom material against any other kind, or null against non-null,
        /// does not, because CustomMaterial does not override Equals(object).
        /// </summary>
        private static bool SameMaterial(CustomMaterial material, ISheetMaterial other)
        {
            CustomMaterial custom = other as CustomMaterial;
            if (material == null || custom == null)
                return object.Equals(material, other);
            return material._name == custom._name && material._code == custom._code
                && material._isotropic == custom._isotropic && material._thickness == custom._thickness
                && material._scrapLength == custom._scrapLength && material._scrapWidth == custom._scrapWidth;
        }
        /// <summary>
        /// Always null; this billet holds no sub-billets.
        /// </summary>
        public List<ISheetBillet> Billets
        {
            get
            {
                return null;
            }
        }

        #endregion
    }
}
