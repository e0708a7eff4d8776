/*
 * Writes machining programs as .tcn text files, one per ticket group, into a new folder whose name
 * is built from the task, the operation and optional settings. GenerateOperationProgram builds
 * that folder and creates the label images. It then calls WriteTicket once per group. WriteTicket
 * puts labels, grouped drillings (from GetListDrilling) and each detail's contours and saw cuts
 * (from WriteDetail) into side 1. The rest of the file is fixed header text and empty sides. The
 * label size in wlabel and hlabel is shared state, so it must be set by GenerateOperationProgram
 * before any WriteTicket call. PrepareModule must run first so that _task is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using CyteRel.Works.Communication;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core;
using CyteRel.Works;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.CAM
{
    using Properties = CyteRel.Works.Server.Properties;
    internal partial class TPAProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Set both by GenerateOperationProgram and by the Config setter; OutputPath reads it and
        /// returns an empty string while it is null.
        /// </summary>
        internal SawingModuleConfiguration _config;
        /// <summary>
        /// Label length and width in millimetres, taken from the size LabelSupport.CreateLabels
        /// returns; WriteTicket writes labels only when both are nonzero.
        /// </summary>
        private double wlabel;
        private double hlabel;
        public bool throughDrillingToFace = true;
        /// <summary>
        /// Stored by PrepareModule; GenerateOperationProgram reads its Name or Number, so
        /// PrepareModule has to be called first.
        /// </summary>
        private Workflow.IManufacturingTask _task;
        public TPAProgramGenerator()
          : base("TPA(*.tcn)", new Guid("6676C9B2-DADD-4e86-8225-E880250C6744"))
        {
        }

        /// <summary>
        /// Only the task is kept; the passed configuration is ignored here, and _config comes later
        /// from GenerateOperationProgram or the Config setter.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, Workflow.IManufacturingTask task)
        {
            _task = task;
        }

        public override void GenerateList()
        {
        }

        /// <summary>
        /// Turns a name into a folder-name part by replacing path and wildcard characters one by
        /// one, e.g. "A/B:C*2,5" becomes "A_B_Cx2.5"; a comma becomes a dot and '*' becomes 'x',
        /// the rest become '_'.
        /// </summary>
        string PatchString(string name)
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

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            // Group 0's first ticket supplies the material name used in the folder name; each
            // group's own ticket is fetched again in the loop below.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

            double drillToRefCorrection = config._cutBlade;
            string PathProgram = config.ProgramFolder.FullName;
            // The folder name is appended piece by piece, e.g. folder "C:\NC", task number 7,
            // operation 0, no optional parts: "C:\NC\0007_01".
            PathProgram = PathProgram + "\\";

            if (Properties.ServerSettings.Default.TPAAddTaskName)
            {
                string taskName = PatchString(_task.Name);
                PathProgram = PathProgram + taskName + "_";
            }
            else
            {
                // {0:D4} pads the task number to four digits, e.g. 7 gives "0007_".
                PathProgram += string.Format("{0:D4}_", _task.Number);
            }

            // The operation number is shown one-based and padded to two digits, so operation 0
            // gives "01"; the file names below keep it zero-based.
            PathProgram += string.Format("{0:D2}", operationNumber + 1);

            if (Properties.ServerSettings.Default.TPAAddMaterialName)
            {
                PathProgram += "_";
                // Only the part ShortName.lastName returns is used, then cleaned by PatchString so
                // it can stand in a folder name.
                string lname = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
                string name = PatchString(lname);
                PathProgram += name;
            }

            if (Properties.ServerSettings.Default.TPAAddTaskDay)
            {
                // Each date part is taken from the current clock at generation time, e.g. day 5
                // appends "_05"; the year is not padded.
                PathProgram += string.Format("_{0:D2}", DateTime.Now.Day);
            }

            if (Properties.ServerSettings.Default.TPAAddTaskMonth)
            {
                PathProgram += string.Format("_{0:D2}", DateTime.Now.Month);
            }

            if (Properties.ServerSettings.Default.TPAAddTaskYear)
            {
                PathProgram += string.Format("_{0}", DateTime.Now.Year);
            }

            var DirNC = new DirectoryInfo(PathProgram);

            // The folder is created before the detail count is checked, so an operation with no
            // details still leaves an empty folder.
            if (!DirNC.Exists)
            {
                DirNC.Create();
                DirNC.Refresh();
            }
            DetailsCounter DetailsnumberCounter = new DetailsCounter(InfoDocument);
            if (DetailsnumberCounter.AllDetails == 0)
            {
                // Without details no labels and no .tcn files are written.
                return;
            }
            string labelTemplate = Properties.ServerSettings.Default.TPALabelTemplate;
            // CreateLabels writes the label images as bmp files into the program folder and may
            // change the template through ref; the possibly changed template is written back to
            // the settings and saved right after.
            Core.Measures.SquareDimension principialLabelSize =
                LabelSupport.CreateLabels(DetailsnumberCounter, PathProgram, InfoDocument, ref labelTemplate, "bmp", System.Drawing.Imaging.ImageFormat.Bmp);
            Properties.ServerSettings.Default.TPALabelTemplate = labelTemplate;
            Properties.ServerSettings.Default.Save();
            wlabel = principialLabelSize.Length.ToMillimeter;
            hlabel = principialLabelSize.Width.ToMillimeter;

            // One file per ticket group, named "<operation>_<group>.tcn", e.g. operation 0, group
            // 2 gives "0_2.tcn"; FileMode.Create overwrites a file of the same name.
            for (uint n = 0; n < InfoDocument.TicketGroupsCount; ++n)
            {
                ticket = InfoDocument.GetFirstTicket(n);
                uint number = InfoDocument.TicketsInGroup(n);

                // The file is written as UTF-8 and the using block closes it even if writing
                // throws.
                using (StreamWriter stream = new StreamWriter(new FileStream(PathProgram + "\\" + operationNumber.ToString() + "_" + n.ToString() + ".tcn", FileMode.Create), Encoding.UTF8))
                {
                    if (stream != null)
                    {
                        WriteTicket(stream, ticket, drillToRefCorrection);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the whole program for one ticket. Only side 1 holds machining, in this order:
        /// labels, then drillings if TPADrilling is set, then every detail's contours and cuts. The
        /// other sides are written empty.
        /// </summary>
        private void WriteTicket(StreamWriter stream, CuttingTicket ticket, double cutBlade)
        {
            stream.WriteLine("TPA\\ALBATROS\\EDICAD\\02.00:1123:r0w0s42");
            stream.WriteLine("$=mio default");
            stream.WriteLine("::SIDE=1;");

            double thickness = ticket.Billet.Material.Thickness.ToMillimeter;
            double billetL = ticket.Billet.Dimension.Length.ToMillimeter;
            double billetW = ticket.Billet.Dimension.Width.ToMillimeter;

            // The wane offsets shift every position on the billet: labels, drillings and detail
            // contours all add waneLeft to X and waneBottom to Y.
            double waneLeft = ticket.Billet.Wane.Left.ToMillimeter;
            double waneBottom = ticket.Billet.Wane.Bottom.ToMillimeter;

            // InvariantCulture keeps a dot as the decimal separator whatever the machine's locale,
            // e.g. "::UNm DL=2800 DH=2070 DS=18".
            stream.WriteLine(string.Format(CultureInfo.InvariantCulture, "::UNm DL={0} DH={1} DS={2}", billetL, billetW, thickness));

            stream.WriteLine("'tcn version=2.9.12");
            stream.WriteLine("'code=ansi");
            stream.WriteLine("EXE{");
            stream.WriteLine("#0=0");
            stream.WriteLine("#1=0");
            stream.WriteLine("#2=0");
            stream.WriteLine("#3=0");
            stream.WriteLine("#3=0");
            stream.WriteLine("}EXE");
            stream.WriteLine("OFFS{");
            stream.WriteLine("#0=0.0|0");
            stream.WriteLine("#1=0.0|0");
            stream.WriteLine("#2=0.0|0");
            stream.WriteLine("#3=0.0|0");
            stream.WriteLine("#4=0.0|0");
            stream.WriteLine("#5=0.0|0");
            stream.WriteLine("#6=0.0|0");
            stream.WriteLine("#7=0.0|0");
            stream.WriteLine("}OFFS");
            stream.WriteLine("VARV{");
            stream.WriteLine("#0=0.0|0");
            stream.WriteLine("#1=0.0|0");
            stream.WriteLine("#2=0.0|0");
            stream.WriteLine("#3=0.0|0");
            stream.WriteLine("#4=0.0|0");
            stream.WriteLine("#5=0.0|0");
            stream.WriteLine("#6=0.0|0");
            stream.WriteLine("#7=0.0|0");
            stream.WriteLine("#8=0.0|0");
            stream.WriteLine("#9=0.0|0");
            stream.WriteLine("#10=0.0|0");
            stream.WriteLine("#11=0.0|0");
            stream.WriteLine("#12=0.0|0");
            stream.WriteLine("#13=0.0|0");
            stream.WriteLine("#14=0.0|0");
            stream.WriteLine("#15=0.0|0");
            stream.WriteLine("}VARV");
            stream.WriteLine("VAR{");
            stream.WriteLine("}VAR");

            stream.WriteLine("SPEC{");
            stream.WriteLine(":: GRAIN=%;0 NEST=%;1 SIDEPREV=%;0 GRADD=%;0");
            stream.WriteLine("}SPEC");
            stream.WriteLine("INFO{");
            stream.WriteLine("}INFO");
            stream.WriteLine("OPTI{");
            stream.WriteLine("}OPTI");
            stream.WriteLine("LINK{");
            stream.WriteLine("}LINK");

            stream.WriteLine("SIDE#0{");
            stream.WriteLine("}SIDE");

            // Side 1 is opened here and closed after all detail blocks are written; everything
            // between lands inside it.
            stream.WriteLine("SIDE#1{");

            // Labels are skipped entirely if CreateLabels reported a zero length or width.
            if (wlabel != 0 && hlabel != 0)
            {
                for (int j = 0; j < ticket.BlockList.Count; ++j)
                {
                    DetailBlock curr = ticket.BlockList[j];
                    for (uint nx = 0; nx < curr.Nx; ++nx)
                    {
                        for (uint ny = 0; ny < curr.Ny; ++ny)
                        {
                            double detW = curr.GetDetail(nx, ny).Width.ToMillimeter;
                            // The label point starts at the centre of the placed detail, half its
                            // length and half its width.
                            Point2D c2d = new CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D(curr.GetDetail(nx, ny).Length.ToMillimeter / 2, detW / 2);
                            CuttingDetail detail = curr.GetDetail(nx, ny).Detail;
                            bool labelDetected = true;

                            // With preprocessing, GetLabelPoint may move the point (it takes the
                            // block rotation and label size) and may return false, which leaves
                            // this detail without a label.
                            if (detail.Preprocessing != null)
                            {
                                labelDetected = detail.Preprocessing.GetLabelPoint(ref c2d, wlabel, hlabel, curr.Rotated, detail);
                            }
                            if (labelDetected)
                            {
                                // The cast truncates toward zero, e.g. offset 100 + centre 250.7 +
                                // wane 5 gives X = 355.
                                int X = (int)(detail.OffsetX.ToMillimeter + c2d.X + waneLeft);
                                int Y = (int)(detail.OffsetY.ToMillimeter + c2d.Y + waneBottom);
                                string str = "W#1057{";
                                // The label entry refers to the image by the detail number, as
                                // "label{Number}.BMP".
                                str += string.Format(
                                    " ::WT2  #8098=barcode.tmcr #6=1 #8020={0} #8021={1} #8092=..\\..\\barcode #8044=0 #8103=0 #8104=0 #8504=45 #8505=30 #8507=label{2}.BMP",
                                    X, Y, detail.Number);

                                str += " }W";
                                stream.WriteLine(str);
                            }
                        }
                    }
                }
            }
            // All drillings of the ticket are collected first and written as one block grouped by
            // diameter, before any contour.
            if (Properties.ServerSettings.Default.TPADrilling)
            {
                List<StrDrilligs> listDrilings = GetListDrilling(ticket, waneLeft, waneBottom);
                WriteStrDrilling(stream, listDrilings);
            }
            // Each placement is written with its block's rotation, so every point in WriteDetail
            // is turned the same way as its block.
            for (int j = 0; j < ticket.BlockList.Count; ++j)
            {
                DetailBlock curr = ticket.BlockList[j];
                for (uint nx = 0; nx < curr.Nx; ++nx)
                {
                    for (uint ny = 0; ny < curr.Ny; ++ny)
                    {
                        WriteDetail(stream, curr.GetDetail(nx, ny), curr.Rotated, waneLeft, waneBottom);
                    }
                }
            }


            stream.WriteLine("}SIDE");

            stream.WriteLine("SIDE#2{");
            stream.WriteLine("}SIDE");

            stream.WriteLine("SIDE#3{");
            stream.WriteLine("}SIDE");
            stream.WriteLine("SIDE#4{");
            stream.WriteLine("}SIDE");

            stream.WriteLine("SIDE#5{");
            stream.WriteLine("}SIDE");

            stream.WriteLine("SIDE#6{");
            stream.WriteLine("}SIDE");

        }
        /// <summary>
        /// Holds the finished W#81 lines for one diameter, in the order they were added.
        /// </summary>
        class StrDrilligs
        {
            public double diam;
            public List<string> str81;
            public StrDrilligs(double d)
            {
                diam = d;
                str81 = new List<string>();
            }
        }
        /// <summary>
        /// Writes the groups in list order, i.e. by the first appearance of each diameter, and each
        /// group's lines in the order they were added.
        /// </summary>
        private void WriteStrDrilling(StreamWriter stream,List<StrDrilligs> listDrillings)
        {

            for(int k=0;k<listDrillings.Count;k++)
            {
                for (int j = 0; j < listDrillings[k].str81.Count; ++j)
                {
                    string str = listDrillings[k].str81[j];
                    stream.WriteLine(str);
                }
            }
        }
        /// <summary>
        /// Appends the line to the group whose diameter is exactly equal (plain double ==), or
        /// starts a new group at the end of the list.
        /// </summary>
        private void AddStrDrilling(double diam, string str81,List<StrDrilligs> listDrillings)
        {
            for(int k=0;k< listDrillings.Count;k++)
            {
                if(listDrillings[k].diam==diam)
                {
                    listDrillings[k].str81.Add(str81);
                    return;
                }
            }
            StrDrilligs o = new StrDrilligs(diam);
            o.str81.Add(str81);
            listDrillings.Add(o);
        }

        /// <summary>
        /// Face drillings always count; back drillings count only when TPA_ThroughDrillingFromFront
        /// is set, matching what GetListDrilling reads.
        /// </summary>
        private bool containDrillings(CuttingDetail detail)
        {
            bool contains = detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
            if (Properties.ServerSettings.Default.TPA_ThroughDrillingFromFront)
            {
                contains |= detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
            }
            return contains;
        }

        /// <summary>
        /// Collects the holes of every drilled detail in the ticket into lists by diameter, sorts
        /// each list with HoleSorter, turns each hole into a W#81 line and groups the lines again
        /// by diameter. Positions are in billet millimetres, with the detail offset, wane and the
        /// allowance from CommonGcode.CalckXYAllowanse added.
        /// </summary>
        private List<StrDrilligs> GetListDrilling(CuttingTicket ticket, double waneLeft, double waneBottom)
        {
            List<StrDrilligs> listDrillings = new List<StrDrilligs>();
            List<List<Hole>> listHolesCommon = new List<List<Hole>>();

            for (int j = 0; j < ticket.BlockList.Count; ++j)
            {
                DetailBlock curr = ticket.BlockList[j];
                for (uint nx = 0; nx < curr.Nx; ++nx)
                {
                    for (uint ny = 0; ny < curr.Ny; ++ny)
                    {
                        DetailBlock.DetailPlacement DP = curr.GetDetail(nx, ny);

                        // Details with nothing to drill are skipped, which also keeps the
                        // Preprocessing reads below from running on a null Preprocessing.
                        if (!containDrillings(DP.Detail))
                        {
                            continue;
                        }

                        // The allowance is added on top of offset and wane, e.g. offset 100, wane
                        // 5, allowance 2 gives X = 107.
                        Point2D A = CommonGcode.CalckXYAllowanse(DP);
                        double X = DP.Detail.OffsetX.ToMillimeter + waneLeft + A.X;
                        double Y = DP.Detail.OffsetY.ToMillimeter + waneBottom + A.Y;

                        {
                            List<Drilling> facedrilling = DP.Detail.Preprocessing.FaceDrilling;
                            for (int k = 0; facedrilling != null && k < facedrilling.Count; ++k)
                            {
                                List<Holes> listholes = facedrilling[k].listHoles;
                                AddHoles(listHolesCommon,listholes, DP, X, Y, false, ticket.Billet.Material.Thickness.ToMillimeter);
                            }
                            // Back drillings are taken only with this setting; AddHoles then keeps
                            // just the ones that go through the material.
                            if (Properties.ServerSettings.Default.TPA_ThroughDrillingFromFront)
                            {
                                List<Drilling> backdrilling = DP.Detail.Preprocessing.BackDrilling;
                                for (int k = 0; backdrilling != null && k < backdrilling.Count; ++k)
                                {
                                    List<Holes> listholes = backdrilling[k].listHoles;
                                    AddHoles(listHolesCommon,listholes, DP, X, Y, true, ticket.Billet.Material.Thickness.ToMillimeter);
                                }
                            }
                        }
                    }
                }    
            }
            var sorter = new HoleSorter();
            for(int i=0;i<listHolesCommon.Count;i++)
            {
                var hs = listHolesCommon[i];

                // Sorting is done per diameter list, so holes of one diameter stay together in the
                // output.
                sorter.SortHoles(hs);
                for (int j = 0; j < hs.Count; j++)
                {
                    Hole hole = hs[j];
                    double xh = hole._x;
                    double yh = hole._y;
                    double lenh = hole._len;
                    double diamh = hole._diam;

                    string str81 = "W#81{";
                    // Depth is written negative (#3), e.g. a 12 mm deep hole gives #3=-12; all
                    // values are rounded to two decimals with a dot.
                    str81 += string.Format(" ::WTp #8015=0 #1={0} #2={1} #3={2}  #1002={3} #201=1 #203=1 #204=0 #1001=1",
                        round(xh, 2, '.', true), round(yh, 2, '.', true), round(-lenh, 2, '.', true), 
                        round(diamh, 2, '.', true)

                        );
                    str81 += " }W";
                    // The diameter lists are already separate, so this regrouping keeps their
                    // first-appearance order while writing the lines.
                    AddStrDrilling(diamh, str81, listDrillings);
                }
            }
            // Clearing this local list only drops its contents; the returned list is separate.
            listHolesCommon.Clear();
            return listDrillings;

        }

        /// <summary>
        /// Builds one list per Holes entry from new Hole objects made from the source holes, placed
        /// in billet coordinates, and merges it into the first list of commonHoles whose first hole
        /// has the same diameter, or appends it as a new list.
        /// </summary>
        private void AddHoles(List<List<Hole>>commonHoles, List<Holes> listholes, DetailBlock.DetailPlacement block, double dX, double dY, bool through, double materialThickness)
        {
            for (int k = 0; k < listholes.Count; ++k)
            {
                Holes holes = listholes[k];

                double h = holes._length.ToMillimeter;
                double d = holes._startDiam.ToMillimeter;

                var listhole2 = new List<Hole>();
                for (int j = 0; j < holes.holes.Count; ++j)
                {
                    Hole hole = new Hole(holes.holes[j]);
                    // Length is set before the through check because the check compares that
                    // length with the thickness.
                    hole._len = h;

                    // For back drillings (through = true) a hole shallower than the material is
                    // dropped, e.g. 10 mm in 18 mm material, so only holes that reach the front
                    // are kept.
                    if (through && h < materialThickness)
                    {
                        continue;
                    }

                    hole._diam = d;

                    // let's calc coords
                    Point2D p = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
                    // The hole base is shifted back by the detail's left and bottom edge thickness
                    // before turning and offsetting.
                    p.X -= block.Detail._leftEdgeThickness;
                    p.Y -= block.Detail._bottomEdgeThickness;

                    // DetailContour.Turn is applied only for a nonzero rotation, before the
                    // offsets dX and dY are added.
                    if (block.Rotated > 0)
                    {
                        DetailContour.Turn(ref p, block.Rotated, block.Detail);
                    }
                    hole._x = p.X + dX;
                    hole._y = p.Y + dY;

                    // The direction's Z is flipped and the base Z is set to the material thickness
                    // for every kept hole.
                    hole._dir._z = -hole._dir._z;
                    hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);

                    listhole2.Add(hole);
                }
                // The first list is added unchecked, even if empty; the Count > 0 test below keeps
                // an empty list from ever matching a diameter.
                if (commonHoles.Count == 0)
                {
                    commonHoles.Add(listhole2);
                }
                else
                {
                    bool added = false;
                    for (int j = 0; j < commonHoles.Count; j++)
                    {
                        var cmdh = commonHoles[j];
                        // The match uses exact double equality on millimetre diameters, e.g. 5.0
                        // and 5.0 merge but 5.0 and 4.9999 start separate lists.
                        if (cmdh.Count>0 && cmdh[0]._diam == holes._startDiam.ToMillimeter)
                        {
                            cmdh.AddRange(listhole2);
                            added = true;
                            break;
                        }
                    }
                    if(!added)
                        commonHoles.Add(listhole2);
                }
            }
        }

        /// <summary>
        /// Writes one placed detail: a plain rectangle when it has no preprocessing, else its
        /// millings, notches, straight saw cuts of both kinds and finally its outer contour. Each
        /// part is positioned by the detail offset plus wane and turned by the block rotation.
        /// </summary>
        private void WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom)
        {
            double dX = curr.Detail.OffsetX.ToMillimeter + waneLeft;
            double dY = curr.Detail.OffsetY.ToMillimeter + waneBottom;
            double thickness = curr.Detail.Billet.Material.Thickness.ToMillimeter;

            if (curr.Detail.Preprocessing == null)
            {
                // Without preprocessing the detail is cut as a rectangle of its length and width
                // through the full thickness.
                DetailContour contour = new DetailContour(curr.Detail.Length, curr.Detail.Width);
                WriteContour(stream, contour, thickness, dX, dY, curr.Detail, turn, false);
            }
            else
            {
                if (curr.Detail.Preprocessing.Milling != null)
                {
                    // Hidden millings are skipped; a milling uses its own dy as depth, while
                    // notches and the outer contour go through the full thickness.
                    for (int j = 0; j < curr.Detail.Preprocessing.Milling._listMilling.Count; ++j)
                    {
                        if (curr.Detail.Preprocessing.Milling._listMilling[j].Hidden)
                            continue;
                        double depth = curr.Detail.Preprocessing.Milling._listMilling[j].dy;
                        DetailContour contour = curr.Detail.Preprocessing.Milling._listMilling[j]._contour;
                        WriteContour(stream, contour, depth, dX, dY, curr.Detail, turn, false);
                    }
                }
                if (curr.Detail.Preprocessing.Notch != null)
                {
                    for (int j = 0; j < curr.Detail.Preprocessing.Notch._listNotch.Count; ++j)
                    {
                        DetailContour contour = curr.Detail.Preprocessing.Notch._listNotch[j]._contour;
                        WriteContour(stream, contour, thickness, dX, dY, curr.Detail, turn, false);
                    }
                }
                if (curr.Detail.Preprocessing.Sawcut != null)
                {
                    for (int j = 0; j < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; ++j)
                    {
                        StraigtSawCut sawcut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[j];
                        if (sawcut.Hidden)
                            continue;
                        WriteSawcut(stream, sawcut, thickness, dX, dY, curr.Detail, turn);
                    }
                }
                if (curr.Detail.Preprocessing.Sawcut1 != null)
                {
                    for (int j = 0; j < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; ++j)
                    {
                        StraigtSawCut1 sawcut1 = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[j];
                        if (sawcut1.Hidden)
                            continue;
                        WriteSawcut1(stream,sawcut1,thickness, dX, dY, curr.Detail, turn);
                    }
                }
                // The outer contour is written last, after all inner machining of the detail.
                if (curr.Detail.Preprocessing.Contour != null)
                {
                    DetailContour contour = curr.Detail.Preprocessing.Contour;
                    WriteContour(stream, contour, thickness, dX, dY, curr.Detail, turn, false);
                }
            }
        }

        /// <summary>
        /// Writes a contour as a tool path: a setup (W#89) at its start down to the depth, then a
        /// line (W2201) or an arc through its middle point (W2104) per item, elliptic arcs as lines
        /// through their points, all turned with the detail and shifted by dX, dY. A chained
        /// contour goes on from the path before it: it gets no setup, and its first line carries
        /// its start point (W2201Added).
        /// </summary>
        private void WriteContour(StreamWriter stream, DetailContour contour, double depth, double dX, double dY, CuttingDetail detail, int rotated, bool chained)
        {
            // An empty contour writes nothing, not even the W#89 setup line.
            if (contour._listContour.Count == 0)
                return;
            if (!chained)
            {
                // The setup point is the first item's start, turned the same way as the items, so
                // the lines that follow start there.
                Point2D p = new Point2D(contour._listContour[0].StartPoint());
                if (rotated > 0)
                    DetailContour.Turn(ref p, rotated, detail);
                string str = "W#89{";
                str += string.Format(" ::WTs #8015=0 #1={0} #2={1} #3={2} #50=1 ",
                    round(p.X + dX, 2, '.', true), round(p.Y + dY, 2, '.', true), round(-depth, 2, '.', true));
                str += " }W";
                stream.WriteLine(str);
            }
            for (int i = 0; i < contour._listContour.Count; i++)
            {
                ContourItem item = contour._listContour[i];
                Arc arc = item as Arc;
                if (arc == null)
                {
                    if (chained && i == 0)
                        stream.WriteLine(W2201Added(new Point2D(item.StartPoint()), new Point2D(item.EndPoint()), rotated, detail, dX, dY));
                    else
                        stream.WriteLine(W2201(new Point2D(item.EndPoint()), rotated, detail, dX, dY));
                }
                else if (!arc.isCircle())
                {
                    // Point 0 is the arc's start, where the tool already stands, so the line run
                    // begins at index 1.
                    for (int j = 1; j < arc._points.Count; j++)
                        stream.WriteLine(W2201(new Point2D(arc._points[j]), rotated, detail, dX, dY));
                }
                else
                {
                    // Circular arcs are passed on as start, end and a middle point taken by index.
                    // A complete circle becomes two halves, e.g. 9 points give 0→4 through 2 and
                    // 4→8 through 6. A partial arc goes 0→8 through 4.
                    int n = arc._points.Count;
                    if (arc.isComplete())
                    {
                        stream.WriteLine(W2104(new Point2D(arc._points[0]), new Point2D(arc._points[n / 2]), new Point2D(arc._points[n / 4]), rotated, detail, dX, dY));
                        stream.WriteLine(W2104(new Point2D(arc._points[n / 2]), new Point2D(arc._points[n - 1]), new Point2D(arc._points[3 * n / 4]), rotated, detail, dX, dY));
                    }
                    else
                        stream.WriteLine(W2104(new Point2D(arc._points[0]), new Point2D(arc._points[n - 1]), new Point2D(arc._points[n / 2]), rotated, detail, dX, dY));
                }
            }
        }

        /// <summary>
        /// Builds an arc line from the end point and the centre's offset from the start point. Only
        /// the larger offset component is written, as #31 for X or #32 for Y, e.g. start (0,0) and
        /// centre (10,3) give #31=10. The end gets dX and dY added; the offset does not.
        /// </summary>
        string W2101(CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D poiStart, CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D poiEnd, CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D c2d, int rotated, CuttingDetail detail, int param34, double dX, double dY)
        {
            // All three points are turned before the offsets are taken, so the offsets are in the
            // turned frame.
            if (rotated > 0)
            {
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref poiEnd, rotated, detail);
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref poiStart, rotated, detail);
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref c2d, rotated, detail);

            }

            double dxd = c2d.X - poiStart.X;
            double dyd = c2d.Y - poiStart.Y;
            double XX2 = poiEnd.X + dX;
            double YY2 = poiEnd.Y + dY;

            string instruction = "W#2101{";
            if (Math.Abs(dxd) > Math.Abs(dyd))
            {
                instruction += string.Format(" ::WTa #8015=0 #1={0} #2={1} #31={2} #34={3}",
                    round(XX2, 2, '.', true), round(YY2, 2, '.', true), round(dxd, 2, '.', true), param34);
            }
            else
            {
                instruction += string.Format(" ::WTa #8015=0 #1={0} #2={1} #32={2} #34={3}",
                    round(XX2, 2, '.', true), round(YY2, 2, '.', true), round(dyd, 2, '.', true), param34);
            }
            instruction += " }W";
            return instruction;
        }

        /// <summary>
        /// Builds an arc line through three points, all turned and offset alike: start as
        /// #8121/#8122, end as #1/#2 and middle as #8020/#8021.
        /// </summary>
        string W2104(CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D poiStart, CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D poiEnd, CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D middle, int rotated, CuttingDetail detail, double dX, double dY)
        {
            if (rotated > 0)
            {
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref poiEnd, rotated, detail);
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref poiStart, rotated, detail);
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref middle, rotated, detail);

            }
            double XX1C = middle.X + dX;
            double YY1C = middle.Y + dY;
            double XX2 = poiEnd.X + dX;
            double YY2 = poiEnd.Y + dY;
            double XX1 = poiStart.X + dX;
            double YY1 = poiStart.Y + dY;

            string instruction = "W#2104{";
            instruction += string.Format(" ::WTa #8015=0 #8121={0} #8122={1} #8123=0 #1={2} #2={3} #8020={4} #8021={5}",
                round(XX1, 2, '.', true), round(YY1, 2, '.', true), round(XX2, 2, '.', true), round(YY2, 2, '.', true),
                round(XX1C, 2, '.', true), round(YY1C, 2, '.', true));
            instruction += " }W";
            return instruction;

        }

        /// <summary>
        /// Writes only the end point of a straight move; the start is where the previous line or
        /// the W#89 setup left the tool.
        /// </summary>
        string W2201(CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p, int rotated, CuttingDetail detail, double dX, double dY)
        {
            if (rotated > 0)
            {
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref p, rotated, detail);

            }
            p.X += dX;
            p.Y += dY;
            string instruction = "W#2201{";
            instruction += string.Format(" ::WTl #8015=0 #1={0} #2={1}",
                round(p.X, 2, '.', true), round(p.Y, 2, '.', true));
            instruction += " }W";
            return instruction;
        }
        /// <summary>
        /// Like W2201 but also writes the start point (#8121/#8122); WriteContour uses it for the
        /// first line of a chained contour, which has no setup line of its own.
        /// </summary>
        string W2201Added(CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p0, CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p,int rotated, CuttingDetail detail, double dX, double dY)
        {
            if (rotated > 0)
            {
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref p0, rotated, detail);
                CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour.Turn(ref p, rotated, detail);
            }
            p0.X += dX;
            p0.Y += dY;
            p.X += dX;
            p.Y += dY;
            string instruction = "W#2201{";
            instruction += string.Format(" ::WTl #8015=0 #8121={0} #8122={1} #8123=0 #1={2} #2={3}",
                round(p0.X, 2, '.', true), round(p0.Y, 2, '.', true), round(p.X, 2, '.', true), round(p.Y, 2, '.', true));
            instruction += " }W";
            return instruction;
        }

        /// <summary>
        /// Writes a straight saw cut as a W#89 setup at the start point and one W2201 line to the
        /// end point. The cut depth is the X span of the edge form's bounding box, and the cut is
        /// moved sideways by its Y span d according to _snapPoint.
        /// </summary>
        public void WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, double thickness, double dX, double dY, CuttingDetail detail, int rotated)
        {
            double xmin = 0;
            double ymin = 0;
            double xmax = 0;
            double ymax = 0;
            sawcut._edgeGeomForm._contour.GetContourMinMax(thickness, ref xmin, ref xmax, ref ymin, ref ymax);
            double d = Math.Abs(ymin - ymax);
            double l = Math.Abs(xmax - xmin);

            double n = sawcut._base1._x.ToMillimeter;
            double k = sawcut._base1._y.ToMillimeter;

            double len = sawcut._len.ToMillimeter;


            // The end point is the base plus the direction times the length, e.g. base (100,50),
            // direction (1,0), length 300 gives (400,50).
            double deltaX = sawcut._dir._x * len;
            double deltaY = sawcut._dir._y * len;
            // The cut counts as horizontal when its direction is mostly along X; rotations 1 and 3
            // swap this.
            bool horizontal = (Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y));
            if (rotated == 1 || rotated == 3)
            {
                horizontal = !horizontal;
            }
            Point2D p1=new Point2D(n, k);
            Point2D p2=new Point2D(n+deltaX, k+deltaY);
            if (rotated > 0)
            {
                // This Turn overload takes the billet's length and width, unlike the detail
                // overload used by WriteContour.
                DetailContour.Turn(ref p1, rotated, detail.Billet.Dimension.Length.ToMillimeter, detail.Billet.Dimension.Width.ToMillimeter);
                DetailContour.Turn(ref p2, rotated, detail.Billet.Dimension.Length.ToMillimeter, detail.Billet.Dimension.Width.ToMillimeter);
            }
            // Shifts by snap point: horizontal INTERNAL moves Y up by d/2, e.g. d = 4 gives +2;
            // horizontal EXTERNAL moves it down by d. Vertical cuts move X by +d or -d. Any other
            // _snapPoint value leaves the points unmoved.
            if (horizontal)
            {
                if (sawcut._snapPoint == "INTERNAL")
                {
                    p1.Y += d / 2;
                    p2.Y += d / 2;
                }
                else if (sawcut._snapPoint == "EXTERNAL")
                {
                    p1.Y -= d;
                    p2.Y -= d;
                }
            }
            else
            {
                if (sawcut._snapPoint == "INTERNAL")
                {
                    p1.X += d;
                    p2.X += d;
                }
                else if (sawcut._snapPoint == "EXTERNAL")
                {
                    p1.X -= d;
                    p2.X -= d;
                }

            }
            p1.X += dX;
            p1.Y += dY;
            p2.X += dX;
            p2.Y += dY;
                string str = "W#89{";
                str += string.Format(" ::WTs #8015=0 #1={0} #2={1} #3={2} #50=1 ",
                    round(p1.X, 2, '.', true), round(p1.Y, 2, '.', true), round(-l, 2, '.', true));
                str += " }W";
                stream.WriteLine(str);
                str = "W#2201{";
                str += string.Format(" ::WTl #8015=0 #1={0} #2={1}",
                    round(p2.X, 2, '.', true), round(p2.Y, 2, '.', true));
                str += " }W";
                stream.WriteLine(str);
        }

        /// <summary>
        /// Writes a straight cut given by explicit start and end points as a W#89 setup and one
        /// W2201 line. The depth is the Y span of the edge form's bounding box, and no snap shift
        /// is applied.
        /// </summary>
        public void WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut1, double thickness, double dX, double dY, CuttingDetail detail, int rotated)
        {
            double xmin=0;
            double ymin=0;
            double xmax=0;
            double ymax=0;
            sawcut1._edgeGeomForm._contour.GetContourMinMax(thickness, ref xmin, ref xmax, ref ymin, ref ymax);
            double l= Math.Abs(ymax - ymin);

            double h = sawcut1._start._x.ToMillimeter;
            double w = sawcut1._start._y.ToMillimeter;

            double h2 = sawcut1._end._x.ToMillimeter;
            double w2 = sawcut1._end._y.ToMillimeter;

            Point2D p1 = new Point2D(h, w);
            Point2D p2 = new Point2D(h2, w2);
            if (rotated > 0)
            {
                // Both points are turned with the billet's length and width before the detail
                // offset is added.
                DetailContour.Turn(ref p1, rotated, detail.Billet.Dimension.Length.ToMillimeter, detail.Billet.Dimension.Width.ToMillimeter);
                DetailContour.Turn(ref p2, rotated, detail.Billet.Dimension.Length.ToMillimeter, detail.Billet.Dimension.Width.ToMillimeter);
            }
            p1.X += dX;
            p1.Y += dY;
            p2.X += dX;
            p2.Y += dY;

           string str = "W#89{";
           str += string.Format(" ::WTs #8015=0 #1={0} #2={1} #3={2} #50=1 ",
            round(p1.X, 2,'.',true), round(p1.Y, 2, '.', true), round(-l, 2, '.', true));
           str += " }W";
           stream.WriteLine(str);

           str="W#2201{";
           str += string.Format(" ::WTl #8015=0 #1={0} #2={1}",round(p2.X,2,'.', true), round(p2.Y,2,'.',true));
           str+=" }W";
           stream.WriteLine(str);
        }

        /// <summary>
        /// Returns 1 when the first, middle and last points turn left (positive cross product) and
        /// 0 otherwise. Two or fewer points also give 0.
        /// </summary>
        int GetParam34(List<CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D> contour, CyteRel.Works.Manufacturing.Manufacturing.Model.DetailContour cont)
        {
            int n = contour.Count;
            double v = 0;

            if (n > 2)
            {
                CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p0 = contour[0];
                CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p2 = contour[n - 1];
                CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D p1 = contour[n / 2];
                v = vectCalcNormal(p0, p1, p2);
            }
            return (v > 0) ? 1 : 0;
        }

        /// <summary>
        /// Returns the Z part of the cross product AB × AC, e.g. a (0,0), b (1,0), c (0,1) give 1·1
        /// − 0·0 = 1; a positive value means c lies left of the line from a to b.
        /// </summary>
        public static double vectCalcNormal(Point2D a, Point2D b, Point2D c)
        {

            Point2D AB = new Point2D(b.X - a.X, b.Y - a.Y);
            Point2D AC = new Point2D(c.X - a.X, c.Y - a.Y);
            return AB.X * AC.Y - AB.Y * AC.X;
        }

       /// <summary>
       /// Every coordinate in the output goes through here; callers pass 2 decimals and '.' as
       /// separator, so the text does not depend on the current culture.
       /// </summary>
       public static string round(double valueRounded, int precission, char delim, bool suppressZero)
        {
            return drarebex.util.Round.round(valueRounded, precission, delim, suppressZero);
        }

        #region implement

        public override IModuleConfiguration Config
        {
            // The cast throws InvalidCastException if the configuration is not a
            // SawingModuleConfiguration.
            set { _config = (SawingModuleConfiguration)value; }
        }

        /// <summary>
        /// Returns the base program folder, not the per-task subfolder that
        /// GenerateOperationProgram creates inside it.
        /// </summary>
        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
            {
                return string.Empty;
            }

            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// No detail is ever reported as unacceptable, and no minimum size message is given below.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return String.Empty;
        }

        /// <summary>
        /// The fence, ratio and size overrides below return fixed zeros or false, so the base class
        /// gets no machine limits, labels, maps or enlarging from this generator.
        /// </summary>
        public override double RipFence
        {
            get { return 0.0; }
        }

        public override double LeftFenceMin
        {
            get { return 0.0; }
        }

        public override double LeftFenceMax
        {
            get { return 0.0; }
        }

        public override double LWRatio
        {
            get { return 0.0; }
        }

        public override double WWRatio
        {
            get { return 0.0; }
        }

        public override bool CreateLabelFile
        {
            get { return false; }
        }

        public override bool GenerateMaps
        {
            get { return false; }
        }

        public override bool Enlarge
        {
            get { return false; }
        }

        public override double SizeEnlarge
        {
            get { return 0; }
        }

        public override double SmallDetail
        {
            get { return 0; }
        }
        #endregion implement
    }
}
