/*
 * Runs the CAM program generators end to end against a temporary database folder and checks the
 * program text they write. Each test starts a server-side communicator and creates a billet and a
 * saw whose CAM module is the generator named by a Guid. It then lays out one cutting map by hand
 * and drives the generator through Run. Written and Images read the results from the programs
 * folder. Configure writes tool tables and ServerSettings before the task is built, because the
 * generators read both while running. _dialogs collects the text of every modal dialog Run
 * confirms, and Dispose resets the settings and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Communicator;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// The CAM generators as bCUT's OnConfirmTask runs them behind its licence check, for a saw
    /// machine whose module the manager's saw page configured, and a task laid out on one map:
    /// a strip 600 wide with details 1, 1 (1000 x 600) and 3 (791.2 x 600) filling it, a strip
    /// 400 wide with detail 2 (400 x 500, laid turned) and a scrap, and a scrap above (sheet
    /// 2800 x 2070, blades 4.4).
    /// </summary>
    [Collection("server")]
    public class CamTests : IDisposable
    {
        /// <summary>
        /// Written into every tool table by Configure and stored in the settings ending in Xsawcut,
        /// so a generator that looks up its sawing tool by Guid finds the 4.4 mm blade.
        /// </summary>
        private static readonly Guid SawTool = new Guid("11111111-2222-3333-4444-555555555555");
        /// <summary>
        /// Stored in the string settings ending in Milling or Slot, which ties milling and slots to
        /// the mill row of the tool tables.
        /// </summary>
        private static readonly Guid MillTool = new Guid("66666666-7777-8888-9999-000000000000");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder and
        /// starts with no programs written by an earlier test.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cam-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read when the instance is built, before the constructor body points the database
        /// directory at _folder, so Dispose can put the old directory back.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        /// <summary>
        /// Filled by the timer in Run with each modal dialog's caption and its private string
        /// fields, so tests can look for a message resource among them after the run.
        /// </summary>
        private readonly List<string> _dialogs = new List<string>();

        public CamTests()
        {
            Directory.CreateDirectory(_folder);
            // Assets, tool tables and label templates are all read from and written to this
            // folder, which keeps the tests apart from any real database directory.
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            // ServerSettings is a process-wide singleton that Configure and the tests change.
            // Resetting it first stops one test's tool choices or flags from leaking into the
            // next.
            ServerSettings.Default.Reset();
            SystemConfiguration.SetDatabaseDirectory(_previous);
            // Deleted recursively because the generators leave program, map and label files in
            // nested subfolders.
            Directory.Delete(_folder, true);
        }

        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        /// <summary>
        /// Builds a logged-in server-side communicator. The connection is created with the bCUT
        /// program credential and assigned to Context before Login, which is given that same
        /// context. LaidOutTask calls this twice, creating the assets over the first connection and
        /// building the task over the second.
        /// </summary>
        private static ICommunicator Start()
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            ConnectionManager.StartServer("en");
            ConnectionManager.RestartServer();
            communicator.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(communicator.Context);
            communicator.SetIsServer();
            communicator.CreateTaskCatalogues();
            return communicator;
        }

        /// <summary>
        /// A billet of 16 mm board and a panel saw whose CAM module is the generator, writing
        /// into the program folder, set as the manager's saw page sets it.
        /// </summary>
        private void CreateAssets(IUserContext context, Guid generator, out Guid billet, out Guid saw)
        {
            // The first Guid that ServerTests.CreateAssets returns is discarded. Only the billet
            // of 16 mm board and the saw are used here.
            ServerTests.CreateAssets(context, out Guid _, out billet, out saw);
            SawMachineModifier modifier = new SawMachineModifier(context, saw);
            modifier._camGenerator = generator;
            // Written and Images search this folder and its subfolders, so each program file a
            // generator writes must land somewhere beneath it.
            modifier._programFolder = Path.Combine(_folder, "programs");
            // The change only takes effect when ModifyEntity succeeds, which is why the result is
            // asserted rather than ignored.
            Assert.True(context.ModifyEntity(saw, modifier, string.Empty, null));
        }

        /// <summary>
        /// What the manager's configuration pages of the generators store: tool tables (a saw
        /// blade and a 4 mm mill) in the database folder, the tools chosen for sawing and milling,
        /// a label template (as Sticker saves it) for every label setting, labels on.
        /// </summary>
        private void Configure(double millDiameter)
        {
            // One tool row with eight placeholders, filled in order: name, spindle, diameter,
            // step, rotation speed, working feed, milling flag and Guid.
            string tool = "<Tool><Name>{0}</Name><SpindleNumber>{1}</SpindleNumber><Diameter>{2}</Diameter><Step>{3}</Step><RotationSpeed>{4}</RotationSpeed>" +
                "<WorkingFeed>{5}</WorkingFeed><MillingTool>{6}</MillingTool><Guid>{7}</Guid></Tool>";
            // The saw row uses the 4.4 kerf as its diameter. The mill row gets a working feed of
            // 3000, which is the F3000 the G-code tests look for. Replacing "><" with ">\n<" puts
            // each element on its own line.
            string tools = ("<Tools>" + string.Format(tool, "Saw", 1, 4.4, 20, 4000, 5000, "false", SawTool) +
                string.Format(tool, "Mill", 2, millDiameter, 10, 18000, 3000, "true", MillTool) + "</Tools>").Replace("><", ">\n<");
            // The same table goes under every tool-table file name, so whichever file a generator
            // reads holds the saw and the mill.
            foreach (string file in new[] { "NC_StudioTools.xml", "KdtLncTools.xml", "WoodTecTools.xml", "HoldLncTools.xml", "BaoyuanTools.xml", "BeaverTools.xml", "NanxingTools.xml", "SyntecTools.xml" })
                File.WriteAllText(Path.Combine(_folder, file), tools);
            string template = Path.Combine(_folder, "label.xml");
            // A default Label is serialised as the template that every setting ending in Template
            // points at.
            using (Stream stream = File.Create(template))
                new CyteRel.WinApp.Label.Label().WriteXml(stream);
            // Sets settings by name suffix, and the order of the branches matters. Bool settings
            // ending in Labels or OutZigzag become true, and those ending in LabelFolder become
            // false; for example, NC_GenerateLabels becomes true and NC_LabelFolder false. A bool
            // such as OnMilling is not touched, because the Milling branch only takes string
            // settings.
            foreach (System.Configuration.SettingsProperty property in ServerSettings.Default.Properties)
            {
                string name = property.Name;
                if (property.PropertyType == typeof(bool) && (name.EndsWith("Labels") || name.EndsWith("OutZigzag") || name.EndsWith("LabelFolder")))
                    ServerSettings.Default[name] = !name.EndsWith("LabelFolder");
                else if (name.EndsWith("Xsawcut"))
                    ServerSettings.Default[name] = SawTool.ToString();
                else if (property.PropertyType == typeof(string) && (name.EndsWith("Milling") || name.EndsWith("Slot")))
                    ServerSettings.Default[name] = MillTool.ToString();
                else if (name.EndsWith("Template"))
                    ServerSettings.Default[name] = template;
            }
        }

        /// <summary>
        /// Adds a rotatable detail template with zero allowances to the sawing's schedule in the
        /// given count and marks its set Included. Place later copies set.Template for each detail
        /// it lays on the map.
        /// </summary>
        private static DetailSet<ISawing, CuttingDetail> Detail(ISawing sawing, uint number, string code, double length, double width, uint count)
        {
            CuttingDetail detail = new CuttingDetail();
            detail.Billet = sawing.Billet;
            detail.DetailNumber = number;
            detail.Length = Mm(length);
            detail.Width = Mm(width);
            detail.LengthAllowance = detail.WidthAllowance = Mm(0);
            detail.Code = code;
            detail.CanRotate = true;
            DetailSet<ISawing, CuttingDetail> set = sawing.DetailSchedule.AddDetail(detail, count, false);
            set.State = SetState.Included;
            return set;
        }

        /// <summary>
        /// Each placed detail is a fresh copy of the set's template under a new Guid, positioned by
        /// its lower-left offset. rotated is 1 for a detail laid turned.
        /// </summary>
        private static void Place(CuttingTicket ticket, DetailSet<ISawing, CuttingDetail> set, double x, double y, int rotated = 0)
        {
            CuttingDetail detail = new CuttingDetail(set.Template, Guid.NewGuid());
            detail.OffsetX = Mm(x);
            detail.OffsetY = Mm(y);
            ticket.BlockList.Add(new DetailBlock(ticket, detail, rotated, 1, 1));
        }

        /// <summary>
        /// The task, its map written as bCUT's optimiser writes one: cuts by level (a horizontal
        /// cut at the upper edge of its kerf, a vertical one at the left edge), one-detail blocks,
        /// scraps.
        /// </summary>
        private ManufacturingTask LaidOutTask(Guid generator, string code = "A-1")
        {
            // The billet and saw are created over one connection. The task is built over a second
            // one, whose context resolves them by Guid.
            CreateAssets(Start().Context, generator, out Guid billet, out Guid saw);
            ICommunicator communicator = Start();
            ManufacturingTask task = new ManufacturingTask();
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            sawing.Billet = communicator.Context.GetObject<ISheetBillet>(billet);
            sawing.Machine = communicator.Context.GetObject<ISawMachine>(saw);
            communicator.CreateNewTask(task, "Task");
            // Detail 1 is scheduled twice because it appears twice on the map. The code argument
            // lets a test give it a code that needs transliteration.
            DetailSet<ISawing, CuttingDetail> a = Detail(sawing, 1, code, 1000, 600, 2);
            uint group = sawing.BeginTicketGroup();
            CuttingTicket ticket = new CuttingTicket(sawing, group, sawing.Billet);
            // Each row is x1, y1, x2, y2 and level, with a 4.4 kerf. The horizontal cuts at level
            // 0 sit at 604.4 (a 600 strip plus the kerf) and 1008.8 (604.4 + 400 + 4.4). The
            // verticals at level 1 sit at 1000 and 2004.4 (1004.4 + 1000) in the first strip, and
            // at 500 in the second strip, from 604.4 to 1004.4.
            foreach (double[] c in new[] { new[] { 0d, 604.4, 2800, 604.4, 0 }, new[] { 0d, 1008.8, 2800, 1008.8, 0 },
                new[] { 1000d, 0, 1000, 600, 1 }, new[] { 2004.4, 0d, 2004.4, 600, 1 }, new[] { 500d, 604.4, 500, 1004.4, 1 } })
                ticket.CuttingListAdd(new CuttingLine(ticket, Mm(c[0]), Mm(c[1]), Mm(c[2]), Mm(c[3]), Mm(4.4), (uint)c[4]));
            // The two copies of detail 1 start at x 0 and x 1004.4, one kerf after the cut at
            // 1000.
            Place(ticket, a, 0, 0);
            Place(ticket, a, 1004.4, 0);
            // Detail 3 starts at 2008.8 (2004.4 + 4.4) and is 791.2 long, so it ends exactly at
            // the sheet's length of 2800.
            Place(ticket, Detail(sawing, 3, "C-3", 791.2, 600, 1), 2008.8, 0);
            // Laid turned, the 400 x 500 detail covers 500 along x and 400 along y, which is why
            // the vertical cut in the second strip is at x 500.
            Place(ticket, Detail(sawing, 2, "B-2", 400, 500, 1), 0, 604.4, 1);
            // Scrap right of detail 2: x 504.4 (500 + 4.4) and width 2295.6 (2800 - 504.4), over
            // the strip's height of 400.
            ticket.ScrapList.Add(new Scrap(ticket, Mm(504.4), Mm(604.4), Mm(2295.6), Mm(400)));
            // Scrap above both strips: from y 1008.8 to the sheet's edge, a height of 1061.2 (2070
            // - 1008.8), over the full length.
            ticket.ScrapList.Add(new Scrap(ticket, Mm(0), Mm(1008.8), Mm(2800), Mm(1061.2)));
            // A single map with program number 1, cut once.
            ticket.MapNumber = ticket.ProgramNumber = ticket.Amount = 1;
            sawing.AddTicket(ticket, group);
            sawing.AddTicketDetail(ticket);
            return task;
        }

        /// <summary>
        /// OnConfirmTask's steps for the task's sawing behind the licence check, confirming the
        /// dialogs the generator opens; returns the folder the label file goes to.
        /// </summary>
        private string Run(ManufacturingTask task)
        {
            // A Windows Forms timer ticks through the message loop that a modal ShowDialog runs,
            // so the handler still fires while the generator blocks in a dialog. Every 50 ms it
            // takes the last open modal form and records its caption and private string fields. It
            // then clicks the form's AcceptButton, or its first button if it has none, which lets
            // the generator continue.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form == null)
                    return;
                _dialogs.Add(form.Text + ": " + string.Join(" ", form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form))));
                (form.AcceptButton ?? form.Controls.OfType<Button>().First()).PerformClick();
            };
            timer.Start();
            try
            {
                ISawing sawing = (ISawing)task.GetOperation<ISawing>(0).Operation;
                IModuleConfiguration module = sawing.Machine.CAMModule;
                ICAMProgramGenerator generator = module.Generator;
                // The generator is given the machine's module as its Config before OutputPath or
                // any generation step reads it.
                generator.Config = module;
                string path = generator.OutputPath();
                Assert.True(Directory.Exists(path));
                string maps = string.Empty;
                // In the isKappa550 and isArtCam branches the output goes into a per-task folder
                // named "0001-" plus the task name. That folder is stored in the matching
                // ServerSettings task-folder setting, and path moves to it so the label file is
                // written there too.
                if (module.isKappa550)
                {
                    ServerSettings.Default.KappaTaskFolder = path = Path.Combine(path, "0001-" + task.Name);
                    // For isKappa550 the three subfolders are created under ARDIS, and the maps
                    // are drawn into the Schnittbilder one.
                    path = Path.Combine(path, "ARDIS");
                    maps = Path.Combine(path, "Schnittbilder");
                    foreach (string sub in new[] { "Auftrag", "Schnittbilder", "SchnittListen" })
                        Directory.CreateDirectory(Path.Combine(path, sub));
                }
                else if (module.isArtCam)
                    Directory.CreateDirectory(ServerSettings.Default.ArtCamTaskFolder = path = Path.Combine(path, "0001-" + task.Name));
                // PrepareModule runs before GenerateProgram, which is given the sawing and
                // operation index 0.
                generator.PrepareModule(module, task);
                generator.GenerateProgram(module, sawing, 0);
                // Maps are drawn only when the generator asks for them, for every ticket of every
                // group. Each ticket is drawn twice, once large and once small.
                foreach (CuttingTicket ticket in generator.GenerateMaps ? sawing.TicketGroups().SelectMany(g => g) : new CuttingTicket[0])
                {
                    // Map images are drawn for an isNC module only when its labels are on and
                    // NC_LabelFolder is off.
                    bool nc = module.isNC && ServerSettings.Default.NC_GenerateLabels && !ServerSettings.Default.NC_LabelFolder;
                    foreach (bool small in new[] { false, true })
                    {
                        // For isKappa550 the map is 784 x 405 or 478 x 263 and carries the
                        // generator's fence values. For the isNC case it is 1222 x 612 or 246 x
                        // 124 with zeroed fence values, and goes to NC_SaveFolder under NC_Preview
                        // plus "001_01".
                        if (module.isKappa550)
                            new DrawMap(small ? 478 : 784, small ? 263 : 405, ticket, generator.RipFence, generator.LeftFenceMin, generator.LeftFenceMax, generator.LWRatio, generator.WWRatio).MapDraw(task.Name, task.Number, maps, small, false);
                        else if (nc)
                            new DrawMap(small ? 246 : 1222, small ? 124 : 612, ticket, 0, 0, 0, 0, 0).MapDraw(ServerSettings.Default.NC_Preview + "001_01", task.Number, ServerSettings.Default.NC_SaveFolder, small, true);
                    }
                }
                // The label file goes to path, which for the per-task folders above is the task
                // folder rather than the output path.
                if (generator.CreateLabelFile)
                    new LabelImageFile().CreateLabelFile(path, 0, task);
                // GenerateList is the last step, after the programs, maps and labels have been
                // written.
                generator.GenerateList();
                return path;
            }
            finally
            {
                // Stopped even when a step throws, so the timer cannot click dialogs in a later
                // test.
                timer.Stop();
            }
        }

        /// <summary>The one file written whose name matches pattern, label programs left out.</summary>
        private string Written(string pattern)
        {
            // Assert.Single fails unless exactly one file under the programs folder matches the
            // pattern and has a name not starting with Label. Tests that rerun a generator
            // therefore delete old files or pick a narrower pattern first.
            return File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(_folder, "programs"), pattern, SearchOption.AllDirectories), f => !Path.GetFileName(f).StartsWith("Label")));
        }

        private int Images(string pattern)
        {
            // Counts the matching files in the programs folder and all of its subfolders.
            return Directory.GetFiles(Path.Combine(_folder, "programs"), pattern, SearchOption.AllDirectories).Count(f => !Path.GetFileName(f).Contains('\\'));
        }

        [Theory]
        [InlineData("DF8B5442-CD0E-46e0-A6BD-C6A7F69DA0BC", "*.saw", "ACUT (2;5;=1,1,3;1 Left part finished;*600;1795.6*600*16;1;1000;600;", "LINE (0;2;2800;1008.8;0;1008.8;", 0)]
        [InlineData("65F7C287-06E0-4afe-AA23-2AB9FF7B6362", "*.sl4", "A1:W600:S4;A2:W16:S2;A3:W0:S1;A4:W1465.6:S2;", "A1:W791.2:S2;A2:W16:S2;A3:W0:S1;A4:W1000:S4;", 10)]
        public void Fence_saw_programs_cut_the_map_strip_by_strip(string generator, string pattern, string first, string last, int maps)
        {
            // In the first case the ACUT line has 1795.6 (2800 - 1004.4) left after the first
            // detail. In the second case W1465.6 is the width left above the 600 strip, 2070 - 600
            // - 4.4.
            ManufacturingTask task = LaidOutTask(new Guid(generator));

            string path = Run(task);

            string program = Written(pattern);
            Assert.Contains(first, program);
            Assert.Contains(last, program);
            Assert.Equal(maps, Images("*.png"));
            // The label file is named after the task number padded to four digits; task 7, for
            // example, gives "0007.1.labels.xml".
            Assert.True(File.Exists(Path.Combine(path, string.Format("{0:D4}.1.labels.xml", task.Number))));
        }

        [Theory]
        [InlineData("21E87398-9200-4689-AC71-6B41CDB5359B", "*.emf")]
        [InlineData("AA85188B-599A-41DA-97D1-2D8A93FA89BC", "*.emf")]
        [InlineData("550F52F2-5BFE-440A-B649-5FBA2F5C353B", "*.emf")]
        public void Saw_xml_programs_nest_strips_and_details_with_their_labels(string generator, string labels)
        {
            // Configure is needed here so each label setting points at the template and the labels
            // are on.
            Configure(4);
            Run(LaidOutTask(new Guid(generator)));

            string program = Written("*.xml");
            Assert.Contains("<part cut=\"791.2\" type=\"1\" id=\"8\" code=\"Label\\label3\" />", program);
            // Detail 3 is reported at its map position, x 2008.8. Detail 2, laid turned, is
            // reported with l 500 and w 400.
            Assert.Contains("<no.7 l=\"791.2\" w=\"600\" x=\"2008.8\" y=\"0\" trim=\"0\" layer=\"3\" id=\"8\" />", program);
            Assert.Contains("<no.9 l=\"1000\" w=\"600\" x=\"0\" y=\"0\" trim=\"0\" layer=\"3\" id=\"6\" />", program);
            Assert.Contains("<no.5 l=\"500\" w=\"400\" x=\"0\" y=\"604.4\" trim=\"0\" layer=\"3\" id=\"4\" />", program);
            Assert.DoesNotContain("no.10", program);
            // The cut of 2295.6 is the width of the scrap right of detail 2.
            Assert.Contains("<part cut=\"2295.6\" type=\"3\" id=\"5\" code=\"Label\\label1-1\" />", program);
            // Five label images are expected for the laid-out map.
            Assert.Equal(5, Images(labels));
        }

        [Theory]
        [InlineData("160FC3CF-115F-4D56-B4C2-75A9E0F919A3", "*.fdt", "XANGINF = 2008800\r\nYANGINF = 0\r\nXANGSUP = 2800000\r\nYANGSUP = 600000", "XANGINF = 0\r\nYANGINF = 604400\r\nXANGSUP = 500000\r\nYANGSUP = 1004400")]
        [InlineData("11D5CBDE-4792-4270-AF6F-E61B0C8FC74D", "*_0001", "791.2 600.0 1 0 0 0 0 C-3")]
        [InlineData("63F6AA8F-4D38-4EF9-B1E9-497195005F59", "*.dxf", "No 3[791.2 x 600]", "No 2[500 x 400]")]
        [InlineData("02CD944F-06FE-4AAC-90BE-A0141DA77257", "*.cut", "<Part X=\"791.2\" Y=\"600\" Px=\"2008.8\" Py=\"0\" UID=\"2\" BID=\"0\" />", "<Part X=\"500\" Y=\"400\" Px=\"0\" Py=\"604.4\" UID=\"1\" BID=\"0\" />",
            "<Part X=\"2800\" Y=\"1061.2\" Px=\"0\" Py=\"1008.8\" UID=\"0\" Spare=\"True\" />")]
        [InlineData("6676C9B2-DADD-4e86-8225-E880250C6744", "*.tcn", "W#89{ ::WTs #8015=0 #1=2008.8 #2=0 #3=-16 #50=1  }W", "#8020=250 #8021=804 ")]
        public void Layout_programs_place_every_detail_of_the_map(string generator, string pattern, params string[] details)
        {
            Configure(4);
            Run(LaidOutTask(new Guid(generator)));

            // Line endings are made CRLF first, so the expected strings written with \r\n match
            // whichever endings the generator uses.
            string program = Written(pattern).Replace("\r\n", "\n").Replace("\n", "\r\n");
            foreach (string detail in details)
                Assert.Contains(detail, program);
        }

        [Fact]
        public void Nanxing_points_part_and_offcut_labels_at_the_same_folder_on_the_machine()
        {
            Configure(4);
            // Only the prefix of the label paths inside the program changes; the images themselves
            // are still written under _folder.
            ServerSettings.Default.NanxingPathOnMachine = @"D:\Saw";
            Run(LaidOutTask(new Guid("02CD944F-06FE-4AAC-90BE-A0141DA77257")));

            // three parts and two offcuts, their label bitmaps all in the labels folder of the program's folder
            string[] labels = System.Text.RegularExpressions.Regex.Matches(Written("*.cut"), @"F1=""(.*)\\labels\\")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(5, labels.Length);
            // Every label path must share one folder, under the machine path and then the task,
            // named "Task".
            Assert.StartsWith(@"D:\Saw\Task", Assert.Single(labels.Distinct()));
        }

        [Theory]
        [InlineData("D6F641E9-5065-420a-A085-D8F85652431C", "*.cnc", 3, "G01 X2006.800 Y2070.000", "G02 X2008.800 Y2072.000 R2.000")]
        [InlineData("0FB0BA14-6A40-4A26-84B3-C78DA3504EC2", "*.nc", 3, "G01 X2006.800 Y1470.000", "G03 X2006.800 Y2070.000 R2.000")]
        [InlineData("A58C7572-60B5-4C24-BEC0-274F804666CF", "*.tap", 3, "G1 X2018.800 Y1468.000 Z7.750 F3000", "G03 X2006.800 Y2070.000 R2.000")]
        [InlineData("73E56F5E-2B05-453E-891F-2294D721CF7F", "*.nc", 3, "G01 X2018.800 Y-602.000 Z7.750 F3000", "G03 X2006.800 Y0.000 R2.000")]
        [InlineData("8604BB93-A8C0-41F4-9B8F-8A54441F5791", "*.nc", 6, "G1 X2018.800 Y1468.000 Z7.750 F3000", "G03 X2006.800 Y2070.000 R2.000")]
        [InlineData("E0DF84AA-4E01-4922-84F7-FB752AA2FE21", "*.cnc", 3, "G01 X2018.800 Y1468.000 Z7.750 F3000", "G03 X2006.800 Y2070.000 R2.000")]
        [InlineData("15802271-A010-4793-AB02-FA3FB3F3B22B", "*.nc", 4, "G1 X2018.8 Y1468.0 Z7.8 F6", "G03 X2006.800 Y2070.000 R2.000")]
        [InlineData("FEEB16D3-E5C2-4B7E-8F2F-14A2EED07813", "*.nc", 4, "G01 X2018.800 Y1468.000 Z7.750 F3000", "G03 X2006.800 Y2070.000 R2.000")]
        public void Gcode_programs_mill_each_detail_out_with_the_tool_of_their_table(string generator, string pattern, int labels, params string[] detail3)
        {
            // The expected lines trace detail 3 on a mirrored sheet. Its y from 0 to 600 becomes
            // 2070 - 600 = 1470 up to 2070. The 4 mm mill's centre runs 2 mm outside it, giving
            // X2006.8 (2008.8 - 2), Y2072 and arcs of R2.
            Configure(4);
            ManufacturingTask task = LaidOutTask(new Guid(generator));
            Run(task);

            string program = Written(pattern);
            foreach (string line in detail3)
                Assert.Contains(line, program);
            // F3000 is the working feed of the mill row written by Configure.
            Assert.Contains("Z-0.500 F3000.0", program);
            Assert.Equal(labels, Images("*.bmp"));
            foreach (string file in Directory.GetFiles(Path.Combine(_folder, "programs"), "Label_*.nc", SearchOption.AllDirectories))
                Assert.Contains("X250 Y804", File.ReadAllText(file));

            // drilling only: the program still ends (NC_Studio's with M02, the others' with M30)
            ServerSettings.Default.OnMilling = false;
            // The first run's files are removed so that Written finds only the program of the
            // drilling-only run.
            foreach (string file in Directory.GetFiles(Path.Combine(_folder, "programs"), "*", SearchOption.AllDirectories))
                File.Delete(file);
            Run(task);
            Assert.Contains(generator.StartsWith("8604BB93") ? "M02" : "M30", Written(pattern));
        }

        private static void AddTool(Modal modal, Form form, string name, double diameter, double feed)
        {
            // The handler is queued before the Add button is clicked, because the click opens the
            // tool dialog modally and only returns once the handler has filled the dialog and
            // accepted it.
            modal.Then(dialog =>
            {
                SyntecToolForm tool = (SyntecToolForm)dialog;
                tool.SpindleNumber = 1;
                tool.Diameter = diameter;
                tool.RotationSpeed = 18000;
                tool.WorkingFeed = feed;
                tool.ToolName = name;
                Modal.Find<CheckBox>(tool, "chkMilling").Checked = true;
                ((Button)tool.AcceptButton).PerformClick();
            });
            Modal.Find<Button>(form, "btnAdd").PerformClick();
        }

        [Fact]
        public void Syntec_mills_with_the_tool_chosen_from_the_table_of_its_configuration_form()
        {
            using (Modal modal = new Modal())
            {
                modal.Then(form =>
                {
                    // Two mills are added through the form, with feeds 2500 and 3000. Mill 3 is
                    // then chosen for outside milling.
                    AddTool(modal, form, "Mill 3", 3, 2500);
                    AddTool(modal, form, "Mill 4", 4, 3000);
                    ComboBox outside = Modal.Find<ComboBox>(form, "SyntecOutsideMilling");
                    outside.SelectedIndex = outside.Items.IndexOf("Mill 3");
                    ((Button)form.AcceptButton).PerformClick();
                });
                Assert.Equal(DialogResult.OK, new SyntecCAMConfigurationForm(Mm(4.4)).ShowDialog());
                // Reload reads the saved values back, so the second dialog and the later run see
                // what the form persisted rather than what is held in memory.
                ServerSettings.Default.Reload();
                modal.Then(form =>
                {
                    Assert.Equal(new[] { "Mill 3", "Mill 4" }, Modal.Find<ListView>(form, "ToolList").Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("Mill 3", Modal.Find<ComboBox>(form, "SyntecOutsideMilling").Text);
                    ((Button)form.CancelButton).PerformClick();
                });
                new SyntecCAMConfigurationForm(Mm(4.4)).ShowDialog();
                // Unexpected collects dialogs for which no handler was queued; there must be none.
                Assert.Empty(modal.Unexpected);
            }

            Run(LaidOutTask(new Guid("D6F641E9-5065-420a-A085-D8F85652431C")));

            string program = Written("*.cnc");
            // With the 3 mm mill chosen, the offset from detail 3's edge is 1.5, giving 2008.8 -
            // 1.5 = 2007.3. The feed is that tool's 2500.
            Assert.Contains("G01 X2007.300 Y2070.000", program);
            Assert.Contains("Z-0.500 F2500.0", program);
        }

        [Fact]
        public void Maestro_checks_the_machine_size_and_the_codes_and_transliterates_them()
        {
            ManufacturingTask task = LaidOutTask(new Guid("11D5CBDE-4792-4270-AF6F-E61B0C8FC74D"), "Шкаф-1");
            ISawing sawing = (ISawing)task.GetOperation<ISawing>(0).Operation;
            ICAMProgramGenerator generator = sawing.Machine.CAMModule.Generator;

            // With the default setting, the check returns a message naming 30 mm. Once
            // MaestroMinDetailSize is 30, it returns the empty string.
            Assert.Contains("30 mm", generator.TestMachineMinDetailSize(sawing));
            ServerSettings.Default.MaestroMinDetailSize = 30;
            Assert.Equal(string.Empty, generator.TestMachineMinDetailSize(sawing));
            // Only detail 1 carries the code with Cyrillic letters, so it is the one pair
            // reported.
            DetailCodePair pair = Assert.Single(generator.TestDetailCodeForUnacceptable(sawing));
            Assert.Equal(1u, pair._number);
            Run(task);
            // Detail 1's line has count 2 and its code transliterated.
            Assert.Contains("1000.0 600.0 2 0 0 0 0 Shkaf-1", Written("*_0001"));
        }

        [Fact]
        public void Gcode_programs_take_the_mill_of_the_current_table_and_skip_details_without_a_fitting_one()
        {
            Guid nc = new Guid("8604BB93-A8C0-41F4-9B8F-8A54441F5791");
            Configure(4);
            Run(LaidOutTask(nc));
            // Configure(5) rewrites every tool table with a 5 mm mill. The run must then raise the
            // MillingToolLarge message and leave the details unmilled at the mill's feed.
            Configure(5);
            ManufacturingTask task = LaidOutTask(nc);
            Run(task);
            Assert.Contains(_dialogs, d => d.Contains(CyteRel.Works.Server.Properties.Strings.MillingToolLarge));
            // The pattern starts with the second task's number, so the program left by the first
            // run does not match.
            Assert.DoesNotContain("F3000", Written(task.Number + "_*.nc"));

            // A Guid that is in no tool table leads to the MillingToolNotFind message.
            ServerSettings.Default.NC_OutsideMilling = Guid.NewGuid().ToString();
            Run(LaidOutTask(nc));
            Assert.Contains(_dialogs, d => d.Contains(CyteRel.Works.Server.Properties.Strings.MillingToolNotFind));
        }

        [Fact]
        public void ArtCam_without_size_captions_starts_each_outline_right_after_its_entity_code()
        {
            // Both size captions are turned off, so no text is written before the outlines.
            ServerSettings.Default.ArtCamSheetSize = ServerSettings.Default.ArtCamDetailSize = false;
            Run(LaidOutTask(new Guid("63F6AA8F-4D38-4EF9-B1E9-497195005F59")));

            string program = Written("*.dxf").Replace("\r\n", "\n");
            Assert.Contains("ENTITIES\n  0\nPOLYLINE", program);
            Assert.DoesNotContain("STANDARD", program);
        }

        [Fact]
        public void PhiliCam_plunges_into_the_scrap_cut_at_the_working_feed_to_the_milling_depth()
        {
            Configure(4);
            ServerSettings.Default.PhiliCamCutScrap = true;
            // the extra depth of drilling, not of milling
            ServerSettings.Default.PhiliCamAddDpth = 3;
            Run(LaidOutTask(new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF")));

            string program = Written("*.tap");
            Assert.Contains("G1 Z-0.500 F3000", program);
            Assert.DoesNotContain("F18000", program);
        }

        /// <summary>
        /// Gives detail 1 at the origin machining as an import gives it: its contour and the
        /// section read (still empty) that the caller then fills.
        /// </summary>
        private static DetailPreprocessing Preprocess(ManufacturingTask task, string section, Action<DetailPreprocessing, System.Xml.XmlReader> read)
        {
            // The first block of the first ticket of the first group is detail 1 at the origin,
            // the first one Place laid.
            ISawing sawing = (ISawing)task.GetOperation<ISawing>(0).Operation;
            CuttingDetail detail = sawing.TicketGroups()[0][0].BlockList[0].GetDetail(0, 0).Detail;
            DetailPreprocessing preprocessing = detail.Preprocessing = new DetailPreprocessing();
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new StringReader(section)))
            {
                // The reader is moved onto the section's root element before the read callback is
                // handed the empty section.
                reader.MoveToContent();
                read(preprocessing, reader);
            }
            // The contour allowance is computed only after the caller's section has been read,
            // using the sawing's edge covering.
            preprocessing.ContourAllowance(detail, sawing.EdgeCovering);
            return preprocessing;
        }

        [Fact]
        public void A_part_without_machining_is_laid_against_another_by_its_plain_outline()
        {
            // The plain part is 300 x 200 and has no preprocessing of its own.
            Func<double, double, CuttingDetail> part = (length, width) => new CuttingDetail { Length = Mm(length), Width = Mm(width), LengthAllowance = Mm(0), WidthAllowance = Mm(0) };
            CuttingDetail shaped = part(600, 400), plain = part(300, 200);
            DetailPreprocessing preprocessing = shaped.Preprocessing = new DetailPreprocessing();
            preprocessing.CalcAllowanceContourOutside(0, shaped, null);
            preprocessing.CalcContourMirror(false, false, shaped);

            // At offset (100, 100) the plain part overlaps the 600 x 400 outline. At (700, 0) it
            // starts past x 600, so nothing crosses.
            Assert.True(preprocessing.CrossingContour(plain, 100, 100, 0, 0, shaped, 0, false, false, null));
            Assert.False(preprocessing.CrossingContour(plain, 700, 0, 0, 0, shaped, 0, false, false, null));
            Assert.Null(plain.Preprocessing);
        }

        [Fact]
        public void PhiliCam_changes_to_the_drilling_mill_for_a_hole_after_one_it_skipped()
        {
            Configure(4);
            string tools = Path.Combine(_folder, "NanxingTools.xml");
            string drill = "<Tool><Name>Drill {0}</Name><SpindleNumber>{0}</SpindleNumber><Diameter>{0}</Diameter><Step>5</Step><RotationSpeed>6000</RotationSpeed>" +
                "<WorkingFeed>2000</WorkingFeed><MillingTool>false</MillingTool><Guid>{1}</Guid></Tool>";
            // A 3 mm and a 5 mm drill are appended to the table before the closing tag, each
            // element on its own line like the rows Configure writes.
            File.WriteAllText(tools, File.ReadAllText(tools).Replace("</Tools>", (string.Format(drill, 3, Guid.NewGuid()) + string.Format(drill, 5, Guid.NewGuid())).Replace("><", ">\n<") + "\n</Tools>"));
            ManufacturingTask task = LaidOutTask(new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF"));
            // a 3 mm hole, which the 4 mm drilling mill skips, then a 5 mm one; drilling only
            Drilling drilling = new Drilling();
            foreach (double diameter in new[] { 3d, 5d })
            {
                // The holes lie at x 150 and 250 (diameter x 50), y 100, starting from the top
                // face at Z 16 and pointing down.
                Holes holes = new Holes { _startDiam = Mm(diameter), _startDiamPartLen = Mm(0), _length = Mm(10) };
                holes.holes.Add(new Hole { _base = new Point3(Mm(diameter * 50), Mm(100), Mm(16)), _dir = new PointD3(0, 0, -1) });
                drilling.listHoles.Add(holes);
            }
            Preprocess(task, "<DRILLING/>", (p, r) => p.ReadDetailDrilling(r)).FaceDrilling.Add(drilling);
            ServerSettings.Default.OnMilling = false;

            Run(task);

            Assert.Contains(_dialogs, d => d.Contains(CyteRel.Works.Server.Properties.Strings.DrillingSkipped));
            Assert.Contains("T2 M6", Written("*.tap"));
        }

        /// <summary>Holes of detail 1 as an import gives them from the face, one per diameter and depth.</summary>
        private static void Drill(ManufacturingTask task, params double[][] holes)
        {
            Drilling drilling = new Drilling();
            foreach (double[] hole in holes)
            {
                Holes list = new Holes { _startDiam = Mm(hole[0]), _startDiamPartLen = Mm(0), _length = Mm(hole[1]) };
                // Each hole is placed 100 further along x than the last, starting at (100, 100) on
                // the top face at Z 16.
                list.holes.Add(new Hole { _base = new Point3(Mm(100 + drilling.listHoles.Count * 100), Mm(100), Mm(16)), _dir = new PointD3(0, 0, -1) });
                drilling.listHoles.Add(list);
            }
            Preprocess(task, "<DRILLING/>", (p, r) => p.ReadDetailDrilling(r)).FaceDrilling.Add(drilling);
        }

        [Fact]
        public void PhiliCam_pecks_a_hole_deeper_step_by_step_down_to_its_depth()
        {
            Configure(4);
            ServerSettings.Default.PhiliCamThroughDrillingBySteps = true;
            // With table zero and a 16 mm board, the 10 deep hole goes down in steps of 3: Z 13,
            // 10 and 7, then its bottom at Z 6. The 2 deep hole ends at Z 14.
            ServerSettings.Default.PhiliCamDrillingStep = 3;
            ServerSettings.Default.OnMilling = false;
            ManufacturingTask task = LaidOutTask(new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF"));
            // a drill of the mill's size, for which the drilling mill is taken
            string tools = Path.Combine(_folder, "NanxingTools.xml");
            // The added 4 mm drill row has no step, speed or feed, so the plunges are expected at
            // the mill's feed of 3000.
            File.WriteAllText(tools, File.ReadAllText(tools).Replace("</Tools>", "<Tool>\n<Name>Drill 4</Name>\n<SpindleNumber>4</SpindleNumber>\n<Diameter>4</Diameter>\n" +
                "<MillingTool>false</MillingTool>\n<Guid>" + Guid.NewGuid() + "</Guid>\n</Tool>\n</Tools>"));
            // on the 16 mm board a hole 10 deep, with the table as zero down to Z 6, and one 2 deep
            Drill(task, new[] { 4d, 10 }, new[] { 4d, 2 });

            Run(task);

            Assert.Equal(new[] { "G1 Z13.000 F3000", "G1 Z10.000 F3000", "G1 Z7.000 F3000", "G1 Z6.000 F3000", "G1 Z14.000 F3000" },
                Written("*.tap").Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("G1 Z")));
        }

        [Theory]
        [InlineData(false, 6, 4, "Z-10.000 R", "G1 Z-16.500 F3000")]
        [InlineData(true, 5, 5, "G1 Z-10.000 F2000", "G1 Z-16.500 F2000")]
        public void PhiliCam_drills_holes_down_to_their_depth_with_the_sheet_top_as_zero(bool byDrill, double blind, double through, params string[] plunges)
        {
            Configure(4);
            // With TableZero off, the sheet's top is Z 0. The blind hole's bottom is then Z -10,
            // and the through hole goes to -16.5, past the 16 mm board.
            ServerSettings.Default.TableZero = false;
            ServerSettings.Default.OnMilling = false;
            string tools = Path.Combine(_folder, "NanxingTools.xml");
            string drill = "<Tool><Name>Drill {0}</Name><SpindleNumber>{0}</SpindleNumber><Diameter>{0}</Diameter><Step>5</Step><RotationSpeed>6000</RotationSpeed>" +
                "<WorkingFeed>2000</WorkingFeed><MillingTool>false</MillingTool><Guid>{1}</Guid></Tool>";
            Guid drill5 = Guid.NewGuid();
            File.WriteAllText(tools, File.ReadAllText(tools).Replace("</Tools>", (string.Format(drill, 4, Guid.NewGuid()) + string.Format(drill, 5, drill5) +
                string.Format(drill, 6, Guid.NewGuid())).Replace("><", ">\n<") + "\n</Tools>"));
            if (byDrill)
                ServerSettings.Default.PhiliCamDrillingMilling = drill5.ToString();
            ManufacturingTask task = LaidOutTask(new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF"));
            // on the 16 mm board a hole 10 deep and one through, past the bottom by the extra depth
            Drill(task, new[] { blind, 10 }, new[] { through, 16 });

            Run(task);

            string program = Written("*.tap");
            foreach (string plunge in plunges)
                Assert.Contains(plunge, program);
        }

        [Theory]
        [InlineData(true, "G3 X324.000 Y1728.431 Z7.750 R48.000", "G2 X252.000 Y1770.000 Z-0.500 R48.000")]
        [InlineData(false, "G3 X324.000 Y1728.431 Z-8.250 R48.000", "G2 X252.000 Y1770.000 Z-16.500 R48.000")]
        public void PhiliCam_ramps_into_a_round_cutout_along_its_arc(bool tableZero, params string[] ramp)
        {
            Configure(4);
            ServerSettings.Default.PhiliCamInZigzag = true;
            ServerSettings.Default.TableZero = tableZero;
            ManufacturingTask task = LaidOutTask(new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF"));
            // a circle of radius 50 round (300, 300) of detail 1, on the mirrored sheet round (300, 1770)
            DetailContour circle = new DetailContour();
            // Two half arcs of radius 50 around (300, 300) close the circle. On the mirrored sheet
            // the centre is at y 2070 - 300 = 1770.
            circle._listContour.Add(new Arc(new Point2D(300, 300), 50, new Point2D(350, 300), new Point2D(250, 300)));
            circle._listContour.Add(new Arc(new Point2D(300, 300), 50, new Point2D(250, 300), new Point2D(350, 300)));
            // The ramp arcs have radius 48, the 50 circle less the 4 mm mill's radius. The depths
            // in the two cases differ by 16, the board's thickness, between table zero and
            // sheet-top zero.
            Preprocess(task, "<NOTCHES/>", (p, r) => p.ReadDetailNotch(r)).Notch._listNotch.Add(new Notch { _contour = circle });

            Run(task);

            string program = Written("*.tap");
            foreach (string line in ramp)
                Assert.Contains(line, program);
        }

        [Theory]
        [InlineData("A58C7572-60B5-4C24-BEC0-274F804666CF", "*.tap", "T2 M6", "G01 Z8.000 F3000.0")]
        [InlineData("0FB0BA14-6A40-4A26-84B3-C78DA3504EC2", "*.nc", "M06 T2", "G01 Z8.000 F3000.0")]
        public void Mills_change_to_the_mill_before_they_cut_a_groove(string generator, string pattern, string change, string plunge)
        {
            Configure(4);
            ManufacturingTask task = LaidOutTask(new Guid(generator));
            // A groove 200 x 20 on the front of detail 1, 8 from its edge.
            Preprocess(task, "<MILLING/>", (p, r) => p.ReadDetailMilling(r)).Milling._listMilling.Add(
                new Milling { _side = "front", _contour = new DetailContour(Mm(200), Mm(20)), dy = 8 });

            Run(task);

            string program = Written(pattern);
            // Asserting the range 0 to the plunge's index requires the tool change to be present
            // and to come before the first groove plunge.
            Assert.InRange(program.IndexOf(change), 0, program.IndexOf(plunge));
        }

        [Theory]
        [InlineData("A58C7572-60B5-4C24-BEC0-274F804666CF", "*.tap", "X0.000 Y1059.600")]
        [InlineData("E0DF84AA-4E01-4922-84F7-FB752AA2FE21", "*.cnc", "X0.000 Y1059.600")]
        [InlineData("15802271-A010-4793-AB02-FA3FB3F3B22B", "*.nc", "X0.0 Y1059.6")]
        public void Scrap_cuts_run_past_the_parts_on_the_mirrored_map(string generator, string pattern, string start)
        {
            Configure(4);
            // All three scrap-cut flags are set together, so the flag each of the three generators
            // reads is on.
            ServerSettings.Default.PhiliCamCutScrap = ServerSettings.Default.BaoyuanCutScrap = ServerSettings.Default.BeaverCutScrap = true;
            Run(LaidOutTask(new Guid(generator)));

            // the parts reach 1004.4 of the 2070 width, mirrored to 1065.6; the cut clears them by the tool and 2 mm
            Assert.Contains(start, Written(pattern));
        }

        [Fact]
        public void Baoyuan_gives_every_sheet_its_own_program_when_groups_and_copies_reach_two_digits()
        {
            Configure(4);
            ManufacturingTask task = LaidOutTask(new Guid("E0DF84AA-4E01-4922-84F7-FB752AA2FE21"));
            ISawing sawing = (ISawing)task.GetOperation<ISawing>(0).Operation;
            CuttingTicket ticket = sawing.TicketGroups()[0][0];
            // twelve groups, the second one of eleven sheets: group 1 sheet 11 and group 11 sheet 1
            for (int group = 1; group < 12; group++)
                sawing.AddTicket(ticket, sawing.BeginTicketGroup());
            for (int sheet = 1; sheet < 11; sheet++)
                sawing.AddTicket(ticket, 1);

            Run(task);

            // One original ticket, eleven new groups and ten more copies in group 1 make 22
            // sheets, and each gets its own program file.
            Assert.Equal(22, Images("*.cnc"));
        }

        [Fact]
        public void Saw_xml_programs_report_a_program_file_they_cannot_write()
        {
            Configure(4);
            ManufacturingTask task = LaidOutTask(new Guid("AA85188B-599A-41DA-97D1-2D8A93FA89BC"));
            Run(task);
            string file = Assert.Single(Directory.GetFiles(Path.Combine(_folder, "programs"), "*.xml", SearchOption.AllDirectories));
            File.Delete(file);
            // A directory now sits at the program file's path, so writing that file again must
            // throw UnauthorizedAccessException.
            Directory.CreateDirectory(file);

            Assert.Throws<UnauthorizedAccessException>(() => Run(task));
        }
    }
}
