/*
 * Tests start the server on a fresh temporary database folder for each test. The folder is set
 * through SystemConfiguration and the previous folder is set back in Dispose. Start makes a local
 * communicator, starts the server on the first call and restarts it on later ones, logs in a
 * program credential and builds the task catalogues. Calling Connect or Start again is how a test
 * checks what was kept on disk across a restart. CreateAssets builds a chain of entities through
 * their builders. The tests cover saving, catalogue listing, XML round trips, task copying and
 * merging, backup and restore, clearing and the database version check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Communicator;
using CyteRel.Render;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Data;
using CyteRel.Works.Workflow;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// The server and its file database as the programs start them: the local communicator,
    /// ConnectionManager, one user context, in a database folder of its own.
    /// </summary>
    [Collection("server")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Static because the server lives for the whole process, not per test instance: the first
        /// Start calls StartServer and every later one calls RestartServer.
        /// </summary>
        private static bool _started;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read by a field initializer before the constructor switches the directory, so Dispose
        /// can put the earlier folder back.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();

        public ServerTests()
        {
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            SystemConfiguration.SetDatabaseDirectory(_previous);
            // Deleted recursively, since the server writes data files and subfolders such as
            // documents into it.
            Directory.Delete(_folder, true);
        }

        /// <summary>Starts (or restarts) the server on the test folder and logs a program in.</summary>
        private static IUserContext Connect()
        {
            // The communicator is dropped and only its logged-in context is kept.
            return Start().Context;
        }

        private static ICommunicator Start()
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            if (_started)
                ConnectionManager.RestartServer();
            else
                ConnectionManager.StartServer("en");
            // Set after the first start, so every later call restarts the server and reloads it
            // from the current folder's files.
            _started = true;
            // A connection is made with the "bCUT" program credential and then logged in; a null
            // LastError afterwards shows the login went through.
            communicator.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(communicator.Context);
            Assert.Null(communicator.Context.LastError);
            communicator.SetIsServer();
            communicator.CreateTaskCatalogues();
            return communicator;
        }

        private static IUnique Create<B>(IUserContext context, B builder, Action<B> set) where B : IEntityCreator
        {
            // InitDefault runs before the callback, so the callback only overrides the fields a
            // test cares about. NewEntity builds the object and CreateEntity stores it on the
            // server. Callers cast the IUnique result to the interface they need.
            builder.InitDefault();
            set(builder);
            IUnique entity = builder.NewEntity();
            context.CreateEntity(entity);
            return entity;
        }

        private static MeasuredValue Mm(double value)
        {
            // Wraps a number as a length in millimetres, such as Mm(16) for the sheet thickness.
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        /// <summary>A sheet material with a billet and a panel saw, made as the manager makes them.</summary>
        internal static void CreateAssets(IUserContext context, out Guid material, out Guid billet, out Guid saw)
        {
            // Each entity is made before the ones that refer to it: appearance, then physical
            // material, manufacturer, sheet material, billet and saw.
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
                b.Name = "Boards Ltd";
                // The manufacturer gets the sheet and saw product types before it is assigned to
                // the sheet and the saw below.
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
            ISheetBillet sheetBillet = (ISheetBillet)Create(context, new SheetBilletBuilder(), b =>
            {
                b._material = sheet;
                // A 2800 by 2070 mm billet of the sheet; the restart test reads the 2800 mm length
                // back.
                b._dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
            });
            ISawMachine machine = (ISawMachine)Create(context, new SawMachineBuilder(), b =>
            {
                b.Name = "Panel saw";
                b.Model = "PS 3200";
                b.Manufacturer = maker;
                // Chained assignments give both the cut and the crosscut lengths 3200 mm; this is
                // the MaxCutLength checked after a restart.
                b._cutLength = b._crosscutLength = Mm(3200);
                b._cutDepth = Mm(60);
                b._cutBladeWidth = b._crosscutBladeWidth = Mm(4.4);
                b._detailLength = b._detailWidth = Mm(30);
                b._minCutOffset = Mm(0);
            });
            // IDs are handed out, not objects, so tests can fetch fresh copies after the server
            // restarts.
            material = sheet.ID;
            billet = sheetBillet.ID;
            saw = machine.ID;
        }

        private static IEnumerable<IItemEnvelope> AllItems(IDepot depot)
        {
            // Flattens a depot by taking its own items plus, recursively, the items of every
            // nested group.
            return depot.Items.Concat(depot.Groups.SelectMany(AllItems));
        }

        [Fact]
        public void Server_starts_in_an_empty_folder_and_creates_its_files()
        {
            IUserContext context = Connect();

            Assert.True(context.IsConnected());
            Assert.True(File.Exists(Path.Combine(_folder, "documents", "registry.data")));
            Assert.Equal(_folder, context.ServerAdministrator.DatabasePath);
            // The nested conditional picks each catalogue's folder: Works.Tasks uses the
            // ManufacturingTask GUID, Works.Billets SheetBilletType, Works.Assets SheetMaterial
            // and bCUT.EdgeMaterials ShapeMaterial.
            foreach (string name in new[] { "Works.Assets", "Works.Billets", "Works.Tasks", "bCUT.EdgeMaterials" })
                Assert.NotNull(context.GetCatalogue(name).GetFolder(name == "Works.Tasks" ? typeof(ManufacturingTask).GUID : name == "Works.Billets" ? EntitiesGuid.SheetBilletType : name == "Works.Assets" ? EntitiesGuid.SheetMaterial : EntitiesGuid.ShapeMaterial));
        }

        [Fact]
        public void Entities_are_saved_kept_after_restart_and_listed_in_the_catalogues()
        {
            CreateAssets(Connect(), out Guid material, out Guid billet, out Guid saw);
            Assert.True(File.Exists(Path.Combine(_folder, "assets.data")));

            // Connecting again restarts the server, so everything read below comes back from its
            // files.
            IUserContext context = Connect();

            SheetMaterial sheet = context.GetObject<SheetMaterial>(material);
            Assert.Equal(16, sheet.Thickness.ToMillimeter, 3);
            // The billet made in CreateAssets is the sheet's only billet.
            Assert.Equal(billet, Assert.Single(sheet.Billets).ID);
            Assert.Equal(2800, context.GetObject<ISheetBillet>(billet).Dimension.Length.ToMillimeter, 3);
            Assert.Equal(3200, context.GetObject<ISawMachine>(saw).MaxCutLength.ToMillimeter, 3);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Assets").GetFolder(EntitiesGuid.SheetMaterial)), e => e.Object.ID == material);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Assets").GetFolder(EntitiesGuid.SawMachine)), e => e.Object.ID == saw);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Billets").GetFolder(EntitiesGuid.SheetBilletType)), e => e.Object.ID == billet);
        }

        [Fact]
        public void A_task_with_a_sawing_is_saved_with_its_cutting_document_and_loaded_back()
        {
            ICommunicator communicator = Start();
            CreateAssets(communicator.Context, out Guid material, out Guid billet, out Guid saw);
            ManufacturingTask task = new ManufacturingTask();
            // ScheduleOperation returns a wrapper, and its Operation is cast to the sawing that
            // gets configured.
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            sawing.Billet = communicator.Context.GetObject<ISheetBillet>(billet);
            sawing.Machine = communicator.Context.GetObject<ISawMachine>(saw);
            sawing.TaskComment = "Edges first";
            communicator.CreateNewTask(task, "Task");
            Assert.True(File.Exists(Path.Combine(_folder, "works.data")));

            // Restarting first means the task, its operation settings and its catalogue entry are
            // all read from works.data.
            communicator = Start();
            IManufacturingTask loaded = communicator.LoadRealTask((INodeTask)communicator.Context.GetManufacturingTask(task.ID), false);

            Assert.Equal(task.Number, loaded.Number);
            ISawing operation = (ISawing)loaded.GetOperation<ISawing>(0).Operation;
            Assert.Equal(billet, operation.Billet.ID);
            Assert.Equal(saw, operation.Machine.ID);
            Assert.Equal("Edges first", operation.TaskComment);
            Assert.Contains(AllItems(communicator.TaskCatalogue.GetFolder(typeof(ManufacturingTask).GUID)), e => e.Object.ID == task.ID);
        }

        [Fact]
        public void A_stored_operation_gives_and_makes_its_documents_before_it_is_read()
        {
            ICommunicator communicator = Start();
            CreateAssets(communicator.Context, out Guid material, out Guid billet, out Guid saw);
            ManufacturingTask task = new ManufacturingTask();
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            sawing.Billet = communicator.Context.GetObject<ISheetBillet>(billet);
            sawing.Machine = communicator.Context.GetObject<ISawMachine>(saw);
            communicator.CreateNewTask(task, "Task");

            // Each Start restarts the server, so the documents are asked for on one fresh read and
            // a document is created on another. The document class is taken from the first read.
            CyteRel.PDM.IPdmRef stored = (CyteRel.PDM.IPdmRef)Start().Context.GetManufacturingTask(task.ID).GetOperation<ISawing>(0);
            CyteRel.PDM.IDocument document = Assert.Single(stored.Documents);

            stored = (CyteRel.PDM.IPdmRef)Start().Context.GetManufacturingTask(task.ID).GetOperation<ISawing>(0);
            Assert.NotNull(stored.CreateDocument(Guid.NewGuid(), document.DocumentClass, 0));
        }

        [Fact]
        public void A_billet_of_material_and_size_alone_is_used_and_written_whole()
        {
            // Built directly, with no server. With no wane set, the effective width equals the
            // nominal 2070 mm, and the written XML holds leftWane="0".
            SheetBillet sheet = new SheetBillet(Guid.NewGuid(), new SheetMaterial(Guid.NewGuid()), new SquareDimension(2800, 2070, MeasureSystem.Millimeter));
            Assert.Equal(2070, sheet.EffectiveDimension.Width.ToMillimeter, 3);
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text))
                sheet.WriteXml(writer);
            Assert.Contains("leftWane=\"0\"", text.ToString());
        }

        [Fact]
        public void A_shape_material_keeps_its_mapping_name_and_thickness_flags_after_restart_and_as_xml()
        {
            IUserContext context = Connect();
            CreateAssets(context, out Guid material, out Guid billet, out Guid saw);
            IManufacturer maker = (IManufacturer)Create(context, new ManufacturerBuilder(), b =>
            {
                b.Name = "Edges Ltd";
                b.AddProductType(ShapeMaterialType.Instanse);
            });
            IUnique edge = Create(context, new ShapeMaterialBuilder(), b =>
            {
                b.BodyMaterial = context.GetObject<ISheetMaterial>(material).PhysicalMaterial;
                b.Manufacturer = maker;
                // Chained assignment gives both thickness and width 2 mm.
                b.Thickness = b.Width = Mm(2);
                b.MappingName = "EDGE2";
                b.ThicknessInName = false;
                b.IgnoreThickness = true;
            });

            // The reconnect restarts the server, so the mapping name and flags are read from
            // storage.
            context = Connect();
            ShapeMaterial stored = context.GetObject<ShapeMaterial>(edge.ID);
            Assert.Equal("EDGE2", stored.mappingName);
            Assert.False(stored.ThicknessInName);
            Assert.True(stored.IgnoreThickness);

            ShapeMaterial sent = new ShapeMaterial(Guid.NewGuid());
            // The XML the server gives for the edge is read into a new object with another GUID to
            // check the same fields survive serialization.
            sent.ReadXml(XmlReader.Create(context.GetXmlStream(edge.ID, EntitiesGuid.ShapeMaterial)));
            Assert.Equal("EDGE2", sent.mappingName);
            Assert.False(sent.ThicknessInName);
        }

        [Fact]
        public void A_sheet_material_sent_as_xml_keeps_its_mapping_name_and_appearances()
        {
            IUserContext context = Connect();
            CreateAssets(context, out Guid material, out Guid billet, out Guid saw);
            // CreateAssets made only one appearance, so Single also checks no others exist.
            IAppearance oak = Assert.Single(context.AppearanceList());
            SheetMaterialModifier modifier = new SheetMaterialModifier(context, material);
            modifier.mappingName = "OAK16";
            modifier.BackAppearance = modifier.EdgeAppearance = oak;
            Assert.True(context.ModifyEntity(material, modifier));

            context = Connect();
            MemoryStream stream = context.GetXmlStream(material, EntitiesGuid.SheetMaterial);
            // An empty string from TestEntity is taken to mean the XML matches the stored
            // material.
            Assert.Equal(string.Empty, context.TestEntity(material, EntitiesGuid.SheetMaterial, stream));
            SheetMaterial sent = new SheetMaterial(Guid.NewGuid());
            // The same stream was handed to TestEntity, so it is rewound before ReadXml reads it
            // from the start.
            stream.Seek(0, SeekOrigin.Begin);
            sent.ReadXml(XmlReader.Create(stream));
            // Resolve is given the asset manager before the appearance IDs are compared.
            sent.Resolve(context.AssetManager());
            Assert.Equal("OAK16", sent.mappingName);
            Assert.Equal(oak.ID, sent.BackAppearance.ID);
            Assert.Equal(oak.ID, sent.EdgeAppearance.ID);

            // the same xml with another mapping name, taken as an update of the stored material, keeps its appearances
            string update = System.Text.Encoding.UTF8.GetString(stream.ToArray()).Replace("OAK16", "OAK17");
            Assert.True(context.EntityComplete(material, EntitiesGuid.SheetMaterial, new MemoryStream(System.Text.Encoding.UTF8.GetBytes(update))));
            Assert.Equal("OAK17", context.GetObject<SheetMaterial>(material).mappingName);
            Assert.Equal(oak.ID, context.GetObject<ISheetMaterial>(material).BackAppearance.ID);
        }

        [Fact]
        public void Copying_a_task_leaves_the_source_operation_name_as_it_was()
        {
            Connect();
            ManufacturingTask task = new ManufacturingTask();
            ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
            // The copy itself is thrown away; only the source operation's name is checked
            // afterwards.
            task.Copy();
            Assert.Equal("Sawing", sawing.Name);
        }

        [Fact]
        public void Merging_a_task_with_a_new_edge_material_into_one_with_25_aliases_merges_its_details()
        {
            ICommunicator communicator = Start();
            CreateAssets(communicator.Context, out Guid material, out Guid billet, out Guid saw);
            ISheetBillet sheet = communicator.Context.GetObject<ISheetBillet>(billet);
            ManufacturingTask main = new ManufacturingTask(), other = new ManufacturingTask(), added = new ManufacturingTask();
            foreach (ManufacturingTask task in new[] { main, other, added })
            {
                ISawing sawing = (ISawing)task.ScheduleOperation<ISawing>().Operation;
                sawing.Billet = sheet;
                sawing.Machine = communicator.Context.GetObject<ISawMachine>(saw);
                // main and other get the first 25 edge aliases, and added gets the one alias "A".
                foreach (string alias in task != added ? EdgeUtils.EdgeAliases.Take(25) : new[] { "A" })
                    sawing.EdgeCovering.AddAlias(alias);
                if (task == added)
                {
                    sawing.EdgeCovering.GetAlias(0).Material = new CustomShapeMaterial("PVC 22", Mm(22), Mm(2));
                    CuttingDetail detail = new CuttingDetail(new GuidPtr<ISheetBillet>(sheet));
                    detail.Length = Mm(600);
                    detail.Width = Mm(400);
                    detail.LengthAllowance = detail.WidthAllowance = Mm(0);
                    // Both edges of the detail use alias A, which holds the custom 22 mm material.
                    detail.EdgeLen = "AA";
                    sawing.DetailSchedule.AddDetail(detail, 4, false);
                }
                communicator.CreateNewTask(task, "Task");
            }

            // merged by the server's logger, and by the task itself as the local communicator does
            LogSystem.Logger.Context = communicator.Context;
            // The logger needs the logged-in context before MergeTasks can merge added into the
            // stored main task.
            Assert.True(LogSystem.Logger.MergeTasks(main.ID, new List<Guid> { added.ID }, false, false, false));
            other.AddTask(added, false, false);
            foreach (ManufacturingTask task in new[] { (ManufacturingTask)communicator.Context.GetManufacturingTask(main.ID), other })
            {
                ISawing merged = (ISawing)task.GetOperation<ISawing>(0).Operation;
                // The merge appends added's one alias after the 25 existing ones, giving 26 at
                // indexes 0 to 25. The detail's edge string AA is expected to come back as ZZ.
                Assert.Equal(26, merged.EdgeCovering.AliasCount);
                Assert.Equal("PVC 22", merged.EdgeCovering.GetAlias(25).Material.Name);
                IEnumerator<DetailSet<ISawing, CuttingDetail>> sets = merged.DetailSchedule.Details;
                Assert.True(sets.MoveNext());
                Assert.Equal("ZZ", sets.Current.Template.EdgeLen);
            }
        }

        [Fact]
        public void Tasks_are_cleared_and_the_database_is_backed_up_and_restored()
        {
            ICommunicator communicator = Start();
            CreateAssets(communicator.Context, out Guid material, out Guid billet, out Guid saw);
            ManufacturingTask task = new ManufacturingTask();
            communicator.CreateNewTask(task, "Task");
            // The backups folder sits beside the test folder, not inside it, so Dispose does not
            // remove it and it is deleted at the end.
            DirectoryInfo backups = Directory.CreateDirectory(_folder + "-backups");
            communicator.Context.ServerAdministrator.CreateBackUp(backups);
            // CreateBackUp makes exactly one dated-free subfolder here, holding works.data.
            DirectoryInfo backup = Assert.Single(backups.GetDirectories());
            Assert.True(File.Exists(Path.Combine(backup.FullName, "works.data")));

            // ClearTasks removes works.data, but the assets stay, as the material lookup below
            // shows.
            communicator.Context.ServerAdministrator.ClearTasks();
            Assert.False(File.Exists(Path.Combine(_folder, "works.data")));
            IUserContext context = Connect();
            Assert.Null(context.GetManufacturingTask(task.ID));
            Assert.NotNull(context.GetObject<ISheetMaterial>(material));

            context.ServerAdministrator.RestoreBackUp(backup);
            // Restoring only changes the files; the reconnect restarts the server so the task is
            // loaded again.
            context = Connect();
            Assert.NotNull(context.GetManufacturingTask(task.ID));
            backups.Delete(true);
        }

        [Fact]
        public void Only_database_version_2_is_accepted()
        {
            // A database element with version 3 is refused by FileStorage.Create with a
            // FatalException.
            XPathNavigator config = new XPathDocument(new StringReader("<database version=\"3\"><file assets=\"a\" workflow=\"w\"/></database>")).CreateNavigator();
            config.MoveToChild("database", string.Empty);
            Assert.Throws<FatalException>(() => FileStorage.Create(config, new DirectoryInfo(_folder)));

            // A stored DatabaseVersion of 1.0 in assets.data makes the server start fail with a
            // FatalException.
            File.WriteAllText(Path.Combine(_folder, "assets.data"),
                "<XMLStored><SystemConfiguration><Locale>en-US</Locale><DatabaseVersion>1.0</DatabaseVersion></SystemConfiguration></XMLStored>");
            Assert.Throws<FatalException>(() => Connect());
        }

        [Fact]
        public void A_cleared_database_starts_empty_or_from_the_defaults()
        {
            CreateAssets(Connect(), out Guid material, out Guid billet, out Guid saw);
            string defaults = Path.Combine(SystemConfiguration.DefaultsFolder, "assets.data");
            Directory.CreateDirectory(SystemConfiguration.DefaultsFolder);
            // The assets file just written becomes the defaults, so a clear that loads defaults
            // brings the material back.
            File.Copy(Path.Combine(_folder, "assets.data"), defaults, true);
            try
            {
                // ClearAll(false) empties the database: the material is gone, but a works.data
                // file is there again.
                Connect().ServerAdministrator.ClearAll(false);
                IUserContext context = Connect();
                Assert.False(context.ObjectExist<SheetMaterial>(material));
                Assert.True(File.Exists(Path.Combine(_folder, "works.data")));

                // ClearAll(true) starts from the defaults, so the material exists again and a
                // tools file also appears in the folder.
                context.ServerAdministrator.ClearAll(true);
                context = Connect();
                Assert.True(context.ObjectExist<SheetMaterial>(material));
                Assert.True(File.Exists(Path.Combine(_folder, "SyntecTools.xml")));
            }
            finally
            {
                File.Delete(defaults);
                // The defaults copy is removed and AutoRestore is set to true even if an assertion
                // fails, so later tests start from the same settings.
                ConnectionManager.AutoRestore = true;
            }
        }
    }
}
