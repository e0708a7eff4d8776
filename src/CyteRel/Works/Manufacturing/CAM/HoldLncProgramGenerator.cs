/*
 * Generates CNC part programs from the cutting tickets of a sawing task: one G-code file for each
 * copy of each ticket group, plus optional label bitmaps. PrepareModule must run first, because it
 * keeps the task and loads the tool table from HoldLncTools.xml that findTool and the drilling
 * lookups search. GenerateOperationProgram builds the output folder and the file names.
 * WriteTicket then emits a header, face drilling, optional saw cuts, per-detail slot, notch and
 * outer-contour milling, an optional scrap cut and the closing block. A tool change is written
 * only when the needed tool's Guid differs from currTool, which WriteTicket clears for each file.
 * _tableZero decides whether every Z value is counted from the table or from the sheet top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM
{
    internal partial class HoldLncProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Configuration of the running operation. GenerateOperationProgram and the Config setter
        /// both assign it, and OutputPath reads its ProgramFolder, returning an empty string while
        /// the configuration or the folder is null.
        /// </summary>
        internal SawingModuleConfiguration _config;
        private double wlabel;
        private double hlabel;
        /// <summary>
        /// Task handed to PrepareModule. Its Name or Number starts each program name and its Number
        /// names the .nc files, so GenerateOperationProgram relies on PrepareModule having set it.
        /// </summary>
        private IManufacturingTask _task;
        /// <summary>
        /// Z origin choice copied from _settings.TableZero. When true, Z is counted from the table,
        /// so the sheet top is at Z = _thickness. When false, every Z is shifted down by
        /// _thickness, so the sheet top is Z 0; for an 18 mm sheet a point at table Z 0 is then
        /// written as Z -18.
        /// </summary>
        private bool _tableZero;
        /// <summary>
        /// Blade width from the sawing configuration. An outer-milling tool whose diameter exceeds
        /// it is refused in WriteDetail and CalcScrapCut with an error message, and no contour or
        /// scrap cut is written with it.
        /// </summary>
        private double _cutBlade;
        /// <summary>
        /// Edge covering schema that FindDeatilContour passes to ContourAllowance when it builds
        /// the allowance contour of a detail.
        /// </summary>
        private IEdgeCoveringSchema _schema;
        /// <summary>
        /// Ticket rotation read from HoldLncTicketRotation and passed to every TicketTurn call. In
        /// the saw-cut direction test, the values 1 and 3 swap X and Y, as block rotations 1 and 3
        /// do.
        /// </summary>
        private int _ticketRotated;
        private List<CycleStruct> CycleList;
        /// <summary>
        /// Style value received by GenerateOperationProgram and passed unchanged to TicketTurn and
        /// DetailCorn, so it takes part in every turned coordinate.
        /// </summary>
        private int _style;
        /// <summary>
        /// Billet length and width in mm of the ticket being written, both set by WriteTicket.
        /// CalcScrapCut weighs the scrap strips with them, and the back-side sort origin uses the
        /// width.
        /// </summary>
        private double _ticketL;
        private double _ticketW;
        /// <summary>
        /// Ticket currently being written, set first thing in WriteTicket. The scrap, sawcut,
        /// contour, zigzag and hole helpers read billet size, wane and turning from it, so their
        /// output is only valid during a WriteTicket call.
        /// </summary>
        private CuttingTicket _ticket;
        /// <summary>
        /// Tool whose change block was last written to the current file. Each change block is
        /// emitted only when the needed tool's Guid differs from this one, so consecutive
        /// operations with one tool share a single M06.
        /// </summary>
        private GcodeTool currTool;
        /// <summary>
        /// Sheet thickness in mm of the ticket's material, set by WriteTicket. It is the reference
        /// for all depth, lift and sheet-top arithmetic in the helpers.
        /// </summary>
        private double _thickness;
        private DetailBlock.DetailPlacement _block;
        /// <summary>
        /// Folder holding HoldLncTools.xml. PrepareModule replaces this default with the system
        /// database directory before the tool file is read.
        /// </summary>
        private string databaseFolder = "C:\\";
        /// <summary>
        /// Tool table filled by readToolList. findTool matches its entries by Guid and
        /// findDrillingTool receives the whole list, so it has to be loaded before any ticket is
        /// written.
        /// </summary>
        private List<GcodeTool> _toolList = new List<GcodeTool>();
        /// <summary>
        /// Shared default settings instance. Nearly every choice in the generated program comes
        /// from it, and GenerateOperationProgram also stores the output folder into its
        /// HoldLncTaskFolder.
        /// </summary>
        private ServerSettings _settings = ServerSettings.Default;
        /// <summary>
        /// Output folder of the current operation: the configured program folder, extended by the
        /// program name when a folder is created for each program.
        /// </summary>
        private string saveDir = string.Empty;

        /// <summary>
        /// Registers the module with the base class under its display name and a fixed Guid.
        /// </summary>
        public HoldLncProgramGenerator()
            : base("Hold Lnc(*.cnc)", new Guid("FEEB16D3-E5C2-4B7E-8F2F-14A2EED07813"))
        {
        }

        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
        {
            _task = task;
            databaseFolder = SystemConfiguration.GetDatabaseDirectory();
            // Clearing first keeps a repeated PrepareModule from appending the same tools twice.
            // readToolList opens the file through FileInfo.OpenRead, so a missing HoldLncTools.xml
            // throws out of this method.
            _toolList.Clear();
            readToolList();
        }

        /// <summary>
        /// Replaces characters that are not allowed in Windows file names. A comma becomes a point
        /// and an asterisk an x, so 16*2,5 turns into 16x2.5. Percent, question mark, both slashes,
        /// quotes, colon and angle brackets all become underscores.
        /// </summary>
        private string PatchString(string name)
        {
            name = name.Replace(',', '.');
            name = name.Replace('*', 'x');
            name = name.Replace('%', '_');
            name = name.Replace('?', '_');
            name = name.Replace('/', '_');
            name = name.Replace('\\', '_');
            name = name.Replace('\'', '_');
            name = name.Replace('"', '_');
            name = name.Replace(':', '_');
            name = name.Replace('<', '_');
            name = name.Replace('>', '_');
            return name;
        }

        private double ReadElementAsDouble(XmlReader reader)
        {
            // Reads the whole element text and parses it with Parser.ParseDouble rather than with
            // the XML reader's own number conversion. The reader ends up positioned after the
            // element's end tag.
            return Parser.ParseDouble(reader.ReadElementContentAsString());
        }

        /// <summary>
        /// Fills _toolList from HoldLncTools.xml. Each Tool element under the root becomes one
        /// GcodeTool, and its children Name, SpindleNumber, Diameter, Step, RotationSpeed,
        /// WorkingFeed, MillingTool and Guid set its fields. Unknown children are skipped. An
        /// integer or boolean the reader cannot convert throws and aborts the load.
        /// </summary>
        private void readToolList()
        {
            FileInfo toolFile = new FileInfo(databaseFolder + "\\HoldLncTools.xml");
            using (Stream input = toolFile.OpenRead())
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.CloseInput = true;
                using (XmlReader reader = XmlReader.Create(input, readerSettings))
                {
                    // MoveToContent puts the reader on the root element, so rootDepth is the
                    // root's depth and the outer loop stops when its end tag is reached.
                    reader.MoveToContent();
                    int rootDepth = reader.Depth;
                    // The depth checks end each loop at the closing tag of its element.
                    // ReadElementContent* already moves past the element, so inside a Tool the
                    // reader moves on only for nodes that were not read.
                    while (reader.Read() && reader.Depth > rootDepth)
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tool")
                        {
                            GcodeTool tool = new GcodeTool();
                            int toolDepth = reader.Depth;
                            // Steps onto the first child node of the Tool element, so its fields
                            // sit one level deeper than toolDepth.
                            reader.Read();
                            while (reader.Depth > toolDepth)
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "Name")
                                    {
                                        tool._toolName = StringToXML.ReadElementStringContent(reader);
                                    }
                                    else if (reader.Name == "SpindleNumber")
                                    {
                                        tool._spindleNumber = reader.ReadElementContentAsInt();
                                    }
                                    else if (reader.Name == "Diameter")
                                    {
                                        tool._diameter = ReadElementAsDouble(reader);
                                    }
                                    else if (reader.Name == "Step")
                                    {
                                        tool._step = ReadElementAsDouble(reader);
                                    }
                                    else if (reader.Name == "RotationSpeed")
                                    {
                                        tool._rotationSpeed = ReadElementAsDouble(reader);
                                    }
                                    else if (reader.Name == "WorkingFeed")
                                    {
                                        tool._workingFeed = ReadElementAsDouble(reader);
                                    }
                                    else if (reader.Name == "MillingTool")
                                    {
                                        tool._millingTool = reader.ReadElementContentAsBoolean();
                                    }
                                    else if (reader.Name == "Guid")
                                    {
                                        string guidText = StringToXML.ReadElementStringContent(reader);
                                        // A Guid text that is missing, or that parses to
                                        // Guid.Empty, is replaced by a new random Guid on every
                                        // load. Settings pick tools by Guid through findTool, so
                                        // only tools with a stored Guid can be chosen that way.
                                        // Malformed Guid text makes the Guid constructor throw.
                                        Guid guid = string.IsNullOrEmpty(guidText) ? Guid.Empty : new Guid(guidText);
                                        if (guid != Guid.Empty)
                                        {
                                            tool._guid = guid;
                                        }
                                        else
                                        {
                                            guid = Guid.NewGuid();
                                            tool._guid = guid;
                                        }
                                    }
                                    else
                                    {
                                        // Skip moves past the whole unknown element, children
                                        // included, so the depth test of the inner loop stays
                                        // correct.
                                        reader.Skip();
                                    }
                                }
                                else
                                {
                                    // Text, whitespace and end tags are stepped over one node at a
                                    // time. Reaching the Tool end tag drops the depth and ends the
                                    // inner loop.
                                    reader.Read();
                                }
                            }
                            // The tool is added even when some children were absent; those fields
                            // keep whatever value a new GcodeTool has.
                            _toolList.Add(tool);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one BMP label for each placed detail, for every copy of every ticket group, into
        /// a Label subfolder of saveDir. Nothing is written unless HoldLncGenerateLabels is on and
        /// the template at HoldLncLabelTemplate loads.
        /// </summary>
        private SquareDimension CreateLabels(DetailsCounter counter, string saveDir, uint operationNumber)
        {
            SquareDimension result = new SquareDimension(0d, 0d, MeasureSystem.Millimeter);
            if (!_settings.HoldLncGenerateLabels)
            {
                return result;
            }
            string labelDir = saveDir + "\\Label";
            DirectoryInfo labelDirInfo = new DirectoryInfo(labelDir);
            // Creates the Label folder on first use. Refresh updates the cached state of the
            // DirectoryInfo after creation.
            if (!labelDirInfo.Exists)
            {
                labelDirInfo.Create();
                labelDirInfo.Refresh();
            }
            string templatePath = _settings.HoldLncLabelTemplate;
            CyteRel.WinApp.Label.Label template = new CyteRel.WinApp.Label.Label();
            // Failing to find or parse the template, including any exception thrown by LoadXml,
            // leaves template null, and the method returns without writing labels.
            try
            {
                if (!File.Exists(templatePath))
                {
                    template = null;
                }
                else if (!template.LoadXml(templatePath))
                {
                    template = null;
                }
            }
            catch
            {
                template = null;
            }
            if (template == null)
            {
                return result;
            }
            for (uint group = 0u; group < InfoDocument.TicketGroupsCount; group++)
            {
                CuttingTicket ticket = InfoDocument.GetFirstTicket(group);
                uint ticketCount = InfoDocument.TicketsInGroup(group);
                // Groups whose first ticket has an empty cutting list get no labels. Only the
                // first ticket of each group is read, and it is labelled once for each of the
                // TicketsInGroup copies.
                if (ticket.CuttingList.Count == 0)
                {
                    continue;
                }
                for (int copy = 0; copy < ticketCount; copy++)
                {
                    // Numbering restarts at 1 for each copy, so every copy's labels form their own
                    // file sequence.
                    int labelNumber = 1;
                    for (int blockIndex = 0; blockIndex < ticket.BlockList.Count; blockIndex++)
                    {
                        DetailBlock block = ticket.BlockList[blockIndex];
                        for (uint ix = 0u; ix < block.Nx; ix++)
                        {
                            for (uint iy = 0u; iy < block.Ny; iy++)
                            {
                                CuttingDetail detail = block.GetDetail(ix, iy).Detail;
                                // The prefix joins the one-based operation number, the zero-based
                                // group and the one-based copy. For operation index 0, group 2 and
                                // copy index 0 it is 001_002_1, and the third label of that copy
                                // is saved as 001_002_1_003.bmp.
                                string prefix = string.Format("{0:D3}_{1:D3}_{2}", operationNumber + 1u, group, copy + 1);
                                string basePath = labelDir + "\\" + prefix;
                                CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(template);
                                // The quantity printed on the label is what DetailsCounter returns
                                // for the detail's index in the whole document.
                                int detailIndex = counter.GetDetailIndex(detail);
                                uint quantity = counter.GetDetailQuantity(detailIndex);
                                label.FillLabel((CyteRel.WinApp.Label.ILabel)detail, (CyteRel.WinApp.Label.IOperationLabel)(object)ticket.Operation, -1, quantity, block.Rotated);
                                Bitmap bitmap = label.DrawLable();
                                string fileName = string.Format("{0}_{1:D3}.bmp", basePath, labelNumber);
                                // Backslashes in the built path are turned into the platform
                                // directory separator before saving.
                                bitmap.Save(fileName.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
                                labelNumber++;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs once per operation. It asks the user for the operation settings, builds the program
        /// name and the output folder, writes labels, and then writes one .nc file for each copy of
        /// each ticket group through WriteTicket. Cancelling the dialog returns before any folder
        /// or file is created.
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            _cutBlade = config._cutBlade;
            _schema = schema;
            _style = style;
            if (CycleList == null)
            {
                CycleList = new List<CycleStruct>();
            }
            // Rotation and the zero choice are read again from settings for each operation, so a
            // change takes effect on the next operation.
            _ticketRotated = _settings.HoldLncTicketRotation;
            // The material of the first ticket of group 0 is shown in the dialog and also names
            // the program; the materials of other groups are not consulted.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0u);
            string materialName = ((INamed)ticket.Billet.Material).Name;
            OperationSettingsForm settingsForm = new OperationSettingsForm();
            settingsForm.SetMaterial(materialName);
            if (settingsForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // CommonGcode keeps the operation in a static field, which is set here before any
            // ticket is written.
            CommonGcode._operation = ticket.Operation;
            _tableZero = _settings.TableZero;
            string programName = string.Empty;
            saveDir = config.ProgramFolder.FullName;
            // Name example: with HoldLncAddTaskName off, task number 7, operation index 0 and only
            // drilling on, the name is 0007_Drilling_01. The material, day, month and year parts
            // are appended with underscores when their settings are on.
            if (_settings.HoldLncAddTaskName)
            {
                string taskName = PatchString(((IWorkflowItem)_task).Name);
                taskName = Coriavitsa.TransLiterate(taskName);
                programName = programName + taskName + "_";
            }
            else
            {
                programName += string.Format("{0:D4}_", _task.Number);
            }
            // The Drilling_ or Milling_ marker is added only when exactly one of the two is
            // enabled. With both or neither enabled the name has no marker.
            if (!_settings.OnDrilling || !_settings.OnMilling)
            {
                if (_settings.OnDrilling)
                {
                    programName += "Drilling_";
                }
                else if (_settings.OnMilling)
                {
                    programName += "Milling_";
                }
            }
            programName += string.Format("{0:D2}", operationNumber + 1u);
            if (_settings.HoldLncAddMaterialName)
            {
                programName += "_";
                string shortName = drarebex.ui.ShortName.lastName(((INamed)ticket.Billet.Material).Name);
                string patchedName = PatchString(shortName);
                patchedName = Coriavitsa.TransLiterate(patchedName);
                programName += patchedName;
            }
            if (_settings.HoldLncAddTaskDay)
            {
                programName += string.Format("_{0:D2}", DateTime.Now.Day);
            }
            if (_settings.HoldLncAddTaskMonth)
            {
                programName += string.Format("_{0:D2}", DateTime.Now.Month);
            }
            if (_settings.HoldLncAddTaskYear)
            {
                programName += string.Format("_{0}", DateTime.Now.Year);
            }
            // Turning label generation on forces a folder for each program, so labels and programs
            // land together under saveDir plus the program name.
            bool createFolder = _settings.HoldLncCreateFolder;
            if (!createFolder)
            {
                createFolder = _settings.HoldLncGenerateLabels;
            }
            if (createFolder)
            {
                saveDir = saveDir + "\\" + programName;
            }
            // The folder is created only when it is missing. An existing folder is reused, and
            // same-named files in it are replaced one by one below.
            DirectoryInfo saveDirInfo = new DirectoryInfo(saveDir);
            if (!saveDirInfo.Exists)
            {
                saveDirInfo.Create();
                saveDirInfo.Refresh();
            }
            _settings.HoldLncTaskFolder = saveDir;
            // DetailsCounter is built over the whole document. With no details at all, the method
            // returns after the folder was created and before any label or program is written.
            DetailsCounter counter = new DetailsCounter(InfoDocument);
            if (counter.AllDetails == 0)
            {
                return;
            }
            string taskNumber = string.Format("{0}", _task.Number);
            // All labels are written before any program file. CreateLabels walks the same groups
            // and copies, but its names number groups from zero, while the program files below
            // number them from one.
            CreateLabels(counter, saveDir, operationNumber);
            for (uint group = 0u; group < InfoDocument.TicketGroupsCount; group++)
            {
                ticket = InfoDocument.GetFirstTicket(group);
                uint ticketCount = InfoDocument.TicketsInGroup(group);
                string groupText = string.Format("{0:D3}", group + 1u);
                // Every copy of a group gets its own file, and each is written from the same first
                // ticket, so n copies produce n programs with the same content under different
                // numbers.
                for (int copy = 0; copy < ticketCount; copy++)
                {
                    string copyText = string.Format("{0:D2}", copy + 1);
                    string filePath = string.Empty;
                    // With HoldLncFileAsFolder on and no program folder, the name repeats the
                    // program name, for example 0007_01_001_02.nc. Otherwise it is task number,
                    // group and copy, for example 7_001_02.nc for task 7 and the second copy of
                    // the first group.
                    if (_settings.HoldLncFileAsFolder && !createFolder)
                    {
                        filePath = filePath + saveDir + "\\" + programName + "_" + groupText + "_" + copyText;
                    }
                    else
                    {
                        filePath = saveDir + "\\" + taskNumber + "_" + groupText + "_" + copyText;
                    }
                    string extension = ".nc";
                    string fileName = filePath + extension;
                    // Deleting first and then opening with FileMode.Create means an earlier
                    // program of the same name is replaced, never appended to.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    // ASCII encoding writes any non-ASCII character of the program text as a
                    // question mark.
                    using (StreamWriter writer = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.ASCII))
                    {
                        WriteTicket(writer, ticket, _cutBlade);
                        writer.Flush();
                        writer.Close();
                    }
                }
            }
        }

        public override void GenerateList()
        {
        }

        private string WriteCycFile(CuttingTicket ticket, string writeFile, string bmpFile, string bmpName, DetailsCounter counter, string labelsDir)
        {
            string templatePath = _settings.HoldLncLabelTemplate;
            CyteRel.WinApp.Label.Label template = new CyteRel.WinApp.Label.Label();
            try
            {
                if (!File.Exists(templatePath))
                {
                    template = null;
                }
                else if (!template.LoadXml(templatePath))
                {
                    template = null;
                }
            }
            catch
            {
                template = null;
            }
            if (template == null)
            {
                return string.Empty;
            }
            SquareDimension labelSize = template._dimension;
            wlabel = labelSize.Length.ToMillimeter;
            hlabel = labelSize.Width.ToMillimeter;
            string cycFile = string.Concat(writeFile, ".cyc");
            if (wlabel != 0d && hlabel != 0d)
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(cycFile, FileMode.Create), Encoding.UTF8))
                {
                    XmlWriterSettings writerSettings = new XmlWriterSettings();
                    writerSettings.Indent = true;
                    writerSettings.IndentChars = "\t";
                    using (XmlWriter xml = XmlWriter.Create(writer, writerSettings))
                    {
                        xml.WriteStartDocument(true);
                        xml.WriteStartElement("CycleFile");
                        int labelNumber = 1;
                        for (int blockIndex = 0; blockIndex < ticket.BlockList.Count; blockIndex++)
                        {
                            DetailBlock block = ticket.BlockList[blockIndex];
                            bool rotated = block.Rotated == 1 || block.Rotated == 3;
                            for (uint ix = 0u; ix < block.Nx; ix++)
                            {
                                for (uint iy = 0u; iy < block.Ny; iy++)
                                {
                                    DetailBlock.DetailPlacement placement = block.GetDetail(ix, iy);
                                    CuttingDetail detail = placement.Detail;
                                    double detailHeight = rotated ? detail.Length.ToMillimeter : detail.Width.ToMillimeter;
                                    double detailWidth = rotated ? detail.Width.ToMillimeter : detail.Length.ToMillimeter;
                                    CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(template);
                                    int detailIndex = counter.GetDetailIndex(detail);
                                    uint quantity = counter.GetDetailQuantity(detailIndex);
                                    label.FillLabel((CyteRel.WinApp.Label.ILabel)detail, (CyteRel.WinApp.Label.IOperationLabel)(object)ticket.Operation, -1, quantity, block.Rotated);
                                    Bitmap bitmap = label.DrawLable();
                                    string bmpPath = string.Format("{0}_{1:D4}.bmp", bmpFile, labelNumber);
                                    string labelName = string.Format("{0}_{1:D4}.bmp", bmpName, labelNumber);
                                    labelNumber++;
                                    bitmap.Save(bmpPath.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
                                    Point2D labelPoint = new Point2D(detailWidth / 2d, detailHeight / 2d);
                                    bool found = true;
                                    bool turned = false;
                                    if (detail.Preprocessing != null)
                                    {
                                        found = detail.Preprocessing.GetLabelPoint(ref labelPoint, wlabel, hlabel, block.Rotated, detail);
                                    }
                                    if (!found)
                                    {
                                        found = detail.Preprocessing.GetLabelPoint(ref labelPoint, hlabel, wlabel, block.Rotated, detail);
                                        turned = true;
                                    }
                                    if (found)
                                    {
                                        Point2D offset = new Point2D(detail.OffsetX.ToMillimeter, detail.OffsetY.ToMillimeter);
                                        DetailPreprocessing.DetailCorn(ref offset, placement, ticket, _ticketRotated, _style);
                                        labelPoint.X += offset.X;
                                        labelPoint.Y += offset.Y;
                                        DetailPreprocessing.TicketTurn(ref labelPoint, ticket, _ticketRotated);
                                        xml.WriteStartElement("Cycle");
                                        xml.WriteAttributeString("Name", "Cycle_Label");
                                        xml.WriteStartElement("Field");
                                        xml.WriteAttributeString("Name", "LabelName");
                                        xml.WriteAttributeString("Value", labelName);
                                        xml.WriteEndElement();
                                        xml.WriteStartElement("Field");
                                        xml.WriteAttributeString("Name", "X");
                                        string value = string.Format("{0:F3}", labelPoint.X);
                                        xml.WriteAttributeString("Value", value);
                                        xml.WriteEndElement();
                                        xml.WriteStartElement("Field");
                                        xml.WriteAttributeString("Name", "Y");
                                        value = string.Format("{0:F3}", labelPoint.Y);
                                        xml.WriteAttributeString("Value", value);
                                        xml.WriteEndElement();
                                        xml.WriteStartElement("Field");
                                        xml.WriteAttributeString("Name", "R");
                                        string angle = turned ? "90" : "0";
                                        xml.WriteAttributeString("Value", angle);
                                        xml.WriteEndElement();
                                        xml.WriteEndElement();
                                    }
                                }
                            }
                        }
                        xml.WriteEndElement();
                        xml.WriteEndDocument();
                        xml.Flush();
                        xml.Close();
                    }
                }
            }
            return cycFile;
        }

        /// <summary>
        /// Writes one complete program for a ticket: header M codes, G54 and a rapid to the origin,
        /// drilling in the lists returned by GetSideDrilling, optional saw cuts first, then each
        /// detail in the chosen order, an optional scrap cut, and the closing lift, spindle stop
        /// and M30. strNum numbers the lines written through the counting overloads of newString.
        /// </summary>
        private void WriteTicket(StreamWriter stream, CuttingTicket ticket, double cutBlade)
        {
            _ticket = ticket;
            // Clearing currTool forces the first operation of each file to write a full tool
            // change instead of relying on a tool left over from a previous program.
            currTool = null;
            ISheetBillet billet = ticket.Billet;
            CyteRel.Works.Assets.ISheetMaterial material = billet.Material;
            _thickness = material.Thickness.ToMillimeter;
            double waneLeft = billet.Wane.Left.ToMillimeter;
            double waneBottom = billet.Wane.Bottom.ToMillimeter;
            _ticketW = billet.Dimension.Width.ToMillimeter;
            _ticketL = billet.Dimension.Length.ToMillimeter;
            // Lets CommonGcode prepare the edge data of this ticket's details before any geometry
            // is written.
            CommonGcode.TicketDetailsEdges(ticket);
            int strNum = 1;
            // Each header M code is written only when its setting is on.
            if (_settings.HoldLncAspirationOn)
            {
                CommonGcode.newString(stream, ref strNum, "M175");
            }
            if (_settings.HoldLncLoading)
            {
                CommonGcode.newString(stream, ref strNum, "M101");
            }
            if (_settings.HoldLncVacuumOn)
            {
                CommonGcode.newString(stream, ref strNum, "M177");
            }
            // G54 selects the work coordinate system, and the rapid to X0 Y0 gives a known start
            // point before the first tool change.
            CommonGcode.newString(stream, ref strNum, "G54");
            CommonGcode.newString(stream, ref strNum, "G0 X0.000 Y0.000");
            // Drilling needs both HoldLncFaceDrilling and OnDrilling. HoldLncFrontSide picks
            // whether face or back drillings form the working side. Each returned list is written
            // in turn, and G80 closes the drilling block.
            if (_settings.HoldLncFaceDrilling && _settings.OnDrilling)
            {
                List<List<Hole>> drillings;
                if (_settings.HoldLncFrontSide)
                {
                    drillings = GetSideDrilling(ticket, waneLeft, waneBottom, true);
                }
                else
                {
                    drillings = GetSideDrilling(ticket, waneLeft, waneBottom, false);
                }
                for (int i = 0; i < drillings.Count; i++)
                {
                    WriteDrillings(stream, drillings[i], ref strNum);
                }
                CommonGcode.newString(stream, ref strNum, "G80");
            }
            // With milling turned off the program goes from drilling straight to the lift,
            // spindle stop and M30 below.
            if (!_settings.OnMilling)
            {
                goto EndProgram;
            }
            // With HoldLncSawCatsFirst on, all saw cuts of the ticket are made before any detail
            // is milled, ordered by DetailPosSorter. With it off, WriteDetail cuts them detail by
            // detail.
            if (_settings.HoldLncSawCut && _settings.HoldLncSawCatsFirst)
            {
                List<DetailBlock.DetailPlacement> sawDetails = CommonGcode.CollectSawCatDetails(ticket, _settings.HoldLncFrontSide);
                if (sawDetails != null && sawDetails.Count > 0)
                {
                    DetailPosSorter posSorter = new DetailPosSorter();
                    // The sort origin is (0, 0) for the front side and (0, _ticketW) for the back
                    // side.
                    Point2D origin = _settings.HoldLncFrontSide ? new Point2D(0d, 0d) : new Point2D(0d, _ticketW);
                    posSorter.SortDetails(sawDetails, origin);
                    GcodeTool sawTool = findTool(_settings.HoldLncXsawcut);
                    if (sawTool == null)
                    {
                        MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Only the tool change is written here. Each WriteSawcut call repeats the
                        // Guid check and so writes no second change.
                        if (currTool == null || currTool._guid != sawTool._guid)
                        {
                            currTool = sawTool;
                            CommonGcode.newString(stream, string.Format("M06 T{0}", sawTool._spindleNumber));
                            CommonGcode.newString(stream, string.Format("M03 S{0:F0}", sawTool._rotationSpeed));
                            CommonGcode.newString(stream, string.Format("G43 H{0}", sawTool._spindleNumber));
                            CommonGcode.newString(stream, "G04 P1000");
                            CommonGcode.newString(stream, "G17");
                        }
                        for (int i = 0; i < sawDetails.Count; i++)
                        {
                            DetailBlock.DetailPlacement placement = sawDetails[i];
                            CuttingDetail detail = placement.Detail;
                            bool proceed = true;
                            if (detail.Preprocessing != null)
                            {
                                if (detail.Preprocessing.Sawcut != null)
                                {
                                    List<StraigtSawCut> sawCuts = detail.Preprocessing.Sawcut._listStraigtSawCut;
                                    if (sawCuts != null)
                                    {
                                        for (int k = 0; k < sawCuts.Count; k++)
                                        {
                                            StraigtSawCut sawCut = sawCuts[k];
                                            // Visible cuts are made when working from the front
                                            // and hidden ones when working from the back. A false
                                            // result ends that list's loop.
                                            if (!sawCut.Hidden && _settings.HoldLncFrontSide)
                                            {
                                                proceed = WriteSawcut(stream, sawCut, placement, ref strNum);
                                            }
                                            else if (sawCut.Hidden && !_settings.HoldLncFrontSide)
                                            {
                                                proceed = WriteSawcut(stream, sawCut, placement, ref strNum);
                                            }
                                            if (!proceed)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (detail.Preprocessing.Sawcut1 != null)
                                {
                                    List<StraigtSawCut1> sawCuts1 = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
                                    if (sawCuts1 != null)
                                    {
                                        for (int k = 0; k < sawCuts1.Count; k++)
                                        {
                                            StraigtSawCut1 sawCut1 = sawCuts1[k];
                                            if (!sawCut1.Hidden && _settings.HoldLncFrontSide)
                                            {
                                                proceed = WriteSawcut1(stream, sawCut1, placement, ref strNum);
                                            }
                                            else if (sawCut1.Hidden && !_settings.HoldLncFrontSide)
                                            {
                                                proceed = WriteSawcut1(stream, sawCut1, placement, ref strNum);
                                            }
                                            if (!proceed)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every placement of every block goes into one flat list, so the chosen sorter can
            // reorder details across blocks.
            List<DetailBlock.DetailPlacement> placements = new List<DetailBlock.DetailPlacement>();
            for (int blockIndex = 0; blockIndex < ticket.BlockList.Count; blockIndex++)
            {
                DetailBlock block = ticket.BlockList[blockIndex];
                for (uint ix = 0u; ix < block.Nx; ix++)
                {
                    for (uint iy = 0u; iy < block.Ny; iy++)
                    {
                        DetailBlock.DetailPlacement placement = block.GetDetail(ix, iy);
                        placements.Add(placement);
                    }
                }
            }
            // HoldLncSmallFirst picks the order: 0 DetailSmallSorter with HoldLncSmallDetailSize,
            // 1 DetailPosSorter from the working side's origin, 2 DetailSizeSorter, 3
            // DetailPerimeterSorter, and any other value DetailSquareSorter.
            if (_settings.HoldLncSmallFirst == 0)
            {
                DetailSmallSorter smallSorter = new DetailSmallSorter(_settings.HoldLncSmallDetailSize);
                smallSorter.SortDetails(placements);
            }
            else if (_settings.HoldLncSmallFirst == 1)
            {
                DetailPosSorter posSorter = new DetailPosSorter();
                Point2D origin = _settings.HoldLncFrontSide ? new Point2D(0d, 0d) : new Point2D(0d, _ticketW);
                posSorter.SortDetails(placements, origin);
            }
            else if (_settings.HoldLncSmallFirst == 2)
            {
                new DetailSizeSorter().sort(placements);
            }
            else if (_settings.HoldLncSmallFirst == 3)
            {
                new DetailPerimeterSorter().sort(placements);
            }
            else
            {
                new DetailSquareSorter().sort(placements);
            }
            // WriteDetail returns false when a required tool is missing or the outer tool is wider
            // than the blade. The loop then stops, so the remaining details of this ticket get no
            // milling, while the scrap cut and closing block are still written.
            for (int i = 0; i < placements.Count; i++)
            {
                DetailBlock.DetailPlacement placement = placements[i];
                if (!WriteDetail(stream, placement, placement.Rotated, waneLeft, waneBottom, cutBlade, ref strNum))
                {
                    break;
                }
            }
            // OnMilling is always true at this point, because the goto above skips this whole
            // section when it is false.
            if (_settings.HoldLncCutScrap && _settings.OnMilling)
            {
                CalcScrapCut(stream, placements);
            }
            EndProgram:
            double lifting = _settings.HoldLncLifting;
            // The lift height is given from the table. With a sheet-top zero it is shifted down by
            // the thickness, so a 50 mm lift over an 18 mm sheet is written as Z32.000.
            if (!_tableZero)
            {
                lifting -= _thickness;
            }
            string liftText = string.Format("Z{0:F3}", lifting);
            // After lifting, the head returns to X0 Y0 and then to machine Z0 with G53, before M05
            // stops the spindle and M30 ends the program.
            CommonGcode.newString(stream, "G00 " + liftText);
            CommonGcode.newString(stream, "G00 X0.000 Y0.000 ");
            CommonGcode.newString(stream, "G53 Z0");
            CommonGcode.newString(stream, "M05");
            if (_settings.HoldLncVacuumOff)
            {
                CommonGcode.newString(stream, "M178");
            }
            if (_settings.HoldLncUnloading)
            {
                CommonGcode.newString(stream, "M200");
            }
            CommonGcode.newString(stream, "M30");
        }

        /// <summary>
        /// Finds the far edges of the placed details and measures the leftover strips beyond them
        /// along X and along Y. Strips at least HoldLncCutScrapSize wide get a separating cut with
        /// the outer-milling tool: the strip with the larger area gets a full-length cut, and when
        /// both qualify a second, shorter cut joins the corner.
        /// </summary>
        private void CalcScrapCut(StreamWriter stream, List<DetailBlock.DetailPlacement> details)
        {
            GcodeTool tool = findTool(_settings.HoldLncOutsideMilling);
            if (tool == null)
            {
                MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Uses the same width rule as WriteDetail: a tool wider than the blade width is
            // refused and no scrap cut is written.
            if (_cutBlade < tool._diameter)
            {
                MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // maxX and maxY are the largest detail end coordinates including allowances, with
            // width and length swapped for rotations 1 and 3. Detail offsets are used as stored,
            // without TicketTurn.
            double maxX = 0d;
            double maxY = 0d;
            for (int i = 0; i < details.Count; i++)
            {
                DetailBlock.DetailPlacement placement = details[i];
                CuttingDetail detail = placement.Detail;
                int rotation = placement.Rotated;
                bool rotated = rotation == 1 || rotation == 3;
                double sizeX = rotated
                    ? detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter
                    : detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
                double sizeY = rotated
                    ? detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter
                    : detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
                double endX = detail.OffsetX.ToMillimeter + sizeX;
                if (endX > maxX)
                {
                    maxX = endX;
                }
                double endY = detail.OffsetY.ToMillimeter + sizeY;
                if (endY > maxY)
                {
                    maxY = endY;
                }
            }
            SquareDimension dimension = _ticket.Billet.Dimension;
            double billetLength = dimension.Length.ToMillimeter;
            double billetWidth = dimension.Width.ToMillimeter;
            // Example: a billet 2800 by 2070, details reaching 2500 by 2000, HoldLncCutScrapSize
            // 100. scrapX is 300 and scrapY is 70, so only the X strip qualifies, with area 300
            // times 2070.
            double scrapX = billetLength - maxX;
            double scrapY = billetWidth - maxY;
            // Each cut runs from minus the wane to these lengths, so it spans the whole billet
            // side: from -waneBottom to billetWidth - waneBottom along Y.
            double cutLengthX = billetLength - _ticket.Billet.Wane.Left.ToMillimeter;
            double cutLengthY = billetWidth - _ticket.Billet.Wane.Bottom.ToMillimeter;
            // The cut line lies one tool diameter plus 2 mm beyond the details. With an 8 mm tool
            // the X cut of the example runs at 2510, leaving the tool's near edge 6 mm from the
            // details.
            maxX += tool._diameter + 2d;
            maxY += tool._diameter + 2d;
            double areaX = 0d;
            double areaY = 0d;
            double minScrap = _settings.HoldLncCutScrapSize;
            if (scrapX >= minScrap)
            {
                areaX = scrapX * _ticketW;
            }
            if (scrapY >= minScrap)
            {
                areaY = scrapY * _ticketL;
            }
            bool vertical = false;
            // A vertical cut at X = maxX is chosen when the X strip has the larger area, and a
            // horizontal cut at Y = maxY when the Y strip does.
            if (areaX > 0d && areaX > areaY)
            {
                vertical = true;
                WriteScrapCut(stream, maxX, maxY, cutLengthY, true, tool);
            }
            else if (areaY > 0d && areaY > areaX)
            {
                WriteScrapCut(stream, maxX, maxY, cutLengthX, false, tool);
            }
            // When both strips qualify, WriteScrap2Cut adds a cut from the corner point (maxX,
            // maxY) to the billet edge in the other direction.
            if (areaX > 0d && areaY > 0d)
            {
                WriteScrap2Cut(stream, maxX, maxY, !vertical, tool);
            }
        }

        /// <summary>
        /// Writes one straight scrap cut: a tool change if needed, the lift, a rapid to the start
        /// at the billet edge, a plunge below the sheet, and a feed move to the far edge. vert
        /// chooses a line along Y at X; otherwise the line runs along X at Y.
        /// </summary>
        private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, GcodeTool tool)
        {
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, string.Format("M03 S{0:F0}", tool._rotationSpeed));
                CommonGcode.newString(stream, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, "G04 P1000");
                CommonGcode.newString(stream, "G17");
            }
            double lifting = _settings.HoldLncLifting;
            if (!_tableZero)
            {
                lifting -= _thickness;
            }
            CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", lifting));
            double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
            double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;
            // The start lies at minus the wane, the billet's outer edge in ticket coordinates, so
            // the cut crosses the wane too.
            Point2D start = vert ? new Point2D(X, -waneBottom) : new Point2D(-waneLeft, Y);
            Point2D end = vert ? new Point2D(X, len) : new Point2D(len, Y);
            // Both ends are built in ticket axes and turned by the ticket rotation only
            // afterwards.
            DetailPreprocessing.TicketTurn(ref start, _ticket, _ticketRotated, _style);
            DetailPreprocessing.TicketTurn(ref end, _ticket, _ticketRotated, _style);
            // The depth is HoldLncAdditionalDepth below the sheet bottom: table Z -0.5 for 0.5 mm,
            // or -18.5 for an 18 mm sheet with a sheet-top zero.
            double depth = -_settings.HoldLncAdditionalDepth;
            if (!_tableZero)
            {
                depth -= _thickness;
            }
            string line = string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y);
            CommonGcode.newString(stream, line);
            line = string.Format("G01 Z{0:F3} F{1}", depth, tool._workingFeed);
            CommonGcode.newString(stream, line);
            line = string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y);
            CommonGcode.newString(stream, line);
        }

        /// <summary>
        /// Writes the second scrap cut, from the corner point back to the billet edge: along Y when
        /// vert is true and along X otherwise. It writes no tool change, and the tool stays down at
        /// the end until the closing lift in WriteTicket.
        /// </summary>
        private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, GcodeTool tool)
        {
            double lifting = _settings.HoldLncLifting;
            if (!_tableZero)
            {
                lifting -= _thickness;
            }
            CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", lifting));
            double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
            double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;
            Point2D start = new Point2D(X, Y);
            Point2D end = vert ? new Point2D(X, -waneBottom) : new Point2D(-waneLeft, Y);
            DetailPreprocessing.TicketTurn(ref start, _ticket, _ticketRotated, _style);
            DetailPreprocessing.TicketTurn(ref end, _ticket, _ticketRotated, _style);
            double depth = -_settings.HoldLncAdditionalDepth;
            if (!_tableZero)
            {
                depth -= _thickness;
            }
            string line = string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y);
            CommonGcode.newString(stream, line);
            line = string.Format("G01 Z{0:F3} F{1}", depth, tool._workingFeed);
            CommonGcode.newString(stream, line);
            line = string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y);
            CommonGcode.newString(stream, line);
        }

        /// <summary>
        /// Plunges a milling tool straight into a hole of its own size. len arrives as the final Z.
        /// With HoldLncDrillingBySteps on, the tool first pecks down in HoldLncDrillingStep
        /// increments, going back to 1 mm above the sheet after each peck, before the final feed to
        /// len.
        /// </summary>
        private void DrillByMill(StreamWriter stream, double len, GcodeTool tool, ref int strNum)
        {
            double step = _settings.HoldLncDrillingStep;
            // The caller has already shifted len for a sheet-top zero; it is taken back to table
            // Z here and shifted once at the end.
            if (!_tableZero)
            {
                len += _thickness;
            }
            // The safe height is 1 mm above the sheet top: table Z 19 for an 18 mm sheet, or Z 1
            // with a sheet-top zero.
            double safeZ = _thickness + 1d;
            if (!_tableZero)
            {
                safeZ -= _thickness;
            }
            string safeLine = string.Format("G00 Z{0:F3}", safeZ);
            CommonGcode.newString(stream, ref strNum, safeLine);
            // Example: an 18 mm sheet, a through hole ending at table Z 0 and a 5 mm step. (18 -
            // 0) / 5 truncates to 3 pecks, at Z 13, 8 and 3, followed by the final feed to 0.
            int stepCount = (int)((_thickness - len) / step);
            string line;
            if (_settings.HoldLncDrillingBySteps)
            {
                double z = _thickness - step;
                if (!_tableZero)
                {
                    z -= _thickness;
                }
                if (stepCount > 0)
                {
                    for (int i = 0; i < stepCount; i++)
                    {
                        line = string.Format("G01 Z{0:F3} F{1}", z, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, line);
                        CommonGcode.newString(stream, ref strNum, safeLine);
                        z -= step;
                    }
                }
            }
            if (!_tableZero)
            {
                len -= _thickness;
            }
            line = string.Format("G01 Z{0:F3} F{1}", len, tool._workingFeed);
            CommonGcode.newString(stream, ref strNum, line);
        }

        /// <summary>
        /// Mills a hole wider than the tool. A hole within 0.01 mm of the tool size is plunged the
        /// way DrillByMill does it. A wider hole is ramped down helically on a circle around its
        /// centre, then widened in radial steps until the tool edge reaches the hole wall. Holes
        /// smaller than the tool get no cut.
        /// </summary>
        private void DrillBigByMill(StreamWriter stream, double len, GcodeTool tool, Hole hole, ref int strNum)
        {
            double toolDiameter = Math.Round(tool._diameter, 3);
            if (Math.Round(hole._diam, 3) < toolDiameter)
            {
                return;
            }
            double feed = tool._workingFeed;
            double holeDiameter = hole._diam;
            double step = _settings.HoldLncDrillingStep;
            // The caller has already shifted len for a sheet-top zero; it is taken back to table
            // Z here and shifted once where it is written.
            if (!_tableZero)
            {
                len += _thickness;
            }
            double safeZ = _thickness + 1d;
            if (!_tableZero)
            {
                safeZ -= _thickness;
            }
            string safeLine = string.Format("G00 Z{0:F3}", safeZ);
            CommonGcode.newString(stream, ref strNum, safeLine);
            string line;
            // A hole within 0.01 mm of the tool diameter is plunged straight down, in pecks of
            // HoldLncDrillingStep when drilling by steps is enabled.
            if (Math.Abs(tool._diameter - holeDiameter) < 0.01)
            {
                if (_settings.HoldLncDrillingBySteps)
                {
                    int stepCount = (int)((_thickness - len) / step);
                    double z = _thickness - step;
                    if (!_tableZero)
                    {
                        z -= _thickness;
                    }
                    if (stepCount > 0)
                    {
                        for (int i = 0; i < stepCount; i++)
                        {
                            line = string.Format("G01 Z{0:F3} F{1:F1}", z, feed);
                            CommonGcode.newString(stream, ref strNum, line);
                            CommonGcode.newString(stream, ref strNum, safeLine);
                            z -= step;
                        }
                    }
                }
                if (!_tableZero)
                {
                    len -= _thickness;
                }
                line = string.Format("G01 Z{0:F3} F{1:F1}", len, feed);
                CommonGcode.newString(stream, ref strNum, line);
                return;
            }
            // radialStep is 80 percent of the tool radius. Example: an 8 mm tool in a 20 mm hole
            // gives radius 4, radialStep 3.2 and maxOffset 10 - 4 = 6, so the ramp circle starts
            // at offset 3.2.
            double toolRadius = tool._diameter / 2d;
            double radialStep = toolRadius * 4d / 5d;
            double maxOffset = holeDiameter / 2d - toolRadius;
            double offset = maxOffset;
            if (offset > radialStep)
            {
                offset = radialStep;
            }
            double startX = hole._x - offset;
            double centerY = hole._y;
            double endX = hole._x + offset;
            double addDepth = _settings.HoldLncAddDepth;
            double depth = hole._len;
            // A hole as deep as the sheet, within 0.1 mm, goes HoldLncAddDepth below the sheet
            // bottom. The end Z becomes that depth below table zero, and the ramp runs directly on
            // the final radius.
            if (Math.Abs(depth - _thickness) < 0.1)
            {
                depth = _thickness + addDepth;
                len = -addDepth;
                offset = maxOffset;
            }
            // The Z step per half-circle depends on the total depth: up to 18 mm in 2 steps, up to
            // 32 mm in 4, deeper in 8, and halved again for tools under 6 mm in diameter. With an
            // 18 mm sheet and 0.5 mm added, 18.5 mm gives 4.625 mm steps for an 8 mm tool.
            double zStep = 0d;
            if (depth <= 18d)
            {
                zStep = depth / 2d;
            }
            else if (depth <= 32d)
            {
                zStep = depth / 4d;
            }
            else
            {
                zStep = depth / 8d;
            }
            if (toolRadius < 3d)
            {
                zStep /= 2d;
            }
            // The ramp begins at the sheet top, table Z _thickness or 0 with a sheet-top zero, at
            // the left point of the ramp circle.
            safeZ = _tableZero ? _thickness : 0d;
            line = string.Format("G00 X{0:F3} Y{1:F3} Z{2:F3}", startX, centerY, safeZ);
            CommonGcode.newString(stream, ref strNum, line);
            double z1 = Math.Round(_thickness - zStep, 3);
            if (!_tableZero)
            {
                z1 -= _thickness;
                len -= _thickness;
            }
            if (offset > maxOffset)
            {
                offset = maxOffset;
            }
            // Each iteration writes two clockwise half-circles between the left and right points,
            // each one zStep deeper and clamped to len. In the through-hole example, Z goes
            // 13.375, 8.75, 4.125 and -0.5.
            while (z1 > len)
            {
                line = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endX, centerY, z1, offset);
                CommonGcode.newString(stream, ref strNum, line);
                z1 = Math.Round(z1 - zStep, 3);
                if (z1 < len)
                {
                    z1 = len;
                }
                line = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startX, centerY, z1, offset);
                CommonGcode.newString(stream, ref strNum, line);
                z1 = Math.Round(z1 - zStep, 3);
                if (z1 < len)
                {
                    z1 = len;
                }
            }
            // After reaching depth the path widens. Each pass moves out by radialStep, clamped to
            // maxOffset, and cuts a full circle as two half-arcs. In the through-hole example the
            // ramp already ran at 6, so a single circle at radius 6 is written. For a blind hole
            // the ramp runs at 3.2, and the next radius of 6.4 is clamped to 6.
            double radius = offset;
            do
            {
                radius += radialStep;
                if (radius > maxOffset)
                {
                    radius = maxOffset;
                }
                startX = hole._x - radius;
                centerY = hole._y;
                endX = hole._x + radius;
                line = string.Format("G01 X{0:F3} Y{1:F3}", startX, centerY);
                CommonGcode.newString(stream, ref strNum, line);
                line = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", endX, centerY, radius);
                CommonGcode.newString(stream, ref strNum, line);
                line = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", startX, centerY, radius);
                CommonGcode.newString(stream, ref strNum, line);
            } while (radius < maxOffset);
        }

        /// <summary>
        /// Writes one list of holes. For each hole it chooses a tool, changes tool only when the
        /// tool differs, rapids above the hole, feeds to depth and lifts again. A missing or
        /// oversized tool is reported once per diameter within this list, and those holes are
        /// skipped.
        /// </summary>
        private void WriteDrillings(StreamWriter stream, List<Hole> listDrillings, ref int strNum)
        {
            if (listDrillings == null || listDrillings.Count == 0)
            {
                return;
            }
            double lifting = _settings.HoldLncLifting;
            // The lift has to clear the sheet: a HoldLncLifting below the thickness is replaced by
            // the thickness plus 0.2 mm, before the sheet-top shift.
            if (lifting < _thickness)
            {
                lifting = _thickness + 0.2;
            }
            if (!_tableZero)
            {
                lifting -= _thickness;
            }
            List<double> reportedDiameters = new List<double>();
            for (int i = 0; i < listDrillings.Count; i++)
            {
                Hole hole = listDrillings[i];
                // Tool search order: the drilling lookup with false. If that finds none, the
                // lookup with true when HoldLncPickUpTool is on, otherwise the tool set by
                // HoldLncDrillingMilling. If there is still none, the lookup with true once more.
                GcodeTool tool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);
                if (tool == null)
                {
                    if (_settings.HoldLncPickUpTool)
                    {
                        tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
                    }
                    else
                    {
                        tool = findTool(_settings.HoldLncDrillingMilling);
                    }
                }
                if (tool == null)
                {
                    tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
                }
                if (tool == null)
                {
                    if (!reportedDiameters.Contains(hole._diam))
                    {
                        reportedDiameters.Add(hole._diam);
                        MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else if (tool._diameter > hole._diam && Math.Abs(tool._diameter - hole._diam) > 0.1)
                {
                    // This branch is reached when the chosen tool is more than 0.1 mm wider than
                    // the hole. The hole is skipped rather than cut oversize.
                    if (!reportedDiameters.Contains(hole._diam))
                    {
                        reportedDiameters.Add(hole._diam);
                        MessageBox.Show(string.Format("{0} d = {1} {2}", Strings.DrillingToolNotFind, hole._diam, Strings.DrillingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    if (currTool == null || currTool._guid != tool._guid)
                    {
                        currTool = tool;
                        CommonGcode.newString(stream, ref strNum, "M6 T" + tool._spindleNumber.ToString());
                        CommonGcode.newString(stream, ref strNum, "M3 S" + tool._rotationSpeed.ToString());
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, "G04 P1000");
                        CommonGcode.newString(stream, ref strNum, "G17");
                    }
                    CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                    Point2D position = new Point2D(hole._x, hole._y);
                    string line = string.Format("G00 X{0:F3} Y{1:F3}", position.X, position.Y);
                    CommonGcode.newString(stream, ref strNum, line);
                    // Hole depth as table Z: an 18 mm sheet with a 12 mm deep hole gives Z 6. A
                    // hole as deep as the sheet, within 0.01 mm, goes HoldLncAddDepth further, so
                    // with 0.5 it ends at Z -0.5, or at -18.5 with a sheet-top zero.
                    double depth = _thickness - hole._len;
                    if (Math.Abs(depth) < 0.01)
                    {
                        depth -= _settings.HoldLncAddDepth;
                    }
                    if (!_tableZero)
                    {
                        depth -= _thickness;
                    }
                    // A non-milling tool feeds straight to depth. A milling tool of the hole's
                    // size plunges through DrillByMill, and a smaller one spirals through
                    // DrillBigByMill. A milling tool larger than the hole writes only the lifts
                    // around it.
                    if (!tool._millingTool)
                    {
                        line = string.Format("G01 Z{0:F3} F{1}", depth, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, line);
                    }
                    else if (hole._diam >= tool._diameter)
                    {
                        if (hole._diam > tool._diameter)
                        {
                            DrillBigByMill(stream, depth, tool, hole, ref strNum);
                        }
                        else
                        {
                            DrillByMill(stream, depth, tool, ref strNum);
                        }
                    }
                    CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                }
            }
        }

        /// <summary>
        /// Turns each Holes group into positioned Hole objects in ticket coordinates and merges
        /// them into commonHoles by diameter. When through is true, only holes at least as long as
        /// the sheet is thick are kept, so the opposite side adds only its through holes.
        /// </summary>
        private void AddHoles(List<List<Hole>> commonHoles, List<Holes> listholes, DetailBlock.DetailPlacement block, bool through, double materialThickness)
        {
            for (int i = 0; i < listholes.Count; i++)
            {
                Holes holeGroup = listholes[i];
                double length = holeGroup._length.ToMillimeter;
                double diameter = holeGroup._startDiam.ToMillimeter;
                List<Hole> groupHoles = new List<Hole>();
                for (int k = 0; k < holeGroup.holes.Count; k++)
                {
                    Hole hole = new Hole(holeGroup.holes[k]);
                    hole._len = length;
                    // The condition reduces to this: all holes when through is false, and only
                    // holes with length >= thickness when it is true.
                    if (!through || through && length >= materialThickness)
                    {
                        hole._diam = diameter;
                        Point2D position = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
                        // Positions are turned from detail to ticket coordinates and rounded to
                        // 0.1 mm, so holes a few hundredths apart land on the same point.
                        DetailPreprocessing.TicketTurn(ref position, true, block, _ticket, _ticketRotated, _style);
                        hole._x = Math.Round(position.X, 1);
                        hole._y = Math.Round(position.Y, 1);
                        // The direction's Z is negated and the base Z is set to the sheet
                        // thickness in mm.
                        hole._dir._z = -hole._dir._z;
                        hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
                        groupHoles.Add(hole);
                    }
                }
                // Lists are merged by comparing the first hole's diameter with exact floating
                // equality. A group whose list is empty is still added as its own entry, and an
                // empty list never receives merged holes.
                if (commonHoles.Count == 0)
                {
                    commonHoles.Add(groupHoles);
                }
                else
                {
                    bool merged = false;
                    for (int n = 0; n < commonHoles.Count; n++)
                    {
                        List<Hole> existing = commonHoles[n];
                        if (existing.Count > 0 && existing[0]._diam == holeGroup._startDiam.ToMillimeter)
                        {
                            existing.AddRange(groupHoles);
                            merged = true;
                            break;
                        }
                    }
                    if (!merged)
                    {
                        commonHoles.Add(groupHoles);
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether a detail has drillings on the working side chosen by HoldLncFrontSide, or
        /// on the opposite side when HoldLncThroughDrillingFromFront is on. A detail without
        /// Preprocessing never counts as drilled.
        /// </summary>
        private bool containDrillings(CuttingDetail detail)
        {
            bool result;
            if (_settings.HoldLncFrontSide)
            {
                result = detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
                if (_settings.HoldLncThroughDrillingFromFront)
                {
                    result |= detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
                }
            }
            else
            {
                result = detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
                if (_settings.HoldLncThroughDrillingFromFront)
                {
                    result |= detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the holes of every placed detail on the chosen side, plus the through holes of
        /// the opposite side when HoldLncThroughDrillingFromFront is on, and returns them as lists
        /// ordered for drilling.
        /// </summary>
        private List<List<Hole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
        {
            List<List<Hole>> collected = new List<List<Hole>>();
            double materialThickness = ticket.Billet.Material.Thickness.ToMillimeter;
            for (int blockIndex = 0; blockIndex < ticket.BlockList.Count; blockIndex++)
            {
                DetailBlock block = ticket.BlockList[blockIndex];
                for (uint ix = 0u; ix < block.Nx; ix++)
                {
                    for (uint iy = 0u; iy < block.Ny; iy++)
                    {
                        DetailBlock.DetailPlacement placement = block.GetDetail(ix, iy);
                        if (containDrillings(placement.Detail))
                        {
                            List<Drilling> drillings;
                            if (front)
                            {
                                drillings = placement.Detail.Preprocessing.FaceDrilling;
                            }
                            else
                            {
                                drillings = placement.Detail.Preprocessing.BackDrilling;
                            }
                            // The opposite side is still read when the working-side list is null,
                            // because the through-hole option alone can supply holes.
                            if (drillings != null || _settings.HoldLncThroughDrillingFromFront)
                            {
                                DetailBlock.DetailPlacement current = block.GetDetail(ix, iy);
                                for (int k = 0; drillings != null && k < drillings.Count; k++)
                                {
                                    List<Holes> holes = drillings[k].listHoles;
                                    AddHoles(collected, holes, current, false, materialThickness);
                                }
                                if (_settings.HoldLncThroughDrillingFromFront)
                                {
                                    if (front)
                                    {
                                        drillings = placement.Detail.Preprocessing.BackDrilling;
                                    }
                                    else
                                    {
                                        drillings = placement.Detail.Preprocessing.FaceDrilling;
                                    }
                                    for (int k = 0; drillings != null && k < drillings.Count; k++)
                                    {
                                        List<Holes> holes = drillings[k].listHoles;
                                        AddHoles(collected, holes, current, true, materialThickness);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            List<List<Hole>> result = new List<List<Hole>>();
            HoleSorter sorter = new HoleSorter();
            // With HoldLncDrillingMovementDiameter off, all diameters end up in one list sorted as
            // a whole by HoleSorter. With it on, each diameter keeps its own sorted list and is
            // drilled as a block.
            if (!_settings.HoldLncDrillingMovementDiameter)
            {
                List<Hole> allHoles = new List<Hole>();
                for (int i = 0; i < collected.Count; i++)
                {
                    List<Hole> group = collected[i];
                    sorter.SortHoles(group);
                    if (!front)
                    {
                        group.Reverse();
                    }
                    allHoles.AddRange(group);
                }
                sorter.SortHoles(allHoles);
                result.Add(allHoles);
            }
            else
            {
                for (int i = 0; i < collected.Count; i++)
                {
                    List<Hole> group = collected[i];
                    sorter.SortHoles(group);
                    result.Add(group);
                }
            }
            collected.Clear();
            // For the back side the order of the lists is reversed, so the diameter blocks are
            // drilled in the opposite order.
            if (!front)
            {
                result.Reverse();
            }
            return result;
        }

        /// <summary>
        /// Returns the loaded tool whose Guid matches the setting text, or null for empty text or
        /// no match. Text that is not a valid Guid makes the Guid constructor throw a
        /// FormatException.
        /// </summary>
        private GcodeTool findTool(string toolGuidStr)
        {
            if (!string.IsNullOrEmpty(toolGuidStr))
            {
                Guid toolGuid = new Guid(toolGuidStr);
                for (int i = 0; i < _toolList.Count; i++)
                {
                    GcodeTool tool = _toolList[i];
                    if (tool._guid.Equals(toolGuid))
                    {
                        return tool;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Recomputes the allowance contour for the current schema and returns it when it has at
        /// least one item; otherwise the plain detail contour is returned.
        /// </summary>
        private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
        {
            curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
            DetailContour allowanceContour = curr.Detail.Preprocessing.AllowanceContour;
            if (allowanceContour != null && allowanceContour._listContour.Count > 0)
            {
                return allowanceContour;
            }
            return curr.Detail.Preprocessing.Contour;
        }

        /// <summary>
        /// Mills one placed detail. It returns false only when a required tool is missing or the
        /// outer tool is wider than the blade, which stops the caller's detail loop. With
        /// preprocessing the order is slots, inner notches, per-detail saw cuts, then the outer
        /// contour.
        /// </summary>
        private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int rotated, double waneLeft, double waneBottom, double cutBlade, ref int strNum)
        {
            _block = curr;
            GcodeTool outsideTool = findTool(_settings.HoldLncOutsideMilling);
            // The outer tool is checked first even when outer milling is off, so a missing
            // HoldLncOutsideMilling tool stops all milling of the detail.
            if (outsideTool == null)
            {
                MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (cutBlade < outsideTool._diameter)
            {
                MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // A detail counts as small when its shorter side is at most HoldLncSmallDetailSize.
            // Small details use HoldLncSmallSteps passes with HoldLncSmallDetailLast as the last
            // step.
            bool isSmall = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.HoldLncSmallDetailSize;
            // A detail without preprocessing has no slots, notches or saw cuts, so at most its
            // outer rectangle is milled.
            if (curr.Detail.Preprocessing == null)
            {
                if (_settings.HoldLncOuterContourMilling)
                {
                    if (currTool == null || currTool._guid != outsideTool._guid)
                    {
                        currTool = outsideTool;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", outsideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", outsideTool._rotationSpeed));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", outsideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, "G04 P1000");
                        CommonGcode.newString(stream, ref strNum, "G17");
                    }
                    int steps = _settings.HoldLncSmallSteps;
                    // The rectangle is the detail's length and width plus allowances. For large
                    // details in this branch the passes use no separate last step.
                    DetailContour contour = new DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance, curr.Detail.Width + curr.Detail.WidthAllowance);
                    if (isSmall)
                    {
                        double lastStep = steps > 1 ? _settings.HoldLncSmallDetailLast : 0d;
                        for (int i = 0; i < steps; i++)
                        {
                            WriteContour(stream, contour, curr, _thickness, rotated, outsideTool, -1, i + 1, steps, lastStep, ref strNum);
                        }
                    }
                    else
                    {
                        steps = _settings.HoldLncOutSteps;
                        for (int i = 0; i < steps; i++)
                        {
                            WriteContour(stream, contour, curr, _thickness, rotated, outsideTool, -1, i + 1, steps, 0d, ref strNum);
                        }
                    }
                }
            }
            else
            {
                // Slots need the HoldLncSlot tool. A missing one returns false before notches or
                // the outer contour are cut.
                if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
                {
                    GcodeTool slotTool = findTool(_settings.HoldLncSlot);
                    if (slotTool == null)
                    {
                        MessageBox.Show(Strings.SlotToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (currTool == null || currTool._guid != slotTool._guid)
                    {
                        currTool = slotTool;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", slotTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", slotTool._rotationSpeed));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", slotTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, "G04 P1000");
                        CommonGcode.newString(stream, ref strNum, "G17");
                    }
                    for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; i++)
                    {
                        if (_settings.HoldLncFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
                        {
                            double depth = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
                            DetailContour contour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
                            // Slots are cut with the slot tool loaded above. The slot depth comes
                            // from dy.
                            WriteContour(stream, contour, curr, depth, rotated, slotTool, 0, 1, 1, 0d, ref strNum);
                        }
                        if (!_settings.HoldLncFrontSide && curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
                        {
                            double depth = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
                            DetailContour contour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
                            WriteContour(stream, contour, curr, depth, rotated, slotTool, 0, 1, 1, 0d, ref strNum);
                        }
                    }
                }
                // Notches are cut only with HoldLncInnerContourMilling on. Each notch gets
                // HoldLncInnerSteps passes to full thickness, with the tool inside the contour.
                if (_settings.HoldLncInnerContourMilling && curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
                {
                    GcodeTool insideTool = findTool(_settings.HoldLncInsideMilling);
                    if (insideTool == null)
                    {
                        MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    if (currTool == null || currTool._guid != insideTool._guid)
                    {
                        currTool = insideTool;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", insideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", insideTool._rotationSpeed));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", insideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, "G04 P1000");
                        CommonGcode.newString(stream, ref strNum, "G17");
                    }
                    for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; i++)
                    {
                        DetailContour notchContour = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;
                        for (int steps = _settings.HoldLncInnerSteps, step = 0; step < steps; step++)
                        {
                            WriteContour(stream, notchContour, curr, _thickness, rotated, insideTool, 1, step + 1, steps, 0d, ref strNum);
                        }
                    }
                }
                // Per-detail saw cuts run here only when they were not already cut first in
                // WriteTicket: visible cuts from the front and hidden ones from the back.
                if (_settings.HoldLncSawCut && !_settings.HoldLncSawCatsFirst)
                {
                    if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count > 0)
                    {
                        bool proceed = true;
                        for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
                        {
                            StraigtSawCut sawCut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
                            if (!sawCut.Hidden && _settings.HoldLncFrontSide)
                            {
                                proceed = WriteSawcut(stream, sawCut, curr, ref strNum);
                            }
                            else if (sawCut.Hidden && !_settings.HoldLncFrontSide)
                            {
                                proceed = WriteSawcut(stream, sawCut, curr, ref strNum);
                            }
                            if (!proceed)
                            {
                                break;
                            }
                        }
                    }
                    if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
                    {
                        bool proceed = true;
                        for (int i = 0; i < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; i++)
                        {
                            StraigtSawCut1 sawCut1 = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[i];
                            if (!sawCut1.Hidden && _settings.HoldLncFrontSide)
                            {
                                proceed = WriteSawcut1(stream, sawCut1, curr, ref strNum);
                            }
                            else if (sawCut1.Hidden && !_settings.HoldLncFrontSide)
                            {
                                proceed = WriteSawcut1(stream, sawCut1, curr, ref strNum);
                            }
                            if (!proceed)
                            {
                                break;
                            }
                        }
                    }
                }
                // The outer contour comes last, in HoldLncSmallSteps or HoldLncOutSteps passes.
                // The matching last-step setting is used only when more than one pass is set.
                if (curr.Detail.Preprocessing.Contour != null && _settings.HoldLncOuterContourMilling)
                {
                    if (currTool == null || currTool._guid != outsideTool._guid)
                    {
                        currTool = outsideTool;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", outsideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", outsideTool._rotationSpeed));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", outsideTool._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, "G04 P1000");
                        CommonGcode.newString(stream, ref strNum, "G17");
                    }
                    DetailContour contour = FindDeatilContour(curr);
                    if (isSmall)
                    {
                        int steps = _settings.HoldLncSmallSteps;
                        double lastStep = steps > 1 ? _settings.HoldLncSmallDetailLast : 0d;
                        for (int i = 0; i < steps; i++)
                        {
                            WriteContour(stream, contour, curr, _thickness, rotated, outsideTool, -1, i + 1, steps, lastStep, ref strNum);
                        }
                    }
                    else
                    {
                        int steps = _settings.HoldLncOutSteps;
                        double lastStep = steps > 1 ? _settings.HoldLncOutlDetailLast : 0d;
                        for (int i = 0; i < steps; i++)
                        {
                            WriteContour(stream, contour, curr, _thickness, rotated, outsideTool, -1, i + 1, steps, lastStep, ref strNum);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mills a straight saw cut given by a start point, a direction and a length. The cut's
        /// cross-section contour gives its width (X extent) and depth (Y extent). A cut as wide as
        /// the tool takes one pass, and a wider one is cleared in side-by-side passes. Returns
        /// false only when the saw tool is missing.
        /// </summary>
        public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, DetailBlock.DetailPlacement block, ref int strNum)
        {
            int rotation = block.Rotated;
            double minX = 0d;
            double maxX = 0d;
            double minY = 0d;
            double maxY = 0d;
            // Example: an 18 mm sheet and a profile 10 wide and 4 deep give cutWidth 10 and cutZ
            // 14, the table Z of the groove bottom.
            sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minX, ref minY, ref maxX, ref maxY);
            double cutZ = _thickness - Math.Abs(maxY - minY);
            double cutWidth = Math.Abs(maxX - minX);
            double startX = sawcut._base1._x.ToMillimeter;
            double startY = sawcut._base1._y.ToMillimeter;
            double length = sawcut._len.ToMillimeter;
            double endX = sawcut._dir._x * length + startX;
            double endY = sawcut._dir._y * length + startY;
            GcodeTool tool = findTool(_settings.HoldLncXsawcut);
            if (tool == null)
            {
                MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // A cut narrower than the tool by more than 0.1 mm is skipped with a message.
            // Returning true lets the caller go on with the next cut.
            if (cutWidth < tool._diameter && Math.Abs(cutWidth - tool._diameter) > 0.1)
            {
                MessageBox.Show(string.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, cutWidth, Strings.SawCuttingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, "G04 P1000");
                CommonGcode.newString(stream, ref strNum, "G17");
            }
            Point2D start = new Point2D(startX, startY);
            Point2D end = new Point2D(endX, endY);
            DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
            DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
            // The pass offset runs across the cut, so the code needs to know whether the cut lies
            // along X or along Y after turning. Detail rotations 1 and 3 each swap the answer, as
            // do ticket rotations 1 and 3, and two swaps cancel.
            bool horizontal = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
            if (rotation == 1 || rotation == 3)
            {
                horizontal = !horizontal;
            }
            if (_ticketRotated == 1 || _ticketRotated == 3)
            {
                horizontal = !horizontal;
            }
            // Moves start and end from the cut's centre line to the first tool track. With
            // cutWidth 10 and a 4 mm tool the track centre sits at -3, so the tool covers -5 to -1
            // across the cut.
            if (horizontal)
            {
                if (Math.Abs(cutWidth - tool._diameter) > 0.1)
                {
                    start.Y -= cutWidth / 2d;
                    start.Y += tool._diameter / 2d;
                    end.Y -= cutWidth / 2d;
                    end.Y += tool._diameter / 2d;
                }
            }
            else if (Math.Abs(cutWidth - tool._diameter) > 0.1)
            {
                start.X -= cutWidth / 2d;
                start.X += tool._diameter / 2d;
                end.X -= cutWidth / 2d;
                end.X += tool._diameter / 2d;
            }
            // A lift below the sheet is replaced by twice the thickness, 36 mm for an 18 mm sheet,
            // here as in WriteSawcut1 and WriteContour.
            double lifting = _settings.HoldLncLifting;
            if (lifting < _thickness)
            {
                lifting = _thickness * 2d;
            }
            if (!_tableZero)
            {
                lifting -= _thickness;
                cutZ -= _thickness;
            }
            if (Math.Abs(cutWidth - tool._diameter) < 0.1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", cutZ, tool._workingFeed));
                string line = string.Format("G01 X{0:F3} Y{1:F3} F{2}", end.X, end.Y, tool._workingFeed);
                CommonGcode.newString(stream, line);
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
            }
            else
            {
                // Passes alternate direction and step one tool diameter across. In the example,
                // two full passes run at -3 and 1. The remaining 2 mm then moves the track back by
                // 2 to 3, so the last pass covers 1 to 5 and reaches the far edge.
                int passCount = (int)(cutWidth / tool._diameter);
                double rest = cutWidth - passCount * tool._diameter;
                bool forward = true;
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1}", cutZ, tool._workingFeed));
                for (int pass = 0; pass < passCount; pass++)
                {
                    if (forward)
                    {
                        string line = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", end.X, end.Y, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, line);
                    }
                    else
                    {
                        string line = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", start.X, start.Y, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, line);
                    }
                    forward = !forward;
                    if (horizontal)
                    {
                        start.Y += tool._diameter;
                        end.Y += tool._diameter;
                    }
                    else
                    {
                        start.X += tool._diameter;
                        end.X += tool._diameter;
                    }
                    if (pass < passCount - 1)
                    {
                        if (forward)
                        {
                            CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                        }
                        else
                        {
                            CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                        }
                    }
                }
                // Leftover width over 0.1 mm gets one more pass, placed so that its far side lies
                // on the cut edge and it overlaps the previous track.
                if (rest > 0.1)
                {
                    if (horizontal)
                    {
                        start.Y += rest - tool._diameter;
                        end.Y += rest - tool._diameter;
                    }
                    else
                    {
                        start.X += rest - tool._diameter;
                        end.X += rest - tool._diameter;
                    }
                    if (forward)
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3} F{2}", end.X, end.Y, tool._workingFeed));
                    }
                    else
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3} F{2}", start.X, start.Y, tool._workingFeed));
                    }
                }
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
            }
            return true;
        }

        /// <summary>
        /// Uses the same pass scheme as WriteSawcut, but the cut is given by explicit start and end
        /// points rounded to 0.1 mm, and the positioning move also carries the spindle speed as S.
        /// </summary>
        public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, DetailBlock.DetailPlacement block, ref int strNum)
        {
            int rotation = block.Rotated;
            double minX = 0d;
            double maxX = 0d;
            double minY = 0d;
            double maxY = 0d;
            sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minX, ref minY, ref maxX, ref maxY);
            double cutZ = _thickness - Math.Abs(maxY - minY);
            double cutWidth = Math.Abs(maxX - minX);
            double startX = Math.Round(sawcut._start._x.ToMillimeter, 1);
            double startY = Math.Round(sawcut._start._y.ToMillimeter, 1);
            double endX = Math.Round(sawcut._end._x.ToMillimeter, 1);
            double endY = Math.Round(sawcut._end._y.ToMillimeter, 1);
            GcodeTool tool = findTool(_settings.HoldLncXsawcut);
            if (tool == null)
            {
                MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (cutWidth < tool._diameter && Math.Abs(cutWidth - tool._diameter) > 0.1)
            {
                MessageBox.Show(string.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, cutWidth, Strings.SawCuttingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("M03 S{0:F0}", tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, "G04 P1000");
                CommonGcode.newString(stream, ref strNum, "G17");
            }
            Point2D start = new Point2D(startX, startY);
            Point2D end = new Point2D(endX, endY);
            DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
            DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
            bool horizontal = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
            if (rotation == 1 || rotation == 3)
            {
                horizontal = !horizontal;
            }
            if (_ticketRotated == 1 || _ticketRotated == 3)
            {
                horizontal = !horizontal;
            }
            if (horizontal)
            {
                if (Math.Abs(cutWidth - tool._diameter) > 0.1)
                {
                    start.Y -= cutWidth / 2d;
                    start.Y += tool._diameter / 2d;
                    end.Y -= cutWidth / 2d;
                    end.Y += tool._diameter / 2d;
                }
            }
            else if (Math.Abs(cutWidth - tool._diameter) > 0.1)
            {
                start.X -= cutWidth / 2d;
                start.X += tool._diameter / 2d;
                end.X -= cutWidth / 2d;
                end.X += tool._diameter / 2d;
            }
            double lifting = _settings.HoldLncLifting;
            if (lifting < _thickness)
            {
                lifting = _thickness * 2d;
            }
            if (!_tableZero)
            {
                lifting -= _thickness;
                cutZ -= _thickness;
            }
            if (Math.Abs(cutWidth - tool._diameter) < 0.1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", cutZ, tool._workingFeed));
                string line = string.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y);
                CommonGcode.newString(stream, ref strNum, line);
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
            }
            else
            {
                int passCount = (int)(cutWidth / tool._diameter);
                double rest = cutWidth - passCount * tool._diameter;
                bool forward = true;
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", cutZ, tool._workingFeed));
                for (int pass = 0; pass < passCount; pass++)
                {
                    if (forward)
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                    }
                    else
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                    }
                    forward = !forward;
                    if (horizontal)
                    {
                        start.Y += tool._diameter;
                        end.Y += tool._diameter;
                    }
                    else
                    {
                        start.X += tool._diameter;
                        end.X += tool._diameter;
                    }
                    if (pass < passCount - 1)
                    {
                        if (forward)
                        {
                            CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                        }
                        else
                        {
                            CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                        }
                    }
                }
                if (rest > 0.1)
                {
                    if (horizontal)
                    {
                        start.Y += rest - tool._diameter;
                        end.Y += rest - tool._diameter;
                    }
                    else
                    {
                        start.X += rest - tool._diameter;
                        end.X += rest - tool._diameter;
                    }
                    if (forward)
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                    }
                    else
                    {
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
                        CommonGcode.newString(stream, ref strNum, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
                    }
                }
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lifting));
            }
            return true;
        }

        /// <summary>
        /// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
        /// it to the depth given as thickness (a groove). Through cuts go down to the bottom of
        /// pass stepZ of steps (zigzagging down where set); the first pass comes down from
        /// the lifting height over the start, the last goes back up to it.
        /// </summary>
        private void WriteContour(StreamWriter stream, DetailContour contour, DetailBlock.DetailPlacement block, double thickness, int rotated, GcodeTool tool, int side, int stepZ, int steps, double lastStep, ref int strNum)
        {
            // place turns a detail point into ticket coordinates. It is also handed to ToolPath
            // and WriteMoves, so every point of the path is turned the same way.
            Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
            bool outside = side < 0;
            double zigzag = outside ? _settings.HoldLncZigzagOut : _settings.HoldLncZigzagInner;
            // For side 0 the direction argument is null. Outer and inner cuts pass
            // HoldLncClockwiseOut or HoldLncClockwiseIn together with the matching allowance and
            // zigzag distance.
            DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.HoldLncOutAllowance : _settings.HoldLncInAllowance, _settings.HoldLncRoundContour, side == 0 ? (bool?)null : outside ? _settings.HoldLncClockwiseOut : _settings.HoldLncClockwiseIn, zigzag, place);
            // An empty tool path writes nothing for this pass.
            if (path._listContour.Count == 0)
                return;
            Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
            double lift = _settings.HoldLncLifting;
            if (lift < _thickness)
                lift = _thickness * 2;
            // A groove ends at the sheet top minus its depth: for an 18 mm sheet and an 8 mm slot,
            // table Z 10. Through cuts take their pass bottom from CommonGcode.PassBottom.
            double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.HoldLncAdditionalDepth, stepZ, steps, lastStep);
            if (!_tableZero)
            {
                lift -= _thickness;
                bottom -= _thickness;
            }
            // Later passes write no positioning and plunge from wherever the previous pass's moves
            // ended.
            if (stepZ == 1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
            }
            // Zigzag entry applies only to outer and inner cuts whose zigzag setting is on. It
            // ramps down over the first path item, and the G01 below then finishes the plunge to
            // the pass bottom.
            if (side != 0 && (outside ? _settings.HoldLncOutZigzag : _settings.HoldLncInZigzag))
                WriteZigzag(stream, path, rotated, zigzag, block, _ticketW, _settings.HoldLncAdditionalDepth, tool, _settings.HoldLncFrontSide, stepZ, steps, lastStep, ref start, ref strNum);
            CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
            CommonGcode.WriteMoves(stream, ref strNum, path, place);
            // Between passes the tool stays at the previous pass bottom, so the next pass's plunge
            // starts inside the material.
            if (stepZ == steps)
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
        }

        /// <summary>
        /// Ramps the tool down along the first item of the path instead of plunging straight. On an
        /// arc it moves back and forth along the arc; on a straight line it moves between the line
        /// start and a point a short way along the line. The ramp spans this pass's top Z to its
        /// bottom Z.
        /// </summary>
        private void WriteZigzag(StreamWriter stream, DetailContour MillingContour, int rotated, double zigzagDist, DetailBlock.DetailPlacement block, double ticketW, double AdditionalDepth, GcodeTool tool, bool frontSide, int stepZ, int steps, double lastStep, ref Point2D pointStart, ref int strNum)
        {
            string line = string.Empty;
            ContourItem firstItem = MillingContour._listContour[0];
            // depthStep splits the thickness plus the added depth evenly over the passes, or, when
            // lastStep is set, over all passes but the last. Example: 18 mm, 0.5 added, 3 passes,
            // lastStep 1.5 gives (18.5 - 1.5) / 2 = 8.5.
            double depthStep = (_thickness + AdditionalDepth) / steps;
            if (lastStep > 0d)
            {
                depthStep = (_thickness + AdditionalDepth - lastStep) / (steps - 1);
            }
            // In that example the pass bottoms are 9.5, 1 and -0.5. The last pass always ends
            // HoldLncAdditionalDepth below the sheet bottom.
            double bottomZ = stepZ < steps ? _thickness - stepZ * depthStep : -AdditionalDepth;
            // The first pass starts at the sheet top. Later passes start at the thickness minus
            // thickness / steps times the passes already done: 12 for the second pass of an 18 mm
            // sheet in 3 passes.
            double topZ = stepZ == 1 ? _thickness : _thickness - _thickness / steps * (stepZ - 1);
            // For the last pass with a set lastStep, a step of 2 mm or less is not ramped, and
            // only a straight feed to the final depth is written. A larger step ramps from
            // lastStep minus the added depth.
            if (lastStep > 0d && stepZ == steps)
            {
                if (lastStep <= 2d)
                {
                    double finalZ = -AdditionalDepth;
                    if (!_tableZero)
                    {
                        finalZ -= _thickness;
                    }
                    if (stepZ == 1)
                    {
                        line = string.Format("G01 Z{0:F3} F{1:F1}", finalZ, tool._workingFeed);
                    }
                    else
                    {
                        line = string.Format("G01 Z{0:F3}", finalZ);
                    }
                    CommonGcode.newString(stream, ref strNum, line);
                    return;
                }
                topZ = lastStep - AdditionalDepth;
            }
            if (!_tableZero)
            {
                topZ -= _thickness;
                bottomZ -= _thickness;
            }
            line = string.Format("G00 Z{0:F3}", topZ);
            CommonGcode.newString(stream, ref strNum, line);
            double range = topZ - bottomZ;
            // Arc entry: a full circle ramps between its start and the opposite point, and a
            // partial arc between its start and a point zigzagDist further along. zStep uses the
            // same depth buckets as hole milling: 2, 4 or 8 steps.
            Arc arc = firstItem as Arc;
            if (arc != null)
            {
                bool isCircle = arc.isComplete();
                Arc arcCopy = new Arc(arc);
                Point2D startPoint = new Point2D(((ContourItem)arcCopy).StartPoint());
                Point2D endPoint = new Point2D(isCircle ? CommonGcode.findOppozite(arc) : CommonGcode.findNext(arcCopy, zigzagDist));
                DetailPreprocessing.TicketTurn(ref startPoint, true, block, _ticket, _ticketRotated, _style);
                DetailPreprocessing.TicketTurn(ref endPoint, true, block, _ticket, _ticketRotated, _style);
                double radius = Math.Abs(Math.Max(arcCopy.rX, arcCopy.rY));
                double zStep = 0d;
                if (range <= 18d)
                {
                    zStep = range / 2d;
                }
                else if (range <= 32d)
                {
                    zStep = range / 4d;
                }
                else
                {
                    zStep = range / 8d;
                }
                if (!isCircle && radius < 5d)
                {
                    zStep /= 2d;
                }
                if (!isCircle && radius < 5d)
                {
                    zStep /= 2d;
                }
                // topZ has already been shifted for a sheet-top zero above.
                double z = Math.Round(topZ - zStep, 3);
                bool clockWise = arcCopy.ClockWise();
                // Each move goes one zStep deeper, clamped to bottomZ. On a partial arc the return
                // move reverses direction so the tool goes back along the same arc, while a full
                // circle keeps turning the same way.
                while (z > bottomZ)
                {
                    if (clockWise)
                    {
                        line = string.Format("G03 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endPoint.X, endPoint.Y, z, radius);
                        CommonGcode.newString(stream, ref strNum, line);
                        z = Math.Round(z - zStep, 3);
                        if (z < bottomZ)
                        {
                            z = bottomZ;
                        }
                        if (isCircle)
                        {
                            line = string.Format("G03 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, z, radius);
                        }
                        else
                        {
                            line = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, z, radius);
                        }
                        CommonGcode.newString(stream, ref strNum, line);
                    }
                    else
                    {
                        line = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endPoint.X, endPoint.Y, z, radius);
                        CommonGcode.newString(stream, ref strNum, line);
                        z = Math.Round(z - zStep, 3);
                        if (z < bottomZ)
                        {
                            z = bottomZ;
                        }
                        if (isCircle)
                        {
                            line = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, z, radius);
                        }
                        else
                        {
                            line = string.Format("G03 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, z, radius);
                        }
                        CommonGcode.newString(stream, ref strNum, line);
                    }
                    z = Math.Round(z - zStep, 3);
                    if (z < bottomZ)
                    {
                        z = bottomZ;
                    }
                }
                return;
            }
            // Line entry: only lines at least zigzagDist long are ramped. A shorter line writes
            // nothing beyond the rapid to topZ.
            Lines lines = firstItem as Lines;
            if (lines != null)
            {
                Point2D start = new Point2D(((ContourItem)lines).StartPoint());
                Point2D end = new Point2D(((ContourItem)lines).EndPoint());
                DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
                DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
                double dx = end.X - start.X;
                double dy = end.Y - start.Y;
                double length = Math.Sqrt(dx * dx + dy * dy);
                bool firstPass = true;
                if (length >= zigzagDist)
                {
                    // The ramp runs between the line start and a point twice the tool diameter
                    // along the line, at least 10 mm: 12 mm for a 6 mm tool, 10 mm for a 4 mm
                    // tool.
                    double approach = tool._diameter * 2d;
                    if (approach < 10d)
                    {
                        approach = 10d;
                    }
                    double offsetX = dx / length * approach;
                    double offsetY = dy / length * approach;
                    Point2D turnPoint = new Point2D(start.X + offsetX, start.Y + offsetY);
                    double zStep = 0d;
                    if (range <= 18d)
                    {
                        zStep = range / 2d;
                    }
                    else if (range <= 32d)
                    {
                        zStep = range / 4d;
                    }
                    else
                    {
                        zStep = range / 8d;
                    }
                    double z = Math.Round(topZ - zStep, 3);
                    while (z > bottomZ)
                    {
                        // The feed is written only on the first ramp move of the first pass; later
                        // moves rely on the modal feed.
                        if (firstPass && stepZ == 1)
                        {
                            line = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3} F{3}", turnPoint.X, turnPoint.Y, z, tool._workingFeed);
                        }
                        else
                        {
                            line = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", turnPoint.X, turnPoint.Y, z);
                        }
                        CommonGcode.newString(stream, ref strNum, line);
                        z = Math.Round(z - zStep, 3);
                        if (z < bottomZ)
                        {
                            z = bottomZ;
                        }
                        line = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", start.X, start.Y, z);
                        CommonGcode.newString(stream, ref strNum, line);
                        z = Math.Round(z - zStep, 3);
                        if (z < bottomZ)
                        {
                            z = bottomZ;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a SawingModuleConfiguration is accepted; any other configuration type makes the
        /// cast throw an InvalidCastException.
        /// </summary>
        public override IModuleConfiguration Config
        {
            set
            {
                _config = (SawingModuleConfiguration)value;
            }
        }

        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
            {
                return string.Empty;
            }
            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// This generator reports no detail as unacceptable and gives no minimum-size message.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }

        /// <summary>
        /// Fence and ratio values are zero for this generator.
        /// </summary>
        public override double RipFence
        {
            get { return 0d; }
        }

        public override double LeftFenceMin
        {
            get { return 0d; }
        }

        public override double LeftFenceMax
        {
            get { return 0d; }
        }

        public override double LWRatio
        {
            get { return 0d; }
        }

        public override double WWRatio
        {
            get { return 0d; }
        }

        /// <summary>
        /// CreateLabelFile is false while GenerateMaps is true; this generator writes its own
        /// labels in CreateLabels.
        /// </summary>
        public override bool CreateLabelFile
        {
            get { return false; }
        }

        public override bool GenerateMaps
        {
            get { return true; }
        }

        /// <summary>
        /// Enlarging small details is governed by HoldLncEnlarge, HoldLncSmallEnlarge and
        /// HoldLncSmallDetailSize. The last of these also decides which details WriteDetail and
        /// DetailSmallSorter treat as small.
        /// </summary>
        public override bool Enlarge
        {
            get { return _settings.HoldLncEnlarge; }
        }

        public override double SizeEnlarge
        {
            get { return _settings.HoldLncSmallEnlarge; }
        }

        public override double SmallDetail
        {
            get { return _settings.HoldLncSmallDetailSize; }
        }

        private class CycleStruct
        {
            public double thickness;
            public string ncFile = string.Empty;
            public string cycFile = string.Empty;
            public string large = string.Empty;
            public string small = string.Empty;
        }
    }
}
