/*
 * Exports the cutting plan held in an ISawingInfoDoc as an indented XML file, and draws bitmap
 * labels for parts and offcuts into a labels folder under the save directory. WrtiteCutFile drives
 * the export: it writes the Project and Data headers, then the part list, the billet conditions
 * and the solution. The part list must come first, because WriteDetailList creates the
 * detailsCunter field that WriteStripe later uses to turn details into UIDs. Each ticket group
 * becomes one Layout, built by recursively walking a Stripe tree of the group's first ticket, with
 * positions shifted by the billet's left and bottom wane. ServerSettings flags choose the encoding
 * and root element, whether offcut labels are drawn, and whether label paths carry the task-name
 * prefix.
 */
using System;
using System.IO;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using CyteRel.Works.Server.Properties;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core;
using drarebex.ui;

namespace CyteRel.Works.Manufacturing.CAM {
    public class WriteCut
    {
        /// <summary>
        /// The source of every ticket, group and count used in the export.
        /// </summary>
        private ISawingInfoDoc Info;
        /// <summary>
        /// Set by WriteDetailList and read by WriteStripe to map a detail to its UID.
        /// </summary>
        private DetailsCounter detailsCunter;
        /// <summary>
        /// The folder that receives the labels subfolder with the bitmaps.
        /// </summary>
        private string _saveDir = string.Empty;
        private string saveFile = string.Empty;
        /// <summary>
        /// Prefixed to the relative label paths written into F1 when the full-path setting is on.
        /// </summary>
        private string _taskName = string.Empty;

        // constructor
        public WriteCut(string saveDir,string taskName,string file, ISawingInfoDoc InfoDocument) {
            _saveDir = saveDir;
            saveFile = file;
            Info = InfoDocument;
            _taskName = taskName;
        }

