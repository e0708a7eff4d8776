/*
 * Persists the settings part of a sawing operation sheet: which saw machine and regime run it, the
 * task header, the cutting options, the auto-allowance options and the schedule of details to cut.
 * SawingSettingsDocument writes all of this as XML in WriteXml and reads it back in ReadXml. After
 * loading, ResolveReferences turns the stored machine and regime ids back into objects, taking the
 * regime from the resolved machine, and resolves each detail template against the billet of the
 * parent's withdrawal document. The detail schedule is written from, and read back into, the
 * schedule of the parent's operation. AutoAllowance holds the allowance options and writes them as
 * attributes on an element its owner opens.
 */
namespace CyteRel.Works.Server
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.IO;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Xml.Schema;

    using Core;
    using PDM;
    using Manufacturing;
    using System.Collections;
    using Assets;

    using Properties;


    /// <summary>
    /// Содержит информацию о всех элементах плана раскроя
    /// на данном операционном листе
    /// </summary>
    [Guid("54DA2CC3-5DBF-469f-9A8F-FA70F229CB1A")]
    class SawingSettingsDocument : PDM.Document, IPersistent, IXmlSerializable
    {
        /// <summary>
        /// Element and attribute names shared by WriteXml, ReadXml and the detail methods; changing
        /// a name here changes the stored format, and elements written under the old name are no
        /// longer matched on reading.
        /// </summary>
        private static class XML
        {
            public const string Id = "id";
            public const string Machine = "machine";
            public const string Regime = "regime";
            public const string Style = "style";
            public const string Task = "task";
            public const string Date = "date";
            public const string Name = "name";
            public const string Number = "number";
            public const string Comment = "comment";
            public const string Complect = "complect";
            
            public const string Settings = "settings";
            public const string FirstCut = "first-cut";
            public const string Optimization = "optimization";
            public const string StripeMode = "stripe-mode";

            public const string ProductionSchedule = "production-schedule";
            public const string BundleCount = "bundle-packetCount";
            public const string DetailSchedule = "detail-schedule";
            public const string Detail = "detail";
            public const string ProcessedDetails = "processed-details";
            public const string State = "state";
            public const string Template = "template";
            public const string Count = "count";
            public const string Image = "image";
            public const string ImageLength = "byte-length";

            public const string AllowanceMode = "allowance-mode";
        }
        #region Поля

        /// <summary>
        /// Owning documentation. It gives access to the operation, whose detail schedule
        /// WriteDetails and ReadDetails use, and to the withdrawal document, whose billet the
        /// detail templates are built and resolved against.
        /// </summary>
        private SawingDocumentation _parent;
        // Список смен распиливания детали и число выполненных деталей
        private ProductionSchedule<ISawing, CuttingDetail> _schedule;
        private String _taskDate = String.Empty;
        /// <summary>
        /// Number of sets; starts at 1 and is stored as element content rather than as an
        /// attribute.
        /// </summary>
        private UInt32 _complect = 1;
        private String _taskName = String.Empty;
        private UInt32 _taskNumber;
        private String _taskComment = String.Empty;

        // Настройки выбранного режима
        private SawingSettings _settings;
        /// <summary>
        /// Holds only an id after ReadXml; ResolveReferences fills in the object by asking the
        /// resolved machine for the regime with that id.
        /// </summary>
        private GuidPtr<SawingProcess> _regime;
        /// <summary>
        /// Set only from the style attribute on reading, while WriteXml writes the machine's own
        /// pattern style instead of this field.
        /// </summary>
        private int _style;

        /// <summary>
        /// ReadXml stores only the machine id here, and ResolveReferences resolves it through the
        /// resolver.
        /// </summary>
        private GuidPtr<ISawMachine> _executingMachinePtr;

        /// <summary>
        /// Concrete allowance options, exposed to callers only through the IAutoAllowance
        /// interface.
        /// </summary>
        private AutoAllowance _autoAllowance;
        #endregion
        #region Создание
        /// <summary>
        /// Конструктор для создания документа в памяти
        /// </summary>
        public SawingSettingsDocument(SawingDocumentation parent, Guid id)
            : base(id)
        {
            _parent = parent;
            _settings = new SawingSettings();
            _autoAllowance = new AutoAllowance();
            _executingMachinePtr = new GuidPtr<ISawMachine>();
            // The schedule is built from the parent's Operation, so parent must not be null when
            // this constructor runs.
            _schedule = new ProductionSchedule<ISawing, CuttingDetail>(parent.Operation);
            _regime = new GuidPtr<SawingProcess>();
        }

        /// <summary>
        /// Creates the document under a freshly generated object id.
        /// </summary>
        public SawingSettingsDocument(SawingDocumentation parent) :
            this(parent, UniqueObject.NewObjectID)
        { 
        }

        /// <summary>
        /// Copies another document into this one. The name, cutting method, first cut, stripe mode
        /// and settings name are set on the existing settings object, the machine and regime
        /// pointers are rebuilt from the copy's, and the allowance and schedule copy themselves
        /// through Read. Task date, name, number, comment, complect and style keep their current
        /// values.
        /// </summary>
        public void ReadDocument(SawingSettingsDocument copy)
        {
            this.SetName(copy.Name);
            this._settings.CuttingMethod = copy._settings.CuttingMethod;
            this._settings.FirstCut = copy._settings.FirstCut;
            this._settings.StripeMode = copy._settings.StripeMode;
            this._settings.SetName(copy._settings.Name);

            // New pointer objects are built from the copy's, so the two documents do not share one
            // pointer instance.
            _regime = new GuidPtr<SawingProcess>(copy._regime);
            _executingMachinePtr = new GuidPtr<ISawMachine>(copy._executingMachinePtr);

            _autoAllowance.Read(copy._autoAllowance);
            _schedule.Read(copy._schedule);
        }
        #endregion
        #region Свойства


        #region Режимы и настройки режимов
        /// <summary>
        /// Настройки режима
        /// </summary>
        public SawingSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }
        /// <summary>
        /// Режим
        /// </summary>
        public SawingProcess Regime
        {
            get { return _regime.Object; }
            set { _regime.Object = value; }
        }
        /// <summary>
        /// Стиль станка (стремка или полосовка)
        /// </summary>
        public int Style
        {
            get { return _style; }
            set { _style = value; }
        }
        #endregion
        #region Наряд/задача
        /// <summary>
        /// Дата выполнения
        /// </summary>
        public String TaskDate
        {
            get { return _taskDate; }
            set { _taskDate = value; }
        }
        /// <summary>
        /// Номер задачи
        /// </summary>
        public UInt32 TaskNumber
        {
            get { return _taskNumber; }
            set { _taskNumber = value; }
        }
        /// <summary>
        /// Количество комплектов распиливания детали
        /// </summary>
        public UInt32 Complect
        {
            get { return _complect; }
            set { _complect = value; }
        }

        /// <summary>
        /// Название задачи
        /// </summary>
        public String TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }

        public String TaskComment
        {
            get { return _taskComment; }
            set { _taskComment = value; }
        }
        #endregion
        /// <summary>
        /// Станок, в котором выполняется операция
        /// </summary>
        public ISawMachine Machine
        {
            get
            {
                return _executingMachinePtr.Object;
            }
            set
            {
                // A null machine is refused with ArgumentNullException; WriteXml later casts this
                // machine, so it must be a SawingMachine by the time the document is written.
                if(value == null)
                    throw new ArgumentNullException("machine");

                _executingMachinePtr.Object = value;
            }
        }

        public ProductionSchedule<ISawing, CuttingDetail> DetailSchedule
        {
            get
            {
                return _schedule;
            }
        }

        public IAutoAllowance AutoAllowance
        {
            get { return _autoAllowance; }
        }
        #endregion
        
        /// <summary>
        /// The document is its own persistence holder, whereas the withdrawal document returns its
        /// parent.
        /// </summary>
        public override IPersistent Holder
        {
            get { return this; }
        }

        #region Load, Save
        /// <summary>
        /// Format version reported to the document framework.
        /// </summary>
        public override uint Version
        {
            get { return 1;  }
        }

        public override Guid DocumentClass
        {
            get
            {
                // The class id comes from the Guid attribute on this class; Save and Load pass it
                // to DocumentSerializer, so changing that attribute changes the class id they use.
                return typeof(SawingSettingsDocument).GUID;
            }
        }

        public void Save(Stream stream)
        {
            PDM.DocumentSerializer.WriteDocument(stream, this.DocumentClass, this);
        }

        public void Load(Stream stream)
        {
            PDM.DocumentSerializer.ReadDocument(stream, this.DocumentClass, this);
        }

        /// <summary>
        /// The machine is resolved first because the regime is then looked up on it by the stored
        /// regime id; if the machine is still null, the regime keeps only its id. Each detail
        /// template in this document's own schedule is then resolved against the current billet of
        /// the parent's withdrawal document.
        /// </summary>
        public  void ResolveReferences(IReferenceResolver resolver)
        {
            resolver.ResolveReference<ISawMachine>(this._executingMachinePtr);
            if (this._executingMachinePtr.Object != null)
            {
                this._regime.Object = this._executingMachinePtr.Object.FindRegime(this._regime.ID);
            }

            IEnumerator<DetailSet<ISawing, CuttingDetail>> details = this._schedule.Details;
            while (details.MoveNext())
            {
                details.Current.Template.ResolveReferences(resolver, this._parent.WithdrawalDoc.Billet);
            }
        }

        /// <summary>
        /// Writes, in this order, the machine element with machine id, regime id and style, then
        /// the task, complect, settings, allowance-mode and production-schedule elements. ReadXml
        /// matches top-level elements by name, so their order matters only inside the schedule,
        /// where ReadDetails expects it.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Machine);
            writer.WriteAttributeString(XML.Id, this._executingMachinePtr.ID.ToString());
            writer.WriteAttributeString(XML.Regime, this._regime.ID.ToString());
            // The style is taken from the machine itself. The machine must be a SawingMachine, or
            // the cast throws InvalidCastException; if the pointer holds no machine,
            // NullReferenceException follows.
            int styleInt = (int) ((SawingMachine)_executingMachinePtr.Object).PatternStyle;
            writer.WriteAttributeString(XML.Style, styleInt.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML.Task);
            writer.WriteAttributeString(XML.Date, _taskDate);
            writer.WriteAttributeString(XML.Name, _taskName);
            writer.WriteAttributeString(XML.Number, _taskNumber.ToString());
            writer.WriteAttributeString(XML.Comment, _taskComment);
            writer.WriteEndElement();

            // Complect is element content rather than an attribute, so ReadXml reads it with
            // ReadString.
            writer.WriteElementString(XML.Complect, _complect.ToString());

            writer.WriteStartElement(XML.Settings);
            // Enum values are written by name so that ReadXml can parse them back with Enum.Parse.
            writer.WriteAttributeString(XML.Optimization, this._settings.CuttingMethod.ToString());
            writer.WriteAttributeString(XML.FirstCut, this._settings.FirstCut.ToString());
            writer.WriteAttributeString(XML.StripeMode, this._settings.StripeMode.ToString());
            writer.WriteEndElement();

            // AutoAllowance writes only attributes, so it has to be called while this element is
            // open and before any content is written into it.
            writer.WriteStartElement(XML.AllowanceMode);
            this._autoAllowance.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteStartElement(XML.ProductionSchedule);
            // The details come from the parent operation's schedule, not from _schedule.
            this.WriteDetails(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Walks the children of the current element until the reader returns to its starting depth
        /// and dispatches on the element name. Unknown elements are skipped, and a missing
        /// attribute leaves the current value in place. Attributes are fetched with
        /// MoveToAttribute, so their order within an element does not matter.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            int depth = reader.Depth;
            while (reader.Read())
            {
                // Returning to the starting depth means the end of the element the reader began
                // on, so reading stops there.
                if (reader.Depth <= depth)
                    break;

                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                if(reader.Name == XML.Machine)
                {
                    if(reader.MoveToAttribute(XML.Id))
                    {
                        // A value that is not a valid GUID makes the Guid constructor throw
                        // FormatException.
                        this._executingMachinePtr =new GuidPtr<ISawMachine>(new Guid(reader.Value));
                    }
                    if (reader.MoveToAttribute(XML.Regime ))
                    {
                        this._regime = new GuidPtr<SawingProcess>(new Guid(reader.Value));
                    }
                    if (reader.MoveToAttribute(XML.Style))
                    {
                        // int.Parse throws FormatException on a style that is not a number.
                        this._style = int.Parse(reader.Value);
                    }
                }


                else if (reader.Name == XML.Task)
                {
                    if (reader.MoveToAttribute(XML.Date))
                    {
                        this._taskDate = reader.Value;
                    }
                    if (reader.MoveToAttribute(XML.Name))
                    {
                        this._taskName = reader.Value;
                    }
                    if (reader.MoveToAttribute(XML.Number))
                    {
                        // UInt32.Parse rejects a negative or non-numeric task number with an
                        // exception.
                        this._taskNumber = UInt32.Parse(reader.Value);
                    }
                    if (reader.MoveToAttribute(XML.Comment))
                    {
                        this._taskComment = reader.Value;
                    }
                }

                else if (reader.Name == XML.Complect)
                {
                    // ReadString leaves the reader on the end tag of the element, so the following
                    // Read moves to the next sibling. A negative value turns into
                    // a large unsigned count through the cast.
                    this._complect = (uint) XmlConvert.ToInt32(reader.ReadString());
                }

                else if (reader.Name == XML.Settings)
                {
                    if (reader.MoveToAttribute(XML.Optimization))
                    {
                        // Enum.Parse throws ArgumentException on a name that is not a member of
                        // the enum.
                        this._settings.CuttingMethod = (SawingSettings.Optimization)Enum.Parse(typeof(SawingSettings.Optimization), reader.Value);
                    }
                    if (reader.MoveToAttribute(XML.FirstCut))
                    {
                        this._settings.FirstCut = (SawingSettings.Direction)Enum.Parse(typeof(SawingSettings.Direction), reader.Value);
                    }
                    if (reader.MoveToAttribute(XML.StripeMode))
                    {
                        bool stripeMode = false;
                        // A value that does not parse as a boolean leaves StripeMode unchanged
                        // instead of throwing.
                        if(bool.TryParse(reader.Value.ToLower(), out stripeMode))
                            this._settings.StripeMode = stripeMode;
                    }
                }

                if (reader.Name == XML.AllowanceMode)
                {
                    // The allowance reads its attributes from this element; the next Read then
                    // moves from the attribute to the node that follows the element.
                    this._autoAllowance.ReadXml(reader);
                } 
                else if(reader.Name == XML.ProductionSchedule)
                {
                    // The reader already stands on the production-schedule element, so
                    // MoveToContent keeps it there, and ReadDetails takes that element's depth as
                    // its limit.
                    reader.MoveToContent();
                    this.ReadDetails(reader);
                }

            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Details

        /// <summary>
        /// Tries to load the detail label template from the file named in the application settings.
        /// A missing file, a false result from LoadXml or any exception leaves the template null,
        /// and then no image is written. Each detail set of the parent operation becomes a
        /// detail-schedule element holding state and count, the template, the ids of processed
        /// details and, when enabled, a label image.
        /// </summary>
        private void WriteDetails(XmlWriter writer)
        {
            WinApp.Label.Label detailTemplate = new WinApp.Label.Label();
            string labelTemplate = WinApp.Properties.Settings.Default.LabelTemplateDetailFile;
            try
            {
                if (System.IO.File.Exists(labelTemplate))
                {
                    if (!detailTemplate.LoadXml(labelTemplate))
                        detailTemplate = null;
                }
                else
                    detailTemplate = null;
            }
            catch
            {
                detailTemplate = null;
            }


            IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = _parent.Operation.DetailSchedule.Details;
            while (sets.MoveNext())
            {
                DetailSet<ISawing, CuttingDetail> set = sets.Current;

                writer.WriteStartElement(XML.DetailSchedule);
                writer.WriteAttributeString(XML.State, set.State.ToString());
                writer.WriteAttributeString(XML.Count, set.Count.ToString());

                // The template is written before the processed details because ReadDetails
                // schedules a set when it reaches processed-details, using the template it read
                // just before.
                writer.WriteStartElement(XML.Template);
                set.Template.WriteXml(writer);
                writer.WriteEndElement();

                writer.WriteStartElement(XML.ProcessedDetails);
                foreach (CuttingDetail processed in set.ProcessedDetails)
                    writer.WriteElementString(XML.Detail, processed.ID.ToString());
                writer.WriteEndElement();

                // An image is added only when all three label settings are on and the template
                // file has loaded; ReadDetails does not read the image element back.
                if (global::CyteRel.Works.Manufacturing.Properties.Settings.Default.DoLabelImage)
                {
                    if (global::CyteRel.Works.Manufacturing.Properties.Settings.Default.LabelImages)
                    {
                        if (global::CyteRel.Works.Manufacturing.Properties.Settings.Default.DetailImages)
                        {
                            if (detailTemplate != null)
                                WriteImage(writer, set.Template, detailTemplate, _parent.Operation);
                        }
                    }
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Renders the detail's label as PNG bytes inside an image element. The byte-length
        /// attribute holds the byte count and the content holds the bytes as BinHex, two hex
        /// characters per byte, so a 1500-byte PNG gives byte-length 1500 and 3000 characters of
        /// content.
        /// </summary>
        private void WriteImage(XmlWriter writer, CuttingDetail detail, WinApp.Label.Label template, Manufacturing.ISawing operation)
        {
            writer.WriteStartElement(XML.Image);

            WinApp.Label.Label label = this.CreateDetailLabel(detail, template, operation);
            // The output resolution of the rendered label comes from the server settings.
            label.outDPI = global::CyteRel.Works.Server.Properties.ServerSettings.Default.LabelImageDPI;


            Bitmap image = label.DrawLable();
            MemoryStream stream = new MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            byte[] areaBuffer = stream.ToArray();

            // The length attribute has to be written before WriteBinHex, because an attribute
            // cannot follow element content.
            writer.WriteStartAttribute(XML.ImageLength);
            writer.WriteValue(areaBuffer.Length);
            writer.WriteEndAttribute();
            writer.WriteBinHex(areaBuffer, 0, areaBuffer.Length);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds a separate label from the template for each detail and fills it from the detail
        /// and the operation; the operation must implement IOperationLabel, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private WinApp.Label.Label CreateDetailLabel(CuttingDetail detail, WinApp.Label.Label template, Manufacturing.ISawing operation)
        {
            WinApp.Label.Label result = new WinApp.Label.Label(template);
            result.FillLabel(detail, (WinApp.Label.IOperationLabel)operation, -1, 1, 0);

            return result;
        }

        /// <summary>
        /// Reads detail-schedule elements and schedules each set on the parent operation's
        /// schedule, not on _schedule. State, count and template carry over from one set to the
        /// next, so a set that lacks an attribute or a template reuses the previous set's values,
        /// and a processed-details element seen before any template passes a null template.
        /// </summary>
        private void ReadDetails(XmlReader reader)
        {
            int state = 0;
            uint count = 0;
            CuttingDetail detailTemplate = null;

            int depth = reader.Depth;
            while (reader.Read())
            {
                if (reader.Depth <= depth)
                    break;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.DetailSchedule)
                    {
                        if (reader.MoveToAttribute(XML.State))
                            state = int.Parse(reader.Value);
                        if (reader.MoveToAttribute(XML.Count))
                            count = (uint)int.Parse(reader.Value);

                        // Template
                        reader.MoveToContent();
                        // MoveToContent just above moves the reader from the last attribute back
                        // to the detail-schedule element, so sDepth is that element's depth and
                        // the inner loop stays within its children.
                        int sDepth = reader.Depth;
                        while (reader.Read())
                        {
                            if (reader.Depth <= sDepth)
                                break;
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == XML.Template)
                                {
                                    // The billet pointer takes whatever billet id the withdrawal
                                    // document holds at this moment.
                                    detailTemplate = new CuttingDetail(new GuidPtr<ISheetBillet>(this._parent.WithdrawalDoc.BilletID));
                                    reader.MoveToContent();
                                    detailTemplate.ReadXml(reader);
                                }

                                if (reader.Name == XML.ProcessedDetails)
                                {
                                    LinkedList<string> ids = new LinkedList<string>();
                                    int pDepth = reader.Depth;
                                    // Collects the text of each detail element until
                                    // processed-details ends; ReadString leaves the reader on the
                                    // detail's end tag, so the next Read moves on to the following
                                    // detail.
                                    while (reader.Read())
                                    {
                                        if (reader.Depth <= pDepth)
                                            break;

                                        if (reader.NodeType == XmlNodeType.Element && reader.Name == XML.Detail)
                                        {
                                            ids.AddLast(reader.ReadString());
                                        }
                                    }
                                    // Scheduling happens once per processed-details element, with
                                    // the ids passed in document order.
                                    this._parent.Operation.DetailSchedule.ScheduleDetails(detailTemplate, count, state, ids.GetEnumerator());

                                }
                            }
                        }

                    }
                }

            }
        }

        #endregion
    }

    /// <summary>
    /// Stored as attributes of the allowance-mode element. ReadXml requires the regime, edges and
    /// mode attributes and treats add-value as optional, with its presence alone switching AddValue
    /// on.
    /// </summary>
    class AutoAllowance : IAutoAllowance
    {
        private static class XML
        {
            public const string AllowanceMode = "allowance-mode";

            public const string Regime = "regime";
            public const string Edges = "edges";
            public const string AddValue = "add-value";
            public const string Mode = "mode";
        }

        private bool _useRegime;
        private bool _useEdges;
        private bool _addValue;
        private global::CyteRel.Works.Core.Measures.MeasuredValue _deltaValue;
        
        private AllowanceCalcMode _mode;

        #region Создание объекта
        /// <summary>
        /// Defaults are regime and edges on, no added value, TopBottom mode and a zero length in
        /// the default length unit.
        /// </summary>
        public AutoAllowance()
        {
            this._useRegime = true;
            this._useEdges = true;
            this._addValue = false;
            this._mode = AllowanceCalcMode.TopBottom;
            this._deltaValue = Core.Measures.MeasureSystem.Length.CreateDefault(0);
        }

        /// <summary>
        /// Copies all five options from the other instance.
        /// </summary>
        public void Read(AutoAllowance copy)
        {
            _useEdges = copy._useEdges;
            _useRegime = copy._useRegime;
            _addValue = copy._addValue;
            _mode = copy._mode;
            _deltaValue = copy._deltaValue;
        }

        #endregion

        #region Запись и чтение из XML

        /// <summary>
        /// Writes attributes only, onto the element the caller has opened. Each WriteStartAttribute
        /// closes the attribute before it, and the last one is closed when the caller ends the
        /// element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartAttribute(XML.Regime);
            writer.WriteValue(this.UseRegime);
            writer.WriteStartAttribute(XML.Edges);
            writer.WriteValue(this.UseEdges);
            // add-value is written only when AddValue is on, so a false AddValue is stored as the
            // absence of the attribute; the value is converted to the default length unit before
            // writing.
            if (this._addValue)
            {
                writer.WriteStartAttribute(XML.AddValue);
                writer.WriteValue(this.DeltaValue.BringToDefault.ToString());
            }
            writer.WriteStartAttribute(XML.Mode);
            writer.WriteValue((int)this.Mode);
        }

        /// <summary>
        /// Reads the attributes of the current element in any order. A missing regime, edges or
        /// mode attribute raises XmlException, while a missing add-value switches AddValue off and
        /// resets the delta to zero.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (!reader.MoveToAttribute(XML.Regime))
                throw new XmlException("Missed regime mode in auto-allowance.");
            this.UseRegime = reader.ReadContentAsBoolean();

            if (!reader.MoveToAttribute(XML.Edges))
                throw new XmlException("Missed edges mode in auto-allowance.");
            this.UseEdges = reader.ReadContentAsBoolean();

            if (reader.MoveToAttribute(XML.AddValue))
            {
                this.AddValue = true;
                this._deltaValue = PDM.XMLUtil.ReadAttributeAsNamedValue(reader, Core.Measures.MeasureSystem.Length);
            }
            else
            {
                this.AddValue = false;
                this._deltaValue = Core.Measures.MeasureSystem.Length.CreateDefault(0);
            }

            if (!reader.MoveToAttribute(XML.Mode))
                throw new XmlException("Missed calculation mode in auto-allowance.");
            // The integer is cast to the enum without a range check, so any number is accepted as
            // a mode.
            this.Mode = (AllowanceCalcMode)reader.ReadContentAsInt();
        }
        #endregion

        #region IAutoAllowance Members
        public bool UseRegime 
        {
            get { return _useRegime; }
            set { _useRegime = value; }
        }

        public bool UseEdges
        {
            get { return _useEdges; }
            set { _useEdges = value; }
        }

        public bool AddValue
        {
            get { return _addValue; }
            set { _addValue = value; }
        }

        public global::CyteRel.Works.Core.Measures.MeasuredValue DeltaValue
        {
            get { return _deltaValue; }
            set { _deltaValue = value; }
        }

        public AllowanceCalcMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        #endregion
    }

}
