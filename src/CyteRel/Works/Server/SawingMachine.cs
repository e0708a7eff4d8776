/*
 * Models a sawing machine: its cutting limits (cut and crosscut length, cut depth, blade widths,
 * minimum detail size), its list of sawing processes ("regimes"), a CAM module configuration and a
 * pattern display style. The constructors fill in defaults. WriteXml stores every limit in
 * millimetres, then a regimes element, then the base Machine content, and ReadXml expects that
 * same layout and order. The two user Guids decide through GetEnabled who may edit the machine,
 * and ReplaceContent swaps state with an edited copy made by Clone. IsSuitable and GetFirstCut
 * check a billet's dimensions against the same cut length to accept it and to pick the first cut
 * direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Runtime.InteropServices;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Server
{
    [UniqueNamedAttribute]
    [Guid("AF03E54B-F92D-4355-A278-67FA63CAE8BA")]
    class SawingMachine: Machine, ISawMachine, ILocked
    {
        /// <summary>
        /// Guid.Empty means no lock; GetEnabled treats any other value as the only user allowed to
        /// edit. Copies made by the copy constructor start unlocked.
        /// </summary>
        private Guid _lockUser;
        /// <summary>
        /// Second user slot, checked by GetEnabled in the same way as _lockUser.
        /// </summary>
        private Guid _modifyUser;
        public bool _laserCut;
        public bool _useInPackage;
        /// <summary>
        /// ReadXml rebuilds this from a plain number in millimetres.
        /// </summary>
        public MeasuredValue _minCutOffset;
        /// <summary>
        /// Used both as the per-side limit in IsSuitable and as the threshold that chooses the
        /// direction in GetFirstCut.
        /// </summary>
        private MeasuredValue _cutLength;
        private MeasuredValue _cutDepth;
        private MeasuredValue _crosscutLength;
        private MeasuredValue _cutBladeWidth;
        private MeasuredValue _crosscutBladeWidth;
        private MeasuredValue _detailLength;
        private MeasuredValue _detailWidth;

        #region Constructors

        /// <summary>
        /// Defaults: 3 m cut and crosscut length, 100 mm cut depth, 4.5 mm for both blade widths,
        /// 100 mm minimum detail length and width, zero minimum cut offset, an empty regime list, a
        /// new CAM configuration, the Corporate style and no lock.
        /// </summary>
        public SawingMachine(IManufacturer manufacturer, string name, string model, Guid id) : base(manufacturer, name, model, id)
        {
            _regimes = new List<SawingProcess>();
            _cutLength = new MeasuredValue(3.0, MeasureSystem.Meter);
            _crosscutLength = new MeasuredValue(3.0, MeasureSystem.Meter);
            _cutDepth = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _cutBladeWidth = new MeasuredValue(4.5, MeasureSystem.Millimeter);
            _crosscutBladeWidth = new MeasuredValue(4.5, MeasureSystem.Millimeter);
            _detailLength = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _detailWidth = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _camConfig = new SawingModuleConfiguration();
            _displayStyle = PatternDisplayStyle.Corporate;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
            _laserCut = false;
            _useInPackage = false;
            _minCutOffset = new MeasuredValue(0.0, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// Sets the same defaults as the other constructor; only the id is passed to the base.
        /// </summary>
        public SawingMachine(Guid id) : base(id)
        {
            _regimes = new List<SawingProcess>();
            _cutLength = new MeasuredValue(3.0, MeasureSystem.Meter);
            _crosscutLength = new MeasuredValue(3.0, MeasureSystem.Meter);
            _cutDepth = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _cutBladeWidth = new MeasuredValue(4.5, MeasureSystem.Millimeter);
            _crosscutBladeWidth = new MeasuredValue(4.5, MeasureSystem.Millimeter);
            _detailLength = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _detailWidth = new MeasuredValue(100.0, MeasureSystem.Millimeter);
            _camConfig = new SawingModuleConfiguration();
            _displayStyle = PatternDisplayStyle.Corporate;
			_lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
            _laserCut = false;
            _useInPackage = false;
            _minCutOffset = new MeasuredValue(0.0, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// The regime list is a new list holding the same SawingProcess objects, so the copy can
        /// add or remove regimes without touching the source, but a change made inside a shared
        /// regime shows in both. The CAM configuration goes through its own copy constructor. Lock
        /// and modify users start empty, so a clone is never locked.
        /// </summary>
        public SawingMachine(SawingMachine copy): base(copy)
        {
            _cutLength = copy._cutLength;
            _cutDepth = copy._cutDepth;
            _crosscutLength = copy._crosscutLength;
            _cutBladeWidth = copy._cutBladeWidth;
            _crosscutBladeWidth = copy._crosscutBladeWidth;
            _detailLength = copy._detailLength;
            _detailWidth = copy._detailWidth;
            _regimes = new List<SawingProcess>(copy._regimes);
            _camConfig = new SawingModuleConfiguration(copy._camConfig);
            _displayStyle = copy._displayStyle;
            _lockUser = Guid.Empty;
            _modifyUser = Guid.Empty;
            _laserCut = copy.LaserCut;
            _useInPackage = copy.UseInPackage;
            _minCutOffset = copy._minCutOffset;
        }
        #endregion
        public Guid LockUser
        {
            get
            {
                return _lockUser;
            }

            set
            {
                _lockUser = value;
            }
        }
        public Guid ModifyUser
        {
            get
            {
                return _modifyUser;
            }

            set
            {
                _modifyUser = value;
            }
        }
        /// <summary>
        /// Each of the two slots must be empty or equal to the user. Example: lock = A and modify
        /// empty gives true for A and false for B; both slots empty gives true for anyone.
        /// </summary>
        public bool GetEnabled(Guid user)
        {
            return (_lockUser == Guid.Empty || user == _lockUser) && (_modifyUser == Guid.Empty || user == _modifyUser);
        }
        #region ISerializable

        /// <summary>
        /// Element name written by WriteXml and required by ReadXml for every element it meets.
        /// </summary>
        static private string Node
        {
            get { return "SawingMachine"; }
        }

        /// <summary>
        /// Each length goes out through ToMillimeter because ReadXml builds every value in
        /// millimetres. Every attribute written here is required by ReadXml, which throws if one is
        /// missing.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            writer.WriteAttributeString("cutLength", _cutLength.ToMillimeter.ToString());
            writer.WriteAttributeString("cutDepth", _cutDepth.ToMillimeter.ToString());
            writer.WriteAttributeString("crosscutLength", _crosscutLength.ToMillimeter.ToString());
            writer.WriteAttributeString("cutBladeWidth", _cutBladeWidth.ToMillimeter.ToString());
            writer.WriteAttributeString("crosscutBladeWidth", _crosscutBladeWidth.ToMillimeter.ToString());
            writer.WriteAttributeString("detailLength", _detailLength.ToMillimeter.ToString());
            writer.WriteAttributeString("detailWidth", _detailWidth.ToMillimeter.ToString());
            writer.WriteAttributeString("displayStyle", _displayStyle.ToString());
            writer.WriteAttributeString("generatorId", _camConfig._generatorId.ToString());
            writer.WriteAttributeString("laserCut", _laserCut.ToString());
            writer.WriteAttributeString("minCutOffset", _minCutOffset.ToString());
            // The programFolder attribute is written with an empty value; ReadXml only checks that
            // it is present and then sets the folder to null.
            string path = string.Empty;
            writer.WriteAttributeString("programFolder", path);

            writer.WriteStartElement("regimes");
            for (int i = 0; i < _regimes.Count; i++)
            {
                _regimes[i].WriteXml(writer);
            }
            // With no regimes a single entry with id Guid.Empty is written. ReadXml drops entries
            // whose id is Guid.Empty, so this reads back as an empty list.
            if (_regimes.Count == 0)
            {
                writer.WriteStartElement(SawingProcess.XmlTag);
                writer.WriteAttributeString("id", Guid.Empty.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Base content is nested inside the SawingMachine element after the regimes, which is
            // the order in which ReadXml hands the reader to base.ReadXml.
            base.WriteXml(writer);
            writer.WriteEndElement();
        }

        public override XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Expects each element found at or below the starting depth to be a SawingMachine element
        /// and throws XmlException on any other name or on any missing attribute. Numeric values
        /// are trimmed, lower-cased, parsed with Parser.ParseDouble and taken as millimetres.
        /// Regimes read here are appended to _regimes, which is not cleared first.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            IMeasureUnit mu = MeasureSystem.Millimeter;

            // Moves off the node the reader is on when called, so baseDepth is the depth of the
            // node that follows it.
            reader.Read();

            int baseDepth = reader.Depth;
            while (reader.Read() && reader.Depth >= baseDepth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name != Node)
                    {
                        throw new XmlException("Invalid SawingMachine declaration in source xml.");
                    }
                    if (!reader.MoveToAttribute("cutLength"))
                    {
                        throw new XmlException("SawingMachine cutLength is undefined in source xml.");
                    }
                    string val = reader.Value;
                    val = val.Trim().ToLower();
                    double src = Parser.ParseDouble(val);
                    _cutLength = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("cutDepth"))
                    {
                        throw new XmlException("SawingMachine cutDepth is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _cutDepth = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("crosscutLength"))
                    {
                        throw new XmlException("SawingMachine crosscutLength is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _crosscutLength = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("cutBladeWidth"))
                    {
                        throw new XmlException("SawingMachine cutBladeWidth is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _cutBladeWidth = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("crosscutBladeWidth"))
                    {
                        throw new XmlException("SawingMachine crosscutBladeWidth is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _crosscutBladeWidth = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("detailLength"))
                    {
                        throw new XmlException("SawingMachine detailLength is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _detailLength = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("detailWidth"))
                    {
                        throw new XmlException("SawingMachine detailWidth is undefined in source xml.");
                    }
                    val = reader.Value;
                    val = val.Trim().ToLower();
                    src = Parser.ParseDouble(val);
                    _detailWidth = new MeasuredValue(src, mu);

                    if (!reader.MoveToAttribute("displayStyle"))
                    {
                        throw new XmlException("SawingMachine displayStyle is undefined in source xml.");
                    }
                    val = reader.Value;
                    // A displayStyle value that matches none of the four names leaves the current
                    // style unchanged, which is Corporate on a new instance.
                    if (val == PatternDisplayStyle.Country.ToString())
                    {
                        _displayStyle = PatternDisplayStyle.Country;
                    }
                    else if (val == PatternDisplayStyle.Classic.ToString())
                    {
                        _displayStyle = PatternDisplayStyle.Classic;
                    }
                    else if (val == PatternDisplayStyle.Pastel.ToString())
                    {
                        _displayStyle = PatternDisplayStyle.Pastel;
                    }
                    else if (val == PatternDisplayStyle.Corporate.ToString())
                    {
                        _displayStyle = PatternDisplayStyle.Corporate;
                    }

                    if (!reader.MoveToAttribute("generatorId"))
                    {
                        throw new XmlException("SawingMachine generatorId is undefined in source xml.");
                    }
                    // The CAM configuration is replaced by a fresh one, and only the generator id
                    // is restored into it.
                    _camConfig = new SawingModuleConfiguration();
                    _camConfig._generatorId = new Guid(reader.Value);

                    if (!reader.MoveToAttribute("laserCut"))
                    {
                        throw new XmlException("Laser cut is undefined in source xml.");
                    }
                    // bool.Parse takes the "True"/"False" text that bool.ToString writes, ignoring
                    // case; any other text throws FormatException.
                    _laserCut = bool.Parse(reader.Value);

                    if (!reader.MoveToAttribute("minCutOffset"))
                    {
                        throw new XmlException("Min cut offset  is undefined in source xml.");
                    }
                    // Unlike the other numbers, this value is passed to Parser.ParseDouble without
                    // trimming or lower-casing.
                    _minCutOffset = new MeasuredValue( Parser.ParseDouble(reader.Value), mu);
                    if (!reader.MoveToAttribute("programFolder"))
                    {
                        throw new XmlException("SawingMachine programFolder is undefined in source xml.");
                    }
                    _camConfig._programFolder = null;
                    // Scans the children of the SawingMachine element until an end element or the
                    // regimes element; only regimes is read, and the scan stops right after it.
                    while (reader.Read() && reader.Depth >= baseDepth)
                    {
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "regimes")
                        {
                            int childDepth = reader.Depth;
                            reader.Read();
                            // Visits every node nested deeper than the regimes element. For each
                            // SawingProcess tag it takes the id attribute, or a newly generated id
                            // if the attribute is absent, and skips the entry when the id is
                            // Guid.Empty.
                            while (childDepth < reader.Depth)
                            {
                                if (reader.Name == SawingProcess.XmlTag)
                                {
                                    Guid id = CyteRel.Works.Core.UniqueObject.NewObjectID;
                                    if (reader.MoveToAttribute("id"))
                                    {
                                        id = new System.Guid(reader.ReadContentAsString());
                                    }
                                    if (id != Guid.Empty)
                                    {
                                        SawingProcess regime = new SawingProcess(string.Empty, id);
                                        // SawingProcess.ReadXml consumes the regime's own content
                                        // from the reader's current position.
                                        regime.ReadXml(reader);
                                        this._regimes.Add(regime);
                                    }
                                }
                                // Advances to the next node so the depth test can end the loop
                                // once the regimes element closes.
                                reader.Read();
                            }
                            break;
                        }
                    }
                    // The base class continues from wherever the regime parsing left the reader.
                    base.ReadXml(reader);
                }
            }
        }
        #endregion
        #region Clone & Equals

        /// <summary>
        /// Goes through the copy constructor, so the clone shares SawingProcess objects with this
        /// machine but has its own list and CAM configuration, and starts unlocked.
        /// </summary>
        public override object Clone()
        {
            return new SawingMachine(this);
        }

        [Obfuscation(Exclude = true)]
        public override bool Equals(Machine other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            SawingMachine o = (SawingMachine)other;

            if (this._regimes.Count != o._regimes.Count)
            {
                return false;
            }
            for (int i = 0; i < this._regimes.Count; i++)
            {
                if (!this._regimes[i].Equals(o._regimes[i]))
                {
                    return false;
                }
            }

            return _crosscutBladeWidth == o._crosscutBladeWidth &&
                _crosscutLength == o._crosscutLength &&
                _cutBladeWidth == o._cutBladeWidth &&
                _cutLength == o._cutLength &&
                _cutDepth == o._cutDepth &&
                _detailLength == o._detailLength &&
                _detailWidth == o._detailWidth &&
                _camConfig.GeneratorID == o._camConfig.GeneratorID &&
                _camConfig.ProgramFolder?.FullName == o._camConfig.ProgramFolder?.FullName &&
                this._displayStyle == o._displayStyle &&
                this._laserCut == o._laserCut &&
                this._useInPackage == o._useInPackage &&
                this._minCutOffset == o._minCutOffset;
        }
        #endregion
        #region IModifiable
        /// <summary>
        /// Swaps fields with the edited object instead of copying, so after the call the edit
        /// object holds this machine's previous values. Lock and modify users are not swapped, so
        /// any lock on this machine stays as it was.
        /// </summary>
        public override void ReplaceContent(IModifiable editObject)
        {
            base.ReplaceContent(editObject);
            SawingMachine edit = (SawingMachine)editObject;
            Swap.swap<SawingModuleConfiguration>(ref this._camConfig, ref edit._camConfig);
            Swap.swap<List<SawingProcess>>(ref this._regimes, ref edit._regimes);
            Swap.swap<MeasuredValue>(ref this._cutLength, ref edit._cutLength);
            Swap.swap<MeasuredValue>(ref this._cutDepth, ref edit._cutDepth);
            Swap.swap<MeasuredValue>(ref this._crosscutLength, ref edit._crosscutLength);
            Swap.swap<MeasuredValue>(ref this._cutBladeWidth, ref edit._cutBladeWidth);
            Swap.swap<MeasuredValue>(ref this._crosscutBladeWidth, ref edit._crosscutBladeWidth);
            Swap.swap<MeasuredValue>(ref this._detailLength, ref edit._detailLength);
            Swap.swap<MeasuredValue>(ref this._detailWidth, ref edit._detailWidth);
            Swap.swap<PatternDisplayStyle>(ref this._displayStyle, ref edit._displayStyle);
            Swap.swap<bool>(ref this._laserCut, ref edit._laserCut);
            Swap.swap<bool>(ref this._useInPackage, ref edit._useInPackage);
            Swap.swap<MeasuredValue>(ref this._minCutOffset, ref edit._minCutOffset);
        }
        #endregion

        public bool LaserCut
        {
            get { return _laserCut; }
        }

        public bool UseInPackage
        {
            get { return _useInPackage; }
        }
        public MeasuredValue MinCutOffset
        {
            get { return _minCutOffset; }
        }

        #region IMachine

        /// <summary>
        /// Returns the shared SawMachineType instance instead of a per-machine value.
        /// </summary>
        public override IMachineType MachineType
        {
            get { return SawMachineType.Instanse; }
        }

        public override IModuleConfiguration CAMModule
        {
            get { return _camConfig; }
        }


        /// <summary>
        /// Falls back to false when there is no CAM module or no generator; SizeEnlarge and
        /// SmallDetail below fall back to 0 in the same cases.
        /// </summary>
        public override bool Enlarge
        {
            get
            {
                return CAMModule != null && CAMModule.Generator != null ? CAMModule.Generator.Enlarge : false;
            }
        }

        public override double SizeEnlarge
        {
            get
            {
                return CAMModule != null && CAMModule.Generator != null ? CAMModule.Generator.SizeEnlarge : 0;
            }
        }

        public override double SmallDetail
        {
            get
            {
                return CAMModule != null && CAMModule.Generator != null ? CAMModule.Generator.SmallDetail : 0;
            }
        }

        #endregion
        #region ISawMachine

        public MeasuredValue MaxCutDepth
        {
            get { return _cutDepth; }
            set { _cutDepth = value; }
        }
        public MeasuredValue MaxCutLength
        {
            get { return _cutLength; }
            set { _cutLength = value; }
        }
        public MeasuredValue MaxCrosscutLength
        {
            get { return _crosscutLength; }
            set { _crosscutLength = value; }
        }
        public MeasuredValue CutBladeWidth
        {
            get { return _cutBladeWidth; }
            set { _cutBladeWidth = value; }
        }
        public MeasuredValue CrosscutBladeWidth
        {
            get { return _crosscutBladeWidth; }
            set { _crosscutBladeWidth = value; }
        }
        public MeasuredValue MinDetailLength
        {
            get { return _detailLength; }
            set { _detailLength = value; }
        }
        public MeasuredValue MinDetailWidth
        {
            get { return _detailWidth; }
            set { _detailWidth = value; }
        }
        /// <summary>
        /// Only the cut length is consulted. Example with a 3 m cut length: a 2.5 m x 2 m billet
        /// gives Length; 3.5 m x 2 m gives WithRotation; 2 m x 3.5 m or 3.5 m x 3.5 m gives Width.
        /// </summary>
        public SawingSettings.Direction GetFirstCut(ISheetBillet billet)
        {
            SquareDimension dimension = billet.Dimension;

            if (dimension.Length <= _cutLength && dimension.Width <= _cutLength)
            {
                return SawingSettings.Direction.Length;
            }
            else if (dimension.Length > _cutLength && dimension.Width <= _cutLength)
            {
                return SawingSettings.Direction.WithRotation;
            }
            else
            {
                return SawingSettings.Direction.Width;
            }
        }

        #region ISawMachine Members

        /// <summary>
        /// Requires the size limits, both minimum detail sizes and material thickness no greater
        /// than the cut depth. With cut length 3 m, 100 mm minimum detail sizes and 100 mm depth:
        /// 3.5 m x 2 m at 50 mm thick passes; 3.5 m x 3.5 m fails; 3 m x 80 mm fails because the
        /// width is below the minimum detail width.
        /// </summary>
        public bool IsSuitable(ISheetBillet billet)
        {
            SquareDimension dimension = billet.Dimension;

            bool result = true;
            // CanRotateBillet returns true, so only this branch runs: one side within the cut
            // length is enough.
            if (CanRotateBillet)
            {
                result = result && (dimension.Length <= _cutLength || dimension.Width <= _cutLength);
            }
            else
            {
                result = result && (dimension.Length <= _cutLength);
                result = result && (dimension.Width <= _cutLength);
            }
            result = result && (dimension.Length >= _detailLength);
            result = result && (dimension.Width >= _detailWidth);
            result = result && (billet.Material.Thickness <= _cutDepth);

            return result;
        }

        /// <summary>
        /// Constant true, so the stricter both-sides check in IsSuitable is never taken.
        /// </summary>
        public bool CanRotateBillet
        {
            get
            {
                return true;
            }
        }

        #region ISawMachine Members

        /// <summary>
        /// Filled by the constructors, ReadXml, ReadRegimes and SetRegimes; swapped whole in
        /// ReplaceContent.
        /// </summary>
        private List<SawingProcess> _regimes;

        /// <summary>
        /// Returns the live list, so callers see later changes made by ReadRegimes or SetRegimes.
        /// </summary>
        public IEnumerable<SawingProcess> AvailableProcess
        {
            get { return _regimes; }
        }
        /// <summary>
        /// Linear search by ID; returns the first match, or null when no regime has that id.
        /// </summary>
        public SawingProcess FindRegime(Guid id)
        {
            for (int i = 0; i < _regimes.Count; i++)
            {
                if (this._regimes[i].ID == id)
                {
                    return this._regimes[i];
                }
            }

            return null;
        }
        #endregion
        #endregion

        #region ISawMachine Members


        /// <summary>
        /// Written by WriteXml as the enum name and matched against the four known names in
        /// ReadXml.
        /// </summary>
        PatternDisplayStyle _displayStyle;
        public PatternDisplayStyle PatternStyle
        {
            get
            {
                return _displayStyle;
            }

            set
            {
                _displayStyle = value;
            }
        }

        /// <summary>
        /// Created in the constructors, replaced in ReadXml and swapped in ReplaceContent.
        /// </summary>
        SawingModuleConfiguration _camConfig;

        #endregion


        /// <summary>
        /// Produces a standalone XML document holding only a regimes element, indented with one
        /// space. Unlike WriteXml, no placeholder entry is written when the list is empty.
        /// </summary>
        public string WriteRegimes()
        {
            StringBuilder strb = new StringBuilder();

            XmlWriterSettings wsettings = new XmlWriterSettings();
            wsettings.Indent = true;
            wsettings.IndentChars = " ";


            using (XmlWriter writer = XmlWriter.Create(strb, wsettings))
            {
                writer.WriteStartDocument(true);

                writer.WriteStartElement("regimes");
                for (int i = 0; i < _regimes.Count; i++)
                {
                    _regimes[i].WriteXml(writer);
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }

            return strb.ToString();
        }

        /// <summary>
        /// Reads until it finds the first regimes element and appends each SawingProcess found
        /// inside it to _regimes; if there is no such element it reads to the end and adds nothing.
        /// A missing id gets a newly generated one, and unlike ReadXml, an entry whose id is
        /// Guid.Empty is kept.
        /// </summary>
        public void ReadRegimes(string xmlDoc)
        {

            using (System.IO.TextReader textReader = new System.IO.StringReader(xmlDoc))
            {

                using (XmlReader reader = XmlReader.Create(textReader))
                {
                    reader.MoveToContent();
                    while (!reader.EOF)
                    {
                        if (reader.Name == "regimes")
                        {
                            int baseDepth = reader.Depth;
                            reader.Read();
                            while (baseDepth < reader.Depth)
                            {
                                if (reader.Name == SawingProcess.XmlTag)
                                {
                                    Guid id = CyteRel.Works.Core.UniqueObject.NewObjectID;
                                    if (reader.MoveToAttribute("id"))
                                    {
                                        id = new System.Guid(reader.ReadContentAsString());
                                    }
                                    SawingProcess regime = new SawingProcess(string.Empty, id);
                                    regime.ReadXml(reader);

                                    this._regimes.Add(regime);
                                }
                                // Steps forward so the depth test ends the loop at the closing
                                // regimes tag.
                                reader.Read();
                            }
                            break;
                        }
                        reader.Read();
                    }
                }
            }

        }

        /// <summary>
        /// Clears the existing list and then adds the given regimes, so the list object itself is
        /// kept and AvailableProcess keeps referring to it. A null argument makes AddRange throw
        /// ArgumentNullException after the list has already been cleared.
        /// </summary>
        public void SetRegimes(IEnumerable<SawingProcess> regimes)
        {
            _regimes.Clear();
            _regimes.AddRange(regimes);
        }
        #endregion



    }
}
