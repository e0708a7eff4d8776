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
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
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
        private static bool _started;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();

        public ServerTests()
        {
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            SystemConfiguration.SetDatabaseDirectory(_previous);
        }

        /// <summary>Starts (or restarts) the server on the test folder and logs a program in.</summary>
        private static IUserContext Connect()
        {
            ICommunicator communicator = CommunicatorManager.CreateCommunicator(false);
            Assert.True(communicator.Connect());
            communicator.AssetStream();
            if (_started)
                ConnectionManager.RestartServer();
            else
                ConnectionManager.StartServer("en");
            _started = true;
            communicator.Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
            ConnectionManager.Login(communicator.Context);
            Assert.Null(communicator.Context.LastError);
            communicator.SetIsServer();
            communicator.CreateTaskCatalogues();
            return communicator.Context;
        }

        private static IUnique Create<B>(IUserContext context, B builder, Action<B> set) where B : IEntityCreator
        {
            builder.InitDefault();
            set(builder);
            IUnique entity = builder.NewEntity();
            context.CreateEntity(entity);
            return entity;
        }

        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        /// <summary>A sheet material with a billet and a panel saw, made as the manager makes them.</summary>
        private static void CreateAssets(IUserContext context, out Guid material, out Guid billet, out Guid saw)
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
                b.Name = "Boards Ltd";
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
                b._dimension = new SquareDimension(2800, 2070, MeasureSystem.Millimeter);
            });
            ISawMachine machine = (ISawMachine)Create(context, new SawMachineBuilder(), b =>
            {
                b.Name = "Panel saw";
                b.Model = "PS 3200";
                b.Manufacturer = maker;
                b._cutLength = b._crosscutLength = Mm(3200);
                b._cutDepth = Mm(60);
                b._cutBladeWidth = b._crosscutBladeWidth = Mm(4.4);
                b._detailLength = b._detailWidth = Mm(30);
                b._minCutOffset = Mm(0);
            });
            material = sheet.ID;
            billet = sheetBillet.ID;
            saw = machine.ID;
        }

        private static IEnumerable<IItemEnvelope> AllItems(IDepot depot)
        {
            return depot.Items.Concat(depot.Groups.SelectMany(AllItems));
        }

        [Fact]
        public void Server_starts_in_an_empty_folder_and_creates_its_files()
        {
            IUserContext context = Connect();

            Assert.True(context.IsConnected());
            Assert.True(File.Exists(Path.Combine(_folder, "documents", "registry.data")));
            Assert.Equal(_folder, context.ServerAdministrator.DatabasePath);
            foreach (string name in new[] { "Works.Assets", "Works.Billets", "Works.Tasks", "bCUT.EdgeMaterials" })
                Assert.NotNull(context.GetCatalogue(name).GetFolder(name == "Works.Tasks" ? typeof(ManufacturingTask).GUID : name == "Works.Billets" ? EntitiesGuid.SheetBilletType : name == "Works.Assets" ? EntitiesGuid.SheetMaterial : EntitiesGuid.ShapeMaterial));
        }

        [Fact]
        public void Entities_are_saved_kept_after_restart_and_listed_in_the_catalogues()
        {
            CreateAssets(Connect(), out Guid material, out Guid billet, out Guid saw);
            Assert.True(File.Exists(Path.Combine(_folder, "assets.data")));

            IUserContext context = Connect();

            SheetMaterial sheet = context.GetObject<SheetMaterial>(material);
            Assert.Equal(16, sheet.Thickness.ToMillimeter, 3);
            Assert.Equal(billet, Assert.Single(sheet.Billets).ID);
            Assert.Equal(2800, context.GetObject<ISheetBillet>(billet).Dimension.Length.ToMillimeter, 3);
            Assert.Equal(3200, context.GetObject<ISawMachine>(saw).MaxCutLength.ToMillimeter, 3);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Assets").GetFolder(EntitiesGuid.SheetMaterial)), e => e.Object.ID == material);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Assets").GetFolder(EntitiesGuid.SawMachine)), e => e.Object.ID == saw);
            Assert.Contains(AllItems(context.GetCatalogue("Works.Billets").GetFolder(EntitiesGuid.SheetBilletType)), e => e.Object.ID == billet);
        }
    }
}
