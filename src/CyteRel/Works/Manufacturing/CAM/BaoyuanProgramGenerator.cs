/*
 * Turns a cutting document into CNC programs: for every physical sheet it writes one ASCII .cnc
 * file with drilling, saw cuts, grooves, notches, outer contours and optional scrap cuts, plus
 * optional label bitmaps and label placement files. PrepareModule loads the tool table from
 * BaoyuanTools.xml. GenerateOperationProgram then shows the settings dialog, builds the output
 * folder, draws labels and calls WriteTicket once per sheet copy. WriteTicket stores per-sheet
 * state that the drilling, sawing, contour and scrap writers read. currTool remembers the loaded
 * tool so change blocks appear only when it differs, and all Z values shift down by the board
 * thickness when table zero is off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Errors = CyteRel.Works.Server.Properties.Strings;
using Mach = CyteRel.Works.Manufacturing.Manufacturing;
using CM = CyteRel.Works.Manufacturing.Manufacturing.Model;

namespace CyteRel.Works.Manufacturing.CAM
{
    /// <summary>
    /// Каркас генератора кода для пилы Baoyuan
    /// </summary>
    class BaoyuanProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Set by GenerateOperationProgram or by the Config setter. OutputPath reads its
        /// ProgramFolder and returns an empty string while it is null.
        /// </summary>
        internal SawingModuleConfiguration _config;
        /// <summary>
        /// The tool whose M06/G43 change block was last written into the current program. Every
        /// writer compares its tool with this one by _guid and writes a change only on a mismatch.
        /// WriteTicket resets it to null for each sheet, and again before milling.
        /// </summary>
        private Server.GcodeTool currTool;
        /// <summary>
        /// Filled by readToolList and cleared in PrepareModule. findTool and
        /// CommonGcode.findDrillingTool search only this list, so no tool lookup can succeed before
        /// PrepareModule has run.
        /// </summary>
        private List<Server.GcodeTool> _toolList = new List<Server.GcodeTool>();
        private string databaseFolder = @"C:\";
        /// <summary>
        /// The shared default settings instance. Every machining choice below (sides, passes,
        /// depths, tools, naming) is read from it at the moment of use, not copied.
        /// </summary>
        private Server.Properties.ServerSettings _settings = Server.Properties.ServerSettings.Default;
        /// <summary>
        /// Output directory for the current operation. It is rebuilt on each
        /// GenerateOperationProgram call from the program folder, a trailing backslash and,
        /// optionally, the generated folder name.
        /// </summary>
        private string saveDir = string.Empty;
        /// <summary>
        /// Label template length and width in millimetres, set only by CreateLabels after a
        /// template loads. While either is zero, WriteTicket writes no label placement file. The
        /// values persist between operations.
        /// </summary>
        private double wlabel;
        private double hlabel;
        /// <summary>
        /// Task given to PrepareModule; its name or number starts every generated folder name.
        /// </summary>
        private Workflow.IManufacturingTask _task;
        /// <summary>
        /// Copied from settings once per operation. When false, Z is measured from the board top,
        /// so every table-based Z below is reduced by the thickness.
        /// </summary>
        private bool _tableZero;
        /// <summary>
        /// Saw kerf from the sawing configuration. An outside milling tool wider than this is
        /// refused for contours and scrap cuts.
        /// </summary>
        private double _cutBlade;
        /// <summary>
        /// Hole diameters whose missing-tool warning has already been shown. It is never cleared.
        /// </summary>
        private List<double> messageList = new List<double>();
        /// <summary>
        /// Style code passed through to every TicketTurn call, together with the sheet rotation.
        /// </summary>
        private int _style;

        /// <summary>
        /// The sheet being written, set at the start of WriteTicket and read by the scrap, sawing,
        /// hole and contour writers for coordinate turning and wane values.
        /// </summary>
        private CuttingTicket _ticket;
        /// <summary>
        /// Sheet length and width in millimetres. _ticketW gives the Y of the back-side reference
        /// corner used when sorting details.
        /// </summary>
        private double _ticketL;
        private double _ticketW;
        /// <summary>
        /// Sheet rotation code from settings, applied to every sheet. Values 1 and 3 mean a quarter
        /// turn, which swaps horizontal and vertical in the saw-cut writers.
        /// </summary>
        private int _ticketRotated;
        /// <summary>
        /// Board thickness in millimetres of the current sheet material. It is the top-face Z when
        /// table zero is on and the shift applied to Z when it is off.
        /// </summary>
        private double _thickness;
        /// <summary>
        /// Set by WriteDetail to the placement currently being milled.
        /// </summary>
        private DetailBlock.DetailPlacement _block;

        /// <summary>
        /// Registers with the base sawing generator under a display name and a fixed identifier.
        /// </summary>
        public BaoyuanProgramGenerator(): base("Baoyuan LNC", new Guid("E0DF84AA-4E01-4922-84F7-FB752AA2FE21"))
        {
        }

        /// <summary>
        /// Must run before generation: it stores the task, points at the database directory and
        /// reloads the tool table. Clearing the list first keeps repeated calls from duplicating
        /// tools.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, Workflow.IManufacturingTask task)
        {
            _task = task;
            databaseFolder = Core.SystemConfiguration.GetDatabaseDirectory();
            _toolList.Clear();
            readToolList();
        }

        public override void GenerateList()
        {
        }

        /// <summary>
        /// Example: "Kitchen 1.2/A*3" becomes "Kitchen 1_2_Ax3". It is used on task and material
        /// names before they go into folder names.
        /// </summary>
        private string PatchString(string str)
        {
            // Characters that are unsafe or unwanted in folder names are replaced before
            // transliteration.
            return str.Replace(".", "_").Replace(",", "_").Replace("/", "_").Replace("\\", "_").Replace("№", "#").Replace("*", "x");
        }

        /// <summary>
        /// Reads the element text, which moves the reader past the element, and parses it with
        /// Core.Parser.ParseDouble instead of XmlReader's typed conversion.
        /// </summary>
        private double ReadElementAsDouble(System.Xml.XmlReader reader) { return Core.Parser.ParseDouble(reader.ReadElementContentAsString()); }

        /// <summary>
        /// Expects a root element with Tool children, each holding field elements. Unknown fields
        /// are skipped. If the file is missing, the list stays empty and every later tool lookup
        /// returns null.
        /// </summary>
        private void readToolList()
        {
            // The tool table always lives in the database folder set by PrepareModule, under a
            // fixed file name.
            FileInfo fi = new FileInfo(databaseFolder + "\\BaoyuanTools.xml");
            if (!fi.Exists)
                return;
            using (Stream stream = fi.OpenRead())
            {
                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                // With CloseInput set, disposing the reader also closes the file stream.
                readerSettings.CloseInput = true;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, readerSettings))
                {
                    // MoveToContent places the reader on the root element, and its depth marks the
                    // level the loop must stay below.
                    reader.MoveToContent();
                    int depth = reader.Depth;
                    // Only direct children of the root are read; a Tool element's fields end when
                    // the depth returns.
                    while (reader.Read() && reader.Depth > depth)
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "Tool")
                        {
                            Server.GcodeTool tool = new Server.GcodeTool();
                            // depth1 is the Tool element's own depth. The first Read moves into
                            // its children, and the inner loop ends when the reader climbs back to
                            // depth1 at the closing tag.
                            int depth1 = reader.Depth;
                            reader.Read();
                            while (reader.Depth > depth1)
                            {
                                // The ReadElement… calls and Skip each consume a whole element and
                                // leave the reader on the next node, so only non-element nodes
                                // such as whitespace or end tags need an explicit Read.
                                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                                {
                                    if (reader.Name == "Name")
                                        tool._toolName = Core.StringToXML.ReadElementStringContent(reader);
                                    else if (reader.Name == "SpindleNumber")
                                        tool._spindleNumber = reader.ReadElementContentAsInt();
                                    else if (reader.Name == "Diameter")
                                        tool._diameter = ReadElementAsDouble(reader);
                                    else if (reader.Name == "Step")
                                        tool._step = ReadElementAsDouble(reader);
                                    else if (reader.Name == "RotationSpeed")
                                        tool._rotationSpeed = ReadElementAsDouble(reader);
                                    else if (reader.Name == "WorkingFeed")
                                        tool._workingFeed = ReadElementAsDouble(reader);
                                    else if (reader.Name == "MillingTool")
                                        tool._millingTool = reader.ReadElementContentAsBoolean();
                                    else if (reader.Name == "Guid")
                                    {
                                        string toolGuidStr = Core.StringToXML.ReadElementStringContent(reader);
                                        // An empty Guid element counts as no identifier. A
                                        // malformed string makes the Guid constructor throw
                                        // FormatException, and nothing here catches it.
                                        Guid toolId = string.IsNullOrEmpty(toolGuidStr) ? Guid.Empty : new Guid(toolGuidStr);
                                        // Tools with an empty identifier get a new random one, so
                                        // they can never match a stored tool setting.
                                        if (!Guid.Empty.Equals(toolId))
                                            tool._guid = toolId;
                                        else
                                        {
                                            toolId = Guid.NewGuid();
                                            tool._guid = toolId;
                                        }
                                    }
                                    else
                                        reader.Skip();
                                }
                                else
                                    reader.Read();
                            }
                            // A tool is added even when some fields are absent; those fields keep
                            // their default values.
                            _toolList.Add(tool);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless label generation is enabled. Otherwise it creates the folder, loads
        /// the template from the configured path and renders one bitmap per detail. If the template
        /// is missing or fails to load, it returns silently and leaves wlabel and hlabel unchanged.
        /// </summary>
        private void CreateLabels(DetailsCounter counter, string saveDir)
        {
            if (!_settings.BaoyuanGenerateLabels) return;
            string str = saveDir;

            // The folder is created here as well, because this method can be reached with a
            // directory that does not exist yet. Refresh updates the cached existence state.
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(str);
            if (!info.Exists)
            {
                info.Create();
                info.Refresh();
            }

            // Indexes 0 to AllDetails − 1 are passed to GetDetail and GetDetailQuantity, so the
            // counter is walked by detail, not by physical piece.
            int count = counter.AllDetails;

            string tfile = _settings.BaoyuanLabelTemplate;

            // The operation filled into every label comes from the first ticket of group 0.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

            CyteRel.WinApp.Label.Label template = new WinApp.Label.Label();
            try
            {
                // A missing file, a failed LoadXml or any exception during loading all lead to the
                // same silent return below.
                if (!System.IO.File.Exists(tfile)) template = null;
                else
                {
                    if (!template.LoadXml(tfile)) template = null;
                }
            }
            catch { template = null; }
            if (template == null)
            {
                return;
            }

            // The template size is kept in fields so that WriteTicket can pass it to GetLabelPoint
            // when placing labels on each sheet.
            wlabel = template._dimension.Length.ToMillimeter;
            hlabel = template._dimension.Width.ToMillimeter;
            // One bitmap is written per distinct detail, named by detail number, and repeated runs
            // overwrite it.
            for (int i = 0; i < count; ++i)
            {
                CuttingDetail detail = counter.GetDetail(i);
                // Each label is built as a copy of the template, so filling one detail does not
                // alter the template for the next.
                WinApp.Label.Label label = new WinApp.Label.Label(template);
                uint q = counter.GetDetailQuantity(i);
                // q is this detail's total quantity from the counter, so the label carries the
                // count for the whole operation.
                label.FillLabel(detail, (CyteRel.WinApp.Label.IOperationLabel)ticket.Operation, -1, q, 0);
                System.Drawing.Bitmap bm = label.DrawLable();
                // Example: detail number 12 gives label12.bmp. The MSG lines in WriteTicket refer
                // to the same name.
                string name = string.Format("{0}\\label{1}.bmp", str, detail.Number);
                // Backslashes are swapped for the platform separator before saving. The image is
                // written in BMP format.
                bm.Save(name.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// Entry point for one operation. It stores configuration, asks for settings, names and
        /// creates the output folder, writes labels, then writes one program per physical sheet.
        /// Labels must come before programs because WriteTicket needs the label size that
        /// CreateLabels reads.
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            _style = style;
            // The first ticket of group 0 supplies the material for the dialog and the operation
            // object stored for CommonGcode.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
            _cutBlade = config._cutBlade;
            string material = ticket.Billet.Material.Name;

            OperationSettingsForm form = new OperationSettingsForm();
            form.SetMaterial(material);
            // Cancelling the settings dialog writes nothing.
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // CommonGcode._operation is static, shared state; it is set before any program is
            // written.
            CommonGcode._operation = ticket.Operation;
            _tableZero = _settings.TableZero;
            // saveDir always ends in a backslash here; the folder name is appended only when a
            // subfolder is wanted.
            saveDir = config.ProgramFolder.FullName + "\\";
            // Example: task number 7, operation 0, drilling and milling both on, no extras gives
            // "0007_01". With only drilling on it becomes "0007_Drilling_01".
            string folderName = string.Empty;
            if (_settings.BaoyuanAddTaskName)
            {
                // The task name is patched, then passed through Core.Coriavitsa.TransLiterate, and
                // replaces the padded task number.
                string tname = PatchString(_task.Name);
                tname = Core.Coriavitsa.TransLiterate(tname);
                folderName += tname + "_";
            }
            else
                folderName += string.Format("{0:D4}_", _task.Number);
            // A process word is added only when exactly one of drilling and milling is enabled;
            // with neither enabled, nothing is added.
            if (!_settings.OnDrilling || !_settings.OnMilling)
            {
                if (_settings.OnDrilling)
                    folderName += "Drilling_";
                else if (_settings.OnMilling)
                    folderName += "Milling_";
            }
            // operationNumber is zero-based, so the folder shows it plus one, padded to two
            // digits.
            folderName += string.Format("{0:D2}", operationNumber + 1);
            if (_settings.BaoyuanAddMaterialName)
            {
                folderName += "_";
                // The material part is shortened by drarebex.ui.ShortName.lastName, then takes the
                // same patch and transliteration path as the task name.
                string mname = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
                string mname2 = PatchString(mname);
                mname2 = Core.Coriavitsa.TransLiterate(mname2);
                folderName += mname2;
            }

            // Day and month are padded to two digits and the year is unpadded. The parts are added
            // in day, month, year order, each only if its own setting is on.
            if (_settings.BaoyuanAddTaskDay)
                folderName += string.Format("_{0:D2}", DateTime.Now.Day);

            if (_settings.BaoyuanAddTaskMonth)
                folderName += string.Format("_{0:D2}", DateTime.Now.Month);

            if (_settings.BaoyuanAddTaskYear)
                folderName += string.Format("_{0}", DateTime.Now.Year);

            // A subfolder is used whenever labels are made, so the bitmaps sit next to the
            // programs.
            bool create_labes = (_settings.BaoyuanCreateFolder || _settings.BaoyuanGenerateLabels);
            // Without a subfolder, the folder name still matters, because BaoyuanFileAsFolder uses
            // it as a file-name prefix.
            if (create_labes)
                saveDir += folderName;
            // The directory is created before the detail count is checked, so an operation with no
            // details can leave an empty folder.
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(saveDir);
            if (!info.Exists)
            {
                info.Create();
                info.Refresh();
            }

            // The counter is built over the whole InfoDocument, so labels cover every detail of
            // the operation, not one sheet.
            DetailsCounter counter = new DetailsCounter(InfoDocument);

            // No details means no folder contents and no programs.
            if (counter.AllDetails == 0) return;


            CreateLabels(counter, saveDir);
            // Sheet numbers start at 1 for each operation and increase over all groups and copies.
            int sheetNumber = 1;

            // Groups are walked in document order. The first ticket of a group represents every
            // copy in it.
            for (uint i = 0; i < InfoDocument.TicketGroupsCount; ++i)
            {
                ticket = InfoDocument.GetFirstTicket(i);
                uint qq = InfoDocument.TicketsInGroup(i);
                // A group with an empty cutting list produces no file and does not advance
                // sheetNumber.
                if (ticket.CuttingList.Count == 0) continue;
                // One identical program is written per copy of the sheet in the group.
                for (long j = 0; j < (long)qq; ++j)
                {
                    // The running number continues across groups, e.g. 001, 002, … for every
                    // physical sheet.
                    string tnumber = string.Format("{0:D3}", sheetNumber++);

                    string fileName = string.Empty;
                    // Path of the label placement file for this sheet, named like the program but
                    // prefixed "Label_" and ending in .nc. WriteTicket creates it only when labels
                    // are enabled and a template size is known.
                    string str = saveDir + "\\" + "Label_";
                    // Example without end-to-end numbering: operation 0, group 2, second copy
                    // gives "0_2_2". Here operationNumber is zero-based, unlike in the folder
                    // name.
                    if (_settings.BaoyuanEndToEndNumeration)
                        str += tnumber + ".nc";
                    else
                        str += operationNumber.ToString() + "_" + i.ToString() + "_" + (j + 1).ToString() + ".nc";

                    // Example with end-to-end numbering and file-as-folder: folder "0007_01" and
                    // the third sheet give "0007_01_003.cnc".
                    if (_settings.BaoyuanFileAsFolder)
                    {
                        if (_settings.BaoyuanEndToEndNumeration)
                            fileName += saveDir + "\\" + folderName + "_" + tnumber + ".cnc";
                        else
                            fileName += saveDir + "\\" + folderName + "_" + operationNumber.ToString() + "_" + i.ToString() + "_" + (j + 1).ToString() + ".cnc";
                    }
                    else if (_settings.BaoyuanEndToEndNumeration)
                        fileName = saveDir + "\\" + tnumber + ".cnc";
                    else
                        fileName = saveDir + "\\" + operationNumber.ToString() + "_" + i.ToString() + "_" + (j + 1).ToString() + ".cnc";

                    // An existing program is deleted first; FileMode.Create would also truncate
                    // it.
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    // The program is written with ASCII encoding, so any non-ASCII character in
                    // the text becomes '?'.
                    using (StreamWriter ps = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.ASCII))
                    {
                        if (ps != null)
                        {
                            WriteTicket(ps, ticket, str);
                            ps.Flush();
                            ps.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Собираем отверствия по сторонам с учённом перемещения от торцов
        /// </summary>
        private List<List<DetailHole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
        {
            // Each inner list holds holes of one start diameter, built by AddHoles from every
            // placed detail on the sheet.
            List<List<DetailHole>> holes = new List<List<DetailHole>>();

            // The material thickness serves as the base Z for holes and as the depth a hole from
            // the opposite side needs to count as through.
            double thickness = ticket.Billet.Material.Thickness.ToMillimeter;

            for (int q = 0; q < ticket.BlockList.Count; ++q)
            {
                DetailBlock block = ticket.BlockList[q];
                for (uint i = 0; i < block.Nx; ++i)
                {
                    for (uint j = 0; j < block.Ny; ++j)
                    {
                        DetailBlock.DetailPlacement dpc = block.GetDetail(i, j);
                        CuttingDetail detail = dpc.Detail;
                        // Details with no drilling on the machined side are skipped. When through
                        // drilling from the front is enabled, opposite-side drilling also counts.
                        if (!containDrillings(dpc.Detail))
                            continue;

                        List<CM.Drilling> list;
                        // front picks the face list; otherwise the back list is this side's own
                        // drilling.
                        if (front)
                            list = dpc.Detail.Preprocessing.FaceDrilling;
                        else 
                            list = dpc.Detail.Preprocessing.BackDrilling;
                        // With through drilling enabled, this block runs even when this side's
                        // list is null, so the opposite side's through holes are still collected.
                        if (list != null || _settings.BaoyuanThroughDrillingFromFront)
                        {
                            for (int p = 0; list != null && p < list.Count; ++p)
                            {
                                List<CM.Holes> listholes = list[p].listHoles;
                                // This side's holes go in with through=false, so every hole is
                                // kept whatever its depth.
                                AddHoles(holes, listholes, dpc, false, thickness);
                            }

                            if (_settings.BaoyuanThroughDrillingFromFront)
                            {
                                // The opposite side's list is taken here; only its holes at least
                                // as deep as the board survive AddHoles.
                                if (front) list = dpc.Detail.Preprocessing.BackDrilling;
                                else list = dpc.Detail.Preprocessing.FaceDrilling;

                                if (list != null)
                                {
                                    for (int p = 0; p < list.Count; ++p)
                                    {
                                        List<CM.Holes> listholes = list[p].listHoles;
                                        AddHoles(holes, listholes, dpc, true, thickness);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            List<List<DetailHole>> newListHoles = new List<List<DetailHole>>();
            DetailHoleSorter sorter = new DetailHoleSorter();
            // Either all holes are merged into one list sorted for travel, or one list is kept per
            // diameter so each tool is used once.
            if (!_settings.BaoyuanDrillingMovementDiameter)
            {
                List<DetailHole> common = new List<DetailHole>();
                for (int i = 0; i < holes.Count; ++i)
                {
                    List<DetailHole> items = holes[i];
                    sorter.SortHoles(items);
                    // For the back side each group and the group order are reversed, mirroring the
                    // travel direction.
                    if (!front)
                        items.Reverse();
                    common.AddRange(items);
                }
                // The merged list is sorted again as a whole after the per-group sorting.
                sorter.SortHoles(common);
                newListHoles.Add(common);
            }
            else
            {
                for (int i = 0; i < holes.Count; ++i)
                {
                    List<DetailHole> items = holes[i];
                    sorter.SortHoles(items);
                    // In per-diameter mode, groups keep the order in which AddHoles created them;
                    // only the holes within each group are sorted.
                    newListHoles.Add(items);                    
                }
            }
            holes.Clear();
            // For the back side, the order of the returned lists is reversed, so the last diameter
            // group found is drilled first.
            if (!front)
                newListHoles.Reverse();
            return newListHoles;
        }

        /// <summary>
        /// Записывает один деловой лист
        /// Записывает каждую деталь
        /// </summary>
        private void WriteTicket(StreamWriter stream, CuttingTicket ticket, string labelName)
        {
            // Per-sheet state comes first because the writers below read it. Output order: label
            // placement file, G53 Z0, drilling, optional grouped saw cuts, milling per detail,
            // scrap cuts, then lift, return and M30.
            _ticket = ticket;
            // Clearing the tool makes the first machining step of every sheet file write its own
            // tool change.
            currTool = null;
            // The rotation code comes from settings, not from the ticket, so every sheet is turned
            // the same way.
            _ticketRotated = _settings.BaoyuanTicketRotation;
            ISheetBillet billet = ticket.Billet;
            Assets.ISheetMaterial material = billet.Material;
            _thickness = material.Thickness.ToMillimeter;
            // Wane offsets shift the label positions written below. Drilling receives them as
            // arguments.
            double waneLeft = billet.Wane.Left.ToMillimeter;
            double waneBottom = billet.Wane.Bottom.ToMillimeter;
            _ticketW = billet.Dimension.Width.ToMillimeter;
            _ticketL = billet.Dimension.Length.ToMillimeter;

            CommonGcode.TicketDetailsEdges(ticket);

            currTool = null;
            #region DrawLabels
            // A label placement file is written only after CreateLabels has read a template size.
            if (_settings.BaoyuanGenerateLabels && wlabel != 0d && hlabel != 0d)
            {
                using (StreamWriter stm = new StreamWriter(new FileStream(labelName, FileMode.Create), Encoding.ASCII))
                {
                    for (int q = 0; q < ticket.BlockList.Count; ++q)
                    {
                        DetailBlock block = ticket.BlockList[q];
                        for (uint i = 0; i < block.Nx; ++i)
                        {
                            for (uint j = 0; j < block.Ny; ++j)
                            {
                                DetailBlock.DetailPlacement dpcc = block.GetDetail(i, j);
                                CuttingDetail detail = dpcc.Detail;
                                // tl takes the placement width and tw the length. p starts at the
                                // detail centre, and GetLabelPoint may move it.
                                double tl = dpcc.Width.ToMillimeter;
                                double tw = dpcc.Length.ToMillimeter;
                                Mach.Model.Point2D p = new Mach.Model.Point2D(tw / 2, tl / 2);
                                bool width = true;
                                // Without preprocessing the label stays centred. GetLabelPoint
                                // returning false drops this detail's label from the file.
                                if(detail.Preprocessing != null)
                                    width = detail.Preprocessing.GetLabelPoint(ref p, wlabel, hlabel, block.Rotated, detail);
                                if (!width) continue;
                                // Label positions are truncated to whole millimetres and include
                                // the sheet wane offsets.
                                int x = (int)(detail.OffsetX.ToMillimeter + p.X + waneLeft);
                                int y = (int)(detail.OffsetY.ToMillimeter + p.Y + waneBottom);
                                // The bitmap name matches the one CreateLabels saved for the same
                                // detail number.
                                string fn = string.Format("label{0}.bmp", detail.Number);
                                
                                
                                // Example: a 600 by 400 detail on 18 mm board with number 5 gives:
                                // MSG "label5.bmp" //600*400*18.
                                string str = string.Format("MSG \"{0}\" //{1}*{2}*{3}", fn, tw, tl, _thickness);
                                // Decimal commas from the current culture are replaced so the
                                // controller reads points.
                                str = str.Replace(',', '.');
                                stm.WriteLine(str);

                                // The coordinate line follows its MSG line, so each label takes
                                // two lines in the placement file.
                                str = string.Format("X{0} Y{1}", x, y);
                                str = str.Replace(',', '.');
                                stm.WriteLine(str);
                            }
                        }
                    }
                    stm.Flush();
                    stm.Close();
                }
            }
            #endregion

            // Block numbers count from 1 for every sheet file.
            int strNum = 1;
            // The program opens by moving Z to machine-coordinate zero (G53) before any tool
            // change.
            CommonGcode.newString(stream, ref strNum, "G53 Z0");
            
            // Drilling runs only when drilling is on and face drilling is enabled. The side comes
            // from BaoyuanFrontSide.
            if (_settings.OnDrilling && _settings.BaoyuanFaceDrilling)
            {
                List<List<DetailHole>> listListHoles;
                if (_settings.BaoyuanFrontSide)
                    listListHoles = GetSideDrilling(ticket, waneLeft, waneBottom, true);
                else
                    listListHoles = GetSideDrilling(ticket, waneLeft, waneBottom, false);
                // Each list is drilled in turn; WriteDrillings writes tool changes only when the
                // required tool differs from currTool.
                for (int i = 0; i < listListHoles.Count; ++i)
                {
                    WriteDrillings(stream, listListHoles[i], ref strNum);
                }
            }
            // When grouped first, all saw cuts on the sheet are ordered from the reference corner
            // and made before milling.
            if (_settings.BaoyuanSawCut && _settings.BaoyuanSawCatsFirst)
            {
                // CommonGcode.CollectSawCatDetails supplies the placements with saw cuts on the
                // machined side.
                List<DetailBlock.DetailPlacement> pcds = CommonGcode.CollectSawCatDetails(ticket, _settings.BaoyuanFrontSide);
                if (pcds != null && pcds.Count > 0)
                {
                    DetailPosSorter sorter1 = new DetailPosSorter();
                    // The front side sorts from the sheet origin. The back side sorts from the
                    // point at the sheet width on Y.
                    CM.Point2D referencepoint = _settings.BaoyuanFrontSide ? new CM.Point2D(0, 0) : new CM.Point2D(0, _ticketW);

                    sorter1.SortDetails(pcds, referencepoint);
                    // The saw is loaded once before the loop, so the first cut does not trigger a
                    // separate change. WriteSawcut looks the tool up again for each cut.
                    Server.GcodeTool saw = findTool(_settings.BaoyuanXsawcut);
                    if (saw == null)
                        System.Windows.Forms.MessageBox.Show(Errors.SawcutToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        if (currTool == null || currTool._guid != saw._guid)
                        {
                            currTool = saw;
                            CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", saw._spindleNumber));
                            CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", saw._spindleNumber));
                            CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", saw._rotationSpeed));
                        }
                            
                        for (int i = 0; i < pcds.Count; ++i)
                        {
                            DetailBlock.DetailPlacement dpcc = pcds[i];
                            CuttingDetail detail = dpcc.Detail;
                            bool for_cut = true;
                            // Details without preprocessing have no saw cuts and are passed over.
                            if (detail.Preprocessing != null)
                            {
                                // Straight cut1
                                if (detail.Preprocessing.Sawcut != null)
                                {
                                    var cuts1 = detail.Preprocessing.Sawcut._listStraigtSawCut;
                                    if (cuts1 != null)
                                    {
                                        for (int j = 0; j < cuts1.Count; ++j)
                                        {
                                            CM.StraigtSawCut cut = cuts1[j];
                                            // Visible cuts are made from the front and hidden cuts
                                            // from the back; a cut on the other side is not
                                            // written and leaves for_cut unchanged.
                                            if (!cut.Hidden && _settings.BaoyuanFrontSide)
                                                for_cut = WriteSawcut(stream, cut, ref strNum, dpcc);
                                            else if (cut.Hidden && !_settings.BaoyuanFrontSide)
                                                for_cut = WriteSawcut(stream, cut, ref strNum, dpcc);
                                            // for_cut turns false only when the saw tool is
                                            // missing; this stops the detail's remaining cuts of
                                            // this kind, and the next detail is still tried.
                                            if (!for_cut) 
                                                break;
                                        }
                                    }
                                }
                                // Straight cut2
                                if (detail.Preprocessing.Sawcut1 != null)
                                {
                                    var cuts2 = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
                                    if (cuts2 != null)
                                    {
                                        for (int j = 0; j < cuts2.Count; ++j)
                                        {
                                            CM.StraigtSawCut1 cut = cuts2[j];
                                            // The second cut kind follows the same side rule but
                                            // is written by WriteSawcut1.
                                            if (!cut.Hidden && _settings.BaoyuanFrontSide)
                                                for_cut = WriteSawcut1(stream, cut, ref strNum, dpcc);
                                            else if (cut.Hidden && !_settings.BaoyuanFrontSide)
                                                for_cut = WriteSawcut1(stream, cut, ref strNum, dpcc);
                                            if (!for_cut) 
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Declared outside the milling block so that scrap cuts can use it; it stays empty
            // when milling is off.
            List<DetailBlock.DetailPlacement> list = new List<DetailBlock.DetailPlacement>();
            if (_settings.OnMilling)
            {
                // The tool is reset so the first detail always issues a tool change.
                currTool = null;
                // Every placement of every block on the sheet is collected before sorting, so the
                // order no longer follows the blocks.
                for (int q = 0; q < ticket.BlockList.Count; ++q)
                {
                    DetailBlock block = ticket.BlockList[q];
                    for (uint i = 0; i < block.Nx; ++i)
                    {
                        for (uint j = 0; j < block.Ny; ++j)
                        {
                            DetailBlock.DetailPlacement dpc = block.GetDetail(i, j);
                            list.Add(dpc);
                        }
                    }
                }

                // The sort mode is chosen by setting: 0 small first, 1 position, 2 size, 3
                // perimeter, any other value by area.
                if (_settings.BaoyuanSmallFirst == 0)
                {
                    // The small-first sorter uses the same small-detail size that WriteDetail uses
                    // to pick pass counts.
                    DetailSmallSorter sorter = new DetailSmallSorter(_settings.BaoyuanSmallDetailSize);
                    sorter.SortDetails(list);
                }
                else if (_settings.BaoyuanSmallFirst == 1)
                {
                    // Position sorting uses the same reference corners as the grouped saw cuts
                    // above.
                    DetailPosSorter sorter = new DetailPosSorter();
                    CM.Point2D referencepoint = _settings.BaoyuanFrontSide ? new CM.Point2D(0, 0) : new CM.Point2D(0, _ticketW);
                    sorter.SortDetails(list, referencepoint);
                }
                else if (_settings.BaoyuanSmallFirst == 2)
                {
                    var sorter = new DetailSizeSorter();
                    sorter.sort(list);
                }
                else if (_settings.BaoyuanSmallFirst == 3)
                {
                    var sorter = new DetailPerimeterSorter();
                    sorter.sort(list);
                }
                else 
                {
                    var sorter = new DetailSquareSorter();
                    sorter.sort(list); 
                }

                for (int i = 0; i < list.Count; ++i)
                {
                    DetailBlock.DetailPlacement dpcc = list[i];
                    // Output stops at the first detail that cannot be written for lack of a usable
                    // tool.
                    if (!WriteDetail(stream, dpcc, dpcc.Rotated, waneLeft, waneBottom, ref strNum)) break;
                }
            }
            // Scrap cuts use the detail list built for milling, so they depend on the milling step
            // running.
            if (_settings.BaoyuanCutScrap && _settings.OnMilling)
            {
                // Scrap cuts come after all details, with the extents taken from the milled list.
                CalcScrapCut(stream, ticket, list, ref strNum);
            }
            // Final retract to the lift height, then a rapid return to X0 Y0 and M30 to end the
            // program.
            double z = _settings.BaoyuanLifting;
            // Without table zero all Z values are shifted so the board top is Z0.
            if (!_tableZero) z -= _thickness;
            // This retract uses the newString overload without a block number, so it does not
            // advance strNum.
            CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", z));
            CommonGcode.newString(stream, ref strNum, string.Format("G00 X0.0 Y0.0"));
            CommonGcode.newString(stream, ref strNum, "M30");
        }

        /// <summary>
        /// Looks for free strips beyond the detail extents, compares their areas against the
        /// minimum size, then writes one full-length cut and, when both strips qualify, a second
        /// cut from the corner. It returns without writing when the outside milling tool is missing
        /// or wider than the saw kerf.
        /// </summary>
        private void CalcScrapCut(StreamWriter stream, CuttingTicket ticket, List<DetailBlock.DetailPlacement> details,  ref int strNum)
        {
            Server.GcodeTool mill = findTool(_settings.BaoyuanOutsideMilling);
            if (mill == null)
            {
                System.Windows.Forms.MessageBox.Show(Errors.MillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_cutBlade < mill._diameter)
            {
                System.Windows.Forms.MessageBox.Show(Errors.MillingToolLarge, Errors.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The extents start at zero, so an empty detail list makes the whole sheet count as
            // free strip.
            double maxDetailX = 0;
            double maxDetailY = 0;
            for (int i = 0; i < details.Count; ++i)
            {
                DetailBlock.DetailPlacement pd = details[i];
                CuttingDetail detail = pd.Detail;
                // Rotated is a quarter-turn count; 1 and 3 swap length and width, while 0 and 2
                // keep them.
                int rot = pd.Rotated;
                // A detail turned by 1 or 3 quarters swaps its length and width on the sheet;
                // allowances are included.
                double detLen = rot == 1 || rot == 3 ? detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter : detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
                double detWid = rot == 1 || rot == 3 ? detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter : detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
                // Each detail's far edge is its offset plus its rotated size with allowances. Only
                // the largest X and Y are kept.
                double x1 = detail.OffsetX.ToMillimeter + detLen;
                if (x1 > maxDetailX)
                    maxDetailX = x1;
                double y1 = detail.OffsetY.ToMillimeter + detWid;
                if (y1 > maxDetailY)
                    maxDetailY = y1;
            }
            Core.Measures.SquareDimension booardSize = ticket.Billet.Dimension;
            double booardLength = booardSize.Length.ToMillimeter;
            double booardWidth = booardSize.Width.ToMillimeter;
            // Free strips past the right-most and top-most detail edges are the scrap candidates.
            double mx = booardLength - maxDetailX;
            double my = booardWidth - maxDetailY;

            // End points of the full-length cuts: the sheet size minus the left or bottom wane.
            double endX = booardLength - _ticket.Billet.Wane.Left.ToMillimeter;
            double endY = booardWidth - _ticket.Billet.Wane.Bottom.ToMillimeter;
            // The cut line is placed one tool diameter plus 2 mm beyond the detail extent, so it
            // clears the part contours.
            maxDetailX += mill._diameter + 2.0;
            maxDetailY += mill._diameter + 2.0;

            double scrapx = 0;
            double scrapy = 0;
            double mincut = _settings.BaoyuanCutScrapSize;
            // vert records that a vertical cut (constant X) was written first, so the corner cut
            // goes the other way.
            bool vert = false;
            // Each strip's area counts only when it is at least the minimum scrap size. e.g. a 300
            // mm strip on a 1830 mm wide sheet gives 549000.
            if (mx >= mincut)
                scrapx = mx * booardWidth;
            if (my >= mincut)
                scrapy = my * booardLength;
            // The larger strip is cut across the whole sheet first. If both qualify, a second cut
            // goes from the corner point to the opposite sheet edge, splitting the remaining
            // strip.
            if (scrapx > 0 && scrapx > scrapy)
            {
                //write_xfence;
                vert = true;
                // Example: sheet 2800 by 2070, details reach X 2400 and Y 2000, minimum 100, 10 mm
                // tool. Then mx is 400 and qualifies (828000), my is 70 and does not. The cut is
                // vertical at X 2412, from below the sheet to Y 2070 minus bottom wane.
                WriteScrapCut(stream, maxDetailX, maxDetailY, endY, true, ref strNum, mill);
            }
            else if (scrapy > 0 && scrapy > scrapx)
            {
                // write_yfence
                WriteScrapCut(stream, maxDetailX, maxDetailY, endX, false, ref strNum, mill);
            }
            // When the two areas are equal and positive, neither branch above runs, vert stays
            // false, and only the corner cut is written, running toward the bottom edge.
            if (scrapx > 0 && scrapy > 0)
            {
                // write_bothways
                WriteScrap2Cut(stream, maxDetailX, maxDetailY, !vert, ref strNum, mill);
            }
        }

        /// <summary>
        /// Writes one straight milling cut across the sheet: a tool change if needed, a lift, a
        /// rapid to the start off the sheet, a plunge below the board and a feed move to the end.
        /// With vert, X is fixed and the cut runs along Y to len; otherwise Y is fixed and it runs
        /// along X.
        /// </summary>
        private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, ref int strNum, Server.GcodeTool tool)
        {
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
            }
            double z = _settings.BaoyuanLifting;
            if (!_tableZero) z -= _thickness;
            CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", z));
            double wbottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
            double wleft = _ticket.Billet.Wane.Left.ToMillimeter;
            // Cuts start from outside the wane, at negative offsets, so the tool enters off the
            // sheet.
            CM.Point2D p = vert ? new CM.Point2D(X, -wbottom) : new CM.Point2D(-wleft, Y);
            CM.Point2D pend = vert ? new CM.Point2D(X, len) : new CM.Point2D(len, Y);
            // Start and end points are turned from sheet coordinates into machine coordinates
            // using the sheet rotation and style.
            CM.DetailPreprocessing.TicketTurn(ref p, _ticket, _ticketRotated, _style);
            CM.DetailPreprocessing.TicketTurn(ref pend, _ticket, _ticketRotated, _style);
            // The cut depth is below the bottom face by the additional depth; e.g. with table zero
            // on and 1 mm extra, it is Z −1.
            double stepZ = -_settings.BaoyuanAdditionalDepth;
            if (!_tableZero) stepZ -= _thickness;
            string str = string.Format("G00 X{0:F3} Y{1:F3}", p.X, p.Y);
            CommonGcode.newString(stream, ref strNum, str);
            // The feed value is written with default number formatting, not a fixed precision.
            str = string.Format("G01 Z{0:F3} F{1}", stepZ, tool._workingFeed);
            CommonGcode.newString(stream, ref strNum, str);
            str = string.Format("G01 X{0:F3} Y{1:F3}", pend.X, pend.Y);
            CommonGcode.newString(stream, ref strNum, str);
        }

        /// <summary>
        /// Writes the second scrap cut, from the corner beyond the details toward the sheet edge
        /// outside the wane: down to −wbottom when vert, or left to −wleft otherwise. No tool
        /// change is written here; the spindle keeps whatever currTool holds.
        /// </summary>
        private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, ref int strNum, Server.GcodeTool tool)
        {
            double z = _settings.BaoyuanLifting;
            if (!_tableZero) z -= _thickness;
            CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", z));
            double wbottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
            double wleft = _ticket.Billet.Wane.Left.ToMillimeter;
            CM.Point2D p = new CM.Point2D(X, Y);
            CM.Point2D pend = vert ? new CM.Point2D(X, -wbottom) : new CM.Point2D(-wleft, Y);
            CM.DetailPreprocessing.TicketTurn(ref p, _ticket, _ticketRotated, _style);
            CM.DetailPreprocessing.TicketTurn(ref pend, _ticket, _ticketRotated, _style);
            double stepZ = -_settings.BaoyuanAdditionalDepth;
            if (!_tableZero) stepZ -= _thickness;
            string str = string.Format("G00 X{0:F3} Y{1:F3}", p.X, p.Y);
            CommonGcode.newString(stream, ref strNum, str);
            str = string.Format("G01 Z{0:F3} F{1}", stepZ, tool._workingFeed);
            CommonGcode.newString(stream, ref strNum, str);
            str = string.Format("G01 X{0:F3} Y{1:F3}", pend.X, pend.Y);
            CommonGcode.newString(stream, ref strNum, str);
        }

        /// <summary>
        /// Bores a hole with a milling tool. A hole that matches the tool within 0.01 mm is plunged
        /// straight, optionally in pecks; a wider hole gets a helical entry followed by widening
        /// rings. len is the bottom Z computed by WriteDrillings.
        /// </summary>
        private void DrillBigByMill(StreamWriter stream, double len, Server.GcodeTool tool, CM.Hole hole, ref int strNum)
        {
            double dt = System.Math.Round(tool._diameter, 3);
            // A hole smaller than the tool (compared at three decimals) writes nothing.
            if (System.Math.Round(hole._diam, 3) < dt) return;
            double f_work = tool._workingFeed;
            // rad holds the hole diameter; it is halved below wherever a radius is needed.
            double rad = hole._diam;
            double stepZs = _settings.BaoyuanDrillingStep;
            double z = _settings.BaoyuanLifting;
            // The start height is 1 mm above the board top, shifted like every other Z when table
            // zero is off.
            double z_start = _thickness + 1;
            if (!_tableZero) { z -= _thickness; z_start -= _thickness; }
            // Retract line used between pecks; it returns to the lift height, not to the start
            // height.
            string strLift = string.Format("G00 Z{0:F3} F{1:F1}", z, f_work);
            string strStart = string.Format("G00 Z{0:F3}", z_start);
            CommonGcode.newString(stream, ref strNum, strStart);
            string str;
            // When the tool matches the hole within 0.01 mm, the hole is plunged straight with no
            // helix.
            if (System.Math.Abs(tool._diameter - rad) < 0.01)
            {
                CommonGcode.newString(stream, ref strNum, strStart);

                if (_settings.BaoyuanDrillingBySteps)
                {
                    // With peck drilling, count whole steps fit in the hole depth, e.g. 12 / 5
                    // gives 2. Each peck retracts to the lift height before the final plunge to
                    // len.
                    int count = (int)(hole._len / stepZs);
                    // The first peck goes one step below the top face, and each later peck one
                    // step deeper.
                    double st_z = _thickness - stepZs;
                    if (!_tableZero) st_z -= _thickness;
                    if (count > 0)
                    {
                        for (int j = 0; j < count; ++j)
                        {
                            str = string.Format("G01 Z{0:F3} F{1:F1}", st_z, f_work);
                            CommonGcode.newString(stream, ref strNum, str);
                            CommonGcode.newString(stream, ref strNum, strLift);
                            st_z -= stepZs;
                        }
                    }
                }
                // The final plunge always reaches len, whether or not pecks came first.
                str = string.Format("G01 Z{0:F3} F{1:F1}", len, f_work);
                CommonGcode.newString(stream, ref strNum, str);
                return;
            }
            // The radius of the helical entry circle is the tool radius minus, at most, 4/5 of the
            // tool radius. Later rings then widen by par each time until the hole wall is reached.
            double par1 = tool._diameter / 2;
            // par is the radial step-over between rings; e.g. an 8 mm tool gives par1 = 4 and par
            // = 3.2.
            double par = par1 * 4 / 5;
            // rx1 is the centre-path radius that leaves the hole at its full diameter; e.g. a 20
            // mm hole with an 8 mm tool gives 10 − 4 = 6.
            double rx1 = rad / 2 - par1;
            // Example: a 20 mm hole with an 8 mm tool gives par 3.2 and rx1 6, so the entry circle
            // has radius 3.2. The ring loop then sets c to 6.4, clamps it to 6 and writes one
            // ring.
            double rx = rx1;
            if (rx > par) rx = par;
            double x_start = hole._x - rx;
            double y_start = hole._y;
            double x_end = hole._x + rx;
            // Extra depth added below the bottom face for through holes.
            double x_add = _settings.BaoyuanAddDpth;
            double h_hole = hole._len;
            // fr marks a through hole. Those are cut directly at the full wall radius instead of
            // widening rings.
            bool fr = false;
            // A hole about as deep as the board is treated as a through hole. It is milled to
            // −x_add below the bottom face, using the full ring from the start.
            if (System.Math.Abs(h_hole - _thickness) < 0.1)
            {
                h_hole = _thickness + x_add;
                len = -x_add;
                fr = true;
            }
            double height_hole = h_hole;
            double st = 0;
            // The helix pitch per half-turn is chosen by board thickness; e.g. an 18 mm hole depth
            // gives 4.5 mm.
            if (_thickness <= 18) st = height_hole / 4;
            else if (_thickness <= 32) st = height_hole / 8;
            else st = height_hole / 16;
            // Small tools (radius under 3) descend at half the pitch.
            if (par1 < 3.0)
                st /= 2;
            // Example: an 18 mm board and a 12 mm deep hole give st = 3 and len = 6. The arcs then
            // descend to 15, 12, 9 and 6, after which the loop stops.
            double cz = System.Math.Round(_thickness - st, 3);
            if (!_tableZero) cz -= _thickness;

            if (!fr)
            {
                // The tool first moves at lift height to the left point of the entry circle, then
                // drops to 1 mm above the board, where the first arc begins.
                str = string.Format("G00 X{0:F3} Y{1:F3} Z{2:F3}",
                   x_start, y_start, z);
                CommonGcode.newString(stream, ref strNum, str);
                CommonGcode.newString(stream, ref strNum, strStart);
                // Each loop writes two half-circle arcs, each of which lowers Z by st. cz is
                // clamped so that the final arc lands exactly at len.
                while (cz > len)
                {
                    str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", x_end, y_start, cz, rx);
                    CommonGcode.newString(stream, ref strNum, str);
                    cz = System.Math.Round(cz - st, 3);
                    if (cz < len) cz = len;
                    str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", x_start, y_start, cz, rx);
                    CommonGcode.newString(stream, ref strNum, str);
                    cz = System.Math.Round(cz - st, 3);
                    if (cz < len) cz = len;
                }
                double c = rx;
                // This runs at least one ring even when rx already equals rx1. The last ring is
                // clamped to rx1 so the wall is cut to size.
                do
                {
                    c += par;
                    if (c > rx1) c = rx1;
                    x_start = hole._x - c;
                    y_start = hole._y;
                    x_end = hole._x + c;
                    str = string.Format("G01 X{0:F3} Y{1:F3}",
                        x_start, y_start);
                    CommonGcode.newString(stream, ref strNum, str);
                    str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", x_end, y_start, c);
                    CommonGcode.newString(stream, ref strNum, str);
                    str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", x_start, y_start, c);
                    CommonGcode.newString(stream, ref strNum, str);

                } while (c < rx1);
            }
            else
            {
                // A through hole helices down directly on the full-size circle of radius rx1. One
                // flat ring at the bottom then finishes the wall.
                x_start = hole._x - rx1;
                y_start = hole._y;
                x_end = hole._x + rx1;
                str = string.Format("G00 X{0:F3} Y{1:F3}", x_start, y_start);
                CommonGcode.newString(stream, ref strNum, str);
                while (cz > len)
                {
                    str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", x_end, y_start, cz, rx1);
                    CommonGcode.newString(stream, ref strNum, str);
                    cz = System.Math.Round(cz - st, 3);
                    if (cz < len) cz = len;
                    str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", x_start, y_start, cz, rx1);
                    CommonGcode.newString(stream, ref strNum, str);
                    cz = System.Math.Round(cz - st, 3);
                    if (cz < len) cz = len;
                }
                // After the descent, a move back to the left point and two half-circle arcs cut a
                // level ring at the final depth.
                str = string.Format("G01 X{0:F3} Y{1:F3}",
                       x_start, y_start);
                CommonGcode.newString(stream, ref strNum, str);
                str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", x_end, y_start, rx1);
                CommonGcode.newString(stream, ref strNum, str);
                str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", x_start, y_start, rx1);
                CommonGcode.newString(stream, ref strNum, str);
            }
        }
        /// <summary>
        /// Plunges a hole no wider than the tool, optionally in pecks. Each peck retracts to 1 mm
        /// above the board, not to the lift height, and the final move goes to len. Example: a 12
        /// mm deep hole with 5 mm steps pecks at thickness − 5 and thickness − 10, then feeds to
        /// len.
        /// </summary>
        private void DrillByMill(StreamWriter stream, double len, Server.GcodeTool tool, CM.Hole hole, ref int strNum)
        {
            double dt = System.Math.Round(tool._diameter, 3);
            // A hole smaller than the tool, compared at three decimals, is skipped with nothing
            // written.
            if (System.Math.Round(hole._diam, 3) < dt) return;
            double f_work = tool._workingFeed;
            double stepZs = _settings.BaoyuanDrillingStep;
            double z_start = _thickness + 1;
            if (!_tableZero) {  z_start -= _thickness; }
            string strStart = string.Format("G00 Z{0:F3}", z_start);
            CommonGcode.newString(stream, ref strNum, strStart);
            string str;
            if (_settings.BaoyuanDrillingBySteps)
            {
                int count = (int)(hole._len / stepZs);
                double st_z = _thickness - stepZs;
                if (!_tableZero) st_z -= _thickness;

                for (int j = 0; j < count; ++j)
                {
                    str = string.Format("G01 Z{0:F3} F{1:F1}", st_z, f_work);
                    CommonGcode.newString(stream, ref strNum, str);
                    CommonGcode.newString(stream, ref strNum, strStart);
                    st_z -= stepZs;
                }
            }
            str = string.Format("G01 Z{0:F3} F{1:F1}", len, f_work);
            CommonGcode.newString(stream, ref strNum, str);
        }

        /// <summary>
        /// Drills one list of holes already in sheet coordinates: for each hole it picks a tool,
        /// changes to it if needed, rapids over the hole and bores it. The result is always true. A
        /// null or empty list writes nothing, not even the final retract.
        /// </summary>
        private bool WriteDrillings(StreamWriter stream, List<DetailHole> listDrillings, ref int strNum)
        {
            if (listDrillings == null || listDrillings.Count == 0) return true;
            double z = _settings.BaoyuanLifting;
            // The lift height is raised just above the board if the configured lift is lower than
            // the board thickness.
            if (z < _thickness) z = _thickness + 0.2;
            if (!_tableZero) z -= _thickness;
            // Holes are drilled in list order, so the sorting done in GetSideDrilling sets the
            // travel path.
            for (int i = 0; i < listDrillings.Count; ++i)
            {
                CM.Hole hole = listDrillings[i]._hole;
                // First an exact-diameter drill is looked up. Failing that, either a near tool (if
                // pick-up is enabled) or the drilling mill is used, and the mill is always tried
                // last.
                Server.GcodeTool drill = CommonGcode.findDrillingTool(_toolList, hole._diam, false);
                // Without pick-up, a missing exact drill goes straight to the configured drilling
                // mill. With pick-up, findDrillingTool is asked again with its last argument true.
                if (drill == null)
                {
                    if (_settings.BaoyuanPickUpTool)
                        drill = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
                    else
                        drill = findTool(_settings.BaoyuanDrillingMilling);
                }
                if (drill == null)
                    drill = findTool(_settings.BaoyuanDrillingMilling);
                // A hole with no usable tool at all is skipped, with a warning each time.
                if (drill == null)
                {
                    System.Windows.Forms.MessageBox.Show(Errors.DrillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // A drill wider than the hole by more than 0.1 mm would oversize it, so the hole
                // is skipped. The warning is shown once per diameter for the whole generator
                // lifetime.
                if (drill._diameter > hole._diam && System.Math.Abs(drill._diameter - hole._diam) > 0.1)
                {
                    if (!messageList.Contains(hole._diam))
                    {
                        messageList.Add(hole._diam);
                        System.Windows.Forms.MessageBox.Show(string.Format("{0} d = {1} {2}", Errors.DrillingToolNotFind, hole._diam, Errors.DrillingSkipped), Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    continue;
                }
                else
                {
                    // Only M06 and G43 are written on a change; spindle speed and M03 come with
                    // the positioning move below.
                    if (currTool == null || currTool._guid != drill._guid)
                    {
                        currTool = drill;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", drill._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", drill._spindleNumber));
                    }
                    // Each hole starts from the lift height, so the tool rises between holes even
                    // with the same tool.
                    CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
                    CM.Point2D p = new CM.Point2D(hole._x, hole._y);
                    CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0} M03", p.X, p.Y, currTool._rotationSpeed));
                    // len is the bottom Z of the hole measured from the table. A through hole (len
                    // about 0) is deepened by the extra depth so it breaks out.
                    double len = _thickness - hole._len;
                    // Example: on an 18 mm board a 12 mm hole gives len 6, while an 18 mm hole
                    // gives 0 and then −AddDpth.
                    if (System.Math.Abs(len) < 0.01)
                        len -= _settings.BaoyuanAddDpth;
                    // A hole wider than the tool is interpolated with a helix; otherwise it is
                    // plunged.
                    if (hole._diam > drill._diameter)
                        DrillBigByMill(stream, len, drill, hole, ref strNum);
                    else
                        DrillByMill(stream, len, drill, hole, ref strNum);
                }


            }
            // A final lift leaves the tool clear before the next list or operation.
            CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
            return true;
        }

        /// <summary>
        /// For every Holes entry it copies each hole, gives it the entry's length and start
        /// diameter, turns its position into sheet coordinates, and files it under a group of equal
        /// diameter in commonHoles. The model's own hole objects are not changed, because each one
        /// is copied first.
        /// </summary>
        private void AddHoles(List<List<DetailHole>> commonHoles, List<CM.Holes> listholes, DetailBlock.DetailPlacement block, bool through, double materialThickness)
        {
            for (int j = 0; j < listholes.Count; ++j)
            {
                CM.Holes holes = listholes[j];
                // Depth and diameter belong to the Holes entry and apply to every hole in it.
                double len = holes._length.ToMillimeter;
                double dm = holes._startDiam.ToMillimeter;
                List<DetailHole> list = new List<DetailHole>();
                for (int k = 0; k < holes.holes.Count; ++k)
                {
                    CM.Hole hole = new CM.Hole(holes.holes[k]);
                    hole._len = len;
                    // This side's holes are always kept. Opposite-side holes are kept only when at
                    // least as deep as the board; e.g. on 18 mm board an 18 mm hole stays and a 12
                    // mm hole is dropped.
                    if ((through && len >= materialThickness) || !through)
                    {
                        hole._diam = dm;
                        // The hole base is in detail coordinates. TicketTurn moves it onto the
                        // sheet using the placement, the sheet rotation and the style.
                        CM.Point2D p = new CM.Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
                        CM.DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style);
                        // Sheet positions are rounded to 0.1 mm, which makes holes at practically
                        // the same spot compare equal during sorting.
                        hole._x = System.Math.Round(p.X, 1);
                        hole._y = System.Math.Round(p.Y, 1);
                        // Z direction and base height are flipped to the machining side after
                        // turning to sheet coordinates.
                        hole._dir._z = -hole._dir._z;
                        // The base Z is set to the board top, so every hole starts from the
                        // material surface.
                        hole._base._z = new Core.Measures.MeasuredValue(materialThickness, Core.Measures.MeasureSystem.Millimeter);
                        DetailHole holex = new DetailHole(hole, block);
                        list.Add(holex);
                    }

                }
                // Holes are grouped by start diameter, and a new diameter opens a new group.
                // Through holes shorter than the board are dropped from the reverse side, which
                // may leave an empty list.
                if (commonHoles.Count == 0)
                    commonHoles.Add(list);
                else
                {
                    // Diameters are compared exactly as doubles, so 5 and 4.99 form separate
                    // groups. A group whose list is empty can never be matched, so a later equal
                    // diameter opens a new one.
                    bool yes = false;
                    for (int c = 0; c < commonHoles.Count; ++c)
                    {
                        var ls = commonHoles[c];
                        if (ls.Count > 0 && ls[0]._hole._diam == holes._startDiam.ToMillimeter)
                        {
                            ls.AddRange(list);
                            yes = true;
                            break;
                        }
                    }
                    if (!yes) commonHoles.Add(list);
                }
            }
        }

        /// <summary>
        /// Decides, with the same side rules as GetSideDrilling, whether a detail has any drilling
        /// to collect. A null Preprocessing counts as no drilling.
        /// </summary>
        private bool containDrillings(CuttingDetail detail)
        {
            bool has;
            if (_settings.BaoyuanFrontSide)
            {
                has = detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
                if (_settings.BaoyuanThroughDrillingFromFront)
                    has |= detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
            }
            else
            {
                has = detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
                if (_settings.BaoyuanThroughDrillingFromFront)
                    has |= detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
            }
            return has;
        }


        /// <summary>
        /// получаем Tool по идентификатору (guid)
        /// </summary>
        private Server.GcodeTool findTool(string toolGuidStr)
        {
            // A null or empty identifier yields null. A non-empty string that is not a valid Guid
            // throws FormatException from the constructor. Otherwise the first tool with that Guid
            // is returned.
            if (!string.IsNullOrEmpty(toolGuidStr))
            {
                Guid toolGuid = new Guid(toolGuidStr);
                for (int i = 0; i < _toolList.Count; ++i)
                {
                    Server.GcodeTool tool = _toolList[i];
                    if (tool._guid.Equals(toolGuid))
                        return tool;
                }
            }
            return null;
        }

        /// <summary>
        /// Получаем контур детали с урезанными поверхностями под кромку
        /// </summary>
        private CM.DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
        {
            // The allowance contour is preferred when it has items; otherwise the plain contour is
            // used.
            CM.DetailContour cntr = curr.Detail.Preprocessing.AllowanceContour;
            if (cntr != null && cntr._listContour.Count > 0)
                return cntr;
            return curr.Detail.Preprocessing.Contour;
        }

        /// <summary>
        /// Writes all milling for one detail in fixed order: grooves with the slot tool, notches
        /// with the inside tool, per-detail saw cuts, then the outer contour. It returns false when
        /// a needed tool is missing or the outside tool is wider than the kerf, and WriteTicket
        /// then stops writing details for the sheet.
        /// </summary>
        private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom, ref int strNum)
        {
            _block = curr;
            // Thickness comes from the detail's own billet material and is passed as the cut depth
            // for contours and notches.
            double materialThickness = curr.Detail.Billet.Material.Thickness.ToMillimeter;
            // The outside milling tool is checked first, so a detail is refused before any groove
            // or notch is written if this tool is unusable.
            Server.GcodeTool milling = findTool(_settings.BaoyuanOutsideMilling);
            if (milling == null)
            {
                System.Windows.Forms.MessageBox.Show(Errors.MillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (_cutBlade < milling._diameter)
            {
                System.Windows.Forms.MessageBox.Show(Errors.MillingToolLarge, Errors.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // Small details use their own pass count and final-pass allowance, which are
            // configured separately from normal details.
            bool smallDetail = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.BaoyuanSmallDetailSize;
            // A detail without preprocessing is cut as a plain rectangle of its size plus
            // allowances.
            if (curr.Detail.Preprocessing == null)
            {
                if (currTool == null || currTool._guid != milling._guid)
                {
                    currTool = milling;
                    CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", milling._spindleNumber));
                    CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", milling._spindleNumber));
                    CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", milling._rotationSpeed));
                }
                // The fallback contour is a plain rectangle of length plus length allowance by
                // width plus allowance.
                CM.DetailContour mc = new CM.DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance,
                    curr.Detail.Width + curr.Detail.WidthAllowance);
                // Small means the shorter placed side is at most the small-detail size; e.g. a 250
                // by 80 placement with size 100 is small.
                if (smallDetail)
                {
                    int stepZ = _settings.BaoyuanSmallSteps;
                    // The last-pass allowance is used only when there is more than one pass.
                    // WriteZigzag divides by steps − 1 in that case.
                    double lastStep = stepZ > 1 ? _settings.BaoyuanSmallDetailLast : 0f;
                    // Passes are numbered from 1 to stepZ; WriteContour positions the tool on pass
                    // 1 and lifts it after the last pass.
                    for (int i = 0; i < stepZ; ++i)
                    {
                        WriteContour(stream, mc, curr, materialThickness, turn, milling, -1, i + 1, ref strNum, stepZ, lastStep);
                    }
                }
                else
                {
                    int stepZ = _settings.BaoyuanOutSteps;
                    double lastStep = stepZ > 1 ? _settings.BaoyuanOutDetailLast : 0f;
                    for (int i = 0; i < stepZ; ++i)
                    {
                        WriteContour(stream, mc, curr, materialThickness, turn, milling, -1, i + 1, ref strNum, stepZ, lastStep);
                    }
                }
            }
            else
            {
                // Milling
                if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
                {
                    // The slot tool is required as soon as any groove exists, even if every groove
                    // is on the other side and none gets written.
                    Server.GcodeTool slot = findTool(_settings.BaoyuanSlot);
                    if (slot == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Errors.SlotToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (currTool == null || currTool._guid != slot._guid)
                    {
                        currTool = slot;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", slot._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", slot._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", slot._rotationSpeed));
                    }
                    for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; ++i)
                    {
                        // The side rule applies: visible grooves are cut when milling from the
                        // front, hidden ones when milling from the back.
                        if (_settings.BaoyuanFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
                        {
                            double dy = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
                            CM.DetailContour cntr = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
                            // Grooves are cut once, to their own depth dy, with the slot tool
                            // passed in after the slot tool change.
                            WriteContour(stream, cntr, curr, dy, turn, slot, 0, 1, ref strNum, 1, 0d);
                        }
                        if (!_settings.BaoyuanFrontSide && curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
                        {
                            double dy = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
                            CM.DetailContour cntr = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
                            WriteContour(stream, cntr, curr, dy, turn, slot, 0, 1, ref strNum, 1, 0d);
                        }
                    }
                }

                // Notch
                if (curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
                {
                    // Notches are cut with the inside milling tool.
                    Server.GcodeTool nottch = findTool(_settings.BaoyuanInsideMilling);
                    if (nottch == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Errors.DrillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (currTool == null || currTool._guid != nottch._guid)
                    {
                        currTool = nottch;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", nottch._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", nottch._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", nottch._rotationSpeed));
                    }
                    for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; ++i)
                    {
                        CM.DetailContour cntr = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;
                        // Notches are cut inside their contour (side 1), in a single pass through
                        // the full board thickness.
                        WriteContour(stream, cntr, curr, materialThickness, turn, nottch, 1, 1, ref strNum, 1, 0d);
                    }
                }

                // When saw cuts are not grouped at the start of the sheet, they are made per
                // detail before the contour.
                if (_settings.BaoyuanSawCut && !_settings.BaoyuanSawCatsFirst && curr.Detail.Preprocessing != null)
                {
                    // Straight cut1
                    if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count > 0)
                    {
                        bool for_cut = true;
                        // The saw is only checked here. WriteSawcut looks it up again and handles
                        // the change block itself.
                        if (findTool(_settings.BaoyuanXsawcut) == null)
                        {
                            System.Windows.Forms.MessageBox.Show(Errors.DrillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; ++i)
                        {
                            CM.StraigtSawCut cut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
                            if (!cut.Hidden && _settings.BaoyuanFrontSide)
                                for_cut = WriteSawcut(stream, cut, ref strNum, curr);
                            else if (cut.Hidden && !_settings.BaoyuanFrontSide)
                                for_cut = WriteSawcut(stream, cut, ref strNum, curr);
                            if (!for_cut) break;
                        }
                    }
                    // Straight cut2
                    if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
                    {
                        bool for_cut = true;
                        if (findTool(_settings.BaoyuanXsawcut) == null)
                        {
                            System.Windows.Forms.MessageBox.Show(Errors.DrillingToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                        for (int i = 0; i < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; ++i)
                        {
                            CM.StraigtSawCut1 cut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[i];
                            if (!cut.Hidden && _settings.BaoyuanFrontSide)
                                for_cut = WriteSawcut1(stream, cut, ref strNum, curr);
                            else if (cut.Hidden && !_settings.BaoyuanFrontSide)
                                for_cut = WriteSawcut1(stream, cut, ref strNum, curr);
                            if (!for_cut) break;
                        }
                    }
                }

                // Contour
                if (curr.Detail.Preprocessing.Contour != null)
                {
                    if (currTool == null || currTool._guid != milling._guid)
                    {
                        currTool = milling;
                        CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", milling._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", milling._spindleNumber));
                        CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", milling._rotationSpeed));
                    }
                    // The contour may have been cut back for edging, per FindDeatilContour.
                    CM.DetailContour mc = FindDeatilContour(curr);
                    if (smallDetail)
                    {
                        int stepZ = _settings.BaoyuanSmallSteps;
                        double lastStep = stepZ > 1 ? _settings.BaoyuanSmallDetailLast : 0f;
                        for (int i = 0; i < stepZ; ++i)
                        {
                            WriteContour(stream, mc, curr, materialThickness, turn, milling, -1, i + 1, ref strNum, stepZ, lastStep);
                        }
                    }
                    else
                    {
                        int stepZ = _settings.BaoyuanOutSteps;
                        double lastStep = stepZ > 1 ? _settings.BaoyuanOutDetailLast : 0f;
                        for (int i = 0; i < stepZ; ++i)
                        {
                            WriteContour(stream, mc, curr, materialThickness, turn, milling, -1, i + 1, ref strNum, stepZ, lastStep);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cuts a straight groove with the saw tool along the cut's base line. The groove's depth
        /// and width come from the bounding box of its edge-form contour. A groove matching the
        /// blade takes one pass; a wider groove takes several passes side by side. The result is
        /// false only when the saw tool is missing.
        /// </summary>
        public bool WriteSawcut(StreamWriter stream, CM.StraigtSawCut sawcut, ref int strNum, DetailBlock.DetailPlacement block)
        {
            CuttingDetail curr = block.Detail;
            int turn = block.Rotated;
            double x_min = 0, x_max = 0, y_min = 0, y_max = 0;
            // The reference order is min X, max Y, max X, min Y, following the callee's signature.
            sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref x_min, ref y_max, ref x_max, ref y_min);
            // h is the Z of the cut bottom: thickness minus groove depth. width is the groove
            // width across the cut.
            double h = _thickness - Math.Abs(y_min - y_max);
            double width = Math.Abs(x_max - x_min);

            // The base point is rounded to 0.1 mm in detail coordinates. The end point is the base
            // plus the direction times the cut length.
            double xx = System.Math.Round(sawcut._base1._x.ToMillimeter, 1);
            double yy = System.Math.Round(sawcut._base1._y.ToMillimeter, 1);
            double len = sawcut._len.ToMillimeter;
            double l2x = sawcut._dir._x * len;
            double l2y = sawcut._dir._y * len;
            Server.GcodeTool tool = findTool(_settings.BaoyuanXsawcut);
            if (tool == null)
            {
                System.Windows.Forms.MessageBox.Show(Errors.SawcutToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A groove narrower than the blade by more than 0.1 mm is skipped with a warning.
            // Returning true lets the caller continue with the next cuts.
            if (width < tool._diameter && Math.Abs(width - tool._diameter) > 0.1)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} d {1} > {2}! {3}", Errors.SawcutToolNotFind, tool._diameter, width, Errors.SawCuttingSkipped), Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
            }

            // Both ends are turned onto the sheet separately, then used for every pass.
            CM.Point2D p1 = new CM.Point2D(xx, yy);
            CM.Point2D p2 = new CM.Point2D(xx + l2x, yy + l2y);

            CM.DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, _ticketRotated, _style);
            CM.DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, _ticketRotated, _style);
            // check turn
            bool horz = Math.Abs(l2x) > Math.Abs(l2y);
            if (turn == 1 || turn == 3) horz = !horz;
            if (_ticketRotated == 1 || _ticketRotated == 3) horz = !horz;
            if (horz)
            {
                if (Math.Abs(width - tool._diameter) > 0.1)
                {
                    // For a groove wider than the blade, the first pass is shifted so the blade
                    // edge sits on the groove edge. e.g. width 10 with a 4 mm blade gives −5 + 2 =
                    // −3.
                    p1.Y = p1.Y - width / 2 + tool._diameter / 2;
                    p2.Y = p2.Y - width / 2 + tool._diameter / 2;
                }
            }
            else
            {
                if (Math.Abs(width - tool._diameter) > 0.1)
                {
                    p1.X = p1.X - width / 2 + tool._diameter / 2;
                    p2.X = p2.X - width / 2 + tool._diameter / 2;
                }
            }
            double z = _settings.BaoyuanLifting;
            // If the lift height is below the board, it is doubled relative to thickness to clear
            // the workpiece.
            if (z < _thickness) z = _thickness * 2;
            // h is shifted the same way as z, so both stay relative to the board top when table
            // zero is off.
            if (!_tableZero) { z -= _thickness; h -= _thickness; }
            // Within 0.1 mm of the blade width, one pass down the centre line cuts the groove.
            if (Math.Abs(width - tool._diameter) < 0.1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum,  string.Format("G01 Z{0:F3} F{1:F1}", h, tool._workingFeed));
                string fs = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", p2.X, p2.Y, tool._workingFeed);
                CommonGcode.newString(stream, ref strNum, fs);
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
            }
            else
            {
                // A wide groove is cut in back-and-forth passes one blade width apart. e.g. width
                // 10 with a 4 mm blade gives 2 passes and 2 mm left over.
                int steps = (int)(width / tool._diameter);
                // Example: width 10 with a 4 mm blade gives passes centred at −3, +1 and, after
                // the leftover shift, +3, together covering −5 to +5.
                double last = width - steps * tool._diameter;
                bool ok = true;
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum,  string.Format("G01 Z{0:F3} F{1:F1}", h, tool._workingFeed));
                for (int i = 0; i < steps; ++i)
                {
                    if (ok)
                    {
                        string fs = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", p2.X, p2.Y, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, fs);
                    }
                    else
                    {
                        string fs = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", p1.X, p1.Y, tool._workingFeed);
                        CommonGcode.newString(stream, ref strNum, fs);
                    }
                    // ok tracks which end the blade is at, so each pass starts where the last one
                    // ended.
                    ok = !ok;
                    if (horz)
                    {
                        p1.Y += tool._diameter;
                        p2.Y += tool._diameter;
                    }
                    else
                    {
                        p1.X += tool._diameter;
                        p2.X += tool._diameter;
                    }
                    // Step-over moves between passes are written without a block number and are
                    // omitted after the last pass.
                    if (i < steps - 1)
                    {
                        if (ok)
                            CommonGcode.newString(stream,  string.Format("G01 X{0:F3} Y{1:F3}", p1.X, p1.Y));
                        else
                            CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y));
                    }
                }
                // The leftover strip is cut by a final pass shifted by last − diameter, so it
                // overlaps the previous pass and ends on the far groove edge.
                if (last > 0.1)
                {
                    if (horz)
                    {
                        p1.Y += last - tool._diameter;
                        p2.Y += last - tool._diameter;
                    }
                    else
                    {
                        p1.X += last - tool._diameter;
                        p2.X += last - tool._diameter;
                    }
                    if (ok)
                    {
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p1.X, p1.Y));
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3} F{2}", p2.X, p2.Y, tool._workingFeed));
                    }
                    else
                    {
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y));
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3} F{2}", p1.X, p1.Y, tool._workingFeed));
                    }

                }
                // The blade lifts once after all passes, not between them.
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
            }
            return true;
        }



        /// <summary>
        /// Does the same job as WriteSawcut for the second cut type, but reads the base point from
        /// _base. In the single-pass case the cutting move also carries no feed word.
        /// </summary>
        public bool WriteSawcut1(StreamWriter stream, CM.StraigtSawCut1 sawcut, ref int strNum, DetailBlock.DetailPlacement block)
        {
            CuttingDetail curr = block.Detail;
            int turn = block.Rotated;
            double x_min = 0, x_max = 0, y_min = 0, y_max = 0;
            sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref x_min, ref y_max, ref x_max, ref y_min);
            double h = _thickness - Math.Abs(y_min - y_max);
            double width = Math.Abs(x_max - x_min);

            double xx = System.Math.Round(sawcut._base._x.ToMillimeter, 1);
            double yy = System.Math.Round(sawcut._base._y.ToMillimeter, 1);
            double len = sawcut._len.ToMillimeter;
            double l2x = sawcut._dir._x * len;
            double l2y = sawcut._dir._y * len;
            Server.GcodeTool tool = findTool(_settings.BaoyuanXsawcut);
            if (tool == null)
            {
                System.Windows.Forms.MessageBox.Show(Errors.SawcutToolNotFind, Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (width < tool._diameter && Math.Abs(width - tool._diameter) > 0.1)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} d {1} > {2}! {3}", Errors.SawcutToolNotFind, tool._diameter, width, Errors.SawCuttingSkipped), Errors.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            if (currTool == null || currTool._guid != tool._guid)
            {
                currTool = tool;
                CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
                CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
            }

            CM.Point2D p1 = new CM.Point2D(xx, yy);
            CM.Point2D p2 = new CM.Point2D(xx + l2x, yy + l2y);

            CM.DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, _ticketRotated, _style);
            CM.DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, _ticketRotated, _style);
            // check turn
            bool horz = Math.Abs(l2x) > Math.Abs(l2y);
            if (turn == 1 || turn == 3) horz = !horz;
            if (_ticketRotated == 1 || _ticketRotated == 3) horz = !horz;
            if (horz)
            {
                if (Math.Abs(width - tool._diameter) > 0.1)
                {
                    p1.Y = p1.Y - width / 2 + tool._diameter / 2;
                    p2.Y = p2.Y - width / 2 + tool._diameter / 2;
                }
            }
            else
            {
                if (Math.Abs(width - tool._diameter) > 0.1)
                {
                    p1.X = p1.X - width / 2 + tool._diameter / 2;
                    p2.X = p2.X - width / 2 + tool._diameter / 2;
                }
            }
            double z = _settings.BaoyuanLifting;
            if (z < _thickness) z = _thickness * 2;
            if (!_tableZero) { z -= _thickness; h -= _thickness; }
            if (Math.Abs(width - tool._diameter) < 0.1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", h, tool._workingFeed));
                string fs = string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y);
                CommonGcode.newString(stream, ref strNum, fs);
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
            }
            else
            {
                // The pass layout is the same as WriteSawcut, but no feed word is written on the
                // cutting moves after the plunge.
                int steps = (int)(width / tool._diameter);
                double last = width - steps * tool._diameter;
                bool ok = true;
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", h, tool._workingFeed));
                // No separate step-over block is written between passes here; each next G01 goes
                // straight to the shifted far or near end.
                for (int i = 0; i < steps; ++i)
                {
                    if (ok)
                    {
                        string fs = string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y);
                        CommonGcode.newString(stream, ref strNum, fs);
                    }
                    else
                    {
                        string fs = string.Format("G01 X{0:F3} Y{1:F3}", p1.X, p1.Y);
                        CommonGcode.newString(stream, ref strNum, fs);
                    }
                    ok = !ok;
                    if (horz)
                    {
                        p1.Y += tool._diameter;
                        p2.Y += tool._diameter;
                    }
                    else
                    {
                        p1.X += tool._diameter;
                        p2.X += tool._diameter;
                    }

                }
                // The leftover pass writes its moves without block numbers, like in WriteSawcut.
                if (last > 0.1)
                {
                    if (horz)
                    {
                        p1.Y += last - tool._diameter;
                        p2.Y += last - tool._diameter;
                    }
                    else
                    {
                        p1.X += last - tool._diameter;
                        p2.X += last - tool._diameter;
                    }
                    if (ok)
                    {
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p1.X, p1.Y));
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y));
                    }
                    else
                    {
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p2.X, p2.Y));
                        CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", p1.X, p1.Y));
                    }

                }
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", z));
            }
            return true;
        }

        /// <summary>
        /// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
        /// it to the depth given as thickness (a groove). Through cuts go down to the bottom of
        /// pass stepZ of steps (zigzagging down where set); the first pass comes down from
        /// the lifting height over the start, the last goes back up to it.
        /// </summary>
        private void WriteContour(StreamWriter stream, CM.DetailContour contour, DetailBlock.DetailPlacement block, double thickness, int rotated, Server.GcodeTool tool, int side, int stepZ, ref int strNum, int steps, double lastStep)
        {
            // Converts a point from detail coordinates to machine coordinates through this
            // placement, the sheet rotation and the style. It is handed to ToolPath and WriteMoves
            // so that every point is placed the same way.
            Func<CM.Point2D, CM.Point2D> place = p => { CM.DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
            bool outside = side < 0;
            // Outside cuts and inside cuts have separate zigzag distances, allowances, directions
            // and zigzag switches in settings.
            double zigzag = outside ? _settings.BaoyuanZigzagOut : _settings.BaoyuanZigzagInner;
            // Grooves (side 0) pass null as the direction, and only outside and inside cuts get a
            // configured clockwise setting.
            CM.DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.BaoyuanOutAllowance : _settings.BaoyuanInAllowance, _settings.BaoyuanRoundContour, side == 0 ? (bool?)null : outside ? _settings.BaoyuanClockwiseOut : _settings.BaoyuanClockwiseIn, zigzag, place);
            // An empty tool path writes nothing, not even the final lift.
            if (path._listContour.Count == 0)
                return;
            CM.Point2D start = place(new CM.Point2D(path._listContour[0].StartPoint()));
            double lift = _settings.BaoyuanLifting;
            // A lift below the board top is replaced with twice the thickness.
            if (lift < _thickness)
                lift = _thickness * 2;
            // A groove's bottom is the board top minus its depth; e.g. an 8 mm groove in 18 mm
            // board ends at Z 10. Other cuts ask CommonGcode.PassBottom for this pass's depth.
            double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.BaoyuanAdditionalDepth, stepZ, steps, lastStep);
            if (!_tableZero)
            {
                lift -= _thickness;
                bottom -= _thickness;
            }
            if (stepZ == 1)
            {
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
                CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
            }
            // Ramping in is only for outside or inside cuts with zigzag enabled. The plunge that
            // follows covers any depth the ramp did not reach.
            if (side != 0 && (outside ? _settings.BaoyuanOutZigzag : _settings.BaoyuanInZigzag))
                WriteZigzag(stream, path, rotated, zigzag, block, thickness, tool, true, ref strNum, stepZ, steps, lastStep);
            CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
            CommonGcode.WriteMoves(stream, ref strNum, path, place);
            // Only the last pass lifts, so the passes of one contour run without retracting in
            // between.
            if (stepZ == steps)
                CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
        }

        /// <summary>
        /// Зигзагом создает контур
        /// </summary>
        /// <param name="MillingContour">Контур</param>
        /// <param name="thickness">Толщина (Z)</param>
        /// <param name="zigzagDist">Длина зигзага</param>
        /// <param name="stepZ">Шаг</param>
        private void WriteZigzag(StreamWriter stream, CM.DetailContour MillingContour, int rotated, double zigzagDist, DetailBlock.DetailPlacement block, double thickness, Server.GcodeTool tool, bool allowance, ref int strNum, int stepZ, int steps, double lastStep)
        {
            // Ramps the tool down into the first item of the path, so it enters the material
            // gradually instead of plunging. An arc is ramped along itself; a line is ramped back
            // and forth over its first part. Other item types write nothing.
            CuttingDetail detail = block.Detail;
            double sd = _settings.BaoyuanAdditionalDepth;
            string str = string.Empty;
            Mach.Model.ContourItem firstContourItem = MillingContour._listContour[0];
            // Z depth per pass spreads thickness plus the extra depth over all passes; e.g. 18 mm
            // board, 1 mm extra, 3 passes gives 19 / 3 ≈ 6.333 mm per pass.
            double step = (thickness + sd) / steps;
            // Example with a last-pass allowance: 18 mm board, 1 mm extra depth, 3 passes and a 1
            // mm allowance give step 9. Pass 1 then targets 9, pass 2 targets 0, and pass 3 goes
            // to −1.
            if (lastStep > 0)
                step = (thickness + sd - lastStep) / (steps - 1);

            // The target depth of pass stepZ (1-based) is measured down from the top face; the
            // final pass always goes to −sd, below the bottom face.
            double stepZz = stepZ < steps ? thickness - (stepZ) * step : -sd;
            // The start depth of a later pass uses thickness / steps; e.g. 18 mm and 3 passes give
            // 12 for pass 2.
            double stepZzStart = stepZ == 1 ? thickness : thickness - thickness / steps * (stepZ - 1);
            // On the final pass with a thin allowance (2 mm or less), the tool only plunges
            // straight through and no zigzag ramp is written.
            if (lastStep > 0 && stepZ == steps)
            {
                if (lastStep <= 2.0)
                {
                    double cz = -sd;
                    if (!_tableZero) cz -= _thickness;
                    // The feed is emitted only on the first pass; later passes rely on the modal
                    // feed set earlier.
                    if (stepZ == 1)
                        str = string.Format("G1 Z{0:F3} F{1:F1}", cz, tool._workingFeed);
                    else
                        str = string.Format("G1 Z{0:F3}", cz);
                    CommonGcode.newString(stream, str);
                    return;
                }
                else
                {
                    // A thicker last allowance starts the final ramp at lastStep − sd instead of
                    // the normal pass start.
                    stepZzStart = lastStep - sd;
                }
            }

            // All Z values above are relative to the table; without table zero they are shifted so
            // that the top face becomes Z0.
            if (!_tableZero) { stepZz -= thickness; stepZzStart -= thickness; }
            // height is the depth band of this pass and sets the ramp step below.
            double height = stepZzStart - stepZz;

            Mach.Model.Arc arc = firstContourItem as Mach.Model.Arc;
            if (arc != null)
            {
                bool complete = arc.isComplete();
                Mach.Model.Arc newa = new Mach.Model.Arc(arc);
                CM.Point2D pp = new CM.Point2D(newa.StartPoint());
                // A full circle ramps between its start and the opposite point. An open arc ramps
                // between its start and the point that CommonGcode.findNext gives for zigzagDist.
                CM.Point2D np = new CM.Point2D(complete ? CommonGcode.findOppozite(arc) : CommonGcode.findNext(newa, zigzagDist));
                CM.DetailPreprocessing.TicketTurn(ref pp, true, block, _ticket, _ticketRotated, _style);
                CM.DetailPreprocessing.TicketTurn(ref np, true, block, _ticket, _ticketRotated, _style);
                // The arc radius written in R words is the larger of rX and rY, taken as a
                // positive value.
                double radd = Math.Abs(Math.Max(newa.rX, newa.rY));
                double st = 0;
                // The ramp depth per move depends on the depth band; e.g. a 16 mm band gives 4 mm
                // per arc, and a 30 mm band gives 3.75 mm.
                if (height <= 18) st = height / 4;
                else if (height <= 32) st = height / 8;
                else st = height / 16;
                // For an open arc with a small radius (under 5), the ramp step is halved to make
                // the descent gentler.
                if (!complete && radd < 5)
                    st /= 2;
                // The first ramp target is one step below the board top, not below this pass's
                // start depth.
                double cz = Math.Round(thickness - st, 3);
                if (!_tableZero) cz -= thickness;

                // The arc direction decides which G2/G3 pair is used. A full circle ramps around
                // in one direction; an open arc goes out and back along itself.
                bool isClockwise = newa.ClockWise();
                while (cz > stepZz)
                {
                    if (!isClockwise)
                    {
                        str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", np.X, np.Y, cz, radd);
                        CommonGcode.newString(stream, ref strNum, str);
                        cz = Math.Round(cz - st, 3);
                        if (cz < stepZz) cz = stepZz;

                        if (complete)
                            str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", pp.X, pp.Y, cz, radd);
                        else
                            str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", pp.X, pp.Y, cz, radd);
                        CommonGcode.newString(stream, ref strNum, str);
                    }
                    else
                    {
                        str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", np.X, np.Y, cz, radd);
                        CommonGcode.newString(stream, ref strNum, str);
                        cz = Math.Round(cz - st, 3);
                        if (cz < stepZz) cz = stepZz;

                        if (complete)
                            str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", pp.X, pp.Y, cz, radd);
                        else
                            str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", pp.X, pp.Y, cz, radd);
                        CommonGcode.newString(stream, ref strNum, str);
                    }
                    // After each out-and-back pair, cz drops once more and is clamped at −sd, not
                    // at stepZz, so this pass can reach deeper than its own target.
                    cz = Math.Round(cz - st, 3);
                    if (cz < -sd) cz = -sd;
                }
                return;
            }

            // For a line, the ramp moves between the line start and a point zlen along it.
            Mach.Model.Lines lines = firstContourItem as Mach.Model.Lines;
            if (lines != null)
            {
                Mach.Model.Point2D pp = new CM.Point2D(lines.StartPoint());
                Mach.Model.Point2D np = new CM.Point2D(lines.EndPoint());
                CM.DetailPreprocessing.TicketTurn(ref pp, true, block, _ticket, _ticketRotated, _style);
                CM.DetailPreprocessing.TicketTurn(ref np, true, block, _ticket, _ticketRotated, _style);

                double dx = np.X - pp.X;
                double dy = np.Y - pp.Y;
                double len = Math.Sqrt(dx * dx + dy * dy);
                // Only a line at least zigzagDist long gets a ramp. A shorter first line writes
                // nothing here, and the caller's plunge must cover it.
                if (len >= zigzagDist)
                {
                    // The ramp length along the line is twice the tool diameter, with a 10 mm
                    // minimum; e.g. a 6 mm cutter gives 12 mm.
                    double zlen = tool._diameter * 2;
                    if (zlen < 10) zlen = 10;
                    // The line direction is normalised and scaled to zlen.
                    double lx = dx / len * zlen;
                    double ly = dy / len * zlen;
                    Mach.Model.Point2D zpoint = new CM.Point2D(pp.X + lx, pp.Y + ly);
                    double st = 0;
                    // The line ramp takes steeper steps than the arc ramp, half the band depth
                    // when it is at most 18 mm.
                    if (height <= 18) st = height / 2;
                    else if (height <= 32) st = height / 4;
                    else st = height / 8;
                    // Example: with table zero, 18 mm board and a 19 mm band, st is 4.75. The
                    // moves go to zpoint at 13.25, back to the start at 8.5, to zpoint at 3.75,
                    // then back at −1.
                    double cz = Math.Round(thickness - st, 3);
                    if (!_tableZero) cz -= thickness;
                    bool isT = true;
                    while (cz > stepZz)
                    {
                        // The feed is given only on the first ramp move.
                        if (isT)
                            str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3} F{3}", zpoint.X, zpoint.Y, cz, tool._workingFeed);
                        else
                            str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", zpoint.X, zpoint.Y, cz);
                        CommonGcode.newString(stream, ref strNum, str);
                        cz = Math.Round(cz - st, 3);
                        if (cz < stepZz) cz = stepZz;

                        str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", pp.X, pp.Y, cz);
                        CommonGcode.newString(stream, ref strNum, str);
                        cz = Math.Round(cz - st, 3);
                        if (cz < stepZz) cz = stepZz;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Only a sawing module configuration is accepted; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override IModuleConfiguration Config { set { _config = (SawingModuleConfiguration)value; } }


        public override string OutputPath() 
        {
            return (_config != null && _config.ProgramFolder != null) ? _config.ProgramFolder.FullName : string.Empty; 
        }

        /// <summary>
        /// No detail is rejected by this generator, and no minimum-size message is produced.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing) { return new List<DetailCodePair>(); }
        public override string TestMachineMinDetailSize(ISawing sawing) { return string.Empty; }

        /// <summary>
        /// Fence positions and ratios are reported as zero.
        /// </summary>
        public override double RipFence { get { return 0; } }
        public override double LeftFenceMin { get { return 0; } }
        public override double LeftFenceMax { get { return 0; } }
        public override double LWRatio { get { return 0; } }
        public override double WWRatio { get { return 0; } }
        /// <summary>
        /// The base flow's label file and maps are turned off; this class writes its own label
        /// bitmaps and placement files when BaoyuanGenerateLabels is set.
        /// </summary>
        public override bool CreateLabelFile { get { return false; } }
        public override bool GenerateMaps { get { return false; } }
        public override bool Enlarge { get { return _settings.BaoyuanEnlarge; } }
        public override double SizeEnlarge { get { return _settings.BaoyuanSmallEnlarge; } }
        /// <summary>
        /// This is the same small-detail size that WriteDetail and the small-first sorter use.
        /// </summary>
        public override double SmallDetail { get { return _settings.BaoyuanSmallDetailSize; } }
    }
}