        // write file
        public void WrtiteCutFile(IManufacturingTask task, CuttingTicket ticket) {
            // Any exception ends the export and is passed on to the caller, and the file may be
            // left partly written.
            try {
                // File.Create replaces any existing file at this path.
                FileStream stream = File.Create(saveFile);
                if (stream != null) {
                    using (stream) {
                        XmlWriterSettings xmlSettings = new XmlWriterSettings();
                        xmlSettings.Indent = true;

                        // This one flag switches both the encoding and the root element. When set,
                        // the file is UTF-8 with root "AutoCut" and a ver attribute. Otherwise it
                        // is UTF-16 (Encoding.Unicode) with root "AutoCUT" and no ver attribute.
                        if (ServerSettings.Default.NanxingUTF8)
                          xmlSettings.Encoding = Encoding.UTF8;
                        else
                          xmlSettings.Encoding = Encoding.Unicode;
                        
                        // Nested elements are indented by one space per level.
                        xmlSettings.IndentChars = " ";
                        
                        using (XmlWriter writer = XmlWriter.Create(stream, xmlSettings)) {
                            // start document
                            writer.WriteStartDocument(true);
                            if (ServerSettings.Default.NanxingUTF8) {
                                writer.WriteStartElement("AutoCut");
                                writer.WriteAttributeString("ver", "100");
                            }
                            else
                                writer.WriteStartElement("AutoCUT");

                            // write project
                            writer.WriteStartElement("Project");
                            writer.WriteAttributeString("Name", task.Name);
                            writer.WriteAttributeString("CutTime", "999.99");
                            writer.WriteAttributeString("Selected", "-1");

                            // The string is "bCUT " followed by the four-part version of the
                            // executing assembly.
                            string version = "bCUT " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            writer.WriteAttributeString("ApplictionVer", version);
                            // Formatted with the current culture, so the text of this attribute
                            // depends on the machine's regional settings.
                            writer.WriteAttributeString("Update", DateTime.Now.ToString());

                            // write data
                            writer.WriteStartElement("Data");

                            writer.WriteAttributeString("Class", "3");
                            writer.WriteAttributeString("TotalUnit", "1000000");
                            // The material name is shortened by lastName, then PatchString removes
                            // the characters it replaces before the name is used as Type.
                            string bilName = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
                            string billetName = PatchString(bilName);
                            writer.WriteAttributeString("Type", billetName);
                            writer.WriteAttributeString("Ply", "16");
                            writer.WriteAttributeString("Grain", "False");

                            // The order matters: WriteDetailList creates detailsCunter, which
                            // WriteSolutions needs later through WriteLayout, WriteParts and
                            // WriteStripe.
                            WriteDetailList(writer);
                            WriteCondition(writer);
                            WriteSolutions(writer);

                            // These close Data, Project and the root element, in that order.
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndElement();
                            writer.WriteEndDocument();
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            // catch 
            catch (Exception) {
                throw;
            }
        }

        // patch name
        private string PatchString(string name) {
            // Commas become dots, '*' becomes 'x', and the path and wildcard characters below
            // become '_'. For example, "MDF 16/2,5" becomes "MDF 16_2.5".
            name = name.Replace(',', '.');
            name = name.Replace('*', 'x');
            name = name.Replace('%', '_');
            name = name.Replace('?', '_');
            name = name.Replace('/', '_');
            name = name.Replace('\\', '_');
            name = name.Replace('\"', '_');
            name = name.Replace('\'', '_');
            name = name.Replace(':', '_');
            name = name.Replace('<', '_');
            name = name.Replace('>', '_');
            return name;
        }


        // write solition
        private void WriteSolutions(XmlWriter writer) {
            // One Solutions element holding a single Solution, whose children are Layouts followed
            // by Spares.
            writer.WriteStartElement("Solutions");
            writer.WriteAttributeString("Selected", "0");
            
            // solution element
            writer.WriteStartElement("Solution");
            writer.WriteAttributeString("SolverName", "bCUT");

            // The sheet count and the blade gap are both taken from the first ticket's operation.
            CuttingTicket ticket = Info.GetFirstTicket(0);
           
            int ticketCount = ticket.Operation.InfoDocument.AllTicketsCount;
            writer.WriteAttributeString("SheetCounts",ticketCount.ToString());

            // The machine's blade width, converted to millimetres, is written as SolveGap.
            double guilLotine = ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
            writer.WriteAttributeString("SolveGap", DoubleSupport.PatchDouble(guilLotine));

            // go through all groups
            // write layouts
            writer.WriteStartElement("Layouts");
            // One Layout per group, drawn from the group's ticket 0 and counted by the number of
            // tickets in the group. A group of three tickets yields one Layout with Count="3".
            for (uint i = 0; i < Info.TicketGroupsCount; i++) {
                uint countInGrp = Info.TicketsInGroup(i);
                ticket = Info.GetGroupTicket(i, 0);
                WriteLayout(writer, ticket, i,countInGrp);
            }
            writer.WriteEndElement();

            //write spares
            WriteSpares(writer);
            writer.WriteEndElement();
            
            writer.WriteEndElement();
        }


        // calc scraps
        private void calcScraps(ScrapCounter scrapCounter) {
            // Despite its name, this holds the number of groups. Every ticket in every group is
            // passed to the counter, not just the first, so the offcuts of each copy are added.
            uint ticketCount = Info.TicketGroupsCount;
            for (uint i = 0; i < ticketCount; i++) {
                uint canCuts = Info.TicketsInGroup(i);
                for(uint j=0;j<canCuts;j++)  {
                    CuttingTicket ticket = Info.GetGroupTicket(i, j);
                    scrapCounter.AddScrapsList(ticket,false);
                }
            }
        }

        // write spares
        private void WriteSpares(XmlWriter writer) {
            writer.WriteStartElement("Spares");
            writer.WriteAttributeString("Type", "Shape");

            ScrapCounter scrapCounter = new ScrapCounter();           
            calcScraps(scrapCounter);

            // This counts distinct entries; the number of pieces per entry is written on each
            // Shape.
            int allScraps = scrapCounter.AllScraps;
            writer.WriteAttributeString("Count", allScraps.ToString());
            WriteScraps(writer, scrapCounter);
            writer.WriteEndElement();
        }

        // write scraps
        private void WriteScraps(XmlWriter writer, ScrapCounter scrapCounter) {
            // The wanes of the first ticket of the first group are applied to every offcut.
            CuttingTicket ticket = Info.GetGroupTicket(0, 0);
            double leftWane = ticket.Billet.Wane.Left.ToMillimeter;
            double bottomWane = ticket.Billet.Wane.Bottom.ToMillimeter;

            for (int i = 0; i < scrapCounter.AllScraps; i++) {
                double width;
                double height;
                string name;

                // cutting detail
                Scrap scrap = scrapCounter.GetScrap(i);
                // create label
                if (ServerSettings.Default.NanxingPrintScrapLabels) {
                    CreateScrapLabel(scrap,i);
                }

                writer.WriteStartElement("Shape");
                width = scrap.Dimension.Length.ToMillimeter;
                // An offcut lying on the left edge (X == 0) is widened by the left wane. With a
                // length of 300 and a left wane of 10, the width becomes 310. The height gets the
                // bottom wane the same way.
                if (scrap.X.ToMillimeter == 0.0)
                    width += leftWane;
                height = scrap.Dimension.Width.ToMillimeter;
                if (scrap.Y.ToMillimeter == 0.0)
                    height += bottomWane;
                // The name is built from the widened sizes; the comma replacement fixes decimal
                // commas, so "310,5X200" becomes "310.5X200".
                name = string.Format("{0}X{1}", width, height);
                name = name.Replace(',', '.');
                writer.WriteAttributeString("Name", name);
                writer.WriteAttributeString("X", DoubleSupport.PatchDouble(width));
                writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(height));
                writer.WriteAttributeString("Turn", "False");

                uint counter = scrapCounter.GetScrapCount(i);
                writer.WriteAttributeString("Count", counter.ToString());

                if (ServerSettings.Default.NanxingPrintScrapLabels) {
                    string dir = string.Empty;
                    // The path is relative ("labels\scrap3.bmp") unless the full-path setting
                    // prefixes the program folder on the machine, as for the parts.
                    if (ServerSettings.Default.NanxingFullPathToLabels) {
                        dir = _taskName + "\\";
                    }
                    dir += string.Format(@"labels\scrap{0}.bmp", i);
                    // This path uses the same index i as CreateScrapLabel, so it points at the
                    // bitmap drawn for this offcut a few lines above.
                    writer.WriteAttributeString("F1", dir);
                }
                             
                writer.WriteEndElement();
            }
        }


        // create labels
        private void CreateLabels(DetailsCounter counter) {
            // Creates the labels folder under the save directory if it is missing.
            // CreateScrapLabel uses the same folder.
            string dir = _saveDir + @"\labels";
            DirectoryInfo info = new DirectoryInfo(dir);
            if (!info.Exists) {
                info.Create();
                info.Refresh();
            }

            int allDetails = counter.AllDetails;
            string file = ServerSettings.Default.NanxingLabelTemplate;

            CuttingTicket ticket = Info.GetFirstTicket(0);
            CyteRel.WinApp.Label.Label oldLabel = new CyteRel.WinApp.Label.Label();
            // A missing template, a failed LoadXml or any exception leaves oldLabel null, and the
            // method then returns without drawing any label.
            try {
                if (!File.Exists(file)) {
                    oldLabel = null;
                }
                else if (!oldLabel.LoadXml(file)) {
                    oldLabel = null;
                }
            }
            catch {
                oldLabel = null;
            }

            if (oldLabel == null)
                return;

            // Every entry of the counter gets a bitmap named after its detail Number, including
            // entries with a zero count, which WriteDetailList skips.
            for (int i = 0; i < allDetails; i++) {
                // cutting detail
                CuttingDetail detail = counter.GetDetail(i);
                uint cnt = counter.GetDetailCount(i);

                CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(oldLabel);
                // The count passed here is the number of pieces of this detail, taken from the
                // counter.
                label.FillLabel(detail, (IOperationLabel)ticket.Operation, -1, cnt, 0);
                
                Bitmap btm = label.DrawLable();
                string path = dir + string.Format(@"\label{0}.bmp", detail.Number);
                // Backslashes become the platform's directory separator before the file is saved.
                btm.Save(path.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
            }
        }


        // create scrap label
        private void CreateScrapLabel(Scrap scrap,int number) {
            string dir = _saveDir + @"\labels";
            DirectoryInfo info = new DirectoryInfo(dir);
            if (!info.Exists) {
                info.Create();
                info.Refresh();
            }

            // The offcut template is loaded again on every call, once per offcut written.
            string file = ServerSettings.Default.NanxingScrapTemplate;

            CyteRel.WinApp.Label.Label oldLabel = new CyteRel.WinApp.Label.Label();
            try {
                if (!File.Exists(file)) {
                    oldLabel = null;
                }
                else if (!oldLabel.LoadXml(file)) {
                    oldLabel = null;
                }
            }
            catch {
                oldLabel = null;
            }

            if (oldLabel == null)
                return;

            CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(oldLabel);
            CuttingTicket ticket = Info.GetFirstTicket(0);
            // An offcut label is filled with a count of 1, unlike the part labels, which receive
            // the counter's count.
            label.FillLabel(scrap, (IOperationLabel)ticket.Operation, -1,1, 0);

            Bitmap btm = label.DrawLable();
            // The file name uses the index passed in, which WriteScraps supplies as the offcut's
            // index in the ScrapCounter.
            string path = dir + string.Format(@"\scrap{0}.bmp", number);

            btm.Save(path.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
        }


        /// <summary>
        /// Записывает на диск описание раскладки
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="ticket"></param>
        private void WriteLayout(XmlWriter writer, CuttingTicket ticket,uint group, uint inGroup) {
            writer.WriteStartElement("Layout");
            string number = group.ToString();
            // The layout ID is the group index; SheetID is fixed at "0".
            writer.WriteAttributeString("ID",number);
            writer.WriteAttributeString("SheetID", "0" );

            writer.WriteAttributeString("Count", inGroup.ToString());
            writer.WriteAttributeString("Cut", "False");
            // The full billet size in millimetres, without any wane adjustment.
            writer.WriteAttributeString("X", DoubleSupport.PatchDouble(ticket.Billet.Dimension.Length.ToMillimeter));
            writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(ticket.Billet.Dimension.Width.ToMillimeter));

            WriteParts(writer, ticket);
            writer.WriteEndElement();
        }


        /// <summary>
        /// Записывает на диск детали и обрезки
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="ticket"></param>
        private void WriteParts(XmlWriter writer, CuttingTicket ticket)
        {
            double lW;
            double bW;
            double x;
            Stripe rootStripe;
            int stripeNumber;

            // get root stripe
            rootStripe = new Stripe(ticket,false) ;

            // The UID counter restarts at 0 for each layout and is shared by reference through the
            // whole recursion, so every leaf strip in this layout gets the next number.
            stripeNumber = 0;
            // write child stripes
            for (int i = 0; i < rootStripe._childs.Count; i++) {
                Stripe st = rootStripe._childs[i];
                WriteStripe(writer, st,ref stripeNumber,0);
            }

            // scrap for rootStripes
            lW = ticket.Billet.Wane.Left.ToMillimeter;
            bW = ticket.Billet.Wane.Bottom.ToMillimeter;
            Scrap sc = null;
            CuttingLine cut = null;
            // Only the offcut of the root's last cut is written here.
            if (rootStripe._cuts.Count > 0) {
                cut = rootStripe._cuts[rootStripe._cuts.Count - 1];
                sc = cut._scrap;
            }

            // write root scrap
            if (sc != null) {
                writer.WriteStartElement("Part");

                // Like WriteScraps, an offcut on the left or bottom edge is grown by that wane. Px
                // is always shifted by the left wane. For example, X 0, length 500 and left wane
                // 10 give X="510" and Px="10".
                double l = sc.Length.ToMillimeter;
                if (sc.X.ToMillimeter == 0.0)
                    l += lW;
                double w = sc.Width.ToMillimeter;
                if (sc.Y.ToMillimeter == 0.0)
                    w += bW;

                writer.WriteAttributeString("X", DoubleSupport.PatchDouble(l));
                writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(w));

                x = sc.X.ToMillimeter + lW; 
                writer.WriteAttributeString("Px", DoubleSupport.PatchDouble(x));

                // The offcut starts where the map puts it (above a horizontal cut its kerf is
                // already below it), shifted by the bottom wane like the strips.
                double yr = sc.Y.ToMillimeter + bW;

                writer.WriteAttributeString("Py", DoubleSupport.PatchDouble(yr));
                // UID 0 and Spare="True" mark this Part as an offcut rather than a detail.
                writer.WriteAttributeString("UID", "0");
                writer.WriteAttributeString("Spare","True");
                writer.WriteEndElement();
            }
        }


        /// <summary>
        /// Записывает на диск информацию по деталям группы
        /// </summary>
        /// <param name="writer"></param>
        private void WriteDetailList( XmlWriter writer) {
            // Assigned before the empty check, so WriteStripe still has a counter when there are
            // no details. With zero details, no Objective element is written and no labels are
            // drawn.
            detailsCunter = new DetailsCounter(Info);
            int cntDetails = detailsCunter.AllDetails;
            if (cntDetails == 0)
                return;

            CreateLabels(detailsCunter);

            // The blade width of the first ticket's machine is used as NestGap for every shape.
            double guilLotine = Info.GetFirstTicket(0).Operation.Machine.CutBladeWidth.ToMillimeter;
            writer.WriteStartElement("Objective");
            writer.WriteAttributeString("Type", "Shape");
      
            for (int i = 0; i < cntDetails; i++)
            {
                // cutting detail
                uint cnt = detailsCunter.GetDetailCount(i);
                // Details with a zero count get no Shape element.
                if (cnt == 0)
                    continue;

                CuttingDetail detail = detailsCunter.GetDetail(i);

                writer.WriteStartElement("Shape");

                // The shape is named by the detail Number, while the Parts in WriteStripe refer to
                // a detail by its counter index (GetDetailIndex).
                string val = detail.Number.ToString();
                writer.WriteAttributeString("Name", val);
                writer.WriteAttributeString("X", DoubleSupport.PatchDouble(detail.Length.ToMillimeter));
                writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(detail.Width.ToMillimeter));
                writer.WriteAttributeString("Turn", "False");
                writer.WriteAttributeString("NestGap", DoubleSupport.PatchDouble(guilLotine));

                val = cnt.ToString();
                writer.WriteAttributeString("Count", val);

                string dir=string.Empty;
                if (ServerSettings.Default.NanxingFullPathToLabels) {
                    // With the full-path setting the program folder on the machine (its path on
                    // the machine and the folder name) is prefixed, as for the offcuts.
                    dir = _taskName + "\\";
                }
                // This path matches the file name that CreateLabels saves for the same detail
                // Number.
                dir += string.Format(@"labels\label{0}.bmp", detail.Number);
                writer.WriteAttributeString("F1", dir);

                MeasuredValue mh = new MeasuredValue(detail.Billet.Material.Thickness, MeasureSystem.Millimeter);
                writer.WriteAttributeString("FH", mh.ToString("C"));

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Записывает на диск описание заготовки
        /// </summary>
        /// <param name="writer"></param>
        private void WriteCondition(XmlWriter writer)
        {
            // Every ticket gets an identical Shape, built from the first ticket's billet size and
            // wanes. For three tickets on a 2800x2070 billet, three shapes named "2800X2070" are
            // written.
            CuttingTicket ticket = Info.GetFirstTicket(0);
            int TicketCount = Info.AllTicketsCount;
           
            writer.WriteStartElement("Condition");
            writer.WriteAttributeString("Type", "Shape");
            
            // for all varieties
            writer.WriteAttributeString("Count", TicketCount.ToString());
            SquareDimension sizeBillet = ticket.Billet.Dimension;
            for (int i = 0; i < TicketCount; i++)
            {
                writer.WriteStartElement("Shape");

                double l = sizeBillet.Length.ToMillimeter;
                double w = sizeBillet.Width.ToMillimeter;
                string name = string.Format("{0}X{1}", l, w);
                name = name.Replace(',', '.');
                writer.WriteAttributeString("Name", name);
                writer.WriteAttributeString("X", DoubleSupport.PatchDouble(l));
                writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(w));
                // Billets may be turned, unlike the parts and offcuts, which are written with
                // Turn="False".
                writer.WriteAttributeString("Turn", "True");

                writer.WriteAttributeString("Sx", DoubleSupport.PatchDouble(ticket.Billet.Wane.Left.ToMillimeter));
                writer.WriteAttributeString("Sy", DoubleSupport.PatchDouble(ticket.Billet.Wane.Bottom.ToMillimeter));                

                // A fixed stock count is written on each billet shape.
                writer.WriteAttributeString("Count", "99999");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Part element for a strip; everything written before its closing tag is nested
        /// inside it. A strip with cuts gets its details as child Parts, its child strips after its
        /// last cut, and then its offcut if the offcut is large enough. A strip without cuts is
        /// written as a leaf with Turn, Layer and the next UID.
        /// </summary>
        void WriteStripe(XmlWriter writer, Stripe stripe, ref int uid,int level) {
            double scrapLength;
            double lW = stripe._ticket.Billet.Wane.Left.ToMillimeter;
            double rW = stripe._ticket.Billet.Wane.Right.ToMillimeter;
            double bW = stripe._ticket.Billet.Wane.Bottom.ToMillimeter;
            double tW = stripe._ticket.Billet.Wane.Top.ToMillimeter; ;
            CuttingLine cut = stripe._cuts.Count > 0 ? stripe._cuts[0] : null;

            // write stripe
            writer.WriteStartElement("Part");
          
            // Only top-level strips (level 0) are grown by the wanes across their first cut's
            // direction. A vertical first cut adds left plus right wane to X; for example, a
            // length of 1000 with wanes of 10 and 5 gives 1015. A horizontal first cut adds bottom
            // plus top wane to Y.
            double addHeigth = cut != null && cut.IsVertical && level==0 ? lW + rW : 0.0;
            double addWidth = cut != null && cut.IsHorizontal && level==0 ? bW + tW : 0.0;
            writer.WriteAttributeString("X", DoubleSupport.PatchDouble(stripe.Length.ToMillimeter+addHeigth));
            writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(stripe.Width.ToMillimeter+addWidth));

            // Strip coordinates are shifted by the left and bottom wane into billet coordinates;
            // px and py then advance as details are placed.
            double px = stripe.X.ToMillimeter + lW;
            double py = stripe.Y.ToMillimeter + bW;
            writer.WriteAttributeString("Px", DoubleSupport.PatchDouble(px));
            writer.WriteAttributeString("Py",  DoubleSupport.PatchDouble(py));

            Scrap scrap = null;
            double guilLotineWidth = 0;
            if (stripe._cuts.Count > 0) {
                // go thtough cuts
                for (int i = 0; i < stripe._cuts.Count; i++) {                    
                    cut = stripe._cuts[i];
                    if (cut._scrap != null) {                        
                        scrap = cut._scrap;
                    }
                    guilLotineWidth = cut.Width.ToMillimeter;
                
                    // The last cut of a strip carries the detail after it too.
                    for (int k = 0; k < cut._details.Count; k++) {
			        CuttingDetail detail = null;
                    double length = 0.0;
                    double width = 0.0;
                    if (cut._details.Count > 0) {
                        detail = cut._details[k];

                       // A detail keeps its orientation when its width equals the strip width or
                       // its length equals the strip length; otherwise length and width are
                       // swapped. For example, in a strip 300 wide, a 600x300 detail stays
                       // 600x300, while a 300x600 detail is written as 600x300 unless the strip
                       // length is 300.
                       if (stripe.Width.ToMillimeter == detail.Width.ToMillimeter) {
                            length = detail.Length.ToMillimeter;
                            width = detail.Width.ToMillimeter;
                        }
                        else if (stripe.Length.ToMillimeter == detail.Length.ToMillimeter) {
                            length = detail.Length.ToMillimeter;
                            width = detail.Width.ToMillimeter;
                        }
                        else {
                            length = detail.Width.ToMillimeter;
                            width = detail.Length.ToMillimeter;
                        }
                    }
                    if (detail != null  ) {
                        // This lookup depends on detailsCunter, which WriteDetailList must already
                        // have created.
                        int number = detailsCunter.GetDetailIndex(detail);
                        if (cut.IsVertical) {
			                writer.WriteStartElement("Part");
                            writer.WriteAttributeString("X", DoubleSupport.PatchDouble(length));
                            writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(width));
                            writer.WriteAttributeString("Px", DoubleSupport.PatchDouble(px));
                            writer.WriteAttributeString("Py",  DoubleSupport.PatchDouble(py));
                            writer.WriteAttributeString("UID", number.ToString());
                            writer.WriteAttributeString("BID", "0");
                            writer.WriteEndElement();

                            // After a vertical cut, the next detail starts right of the blade. A
                            // cut at 600 with a blade of 4 and a left wane of 10 gives px 614.
                            px = cut.StartX.ToMillimeter + guilLotineWidth + lW;
                        }
                        else {
			                writer.WriteStartElement("Part");
                            writer.WriteAttributeString("X", DoubleSupport.PatchDouble(length));
                            writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(width));
                            writer.WriteAttributeString("Px", DoubleSupport.PatchDouble(px));
                            writer.WriteAttributeString("Py",  DoubleSupport.PatchDouble(py));
                            writer.WriteAttributeString("UID", number.ToString());
                            writer.WriteAttributeString("BID", "0"); 
                            writer.WriteEndElement();

                            // After a horizontal cut, py moves to the cut's start plus the bottom
                            // wane; the blade width is not added here.
                            py = cut.StartY.ToMillimeter + bW;   
                        }
                    }
                    }

                    // Child strips are written only after the last cut. level is raised once, so
                    // every child is written at level + 1 and gets no wane growth.
                    if (i == stripe._cuts.Count - 1) {
                        if (stripe._childs.Count > 0) {
                            level++;
                            for (int j = 0; j < stripe._childs.Count; j++) {
                                Stripe child = stripe._childs[j];
                                WriteStripe(writer, child, ref uid, level);
                            }
                        }
                    }
                }

                if (scrap != null) {
                    scrapLength = scrap.Dimension.Length.ToMillimeter ;
                    double scrapWidth = scrap.Dimension.Width.ToMillimeter ;
                    // write scrap
                    if (scrapLength >= 10.0 && scrapWidth >=10.0) {
                        writer.WriteStartElement("Part");

                        writer.WriteAttributeString("X", DoubleSupport.PatchDouble(scrapLength));
                        writer.WriteAttributeString("Y", DoubleSupport.PatchDouble(scrapWidth));

                   
                        px = scrap.X.ToMillimeter + lW; 
                        py = scrap.Y.ToMillimeter + bW;

                        writer.WriteAttributeString("Px", DoubleSupport.PatchDouble(px));
                        writer.WriteAttributeString("Py", DoubleSupport.PatchDouble(py));
                        writer.WriteAttributeString("UID", "0");
                        writer.WriteAttributeString("Spare", "True");
                        writer.WriteEndElement();
                    }
                }
            }
            else {
                writer.WriteAttributeString("Turn", "False");
                writer.WriteAttributeString("Layer", "2");
                // Post-increment: the first leaf of a layout gets UID 0, the next 1, and so on,
                // because the counter is shared by reference.
                writer.WriteAttributeString("UID", uid++.ToString());
            }

            writer.WriteEndElement();
        }

    }//class

}
