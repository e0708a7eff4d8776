using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Communicator;
using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;
using Xunit;
using Xunit.Abstractions;

namespace CyteRel.Tests
{
    /// <summary>
    /// The CAM generators as bCUT runs them behind its licence check (TaskEditingControl.OnConfirmTask):
    /// a saw machine configured as the manager stores it, a task laid out on one map.
    /// </summary>
    [Collection("server")]
    public class CamTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cam-" + Guid.NewGuid().ToString("N"));
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        private readonly ITestOutputHelper _out;

        public CamTests(ITestOutputHelper output)
        {
            _out = output;
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            SystemConfiguration.SetDatabaseDirectory(_previous);
            Directory.Delete(_folder, true);
        }

        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        private static ICommunicator Start()
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            ConnectionManager.StartServer("en");
            ConnectionManager.RestartServer();
            communicator.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(communicator.Context);
            Assert.Null(communicator.Context.LastError);
            communicator.SetIsServer();
            communicator.CreateTaskCatalogues();
            return communicator;
        }

        private static IUnique Create<B>(IUserContext context, B builder, Action<B> set) where B : IEntityCreator
        {
            builder.InitDefault();
            set(builder);
            IUnique entity = builder.NewEntity();
            context.CreateEntity(entity);
            return entity;
        }

        /// <summary>
        /// A sheet billet 2800 x 2070 of 16 mm board and a panel saw (4.4 mm blades) whose CAM
        /// module is the generator, writing into folder, set as the manager's saw page sets it.
        /// </summary>
        private static void CreateAssets(IUserContext context, Guid generator, string folder, out Guid billet, out Guid saw)
        {
            IAppearance appearance = (IAppearance)Create(context, new AppearanceBuilder(), b =>
            {
                b.Name = "Oak";
                b.RenderMaterial = new SolidFillMaterial(Color.Peru);
            });
            IPhysicalMaterial chipboard = (IPhysicalMaterial)Create(context, new PhysicalMaterialBuilder(), b =>
            {
                b.Name = "Chipboard";
                b.FaceAppearance = appearance;
                b.Density = MeasureSystem.Density.CreateDefault(650);
            });
            IManufacturer maker = (IManufacturer)Create(context, new ManufacturerBuilder(), b =>
            {
                b.Name = "Boards";
                b.AddProductType(SheetMaterialType.Instanse);
                b.AddProductType(SawMachineType.Instanse);
            });
            ISheetMaterial sheet = (ISheetMaterial)Create(context, new SheetMaterialBuilder(), b =>
            {
                b.Name = "Oak 16";
                b.BodyMaterial = chipboard;
                b.Manufacturer = maker;
                b.Thickness = Mm(16);
                b.ScrapSize = new SquareDimension(200, 100, MeasureSystem.Millimeter);
            });
            billet = Create(context, new SheetBilletBuilder(), b =>
            {
                b._material = sheet;
                b._dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
            }).ID;
            saw = Create(context, new SawMachineBuilder(), b =>
            {
                b.Name = "Saw";
                b.Model = "PS";
                b.Manufacturer = maker;
                b._cutLength = b._crosscutLength = Mm(3200);
                b._cutDepth = Mm(60);
                b._cutBladeWidth = b._crosscutBladeWidth = Mm(4.4);
                b._detailLength = b._detailWidth = Mm(30);
                b._minCutOffset = Mm(0);
            }).ID;
            SawMachineModifier modifier = new SawMachineModifier(context, saw);
            modifier._camGenerator = generator;
            modifier._programFolder = folder;
            Assert.True(context.ModifyEntity(saw, modifier, string.Empty, null));
        }

        private static void Cut(CuttingTicket ticket, double x0, double y0, double x1, double y1, uint level)
        {
            ticket.CuttingListAdd(new CuttingLine(ticket, Mm(x0), Mm(y0), Mm(x1), Mm(y1), Mm(4.4), level));
        }

        private static void Place(CuttingTicket ticket, DetailSet<ISawing, CuttingDetail> set, double x, double y)
        {
            CuttingDetail detail = new CuttingDetail(set.Template, Guid.NewGuid());
            detail.OffsetX = Mm(x);
            detail.OffsetY = Mm(y);
            ticket.BlockList.Add(new DetailBlock(ticket, detail, 0, 1, 1));
        }

        private static void Scrap(CuttingTicket ticket, double x, double y, double length, double width)
        {
            ticket.ScrapList.Add(new Scrap(ticket, Mm(x), Mm(y), Mm(length), Mm(width)));
        }

        private static DetailSet<ISawing, CuttingDetail> Detail(ISawing sawing, uint number, string name, string code, double length, double width, uint count)
        {
            CuttingDetail detail = new CuttingDetail();
            detail.Billet = sawing.Billet;
            detail.DetailNumber = number;
            detail.Length = Mm(length);
            detail.Width = Mm(width);
            detail.SetName(name);
            detail.Code = code;
            detail.CanRotate = true;
            detail.LengthAllowance = detail.WidthAllowance = Mm(0);
            DetailSet<ISawing, CuttingDetail> set = sawing.DetailSchedule.AddDetail(detail, count, false);
            set.State = 1;
            return set;
        }

        /// <summary>
        /// A task with one sawing on the configured saw, laid out on one map as bCUT's optimiser
        /// writes it: a strip 600 wide with two details 1000 x 600 (number 1) and a strip 400 wide
        /// with one detail 500 x 400 (number 2), the rest as scraps.
        /// </summary>
        private static ManufacturingTask LaidOutTask(ICommunicator communicator, Guid billet, Guid saw)
        {
            ManufacturingTask task = new ManufacturingTask();
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            sawing.Billet = communicator.Context.GetObject<ISheetBillet>(billet);
            sawing.Machine = communicator.Context.GetObject<ISawMachine>(saw);
            communicator.CreateNewTask(task, "Task");
            DetailSet<ISawing, CuttingDetail> a = Detail(sawing, 1, "Side", "A-1", 1000, 600, 2);
            DetailSet<ISawing, CuttingDetail> b = Detail(sawing, 2, "Shelf", "B-2", 500, 400, 1);

            uint group = sawing.BeginTicketGroup();
            CuttingTicket ticket = new CuttingTicket(sawing, group, sawing.Billet);
            Cut(ticket, 0, 604.4, 2800, 604.4, 0);
            Cut(ticket, 0, 1008.8, 2800, 1008.8, 0);
            Cut(ticket, 1000, 0, 1000, 600, 1);
            Cut(ticket, 2004.4, 0, 2004.4, 600, 1);
            Cut(ticket, 500, 604.4, 500, 1004.4, 1);
            Place(ticket, a, 0, 0);
            Place(ticket, a, 1004.4, 0);
            Place(ticket, Detail(sawing, 3, "Top", "C-3", 791.2, 600, 1), 2008.8, 0);
            Place(ticket, b, 0, 604.4);
            Scrap(ticket, 504.4, 604.4, 2295.6, 400);
            Scrap(ticket, 0, 1008.8, 2800, 1061.2);
            ticket.MapNumber = 1;
            ticket.ProgramNumber = 1;
            ticket.Amount = 1;
            sawing.AddTicket(ticket, group);
            sawing.AddTicketDetail(ticket);
            return task;
        }

        /// <summary>
        /// OnConfirmTask's steps for the task's sawing, behind the licence check; returns the
        /// folder the generator writes into. Dialogs the generator opens are confirmed.
        /// </summary>
        private string Run(ManufacturingTask task)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
                if (form == null) return;
                _out.WriteLine("dialog " + form.GetType().Name + " " + form.Text + ": " + string.Join(" | ", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)) + " " + string.Join(" | ", form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form))));
                System.Windows.Forms.IButtonControl ok = form.AcceptButton ?? form.Controls.OfType<System.Windows.Forms.Button>().First();
                ok.PerformClick();
            };
            timer.Start();
            try
            {
            ISawing sawing = (ISawing)task.GetOperation<ISawing>(0).Operation;
            IModuleConfiguration module = sawing.Machine.CAMModule;
            ICAMProgramGenerator generator = module.Generator;
            generator.Config = module;
            _out.WriteLine("min size: " + generator.TestMachineMinDetailSize(sawing));
            foreach (DetailCodePair pair in generator.TestDetailCodeForUnacceptable(sawing))
                _out.WriteLine("unacceptable: " + pair._number + " " + pair._code);
            string path = generator.OutputPath();
            Assert.True(Directory.Exists(path), path);
            string maps = string.Empty;
            if (module.isKappa550)
            {
                path = path + "//" + string.Format("{0:D4}-{1}", 1, task.Name);
                ServerSettings.Default.KappaTaskFolder = path;
                Directory.CreateDirectory(path);
                path += "//ARDIS";
                maps = path + "//Schnittbilder";
                foreach (string sub in new[] { "\\ARDIS", "//Auftrag", "//Schnittbilder", "//SchnittListen" })
                    Directory.CreateDirectory(path + sub);
            }
            else if (module.isArtCam)
            {
                path = path + "//" + string.Format("{0:D4}", 1) + "-" + task.Name;
                ServerSettings.Default.ArtCamTaskFolder = path;
                Directory.CreateDirectory(path);
            }
            generator.PrepareModule(module, task);
            generator.GenerateProgram(module, sawing, 0);
            if (generator.GenerateMaps)
            {
                foreach (CuttingTicket ticket in sawing.TicketGroups().SelectMany(g => g))
                {
                    if (module.isKappa550)
                    {
                        new CyteRel.bCUT.Controls.DrawMap(784, 405, ticket, generator.RipFence, generator.LeftFenceMin, generator.LeftFenceMax, generator.LWRatio, generator.WWRatio).MapDraw(task.Name, task.Number, maps, false, false);
                        new CyteRel.bCUT.Controls.DrawMap(478, 263, ticket, generator.RipFence, generator.LeftFenceMin, generator.LeftFenceMax, generator.LWRatio, generator.WWRatio).MapDraw(task.Name, task.Number, maps, true, false);
                    }
                    else if (module.isNC && ServerSettings.Default.NC_GenerateLabels && !ServerSettings.Default.NC_LabelFolder)
                    {
                        new CyteRel.bCUT.Controls.DrawMap(1222, 612, ticket, generator.RipFence, generator.LeftFenceMin, generator.LeftFenceMax, generator.LWRatio, generator.WWRatio).MapDraw(ServerSettings.Default.NC_Preview + "001_01", task.Number, ServerSettings.Default.NC_SaveFolder, false, true);
                        new CyteRel.bCUT.Controls.DrawMap(246, 124, ticket, generator.RipFence, generator.LeftFenceMin, generator.LeftFenceMax, generator.LWRatio, generator.WWRatio).MapDraw(ServerSettings.Default.NC_Preview + "001_01", task.Number, ServerSettings.Default.NC_SaveFolder, true, true);
                    }
                }
            }
            if (generator.CreateLabelFile)
                new CyteRel.bCUT.LabelImageFile().CreateLabelFile(path, 0, task);
            generator.GenerateList();
            return path;
            }
            finally
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// The tool table the manager's configuration page of a G-code generator writes into the
        /// database folder: a saw blade and a 4 mm mill.
        /// </summary>
        private void WriteTools(string file)
        {
            string tool = "<Tool><Name>{0}</Name><SpindleNumber>{1}</SpindleNumber><Diameter>{2}</Diameter><Step>{3}</Step><RotationSpeed>{4}</RotationSpeed>" +
                "<WorkingFeed>{5}</WorkingFeed><MillingTool>{6}</MillingTool><Guid>{7}</Guid></Tool>";
            File.WriteAllText(Path.Combine(_folder, file), ("<Tools>" + string.Format(tool, "Saw", 1, 4.4, 20, 4000, 5000, "false", SawTool) +
                string.Format(tool, "Mill", 2, 4, 10, 18000, 3000, "true", MillTool) + "</Tools>").Replace("><", ">\n<"));
        }

        private static readonly Guid SawTool = new Guid("11111111-2222-3333-4444-555555555555");
        private static readonly Guid MillTool = new Guid("66666666-7777-8888-9999-000000000000");

        public static IEnumerable<object[]> Generators()
        {
            foreach (string id in new[] { "DF8B5442-CD0E-46e0-A6BD-C6A7F69DA0BC", "11D5CBDE-4792-4270-AF6F-E61B0C8FC74D", "160FC3CF-115F-4D56-B4C2-75A9E0F919A3",
                "65F7C287-06E0-4afe-AA23-2AB9FF7B6362", "6676C9B2-DADD-4e86-8225-E880250C6744", "63F6AA8F-4D38-4EF9-B1E9-497195005F59",
                "02CD944F-06FE-4AAC-90BE-A0141DA77257", "D6F641E9-5065-420a-A085-D8F85652431C", "0FB0BA14-6A40-4A26-84B3-C78DA3504EC2",
                "A58C7572-60B5-4C24-BEC0-274F804666CF", "21E87398-9200-4689-AC71-6B41CDB5359B", "AA85188B-599A-41DA-97D1-2D8A93FA89BC",
                "73E56F5E-2B05-453E-891F-2294D721CF7F", "8604BB93-A8C0-41F4-9B8F-8A54441F5791", "550F52F2-5BFE-440A-B649-5FBA2F5C353B",
                "E0DF84AA-4E01-4922-84F7-FB752AA2FE21", "15802271-A010-4793-AB02-FA3FB3F3B22B", "FEEB16D3-E5C2-4B7E-8F2F-14A2EED07813" })
                yield return new object[] { id };
        }

        [Theory]
        [MemberData(nameof(Generators))]
        public void Explore(string id)
        {
            ICommunicator communicator = Start();
            string programs = Path.Combine(_folder, "programs");
            CreateAssets(communicator.Context, new Guid(id), programs, out Guid billet, out Guid saw);
            foreach (string file in new[] { "NC_StudioTools.xml", "KdtLncTools.xml", "WoodTecTools.xml", "HoldLncTools.xml", "BaoyuanTools.xml", "BeaverTools.xml", "NanxingTools.xml", "SyntecTools.xml" })
                WriteTools(file);
            string template = Path.Combine(_folder, "label.xml");
            CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
            label._dimension = new SquareDimension(60, 40, MeasureSystem.Millimeter);
            using (Stream stream = File.Create(template))
                label.WriteXml(stream);
            foreach (System.Configuration.SettingsProperty property in ServerSettings.Default.Properties)
            {
                if (property.PropertyType != typeof(string)) continue;
                if (property.Name.EndsWith("Xsawcut")) ServerSettings.Default[property.Name] = SawTool.ToString();
                else if (property.Name.EndsWith("Milling") || property.Name.EndsWith("Slot")) ServerSettings.Default[property.Name] = MillTool.ToString();
                else if (property.Name.EndsWith("Template")) ServerSettings.Default[property.Name] = template;
            }
            communicator = Start();
            ManufacturingTask task = LaidOutTask(communicator, billet, saw);
            string path = Run(task);
            _out.WriteLine("path " + path);
            string dump = "/tmp/camdump/" + id;
            if (Directory.Exists(dump)) Directory.Delete(dump, true);
            Directory.CreateDirectory(dump);
            foreach (string file in Directory.GetFiles(_folder, "*", SearchOption.AllDirectories))
            {
                _out.WriteLine(file.Substring(_folder.Length) + " " + new FileInfo(file).Length);
                if (!file.Contains("documents") && !file.EndsWith(".data") && !file.Substring(_folder.Length).Contains("\\"))
                    File.Copy(file, Path.Combine(dump, file.Substring(_folder.Length + 1).Replace('/', '_')));
            }
        }
    }
}
