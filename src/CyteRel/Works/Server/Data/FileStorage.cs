/*
 * Keeps the server's asset and workflow data in two typed DataSets and reads and writes each to
 * its own file through the PDM IO helpers, with optional compression. The Storage base class
 * drives it through override hooks. LoadData fills the DataSets, and CreateEntities turns their
 * rows into domain objects registered in dependency order. Create, Modify, Remove and
 * ResetStorageEntity route each entity by interface type to a method for that kind, which edits
 * rows and raises Registrar.RegistrarStorage.IsModifyed. BeginChanges, EndChanges and Rollback
 * bracket edits with AcceptChanges, RejectChanges and the _state and _phase flags, and SaveData
 * writes both files.
 */
namespace CyteRel.Works.Server.Data
{
    using System;
    using System.Collections.Generic;
    using CyteRel.Works.Core;

    public class FileStorage : Storage
    {
        /// <summary>
        /// Set to true only by the private parameterless constructor or by the RestoreFromDefault
        /// setter. LoadData reads it when the asset file is absent, to choose between copying the
        /// defaults file and writing the current DataSets out as new files.
        /// </summary>
        private bool _restoreFromDefault;
        /// <summary>
        /// Create(navigator, rootFolder) accepts a configuration only when its version attribute
        /// parses to exactly this number; any other value throws FatalException before any file is
        /// touched.
        /// </summary>
        private const uint CurrentVersion = 2;
        /// <summary>
        /// The field is static, so all FileStorage instances share a single asset DataSet. Each
        /// constructor replaces it with a new XMLStored, so the instance constructed last decides
        /// what every instance reads and writes.
        /// </summary>
        public static XMLStored _assetDatabase;
        /// <summary>
        /// Holds the workflow rows (workflow items, manufacturing tasks and workflow operations),
        /// separate from the asset DataSet and saved to its own file. ClearTasks sets this field to
        /// null.
        /// </summary>
        public Works _worksDatabase;
        /// <summary>
        /// Full path of the asset file, passed to every PDM.IOCfg and used by LoadData's existence
        /// check. The bool constructor leaves it as an empty string.
        /// </summary>
        private readonly string _assetDatabaseName;
        private readonly string _worksDatabaseName;
        /// <summary>
        /// Passed unchanged into every PDM.IOCfg built by SaveData and LoadData, so both files are
        /// always read and written with the same setting.
        /// </summary>
        private readonly bool _compression;
        /// <summary>
        /// Collects rows whose conversion into an entity threw ErrorException while loading
        /// textures, shape billets, the task number or manufacturing tasks. The code shown here
        /// only appends to it.
        /// </summary>
        private LinkedList<System.Data.DataRow> _hangedRecords;
        /// <summary>
        /// Default file name. The four-argument constructor overwrites it with its argument: Create
        /// passes a full path under the root folder, and the private constructor passes an empty
        /// string. LoadData copies the defaults file to this path.
        /// </summary>
        private readonly string _syntecTools = "SyntecTools.xml";

        /// <summary>
        /// Builds empty DataSets with no file names and does not change SchemaSerializationMode.
        /// Create() uses this constructor, passing true for compression.
        /// </summary>
        public FileStorage(bool compr)
        {
            _compression = compr;
            _assetDatabaseName = string.Empty;
            _worksDatabaseName = string.Empty;
            _assetDatabase = new XMLStored();
            _worksDatabase = new Works();
            _hangedRecords = new LinkedList<System.Data.DataRow>();
        }

        /// <summary>
        /// Rejects a null or empty name for either file with ArgumentNullException, using the
        /// localized DB_InvalidFileName text as the parameter name. It then sets up both DataSets
        /// to serialize with their schema.
        /// </summary>
        public FileStorage(string assetDatabasename, string worksDatabaseName, string compression, string syntecTools)
        {
            if (string.IsNullOrEmpty(assetDatabasename))
                throw new ArgumentNullException(Properties.Strings.DB_InvalidFileName);
            if (string.IsNullOrEmpty(worksDatabaseName))
                throw new ArgumentNullException(Properties.Strings.DB_InvalidFileName);
            // Only the exact lowercase string "on" turns compression on. For example, "On", "true"
            // or an empty attribute all leave _compression false.
            _compression = compression == "on" ? true : false;
            _assetDatabaseName = assetDatabasename;
            _worksDatabaseName = worksDatabaseName;
            _syntecTools = syntecTools;
            _assetDatabase = new XMLStored();
            _worksDatabase = new Works();
            // Each DataSet gets its SchemaSerializationMode set between BeginInit and EndInit, so
            // it is fully initialized with IncludeSchema before anything is loaded into it.
            _assetDatabase.BeginInit();
            _assetDatabase.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            _assetDatabase.EndInit();
            _worksDatabase.BeginInit();
            _worksDatabase.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            _worksDatabase.EndInit();
            _hangedRecords = new LinkedList<System.Data.DataRow>();
        }

        /// <summary>
        /// Takes both file names from the server settings, with compression off and an empty
        /// SyntecTools path. It then turns on restore-from-defaults, so LoadData copies the
        /// defaults file when the asset file is missing.
        /// </summary>
        private FileStorage()
            : this(Properties.ServerSettings.Default.DefaultDatabase,
                   Properties.ServerSettings.Default.WorksDatabase,
                   "off", "")
        {
            _restoreFromDefault = true;
            // Subscribes only after the chained constructor has created _assetDatabase, because
            // the SystemConfiguration table being hooked belongs to that new DataSet.
            _assetDatabase.SystemConfiguration.TableClearing += new System.Data.DataTableClearEventHandler(SystemConfiguration_TableClearing);
        }

        private void SystemConfiguration_TableClearing(object sender, System.Data.DataTableClearEventArgs e)
        {
        }

        /// <summary>
        /// Returns an instance with compression on and empty file names, made by the bool
        /// constructor.
        /// </summary>
        public static FileStorage Create()
        {
            return new FileStorage(true);
        }

        /// <summary>
        /// Expects the navigator to be positioned on the database element. It reads the element's
        /// version attribute, steps back to the element, then moves into its file child. The assets
        /// and workflow attribute values are combined with rootFolder. For example, root "/srv" and
        /// assets="a.data" give "/srv/a.data"; Path.Combine returns an attribute that is already
        /// rooted unchanged.
        /// </summary>
        public static FileStorage Create(System.Xml.XPath.XPathNavigator navigator, System.IO.DirectoryInfo rootFolder)
        {
            //Check version
            if (!navigator.MoveToAttribute("version", string.Empty))
                throw new FatalException("Invalid configuration file. Can not find <version> attribute of <database> tag.");
            // uint.Parse throws FormatException or OverflowException for a non-numeric or negative
            // value, and these are not wrapped in FatalException.
            uint version = uint.Parse(navigator.Value);
            if (version != CurrentVersion)
                throw new FatalException("Unsupported database version: " + version.ToString());
            // MoveToAttribute left the navigator on the attribute node. Moving back to the element
            // is needed so that MoveToChild searches the element's children.
            navigator.MoveToParent();
            //Create database using current version of data format.
            if (navigator.MoveToChild("file", string.Empty))
            {
                string assets = System.IO.Path.Combine(rootFolder.FullName, navigator.GetAttribute("assets", string.Empty));
                string works = System.IO.Path.Combine(rootFolder.FullName, navigator.GetAttribute("workflow", string.Empty));
                string compression = navigator.GetAttribute("compression", string.Empty);
                // The SyntecTools path always uses the fixed file name under the root folder,
                // whatever the configuration says.
                string syntecTools = System.IO.Path.Combine(rootFolder.FullName, "SyntecTools.xml");                
                return new FileStorage(assets, works, compression, syntecTools);
            }
            else
                throw new FatalException("Invalid configuration file. Can not find <file> database section.");
        }

        /// <summary>
        /// Drops the in-memory works DataSet and deletes the works file. File.Delete does not throw
        /// when the file is already absent, but it does throw if the path's directory does not
        /// exist.
        /// </summary>
        public void ClearTasks()
        {
            _worksDatabase = null;
            System.IO.File.Delete(_worksDatabaseName);
        }

        public bool RestoreFromDefault
        {
            get { return _restoreFromDefault; }
            set { _restoreFromDefault = value; }
        }

        /// <summary>
        /// Commits pending changes in both DataSets first, so the rows are written in their
        /// accepted state; Rollback can no longer undo them afterwards. The asset file is rewritten
        /// only when IsModifyed is set, while the works file is rewritten on every call. Both are
        /// written without the schema (IgnoreSchema).
        /// </summary>
        protected override void SaveData()
        {
            _assetDatabase.AcceptChanges();
            _worksDatabase.AcceptChanges();

            PDM.IOCfg assetConf = new PDM.IOCfg(_compression, _assetDatabaseName);
            PDM.IOCfg worksConf = new PDM.IOCfg(_compression, _worksDatabaseName);

            if (IsModifyed)
            {
                PDM.IOUtil.SafeOwerwrite(_assetDatabase, System.Data.XmlWriteMode.IgnoreSchema, assetConf);
            }
            PDM.IOUtil.SafeOwerwrite(_worksDatabase, System.Data.XmlWriteMode.IgnoreSchema, worksConf);
        }

        /// <summary>
        /// When ConnectionManager has no asset stream, the asset file must exist before loading. If
        /// it is missing, the defaults file is copied when RestoreFromDefault is set; otherwise
        /// SaveData writes new files. Loading then comes from the stream when one is present, and
        /// from both files otherwise.
        /// </summary>
        protected override void LoadData()
        {
            PDM.IOCfg assetConf = new PDM.IOCfg(_compression, _assetDatabaseName);
            PDM.IOCfg worksConf = new PDM.IOCfg(_compression, _worksDatabaseName);

            if (ConnectionManager._assetsStream == null)
            {
                var assets = new System.IO.FileInfo(_assetDatabaseName);
                if (!assets.Exists)
                {
                    // With restore on and no defaults file, nothing is created here, and
                    // LoadDatabase below runs against the still-missing asset file.
                    if (RestoreFromDefault)
                    {
                        //Restore from default
                        System.IO.FileInfo defaultDatabase = DefaultDatabaseFile;
                        if (defaultDatabase.Exists)
                        {
                            // CopyTo throws IOException if the target exists; here the asset file
                            // was just confirmed absent. The Refresh call is needed because
                            // FileInfo caches its state, and setting Attributes to Normal clears
                            // flags carried over from the source, such as read-only.
                            defaultDatabase.CopyTo(assets.FullName);
                            assets.Refresh();
                            assets.Attributes = System.IO.FileAttributes.Normal;
                            System.IO.FileInfo syntecTools = new System.IO.FileInfo(_syntecTools);
                            // The same defaults file is copied a second time, to the SyntecTools
                            // path. This step requires that no file exists there yet, or CopyTo
                            // throws IOException.
                            defaultDatabase.CopyTo(syntecTools.FullName);
                        }
                    }
                    else
                    {
                        //Create required for works
                        SaveData();
                    }

                }
            }

            // When a stream is supplied, only the asset DataSet is loaded, from that stream. The
            // early return skips the works file, so _worksDatabase keeps whatever it held before.
            if (ConnectionManager._assetsStream != null)
            {
                PDM.IOUtil.LoadDatabaseFromStream(_assetDatabase, ConnectionManager._assetsStream);
                return;
            }
            PDM.IOUtil.LoadDatabase(_assetDatabase, assetConf, true);
            PDM.IOUtil.LoadDatabase(_worksDatabase, worksConf, true);
        }

        /// <summary>
        /// Builds a new FileInfo on every read, so Exists reflects the file system at the moment of
        /// the call. The path is assets.data inside SystemConfiguration.DefaultsFolder.
        /// </summary>
        static System.IO.FileInfo DefaultDatabaseFile
        {
            get { return new System.IO.FileInfo(System.IO.Path.Combine(SystemConfiguration.DefaultsFolder, "assets.data")); }
        }

        /// <summary>
        /// Does nothing without a Registrar. The order matters, because later loaders resolve IDs
        /// of entities registered by earlier ones. Textures come first for logos, appearance
        /// textures, bumps and reflections. Appearances come before physical materials, physical
        /// materials and manufacturers before sheet and shape materials, and manufacturers before
        /// machines. Sheet materials come before sheet billets, sheet billets before scrap sets,
        /// scrap sets before defects, and shape materials before shape billets.
        /// </summary>
        protected override void CreateEntities()
        {
            if (Registrar == null)
                return;
            // Read before any entity is loaded. LoadTaskNumber returns 1 when the TaskNumber table
            // has no rows.
            Registrar.RegistrarStorage._taskNumber = LoadTaskNumber();
            LoadTextures();
            LoadAppearance();
            LoadPhysicalMaterials();
            LoadManufacturers();
            LoadMachines();
            LoadSheetMaterials();
            LoadShapeMaterials();
            LoadSheetBillets();
            LoadScrapSheetSets();
            LoadDefects();
            LoadShapeBillets();
            LoadManufacturingTasks();
        }

        /// <summary>
        /// Inside an already LOCKED bracket it does nothing, so pending changes from the outer
        /// bracket stay rejectable. Otherwise it commits what is pending, so a later Rollback
        /// undoes only edits made after this point. It moves WORK to LOCKED; any other state keeps
        /// its value.
        /// </summary>
        protected override void BeginChanges()
        {
            if (_state == STATE.LOCKED)
                return;
            _assetDatabase.AcceptChanges();
            _worksDatabase.AcceptChanges();
            if (_state == STATE.WORK)
                _state = STATE.LOCKED;
        }

        /// <summary>
        /// Commits and returns to WORK only when LOCKED with no phase active. In every other case
        /// it does nothing, and the edits stay pending for a later Rollback or AcceptChanges.
        /// </summary>
        protected override void EndChanges()
        {
            if (_state == STATE.LOCKED && _phase == PHASE.NONE)
            {
                _assetDatabase.AcceptChanges();
                _worksDatabase.AcceptChanges();
                _state = STATE.WORK;
            }
        }

        /// <summary>
        /// Always rejects the pending changes in both DataSets, but resets the state only when
        /// LOCKED with a phase active. For example, LOCKED with phase NONE reverts the data and
        /// stays LOCKED.
        /// </summary>
        protected override void Rollback()
        {
            _assetDatabase.RejectChanges();
            _worksDatabase.RejectChanges();
            if (_state == STATE.LOCKED && _phase != PHASE.NONE)
                _state = STATE.WORK;
        }

        /// <summary>
        /// Ignored while any phase is active, or when the state is neither WORK nor LOCKED. The
        /// first interface test that matches decides the handler, so an entity implementing several
        /// interfaces goes to the earliest branch. A type matching none of them throws
        /// InvalidOperationException.
        /// </summary>
        protected override void CreateStorageEntity(IUnique entity)
        {
            if (_phase != PHASE.NONE)
                return;
            if (_state != STATE.WORK && _state != STATE.LOCKED)
                return;
            if (entity is Assets.ISawMachine)
            {
                NewSawMachine(entity);
                return;
            }
            else if (entity is Assets.IEdgeCoveringMachine)
            {
                NewEdgeCoveringMachine(entity);
                return;
            }
            else if (entity is Assets.IManufacturer)
            {
                NewManufacturer(entity);
                return;
            }
            else if (entity is Render.IAppearance)
            {
                NewAppearance(entity);
                return;
            }

            else if (entity is Assets.IPhysicalMaterial)
            {
                NewPhysicalMaterial(entity);
                return;
            }
            else if (entity is Assets.ISheetMaterial)
            {
                NewSheetMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.ISheetBillet)
            {
                // ISheetScrap is tested inside the ISheetBillet branch, so a scrap set is only
                // recognised if it also implements ISheetBillet. It then goes to the ScrapSheetSet
                // table instead of SheetMaterialBillet.
                Manufacturing.ISheetBillet billet = (Manufacturing.ISheetBillet)entity;
                if (billet is Manufacturing.ISheetScrap)
                    NewSheetScrapSet(entity);
                else
                    NewSheetBillet(entity);
                return;
            }
            else if (entity is Assets.IShapeMaterial)
            {
                NewShapeMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.IShapeBillet)
            {
                NewShapeBillet(entity);
                return;
            }
            else if (entity is Manufacturing.IDefect)
            {
                // The Laser flag chooses the table: true writes to LaserHole, false to Defect.
                if (((Manufacturing.IDefect)entity).Laser)
                    NewLaserHole(entity);
                else
                    NewDefect(entity);
                return;
            }
            else if (entity is Assets.ITexture)
            {
                NewTexture(entity);
                return;
            }
            else if (entity is Workflow.IWorkflowItem)
            {
                // All workflow items go through AddWorkflowItem. It writes to the works DataSet,
                // which SaveData rewrites on every call whatever IsModifyed says.
                AddWorkflowItem((Workflow.IWorkflowItem)entity);
                return;
            }

            throw new InvalidOperationException(Properties.Strings.DB_UnsupportedDatabaseEntry);
        }

        /// <summary>
        /// Has the same guards as the other entity hooks, but only ISheetScrap is handled. Any
        /// other entity type returns quietly instead of throwing.
        /// </summary>
        protected override void ResetStorageEntity(IUnique entity)
        {
            if (_phase != PHASE.NONE)
                return;
            if (_state != STATE.WORK && _state != STATE.LOCKED)
                return;
            if (entity is Manufacturing.ISheetScrap)
            {
                ResetSheetScrapSet(entity);
                return;
            }
        }

        /// <summary>
        /// Unlike the entity hooks, this is not gated by _phase or _state, and the path shown does
        /// not raise IsModifyed.
        /// </summary>
        protected override void ChangeTaskNumber(uint number)
        {
            ModifyTaskNumber(number);
        }

        /// <summary>
        /// Has the same guards and the same order of interface tests as CreateStorageEntity, so an
        /// entity is always updated in the table it was created in.
        /// </summary>
        protected override void ModifyStorageEntity(IUnique entity)
        {
            if (_phase != PHASE.NONE)
                return;
            if (_state != STATE.WORK && _state != STATE.LOCKED)
                return;
            if (entity is Assets.ISawMachine)
            {
                ModifySawMachine(entity);
                return;
            }
            else if (entity is Assets.IEdgeCoveringMachine)
            {
                ModifyEdgeCoveringMachine(entity);
                return;
            }
            else if (entity is Assets.IManufacturer)
            {
                ModifyManufacturer(entity);
                return;
            }
            else if (entity is Render.IAppearance)
            {
                ModifyAppearance(entity);
                return;
            }

            else if (entity is Assets.IPhysicalMaterial)
            {
                ModifyPhysicalMaterial(entity);
                return;
            }
            else if (entity is Assets.ISheetMaterial)
            {
                ModifySheetMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.ISheetBillet)
            {
                Manufacturing.ISheetBillet billet = (Manufacturing.ISheetBillet)entity;
                if (billet is Manufacturing.ISheetScrap)
                    ModifySheetScrapSet(entity);
                else
                    ModifySheetBillet(entity);
                return;
            }
            else if (entity is Assets.IShapeMaterial)
            {
                ModifyShapeMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.IShapeBillet)
            {
                ModifyShapeBillet(entity);
                return;
            }
            else if (entity is Manufacturing.IDefect)
            {
                if (((Manufacturing.IDefect)entity).Laser)
                    ModifyLaserHole(entity);
                else
                    ModifyDefect(entity);
                return;
            }
            else if (entity is Assets.ITexture)
            {
                ModifyTexture(entity);
                return;
            }
            else if (entity is Workflow.IWorkflowItem)
            {
                ModifyWorkflowItem((Workflow.IWorkflowItem)entity);
                return;
            }

            throw new InvalidOperationException(Properties.Strings.DB_UnsupportedDatabaseEntry);
        }

        /// <summary>
        /// A single IMachine test covers both saw and edge-covering machines, because RemoveMachine
        /// only deletes the shared Machines row. The remaining branches mirror CreateStorageEntity.
        /// </summary>
        protected override void RemoveStorageEntity(IUnique entity)
        {
            if (_phase != PHASE.NONE)
                return;
            if (_state != STATE.WORK && _state != STATE.LOCKED)
                return;
            if (entity is Assets.IMachine)
            {
                RemoveMachine(entity);
                return;
            }
            if (entity is Assets.IManufacturer)
            {
                RemoveManufacturer(entity);
                return;
            }
            else if (entity is Render.IAppearance)
            {
                RemoveAppearance(entity);
                return;
            }

            else if (entity is Assets.IPhysicalMaterial)
            {
                RemovePhysicalMaterial(entity);
                return;
            }
            else if (entity is Assets.ISheetMaterial)
            {
                RemoveSheetMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.ISheetBillet)
            {
                Manufacturing.ISheetBillet billet = (Manufacturing.ISheetBillet)entity;
                if (billet is Manufacturing.ISheetScrap)
                    RemoveSheetScrapSet(entity);
                else
                    RemoveSheetBillet(entity);
                return;
            }
            else if (entity is Assets.IShapeMaterial)
            {
                RemoveShapeMaterial(entity);
                return;
            }
            else if (entity is Manufacturing.IShapeBillet)
            {
                RemoveShapeBillet(entity);
                return;
            }
            else if (entity is Manufacturing.IDefect)
            {
                if (((Manufacturing.IDefect)entity).Laser)
                    RemoveLaserHole(entity);
                else
                    RemoveDefect(entity);
                return;
            }
            else if (entity is Assets.ITexture)
            {
                RemoveTexture(entity);
                return;
            }
            else if (entity is Workflow.IWorkflowItem)
            {
                RemoveWorkflowItem((Workflow.IWorkflowItem)entity);
                return;
            }

            throw new InvalidOperationException(Properties.Strings.DB_UnsupportedDatabaseEntry);
        }

        /// <summary>
        /// Makes sure row 0 of SystemConfiguration exists, adding one filled with two empty strings
        /// when the table is empty. It then writes the configurator's locale and version into it
        /// and commits. SaveData rewrites the asset file only if IsModifyed is already set, because
        /// this method does not set it.
        /// </summary>
        public override void ApplyConfiguration(Communication.IDatabaseConfigurator configurator)
        {
            if (_assetDatabase.SystemConfiguration.Rows.Count == 0)
                _assetDatabase.SystemConfiguration.AddSystemConfigurationRow(string.Empty, string.Empty);
            XMLStored.SystemConfigurationRow row = (XMLStored.SystemConfigurationRow)_assetDatabase.SystemConfiguration.Rows[0];
            row[_assetDatabase.SystemConfiguration.LocaleColumn] = configurator.Locale;
            row[_assetDatabase.SystemConfiguration.DatabaseVersionColumn] = configurator.Version;
            _assetDatabase.AcceptChanges();
            SaveData();
        }

        /// <summary>
        /// Falls back to "2.0" unless there is exactly one SystemConfiguration row. For example, a
        /// freshly created empty database, or one with two rows, both report "2.0".
        /// </summary>
        public override string DatabaseVersion
        {
            get
            {
                if (_assetDatabase.SystemConfiguration.Rows.Count != 1)
                    return "2.0";
                return ((XMLStored.SystemConfigurationRow)_assetDatabase.SystemConfiguration.Rows[0]).DatabaseVersion;
            }
        }

        /// <summary>
        /// Uses the same exactly-one-row rule as DatabaseVersion, and falls back to "ru-RU"
        /// otherwise.
        /// </summary>
        public override string DatabaseLocale
        {
            get
            {
                if (_assetDatabase.SystemConfiguration.Rows.Count != 1)
                    return "ru-RU";
                return ((XMLStored.SystemConfigurationRow)_assetDatabase.SystemConfiguration.Rows[0]).Locale;
            }
        }

        #region New .. Methods

        /// <summary>
        /// Throws ErrorException when the ID is already stored. Link rows are collected in a list
        /// and added only after the manufacturer row, so each link's parent already exists in the
        /// table when its relation is checked.
        /// </summary>
        private void NewManufacturer(IUnique entity)
        {
            if (_assetDatabase.Manufacturer.FindByID(entity.ID) != null)
                throw new ErrorException("Entity already exists in database.");
            XMLStored.ManufacturerRow manufacturerRow = _assetDatabase.Manufacturer.NewManufacturerRow();
            List<System.Data.DataRow> assetLinkers = new List<System.Data.DataRow>();
            UpdateManufacturerRow(manufacturerRow, (Assets.IManufacturer)entity, assetLinkers);
            // The ID is assigned after UpdateManufacturerRow. The new link rows take
            // manufacturer.ID from the entity, not from this row, so they do not depend on this
            // order.
            manufacturerRow.ID = entity.ID;
            _assetDatabase.Manufacturer.Rows.Add(manufacturerRow);
            foreach (System.Data.DataRow link in assetLinkers)
                _assetDatabase.ManufacturerAssets.Rows.Add(link);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Throws ErrorException when no row has the ID. UpdateManufacturerRow deletes stale links
        /// directly and returns the new links, which are added here.
        /// </summary>
        private void ModifyManufacturer(IUnique entity)
        {
            XMLStored.ManufacturerRow manufacturerRow = _assetDatabase.Manufacturer.FindByID(entity.ID);
            if (manufacturerRow == null)
                throw new ErrorException("NOLOC: Can not find entity with specified ID:" + entity.ID.ToString());
            List<System.Data.DataRow> assetLinkers = new List<System.Data.DataRow>();
            UpdateManufacturerRow(manufacturerRow, (Assets.IManufacturer)entity, assetLinkers);
            foreach (System.Data.DataRow link in assetLinkers)
                _assetDatabase.ManufacturerAssets.Rows.Add(link);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Only the Manufacturer row is removed by this call. What happens to its
        /// ManufacturerAssets rows depends on the delete rule of the relation between the two
        /// tables.
        /// </summary>
        private void RemoveManufacturer(IUnique entity)
        {
            XMLStored.ManufacturerRow manufacturerRow = _assetDatabase.Manufacturer.FindByID(entity.ID);
            if (manufacturerRow == null)
                throw new ErrorException("NOLOC: Can not find entity with specified ID:" + entity.ID.ToString());
            _assetDatabase.Manufacturer.Rows.Remove(manufacturerRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Copies the name. Logo is stored as the texture ID string, or as empty when there is no
        /// logo. Comment is replaced only when ContactInfo is non-null and is otherwise left as it
        /// was. Links are then reconciled in two passes. For example, with stored links {A,B} and
        /// productions {B,C}, A is deleted here, B is kept, and C is returned in newAssets for the
        /// caller to add.
        /// </summary>
        private void UpdateManufacturerRow(XMLStored.ManufacturerRow manufacturerRow, Assets.IManufacturer manufacturer, List<System.Data.DataRow> newAssets)
        {
            //Update manufacturer record
            manufacturerRow.Name = manufacturer.Name;
            if (manufacturer.Logo != null)
                manufacturerRow.Logo = manufacturer.Logo.ID.ToString();
            else
                manufacturerRow.Logo = string.Empty;
            if (manufacturer.ContactInfo != null)
                manufacturerRow.Comment = Converter.GetStringsBytes(manufacturer.ContactInfo.Content);
            //Update link records
            System.Data.DataRow[] assetEntries = GetManufacturerAssets(manufacturerRow);
            // GetChildRows returns a new array, so removing rows from the table while looping over
            // it does not disturb the loop.
            foreach (XMLStored.ManufacturerAssetsRow assetEntry in assetEntries)
            {
                CyteRel.Works.Assets.IAsset asset = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.IAsset>(assetEntry.AssetID);
                if (!manufacturer.Produce(asset))
                {
                    _assetDatabase.ManufacturerAssets.Rows.Remove(assetEntry);
                }
            }
            // The children are read again so that links deleted in the first pass cannot count as
            // existing in the second.
            assetEntries = GetManufacturerAssets(manufacturerRow);
            // Productions are listed per asset category from the registrar's "AssetCategory"
            // storage, so an asset is linked only if it is reachable through one of those
            // categories.
            foreach (CyteRel.Works.Assets.IAssetCategory cat in Registrar.NamedStorageFor("AssetCategory"))
            {
                foreach (CyteRel.Works.Assets.IAsset asset in manufacturer.GetProductions(cat))
                {
                    // The search is linear over the stored links, so the work grows with links
                    // times productions. New link rows stay detached until the caller adds them.
                    bool isnew = true;
                    foreach (System.Data.DataRow assetEntry in assetEntries)
                    {
                        Guid assetID = ((XMLStored.ManufacturerAssetsRow)assetEntry).AssetID;
                        if (assetID.Equals(asset.ID))
                        {
                            isnew = false;
                            break;
                        }
                    }
                    if (isnew)
                    {
                        XMLStored.ManufacturerAssetsRow newRow = _assetDatabase.ManufacturerAssets.NewManufacturerAssetsRow();
                        newRow.AssetID = asset.ID;
                        newRow.ManufacturerID = manufacturer.ID;
                        newAssets.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Throws FatalException when the DataSet has no relation under this name, and otherwise
        /// returns that relation's child rows for the given manufacturer.
        /// </summary>
        private System.Data.DataRow[] GetManufacturerAssets(XMLStored.ManufacturerRow manufacturerRow)
        {
            string relationName = "Manufacturer_ManufacturerAssets";
            if (!_assetDatabase.Relations.Contains(relationName))
                throw new FatalException(string.Format("NOLOC:Не удалось найти отношение {0}.", relationName));
            return manufacturerRow.GetChildRows(_assetDatabase.Relations[relationName]);
        }

        /// <summary>
        /// The string indexer of DataRelationCollection returns null for an unknown name, which
        /// becomes FatalException. Each manufacturer is built from its row; the logo is resolved
        /// from the textures loaded earlier and the contact information is decoded from bytes. Each
        /// product link is resolved on its own, so one unresolvable asset is logged and skipped
        /// while the manufacturer is still registered.
        /// </summary>
        private void LoadManufacturers()
        {
            string relationName = "Manufacturer_ManufacturerAssets";
            System.Data.DataRelation relation = _assetDatabase.Relations[relationName];
            if (relation == null)
                throw new FatalException("NOLOC:Invalid database.");
            foreach (XMLStored.ManufacturerRow manufacturerRow in _assetDatabase.Manufacturer.Rows)
            {
                Manufacturer manufacturer = new Manufacturer(manufacturerRow.Name, manufacturerRow.ID);
                manufacturer.Logo = null;
                if (!string.IsNullOrEmpty(manufacturerRow.Logo))
                {
                    Guid textureID = new Guid(manufacturerRow.Logo);
                    manufacturer.Logo = ((SimpleRegistrar)Registrar).GetObject<Texture>(textureID);
                }
                if (manufacturerRow.Comment != null)
                {
                    string[] content = Converter.StringsFromBytes(manufacturerRow.Comment);
                    manufacturer.ContactInfo = new Address.ContactInformation(content);
                }
                // The cast works because a typed DataSet's GetChildRows returns an array of the
                // child table's own row type.
                XMLStored.ManufacturerAssetsRow[] assetRows = (XMLStored.ManufacturerAssetsRow[])manufacturerRow.GetChildRows(relation);
                for (int i = 0; i < assetRows.Length; i++)
                {
                    try
                    {
                        CyteRel.Works.Assets.IAsset asset = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.IAsset>(assetRows[i].AssetID);
                        manufacturer.AddProductType(asset);
                    }
                    catch (ErrorException e)
                    {
                        Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Manufacturer"), e);
                    }
                }
                Registrar.RegisterEntity(manufacturer);
            }
        }

        /// <summary>
        /// Returns a detached Machines row with only ID and TypeID set. The caller fills the
        /// remaining columns and adds it to the table.
        /// </summary>
        private XMLStored.MachinesRow NewMachinesRow(IUnique entity)
        {
            CyteRel.Works.Assets.IMachine machine = (CyteRel.Works.Assets.IMachine)entity;
            XMLStored.MachinesRow machineRow = _assetDatabase.Machines.NewMachinesRow();
            machineRow.ID = machine.ID;
            machineRow.TypeID = machine.MachineType.ID;
            return machineRow;
        }

        /// <summary>
        /// Requires a non-null Manufacturer. The CAM module is stored as XML text produced by
        /// Converter.WriteXml, which LoadMachines reads back with Converter.ReadXml.
        /// </summary>
        private static void ModifyMachinesRow(CyteRel.Works.Assets.IMachine machine, XMLStored.MachinesRow machineRow)
        {
            machineRow.Name = machine.Name;
            machineRow.Model = machine.Model;
            machineRow.ManufacturerID = machine.Manufacturer.ID;
            machineRow.CAMModule = Converter.WriteXml(machine.CAMModule);
        }

        /// <summary>
        /// Serves both machine kinds by deleting the shared Machines row. Whether the PanelSaw or
        /// EdgeCoveringMachine child row follows depends on the relation's delete rule.
        /// </summary>
        private void RemoveMachine(IUnique entity)
        {
            XMLStored.MachinesRow machineRow = _assetDatabase.Machines.FindByID(entity.ID);
            _assetDatabase.Machines.Rows.Remove(machineRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// The Machines row and the PanelSaw row share one ID. The parent row is added before the
        /// child so the relation between them holds when the child is added.
        /// </summary>
        private void NewSawMachine(IUnique entity)
        {
            CyteRel.Works.Assets.ISawMachine machine = (CyteRel.Works.Assets.ISawMachine)entity;
            XMLStored.MachinesRow machineRow = NewMachinesRow(machine);
            XMLStored.PanelSawRow panelSawRow = _assetDatabase.PanelSaw.NewPanelSawRow();
            panelSawRow.ID = machineRow.ID;
            UpdateSawMachineRow(machine, machineRow, panelSawRow);
            _assetDatabase.Machines.Rows.Add(machineRow);
            _assetDatabase.PanelSaw.Rows.Add(panelSawRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Writes to the first PanelSaw child of the machine row, which must exist; an empty array
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void ModifySawMachine(IUnique entity)
        {
            CyteRel.Works.Assets.ISawMachine machine = (CyteRel.Works.Assets.ISawMachine)entity;
            XMLStored.MachinesRow machineRow = _assetDatabase.Machines.FindByID(machine.ID);
            XMLStored.PanelSawRow[] panelSawRow = machineRow.GetPanelSawRows();
            UpdateSawMachineRow(machine, machineRow, panelSawRow[0]);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Lengths are stored through BringToDefault, converted into the default unit system, and
        /// LoadMachines reverses this with CreateDefault. The regimes are written through a cast to
        /// SawingMachine, so any other ISawMachine implementation throws InvalidCastException.
        /// </summary>
        private static void UpdateSawMachineRow(CyteRel.Works.Assets.ISawMachine machine, XMLStored.MachinesRow machineRow, XMLStored.PanelSawRow panelSawRow)
        {
            ModifyMachinesRow(machine, machineRow);
            panelSawRow.CrosscutBladeWidth = machine.CrosscutBladeWidth.BringToDefault;
            panelSawRow.MaxCrosscutLength = machine.MaxCrosscutLength.BringToDefault;
            panelSawRow.CutBladeWidth = machine.CutBladeWidth.BringToDefault;
            panelSawRow.MaxCutLength = machine.MaxCutLength.BringToDefault;
            panelSawRow.MaxCutDepth = machine.MaxCutDepth.BringToDefault;
            panelSawRow.MinDetailLength = machine.MinDetailLength.BringToDefault;
            panelSawRow.MinDetailWidth = machine.MinDetailWidth.BringToDefault;
            panelSawRow.PatternStyle = (byte)machine.PatternStyle;
            panelSawRow.ProcessDefinition = ((SawingMachine)machine).WriteRegimes();
            panelSawRow.LaserCut = machine.LaserCut;
            panelSawRow.UseInPackage = machine.UseInPackage;
            panelSawRow.MinCutOffset = machine.MinCutOffset.BringToDefault;
        }

        /// <summary>
        /// Follows the same pattern as NewSawMachine: a shared ID, with the parent Machines row
        /// added before the EdgeCoveringMachine child row.
        /// </summary>
        private void NewEdgeCoveringMachine(IUnique entity)
        {
            CyteRel.Works.Assets.IEdgeCoveringMachine machine = (CyteRel.Works.Assets.IEdgeCoveringMachine)entity;
            XMLStored.MachinesRow machineRow = NewMachinesRow(machine);
            XMLStored.EdgeCoveringMachineRow edgeRow = _assetDatabase.EdgeCoveringMachine.NewEdgeCoveringMachineRow();
            edgeRow.ID = machineRow.ID;
            UpdateEdgeCoveringMachineRow(machine, machineRow, edgeRow);
            _assetDatabase.Machines.Rows.Add(machineRow);
            _assetDatabase.EdgeCoveringMachine.Rows.Add(edgeRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Writes to the first EdgeCoveringMachine child, which must exist, as in ModifySawMachine.
        /// </summary>
        private void ModifyEdgeCoveringMachine(IUnique entity)
        {
            CyteRel.Works.Assets.IEdgeCoveringMachine machine = (CyteRel.Works.Assets.IEdgeCoveringMachine)entity;
            XMLStored.MachinesRow machineRow = _assetDatabase.Machines.FindByID(machine.ID);
            XMLStored.EdgeCoveringMachineRow[] edgeRow = machineRow.GetEdgeCoveringMachineRows();
            UpdateEdgeCoveringMachineRow(machine, machineRow, edgeRow[0]);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// MaxThickness and MinThickness are stored in the MaxEdgeWidth and MinEdgeWidth columns,
        /// and LoadMachines maps them back the same way.
        /// </summary>
        private static void UpdateEdgeCoveringMachineRow(CyteRel.Works.Assets.IEdgeCoveringMachine machine, XMLStored.MachinesRow machineRow, XMLStored.EdgeCoveringMachineRow row)
        {
            ModifyMachinesRow(machine, machineRow);
            row.MaxEdgeLength = machine.MaxEdgeLength.BringToDefault;
            row.MinEdgeLength = machine.MinEdgeLength.BringToDefault;
            row.MaxEdgeWidth = machine.MaxThickness.BringToDefault;
            row.MinEdgeWidth = machine.MinThickness.BringToDefault;
            row.MinRadius = machine.MinRadius.BringToDefault;
            row.Overhang = machine.Overhang.BringToDefault;
            row.Rectilinear = machine.Rectilinear;
            // Productivity is written as -1 on every save and is not read back by LoadMachines.
            row.Productivity = -1;
        }

        /// <summary>
        /// A machine row first needs its manufacturer row. Exactly one PanelSaw child makes it a
        /// sawing machine; otherwise exactly one EdgeCoveringMachine child makes it an
        /// edge-covering machine. A row matching neither is skipped without a log entry, and an
        /// ErrorException from one row is logged without stopping the loop.
        /// </summary>
        private void LoadMachines()
        {
            foreach (XMLStored.MachinesRow machineRow in _assetDatabase.Machines.Rows)
            {
                try
                {
                    XMLStored.ManufacturerRow manufacturerRow = _assetDatabase.Manufacturer.FindByID(machineRow.ManufacturerID);
                    if (manufacturerRow == null)
                        throw new ErrorException("Can not determine in database machine manufacturer record by it's ID.");
                    XMLStored.PanelSawRow[] panelSawRow = machineRow.GetPanelSawRows();
                    if (panelSawRow.Length == 1)
                    {
                        SawingMachine machine = new SawingMachine(
                            ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.IManufacturer>(manufacturerRow.ID),
                            machineRow.Name, machineRow.Model, machineRow.ID);
                        machine.CrosscutBladeWidth = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].CrosscutBladeWidth);
                        machine.MaxCrosscutLength = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MaxCrosscutLength);
                        machine.CutBladeWidth = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].CutBladeWidth);
                        machine.MaxCutLength = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MaxCutLength);
                        machine.MinDetailLength = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MinDetailLength);
                        machine.MinDetailWidth = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MinDetailWidth);
                        machine.MaxCutDepth = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MaxCutDepth);
                        // Nullable columns keep a defined value when they are null in older files.
                        // PatternStyle keeps the constructor's default, laser cut and
                        // use-in-package become false, and the minimum cut offset becomes 0.
                        if (!panelSawRow[0].IsPatternStyleNull())
                            machine.PatternStyle = (Manufacturing.PatternDisplayStyle)panelSawRow[0].PatternStyle;
                        if (!machineRow.IsCAMModuleNull())
                        {
                            Converter.ReadXml(machine.CAMModule, machineRow.CAMModule);
                        }
                        if (!panelSawRow[0].IsProcessDefinitionNull())
                        {
                            machine.ReadRegimes(panelSawRow[0].ProcessDefinition);
                        }
                        // These values are written straight into the machine's fields instead of
                        // through properties.
                        machine._laserCut = false;
                        if (!panelSawRow[0].IsLaserCutNull())
                            machine._laserCut = panelSawRow[0].LaserCut;
                        machine._useInPackage = false;
                        if (!panelSawRow[0].IsUseInPackageNull())
                            machine._useInPackage = panelSawRow[0].UseInPackage;
                        machine._minCutOffset = Core.Measures.MeasureSystem.Length.CreateDefault(0);
                        if (!panelSawRow[0].IsMinCutOffsetNull())
                            machine._minCutOffset = Core.Measures.MeasureSystem.Length.CreateDefault(panelSawRow[0].MinCutOffset);
                        Registrar.RegisterEntity(machine);
                    }
                    else
                    {
                        XMLStored.EdgeCoveringMachineRow[] edgeRow = machineRow.GetEdgeCoveringMachineRows();
                        if (edgeRow.Length == 1)
                        {
                            EdgeCoveringMachine machine = new EdgeCoveringMachine(
                            ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.IManufacturer>(manufacturerRow.ID),
                            machineRow.Name, machineRow.Model, machineRow.ID);
                            machine.MaxEdgeLength = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].MaxEdgeLength);
                            machine.MinEdgeLength = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].MinEdgeLength);
                            machine.MaxThickness = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].MaxEdgeWidth);
                            machine.MinThickness = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].MinEdgeWidth);
                            machine.MinRadius = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].MinRadius);
                            machine.Overhang = Core.Measures.MeasureSystem.Length.CreateDefault(edgeRow[0].Overhang);
                            machine.Rectilinear = edgeRow[0].Rectilinear;
                            Registrar.RegisterEntity(machine);
                        }
                    }
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format("Error while loading machine entry."), e);
                }
            }
        }

        /// <summary>
        /// Casts to the concrete Appearance, so any other IAppearance implementation throws
        /// InvalidCastException here.
        /// </summary>
        private void NewAppearance(IUnique entity)
        {
            Render.IAppearance appearance = (Appearance)entity;
            XMLStored.AppearanceRow row = _assetDatabase.Appearance.NewAppearanceRow();
            row.ID = appearance.ID;
            ModifyAppearanceRow(row, (Appearance)entity);
            _assetDatabase.Appearance.Rows.Add(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// ModifyAppearanceRow rewrites every stored column from the entity, so a modify never
        /// leaves an appearance partly updated.
        /// </summary>
        private void ModifyAppearance(IUnique entity)
        {
            XMLStored.AppearanceRow row = _assetDatabase.Appearance.FindByID(entity.ID);
            ModifyAppearanceRow(row, (Appearance)entity);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemoveAppearance(IUnique entity)
        {
            Render.IAppearance appearance = (Render.IAppearance)entity;
            XMLStored.AppearanceRow row = _assetDatabase.Appearance.FindByID(entity.ID);
            _assetDatabase.Appearance.Rows.Remove(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// A null column falls back to the literal default shown on its line. For example, a row
        /// with null shininess loads as 40. After the face material is decoded, an unresolved
        /// texture reference with a non-empty ID is looked up: if the lookup gives null it is
        /// replaced by a white solid fill, otherwise it is rebuilt around the texture with the same
        /// material ID.
        /// </summary>
        private void LoadAppearance()
        {
            foreach (XMLStored.AppearanceRow row in _assetDatabase.Appearance.Rows)
            {
                try
                {
                    Guid id = row.ID;
                    string name = row.Name;
                    Appearance appearance = new Appearance(name, id);
                    appearance.Isotropic = row.Isotropic;
                    appearance._R = row.IsRNull() ? (byte)0 : row.R;
                    appearance._G = row.IsGNull() ? (byte)0 : row.G;
                    appearance._B = row.IsBNull() ? (byte)0 : row.B;
                    appearance._randomness = row.IsrandomnessNull() ? 0 : row.randomness;
                    appearance._reflection = row.IsreflectionNull() ? 25 : row.reflection;
                    appearance._refraction = row.IsrefractionNull() ? 1 : row.refraction;
                    appearance._roughness = row.IsroughnessNull() ? 60 : row.roughness;
                    appearance._selfillum = row.IsselfillumNull() ? 0 : row.selfillum;
                    appearance._shininess = row.IsshininessNull() ? 40 : row.shininess;
                    appearance._size_x = row.IssizeXNull() ? 100 : row.sizeX;
                    appearance._size_y = row.IssizeYNull() ? 100 : row.sizeY;
                    appearance._textureAmount = row.IstextureAmountNull() ? 1 : row.textureAmount;
                    appearance._textured = row.IstexturedNull() ? false : row.textured;
                    appearance._transparensy = row.IstransparensyNull() ? 0 : row.transparensy;
                    appearance.DecodeRenderMaterial(row.RenderMaterial);
                    Render.TexturedMaterial texturedMaterial = appearance.FaceMaterial as Render.TexturedMaterial;
                    if (texturedMaterial != null && texturedMaterial._texture == null && texturedMaterial._textureID != Guid.Empty)
                    {
                        CyteRel.Works.Assets.ITexture texture = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.ITexture>(texturedMaterial._textureID);
                        if (texture == null)
                            appearance.FaceMaterial = new Render.SolidFillMaterial(System.Drawing.Color.White);
                        else
                            appearance.FaceMaterial = new Render.TexturedMaterial(texture, texturedMaterial.ID);
                    }
                    if (!row.IsCategoryNameNull())
                        appearance.CategoryName = row.CategoryName;

                    //Set Bump
                    appearance.Bump = null;
                    // ModifyAppearanceRow writes an empty string for "no texture". A non-empty
                    // value is parsed with new Guid, which accepts the lower-case form written
                    // there.
                    if (row.BumpMaterial != String.Empty)
                    {
                        Guid bumpid = new Guid(row.BumpMaterial);
                        appearance.Bump = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.ITexture>(bumpid);
                    }
                    //Set Reflection
                    appearance.Reflection = null;
                    if (row.RefMaterial != String.Empty)
                    {
                        Guid bumpid = new Guid(row.RefMaterial);
                        appearance.Reflection = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Works.Assets.ITexture>(bumpid);
                    }
                    Registrar.RegisterEntity(appearance);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Appearance"), e);
                }
            }
        }

        /// <summary>
        /// An empty category is stored as DB null instead of an empty string. Bump and reflection
        /// texture IDs are written in lower case, or as empty strings when absent, and
        /// LoadAppearance maps an empty string back to null.
        /// </summary>
        private static void ModifyAppearanceRow(XMLStored.AppearanceRow appearanceRow, Appearance appearance)
        {
            appearanceRow.Name = appearance.Name;
            appearanceRow.Isotropic = appearance.Isotropic;
            appearanceRow.RenderMaterial = appearance.EncodeRenderMaterial();
            if (string.IsNullOrEmpty(appearance.CategoryName))
                appearanceRow.SetCategoryNameNull();
            else
                appearanceRow.CategoryName = appearance.CategoryName;
            appearanceRow.R = appearance._R;
            appearanceRow.G = appearance._G;
            appearanceRow.B = appearance._B;
            appearanceRow.shininess = appearance._shininess;
            appearanceRow.roughness = appearance._roughness;
            appearanceRow.transparensy = appearance._transparensy;
            appearanceRow.selfillum = appearance._selfillum;
            appearanceRow.sizeX = appearance._size_x;
            appearanceRow.sizeY = appearance._size_y;
            appearanceRow.reflection = appearance._reflection;
            appearanceRow.randomness = appearance._randomness;
            appearanceRow.refraction = appearance._refraction;
            appearanceRow.textureAmount = appearance._textureAmount;
            appearanceRow.textured = appearance._textured;
            appearanceRow.BumpMaterial = appearance.Bump == null ? string.Empty : appearance.Bump.ID.ToString().ToLower();
            appearanceRow.RefMaterial = appearance.Reflection == null ? string.Empty : appearance.Reflection.ID.ToString().ToLower();
        }

        /// <summary>
        /// The object array must follow the PhysicalMaterial column order, because
        /// DataRowCollection.Add assigns the values by position. FaceAppearance must be non-null,
        /// since its ID is read here.
        /// </summary>
        private void NewPhysicalMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.IPhysicalMaterial material = (CyteRel.Works.Assets.IPhysicalMaterial)entity;
            _assetDatabase.PhysicalMaterial.Rows.Add(new object[]{
                material.ID,//1
                material.Name,//2
                material.Density.BringToDefault,//3
                material.Isotropic,//4
                material.FaceAppearance.ID,//5
                material.Composite,//6
            });
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Copies every stored field except the ID. The row must exist and FaceAppearance must be
        /// non-null.
        /// </summary>
        private void ModifyPhysicalMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.IPhysicalMaterial material = (CyteRel.Works.Assets.IPhysicalMaterial)entity;
            XMLStored.PhysicalMaterialRow materialRow = _assetDatabase.PhysicalMaterial.FindByID(entity.ID);
            materialRow.Isotropic = material.Isotropic;
            materialRow.Density = material.Density.BringToDefault;
            materialRow.AppearanceID = material.FaceAppearance.ID;
            materialRow.Name = material.Name;
            materialRow.Composite = material.Composite;
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemovePhysicalMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.IPhysicalMaterial material = (CyteRel.Works.Assets.IPhysicalMaterial)entity;
            XMLStored.PhysicalMaterialRow materialRow = _assetDatabase.PhysicalMaterial.FindByID(entity.ID);
            _assetDatabase.PhysicalMaterial.Rows.Remove(materialRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Density is rebuilt in the default unit system. The face appearance is resolved from the
        /// appearances registered earlier in CreateEntities.
        /// </summary>
        private void LoadPhysicalMaterials()
        {
            foreach (XMLStored.PhysicalMaterialRow materialRow in _assetDatabase.PhysicalMaterial.Rows)
            {
                try
                {
                    Guid id = materialRow.ID;
                    string name = materialRow.Name;
                    double density = materialRow.Density;
                    bool isotropic = materialRow.Isotropic;
                    Guid appearanceID = materialRow.AppearanceID;
                    PhysicalMaterial material = new PhysicalMaterial(name, id);
                    material.Isotropic = isotropic;
                    material.Composite = materialRow.Composite;
                    material.Density = Core.Measures.MeasureSystem.Density.CreateDefault(density);
                    material.FaceAppearance = ((SimpleRegistrar)Registrar).GetObject<CyteRel.Render.IAppearance>(appearanceID);
                    Registrar.RegisterEntity(material);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Physical Material"), e);
                }
            }
        }

        /// <summary>
        /// Writes two rows that point at each other. The SymbolCode row has the symbol's ID and a
        /// MaterialID back to the material, and the material row keeps that ID in SymbolCodeID.
        /// TypeID is Guid.Empty when the material has no type. The material row is added before the
        /// symbol row.
        /// </summary>
        private void NewManufacturingMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.IManufacturingMaterial material = (CyteRel.Works.Assets.IManufacturingMaterial)entity;
            XMLStored.SymbolCodeRow symbolCodeRow = _assetDatabase.SymbolCode.NewSymbolCodeRow();
            XMLStored.ManufacturingMaterialRow mmRow = _assetDatabase.ManufacturingMaterial.NewManufacturingMaterialRow();
            symbolCodeRow.ID = material.Symbol.ID;
            symbolCodeRow.MaterialID = material.ID;
            mmRow.SymbolCodeID = symbolCodeRow.ID;
            mmRow.ID = material.ID;
            if (material != null && material.MaterialType != null)
            {
                mmRow.TypeID = material.MaterialType.ID;
            }
            else
            {
                mmRow.TypeID = Guid.Empty;
            }
            UpdateSymbolCodeRow(symbolCodeRow, material.Symbol);
            UpdateManufacturingMaterialRow(mmRow, material);
            _assetDatabase.ManufacturingMaterial.Rows.Add(mmRow);
            _assetDatabase.SymbolCode.Rows.Add(symbolCodeRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Handles the symbol rows of the material. With one row it updates it. With none it
        /// creates and links a new row using the material's current symbol ID. With more than one
        /// it leaves them all unchanged. The material columns are updated in every case.
        /// </summary>
        private void ModifyManufacturingMaterial(IUnique entity, CyteRel.Works.Assets.IManufacturingMaterial material)
        {
            XMLStored.ManufacturingMaterialRow manufacturingMaterialRow = _assetDatabase.ManufacturingMaterial.FindByID(entity.ID);
            XMLStored.SymbolCodeRow[] symbolCodeRow = manufacturingMaterialRow.GetSymbolCodeRows();
            if (symbolCodeRow.Length == 1)
            {
                UpdateSymbolCodeRow(symbolCodeRow[0], material.Symbol);
            }
            else if (symbolCodeRow.Length == 0)
            {
                XMLStored.SymbolCodeRow newRow = _assetDatabase.SymbolCode.NewSymbolCodeRow();
                newRow.ID = material.Symbol.ID;
                newRow.MaterialID = material.ID;
                manufacturingMaterialRow.SymbolCodeID = newRow.ID;
                UpdateSymbolCodeRow(newRow, material.Symbol);
                _assetDatabase.SymbolCode.Rows.Add(newRow);
            }
            UpdateManufacturingMaterialRow(manufacturingMaterialRow, material);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// An empty article and an empty block GUID are stored as DB null. HatchSign is cleared to
        /// null on every write.
        /// </summary>
        private static void UpdateSymbolCodeRow(XMLStored.SymbolCodeRow row, CyteRel.Works.Core.ISymbolCode code)
        {
            if (!string.IsNullOrEmpty(code.Article))
                row.DocumentCode = code.Article;
            else
                row.SetDocumentCodeNull();
            if (code.SybmolBlock != Guid.Empty)
                row.DrawingBlockID = code.SybmolBlock;
            else
                row.SetDrawingBlockIDNull();
            row.SetHatchSignNull();
        }

        /// <summary>
        /// The colour is stored as an ARGB integer. Composite density is kept only when the
        /// physical material is composite and is set to null otherwise. Both PhysicalMaterial and
        /// Manufacturer must be non-null.
        /// </summary>
        private static void UpdateManufacturingMaterialRow(XMLStored.ManufacturingMaterialRow manufacturinMaterialRow, CyteRel.Works.Assets.IManufacturingMaterial material)
        {
            manufacturinMaterialRow.PhysicalMaterialID = material.PhysicalMaterial.ID;
            manufacturinMaterialRow.ManufacturerID = material.Manufacturer.ID;
            manufacturinMaterialRow.Name = material.Name;
            manufacturinMaterialRow.ColorCode = material.ColorCode.ToArgb();
            if (!string.IsNullOrEmpty(material.Description))
                manufacturinMaterialRow.Description = material.Description;
            else
                manufacturinMaterialRow.SetDescriptionNull();
            if (material.PhysicalMaterial.Composite)
                manufacturinMaterialRow.CompositeDensity = material.CompositeDensity.BringToDefault;
            else
                manufacturinMaterialRow.SetCompositeDensityNull();
        }

        /// <summary>
        /// Fills the shared manufacturing-material fields of a sheet or shape material. A symbol is
        /// built only when exactly one SymbolCode row exists. Its document code, when present, is
        /// copied both to the symbol and to the material's Article.
        /// </summary>
        private void LoadManufacturingMaterial(XMLStored.ManufacturingMaterialRow mfRow, ManufacturingMaterial material)
        {
            material.PhysicalMaterial = ((SimpleRegistrar)Registrar).GetObject<Assets.IPhysicalMaterial>(mfRow.PhysicalMaterialID);
            material.SetName(mfRow.Name);
            material.ColorCode = System.Drawing.Color.FromArgb(mfRow.ColorCode);
            if (!mfRow.IsDescriptionNull())
                material.Description = mfRow.Description;
            XMLStored.SymbolCodeRow[] symbolCodeRow = mfRow.GetSymbolCodeRows();
            if (symbolCodeRow.Length == 1)
            {
                MaterialSymbol symbol = new MaterialSymbol(symbolCodeRow[0].ID);
                if (!symbolCodeRow[0].IsDocumentCodeNull())
                {
                    symbol.Article = symbolCodeRow[0].DocumentCode;
                    material.Article = symbol.Article;
                }
                material.Symbol = symbol;
            }
            if (!mfRow.IsCompositeDensityNull())
                material.CompositeDensity = Core.Measures.MeasureSystem.Density.CreateDefault(mfRow.CompositeDensity);
        }

        /// <summary>
        /// Writes the shared ManufacturingMaterial and SymbolCode rows first, then a SheetMaterial
        /// row with the same ID. That shared ID is how LoadSheetMaterials finds the base row.
        /// </summary>
        private void NewSheetMaterial(IUnique entity)
        {
            NewManufacturingMaterial(entity);
            CyteRel.Works.Assets.ISheetMaterial material = (CyteRel.Works.Assets.ISheetMaterial)entity;
            XMLStored.SheetMaterialRow row = _assetDatabase.SheetMaterial.NewSheetMaterialRow();
            row.ID = material.ID;
            ModifySheetMaterialRow(row, material);
            _assetDatabase.SheetMaterial.Rows.Add(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Updates the shared manufacturing-material rows first, then the sheet-specific row, which
        /// must already exist under the entity's ID.
        /// </summary>
        private void ModifySheetMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.ISheetMaterial material = (CyteRel.Works.Assets.ISheetMaterial)entity;
            ModifyManufacturingMaterial(entity, material);
            ModifySheetMaterialRow(_assetDatabase.SheetMaterial.FindByID(entity.ID), material);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Only the SheetMaterial row is removed here. The ManufacturingMaterial and SymbolCode
        /// rows written by NewManufacturingMaterial are not touched by this method.
        /// </summary>
        private void RemoveSheetMaterial(IUnique entity)
        {
            SheetMaterial material = (SheetMaterial)entity;
            XMLStored.SheetMaterialRow materialRow = _assetDatabase.SheetMaterial.FindByID(entity.ID);
            _assetDatabase.SheetMaterial.Rows.Remove(materialRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Back and edge appearances are stored as GUID strings, or as empty strings when absent,
        /// and LoadSheetMaterials maps empty back to null. The surface appearance uses a nullable
        /// GUID column instead.
        /// </summary>
        private static void ModifySheetMaterialRow(XMLStored.SheetMaterialRow materialRow, CyteRel.Works.Assets.ISheetMaterial material)
        {
            materialRow.Thickness = material.Thickness.BringToDefault;
            materialRow.IgnoreThickness = material.IgnoreThickness;
            materialRow.ScrapLength = material.ScrapSize.Length.BringToDefault;
            materialRow.ScrapWidth = material.ScrapSize.Width.BringToDefault;
            materialRow.Coverable = material.Coverable;
            if (material.SurfaceAppearance != null)
                materialRow.CoverageID = material.SurfaceAppearance.ID;
            else
                materialRow.SetCoverageIDNull();
            string tmp = material.BackAppearance == null ? string.Empty : material.BackAppearance.ID.ToString();
            materialRow.BackAppearance = tmp;
            tmp = material.EdgeAppearance == null ? string.Empty : material.EdgeAppearance.ID.ToString();
            materialRow.EdgeAppearance = tmp;
            materialRow.bcadPath = material.mappingName;
        }

        /// <summary>
        /// The values are assigned to columns by position: ID, material ID, length, width, then
        /// wane left, right, top and bottom, and Guid.Empty in the last column.
        /// </summary>
        private void NewSheetBillet(IUnique entity)
        {
            CyteRel.Works.Manufacturing.ISheetBillet billet = (CyteRel.Works.Manufacturing.ISheetBillet)entity;

            _assetDatabase.SheetMaterialBillet.Rows.Add(
                new object[]{
                    billet.ID,
                    billet.Material.ID,
                    billet.Dimension.Length.BringToDefault,
                    billet.Dimension.Width.BringToDefault,
                    billet.Wane.Left.BringToDefault,
                    billet.Wane.Right.BringToDefault,
                    billet.Wane.Top.BringToDefault,
                    billet.Wane.Bottom.BringToDefault,
                    Guid.Empty,
                }
            );
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// A negative ReservedQuantity is clamped to 0 on the entity itself before it is stored.
        /// For example, -3 becomes 0 in both the scrap set and its row. The array follows the
        /// column order given in the inline comments.
        /// </summary>
        private void NewSheetScrapSet(IUnique entity)
        {
            Manufacturing.ISheetScrap billet = (Manufacturing.ISheetScrap)entity;
            if (billet.ReservedQuantity < 0)
                billet.ReservedQuantity = 0;
            _assetDatabase.ScrapSheetSet.Rows.Add(new object[]{
                billet.ID,//Id
                billet.Dimension.Length.BringToDefault,//Length
                billet.Dimension.Width.BringToDefault,//Width
                billet.Billet.ID,//ParentID
                billet.Wane.Left.BringToDefault,//WaneLeft
                billet.Wane.Right.BringToDefault,//WaneRight
                billet.Wane.Top.BringToDefault,//WaneTop
                billet.Wane.Bottom.BringToDefault,//WaneBottom
                billet.Comment,//Comment
                billet.FreeQuantity,//FreeQuantity
                billet.ReservedQuantity,//JobQuantity
                billet.SupplyID,//SupplyID
                billet.Date,//Data
            });
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Only rectangles with positive width and height are stored. For example, W = 0 adds no
        /// row and leaves IsModifyed unset.
        /// </summary>
        private void NewDefect(IUnique entity)
        {
            Defect defect = (Defect)entity;
            if (defect._rect.W > 0 && defect._rect.H > 0)
            {
                _assetDatabase.Defect.Rows.Add(new object[]{
                                                           defect._rect.X,
                                                           defect._rect.Y,
                                                           defect._rect.W,
                                                           defect._rect.H,
                                                           defect.ParentID,
                                                           defect.ID});
                Registrar.RegistrarStorage.IsModifyed = true;
            }
        }

        /// <summary>
        /// Uses the same positive-size rule as NewDefect, but writes to the LaserHole table.
        /// </summary>
        private void NewLaserHole(IUnique entity)
        {
            LaserHole laserHole = (LaserHole)entity;
            if (laserHole._rect.W > 0 && laserHole._rect.H > 0)
            {
                _assetDatabase.LaserHole.Rows.Add(new object[]{
                                                           laserHole._rect.X,
                                                           laserHole._rect.Y,
                                                           laserHole._rect.W,
                                                           laserHole._rect.H,
                                                           laserHole.ParentID,
                                                           laserHole.ID});
                Registrar.RegistrarStorage.IsModifyed = true;
            }
        }

        /// <summary>
        /// Updates only the dimensions and wanes. The material ID and the last column written by
        /// NewSheetBillet keep their stored values.
        /// </summary>
        private void ModifySheetBillet(IUnique entity)
        {
            CyteRel.Works.Manufacturing.ISheetBillet billet = (CyteRel.Works.Manufacturing.ISheetBillet)entity;
            XMLStored.SheetMaterialBilletRow billetRow = _assetDatabase.SheetMaterialBillet.FindByID(billet.ID);
            billetRow.WaneBottom = billet.Wane.Bottom.BringToDefault;
            billetRow.WaneLeft = billet.Wane.Left.BringToDefault;
            billetRow.WaneRight = billet.Wane.Right.BringToDefault;
            billetRow.WaneTop = billet.Wane.Top.BringToDefault;
            billetRow.Length = billet.Dimension.Length.BringToDefault;
            billetRow.Width = billet.Dimension.Width.BringToDefault;
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// A billet with no stored row is accepted quietly, and IsModifyed is raised either way.
        /// </summary>
        private void RemoveSheetBillet(IUnique entity)
        {
            SheetBillet billet = (SheetBillet)entity;
            XMLStored.SheetMaterialBilletRow billetRow = _assetDatabase.SheetMaterialBillet.FindByID(billet.ID);
            if (billetRow != null)
                _assetDatabase.SheetMaterialBillet.Rows.Remove(billetRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Clamps a negative ReservedQuantity to 0 on the entity, as NewSheetScrapSet does, and
        /// then rewrites every stored field except the parent.
        /// </summary>
        private void ModifySheetScrapSet(IUnique entity)
        {
            CyteRel.Works.Manufacturing.ISheetScrap billet = (CyteRel.Works.Manufacturing.ISheetScrap)entity;
            XMLStored.ScrapSheetSetRow billetRow = _assetDatabase.ScrapSheetSet.FindByID(billet.ID);
            billetRow.WaneBottom = billet.Wane.Bottom.BringToDefault;
            billetRow.WaneLeft = billet.Wane.Left.BringToDefault;
            billetRow.WaneRight = billet.Wane.Right.BringToDefault;
            billetRow.WaneTop = billet.Wane.Top.BringToDefault;
            billetRow.Length = billet.Dimension.Length.BringToDefault;
            billetRow.Width = billet.Dimension.Width.BringToDefault;
            billetRow.FreeQuantity = billet.FreeQuantity;
            if (billet.ReservedQuantity < 0)
                billet.ReservedQuantity = 0;
            billetRow.ReservedQuantity = billet.ReservedQuantity;
            billetRow.Data = billet.Date;
            billetRow.Comment = billet.Comment;
            billetRow.SupplyID = billet.SupplyID;
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// A scrap set with no stored row is accepted quietly, and IsModifyed is raised either way.
        /// </summary>
        private void RemoveSheetScrapSet(IUnique entity)
        {
            SheetScrapSet set = (SheetScrapSet)entity;
            XMLStored.ScrapSheetSetRow setRow = _assetDatabase.ScrapSheetSet.FindByID(set.ID);
            if (setRow != null)
                _assetDatabase.ScrapSheetSet.Rows.Remove(setRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Rebuilds a second SheetScrapSet from the stored row, the same way LoadScrapSheetSets
        /// does, with lengths in meters and wanes in the order top, left, bottom, right. It then
        /// calls ReplaceContent on that rebuilt object, passing the live entity. No row is changed,
        /// but IsModifyed is still raised.
        /// </summary>
        private void ResetSheetScrapSet(IUnique entity)
        {
            SheetScrapSet set = (SheetScrapSet)entity;
            XMLStored.ScrapSheetSetRow setRow = _assetDatabase.ScrapSheetSet.FindByID(set.ID);
            Core.Measures.SquareDimension size = new Core.Measures.SquareDimension(setRow.Length, setRow.Width,
                Core.Measures.MeasureSystem.Meter);
            SheetScrapSet setAlt = new SheetScrapSet(((SimpleRegistrar)Registrar).GetObject<SheetBillet>(setRow.ParentID), setRow.ID, size);
            setAlt.Wane = new Manufacturing.SheetWane(
                Core.Measures.MeasureSystem.Length.CreateDefault(setRow.WaneTop),
                Core.Measures.MeasureSystem.Length.CreateDefault(setRow.WaneLeft),
                Core.Measures.MeasureSystem.Length.CreateDefault(setRow.WaneBottom),
                Core.Measures.MeasureSystem.Length.CreateDefault(setRow.WaneRight));
            setAlt._comment       = setRow.Comment;
            setAlt.FreeQuantity = setRow.FreeQuantity;
            setAlt.ReservedQuantity       = setRow.ReservedQuantity;
            setAlt._supplyID      = setRow.SupplyID;
            setAlt._date          = setRow.Data;
            setAlt.ReplaceContent(set);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Defect rows are found by the composite key (ParentID, ID). A rectangle with zero size
        /// leaves the stored row as it was.
        /// </summary>
        private void ModifyDefect(IUnique entity)
        {
            Defect defect = (Defect)entity;
            if (defect._rect.W > 0 && defect._rect.H > 0)
            {
                XMLStored.DefectRow defectRows = _assetDatabase.Defect.FindByParentIDID(defect.ParentID, defect.ID);
                defectRows.x = defect._rect.X;
                defectRows.y = defect._rect.Y;
                defectRows.w = defect._rect.W;
                defectRows.h = defect._rect.H;
                Registrar.RegistrarStorage.IsModifyed = true;
            }
        }

        /// <summary>
        /// Uses the same rule as ModifyDefect, applied to the LaserHole table.
        /// </summary>
        private void ModifyLaserHole(IUnique entity)
        {
            LaserHole laserHole = (LaserHole)entity;
            if (laserHole._rect.W > 0 && laserHole._rect.H > 0)
            {
                XMLStored.LaserHoleRow laserHoleRows = _assetDatabase.LaserHole.FindByParentIDID(laserHole.ParentID, laserHole.ID);
                laserHoleRows.x = laserHole._rect.X;
                laserHoleRows.y = laserHole._rect.Y;
                laserHoleRows.w = laserHole._rect.W;
                laserHoleRows.h = laserHole._rect.H;
                Registrar.RegistrarStorage.IsModifyed = true;
            }
        }

        /// <summary>
        /// Uses the same composite key as ModifyDefect. A missing row is accepted quietly, and
        /// IsModifyed is raised either way.
        /// </summary>
        private void RemoveDefect(IUnique entity)
        {
            Defect defect = (Defect)entity;
            XMLStored.DefectRow defectRows = _assetDatabase.Defect.FindByParentIDID(defect.ParentID, defect.ID);
            if (defectRows != null)
                _assetDatabase.Defect.Rows.Remove(defectRows);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemoveLaserHole(IUnique entity)
        {
            LaserHole laserHole = (LaserHole)entity;
            XMLStored.LaserHoleRow laserHoleRows = _assetDatabase.LaserHole.FindByParentIDID(laserHole.ParentID, laserHole.ID);
            if (laserHoleRows != null)
                _assetDatabase.LaserHole.Rows.Remove(laserHoleRows);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Defects with an empty ParentID are skipped. A defect whose scrap set lookup returns null
        /// is queued for deletion. Other rows become Defect objects, which are attached to their
        /// sheet and registered only when their size is positive; zero-size rows stay in the table.
        /// </summary>
        private void LoadDefects()
        {
            List<XMLStored.DefectRow> removeRows = new List<XMLStored.DefectRow>();
            foreach (XMLStored.DefectRow defectRows in _assetDatabase.Defect.Rows)
            {
                if (defectRows.ParentID != Guid.Empty)
                {
                    try
                    {
                        SheetScrapSet sheet = ((SimpleRegistrar)Registrar).GetObject<SheetScrapSet>(defectRows.ParentID);
                        if (sheet == null)
                            removeRows.Add(defectRows);
                        else
                        {
                            Defect defect = new Defect(defectRows.ID, sheet, defectRows.x, defectRows.y, defectRows.w, defectRows.h);
                            if (defect._rect.W > 0 && defect._rect.H > 0)
                            {
                                sheet._defects.AddDefect(defect);
                                Registrar.RegisterEntity(defect);
                            }
                        }
                    }
                    catch (ErrorException e)
                    {
                        Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Defect"), e);
                    }
                }
            }
            // Rows are deleted only after the foreach, because changing Rows while it is being
            // enumerated throws InvalidOperationException.
            for (int i = 0; i < removeRows.Count; i++)
                _assetDatabase.Defect.Rows.Remove(removeRows[i]);
        }

        /// <summary>
        /// Sizes are built in meters and wanes in the order top, left, bottom, right. The parent
        /// billet comes from the sheet billets registered just before this in CreateEntities.
        /// </summary>
        private void LoadScrapSheetSets()
        {
            foreach (XMLStored.ScrapSheetSetRow sheetRow in _assetDatabase.ScrapSheetSet.Rows)
            {
                try
                {
                    Core.Measures.SquareDimension size = new Core.Measures.SquareDimension(sheetRow.Length, sheetRow.Width,
                        Core.Measures.MeasureSystem.Meter);
                    SheetScrapSet sheet = new SheetScrapSet(((SimpleRegistrar)Registrar).GetObject<SheetBillet>(sheetRow.ParentID),
                                                                          sheetRow.ID, size);
                    sheet.Wane = new Manufacturing.SheetWane(
                        Core.Measures.MeasureSystem.Length.CreateDefault(sheetRow.WaneTop),
                        Core.Measures.MeasureSystem.Length.CreateDefault(sheetRow.WaneLeft),
                        Core.Measures.MeasureSystem.Length.CreateDefault(sheetRow.WaneBottom),
                        Core.Measures.MeasureSystem.Length.CreateDefault(sheetRow.WaneRight));
                    sheet._comment = sheetRow.Comment;
                    sheet.FreeQuantity = sheetRow.FreeQuantity;
                    sheet.ReservedQuantity = sheetRow.ReservedQuantity;
                    sheet._supplyID = sheetRow.SupplyID;
                    sheet._date = sheetRow.Data;
                    Registrar.RegisterEntity(sheet);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Scrap Sheet Billet"), e);
                }
            }
        }

        /// <summary>
        /// The sheet material row is found through the typed relation property. When it is null, an
        /// ErrorException is logged and that billet is skipped.
        /// </summary>
        private void LoadSheetBillets()
        {
            foreach (XMLStored.SheetMaterialBilletRow billetRow in _assetDatabase.SheetMaterialBillet.Rows)
            {
                try
                {
                    XMLStored.SheetMaterialRow sheetRow = billetRow.SheetMaterialRow;
                    if (sheetRow == null)
                        throw new ErrorException("NOLOC: Can not find Sheet Material entry by it's ID.");
                    SheetMaterial sheetMaterial = ((SimpleRegistrar)Registrar).GetObject<SheetMaterial>(sheetRow.ID);
                    Core.Measures.SquareDimension size = new Core.Measures.SquareDimension(billetRow.Length, billetRow.Width,
                        Core.Measures.MeasureSystem.Meter);
                    SheetBillet billet = new SheetBillet(billetRow.ID, sheetMaterial, size);
                    billet.Wane = new Manufacturing.SheetWane(
                        Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneTop),
                        Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneLeft),
                        Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneBottom),
                        Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneRight));
                    Registrar.RegisterEntity(billet);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Sheet Billet"), e);
                }
            }
        }

        /// <summary>
        /// Each sheet row needs the ManufacturingMaterial row with the same ID. The manufacturer
        /// and shared fields are resolved first, then the sheet fields. Empty back and edge
        /// appearance strings load as null.
        /// </summary>
        private void LoadSheetMaterials()
        {
            foreach (XMLStored.SheetMaterialRow materialRow in _assetDatabase.SheetMaterial.Rows)
            {
                try
                {
                    XMLStored.ManufacturingMaterialRow mfRow = _assetDatabase.ManufacturingMaterial.FindByID(materialRow.ID);
                    if (mfRow == null)
                        throw new ErrorException("Can not find Manufacturing material entry by it's ID.");
                    SheetMaterial sheetMaterial = new SheetMaterial(((SimpleRegistrar)Registrar).GetObject<Manufacturer>(mfRow.ManufacturerID), mfRow.Name, materialRow.ID);
                    LoadManufacturingMaterial(mfRow, sheetMaterial);
                    if (!materialRow.IsCoverageIDNull())
                        sheetMaterial.SurfaceAppearance = ((SimpleRegistrar)Registrar).GetObject<Render.IAppearance>(materialRow.CoverageID);
                    sheetMaterial.Coverable = materialRow.Coverable;
                    sheetMaterial.IgnoreThickness = materialRow.IgnoreThickness;
                    sheetMaterial.Thickness = Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.Thickness);
                    sheetMaterial._scrapSize.Length = Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.ScrapLength);
                    sheetMaterial._scrapSize.Width = Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.ScrapWidth);
                    sheetMaterial.mappingName = materialRow.bcadPath;
                    sheetMaterial.BackAppearance = null;
                    if (!string.IsNullOrEmpty(materialRow.BackAppearance))
                    {
                        Guid bappID = new Guid(materialRow.BackAppearance);
                        sheetMaterial.BackAppearance = ((SimpleRegistrar)Registrar).GetObject<Render.IAppearance>(bappID);
                    }
                    sheetMaterial.EdgeAppearance = null;
                    if (!string.IsNullOrEmpty(materialRow.EdgeAppearance))
                    {
                        Guid eappID = new Guid(materialRow.EdgeAppearance);
                        sheetMaterial.EdgeAppearance = ((SimpleRegistrar)Registrar).GetObject<Render.IAppearance>(eappID);
                    }
                    Registrar.RegisterEntity(sheetMaterial);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Sheet Material"), e);
                }
            }
        }

        /// <summary>
        /// Like NewSheetMaterial, it writes the shared manufacturing-material rows first, then the
        /// ShapeMaterial row with the same ID.
        /// </summary>
        private void NewShapeMaterial(IUnique entity)
        {
            NewManufacturingMaterial(entity);
            CyteRel.Works.Assets.IShapeMaterial material = (CyteRel.Works.Assets.IShapeMaterial)entity;
            XMLStored.ShapeMaterialRow row = _assetDatabase.ShapeMaterial.NewShapeMaterialRow();
            row.ID = material.ID;
            ModifyShapeRow(material, row);
            _assetDatabase.ShapeMaterial.Rows.Add(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// The shape row is looked up before the shared rows are updated, and both updates write to
        /// existing rows.
        /// </summary>
        private void ModifyShapeMaterial(IUnique entity)
        {
            CyteRel.Works.Assets.IShapeMaterial material = (CyteRel.Works.Assets.IShapeMaterial)entity;
            XMLStored.ShapeMaterialRow row = _assetDatabase.ShapeMaterial.FindByID(entity.ID);
            ModifyManufacturingMaterial(entity, material);
            ModifyShapeRow(material, row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemoveShapeMaterial(IUnique entity)
        {
            XMLStored.ShapeMaterialRow row = _assetDatabase.ShapeMaterial.FindByID(entity.ID);
            _assetDatabase.ShapeMaterial.Rows.Remove(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// ScrapLength is stored through its Value, and LoadShapeMaterials wraps the stored number
        /// in a new LinearDimension. Coverage and Shape IDs are stored as DB null when absent.
        /// </summary>
        private void ModifyShapeRow(CyteRel.Works.Assets.IShapeMaterial material, XMLStored.ShapeMaterialRow materialRow)
        {
            materialRow.Coverable = material.Coverable;
            materialRow.IgnoreThickness = material.IgnoreThickness;
            materialRow.ScrapLength = material.ScrapLength.Value.BringToDefault;
            materialRow.Width = material.Width.BringToDefault;
            materialRow.Thickness = material.Thickness.BringToDefault;
            if (material.SurfaceAppearance != null)
                materialRow.CoverageID = material.SurfaceAppearance.ID;
            else
                materialRow.SetCoverageIDNull();
            materialRow.Flexible = material.Flexible;
            if (material.Shape != null)
                materialRow.ShapeID = material.Shape.ID;
            else
                materialRow.SetShapeIDNull();
            materialRow.bcadPath = material.mappingName;
            materialRow.ThicknessInName = material.ThicknessInName;
        }

        /// <summary>
        /// A coverage ID is resolved only when it is non-null and not Guid.Empty, so either form
        /// means there is no surface appearance.
        /// </summary>
        private void LoadShapeMaterials()
        {
            foreach (XMLStored.ShapeMaterialRow materialRow in _assetDatabase.ShapeMaterial.Rows)
            {
                try
                {
                    XMLStored.ManufacturingMaterialRow mfRow = _assetDatabase.ManufacturingMaterial.FindByID(materialRow.ID);
                    if (mfRow == null)
                        throw new ErrorException("Can not find Manufacturing material entry by it's ID.");
                    ShapeMaterial shapeMaterial = new ShapeMaterial(((SimpleRegistrar)Registrar).GetObject<Manufacturer>(mfRow.ManufacturerID),
                                                                                  mfRow.Name, materialRow.ID);
                    LoadManufacturingMaterial(mfRow, shapeMaterial);
                    if (!materialRow.IsCoverageIDNull() && materialRow.CoverageID != Guid.Empty)
                        shapeMaterial.SurfaceAppearance = ((SimpleRegistrar)Registrar).GetObject<Render.IAppearance>(materialRow.CoverageID);
                    shapeMaterial.Coverable = materialRow.Coverable;
                    shapeMaterial.IgnoreThickness = materialRow.IgnoreThickness;
                    shapeMaterial.Thickness = Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.Thickness);
                    shapeMaterial.ScrapLength = new CyteRel.Works.Core.Measures.LinearDimension(Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.ScrapLength));
                    shapeMaterial.Width = Core.Measures.MeasureSystem.Length.CreateDefault(materialRow.Width);
                    shapeMaterial.Flexible = materialRow.Flexible;
                    shapeMaterial.mappingName = materialRow.bcadPath;
                    // Files written before the flag was stored have no value and keep the default.
                    if (!materialRow.IsThicknessInNameNull())
                        shapeMaterial.ThicknessInName = materialRow.ThicknessInName;
                    Registrar.RegisterEntity(shapeMaterial);
                }
                catch (ErrorException e)
                {
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Shape Material"), e);
                }
            }
        }

        /// <summary>
        /// Stores the material ID once, at creation. ModifyShapeBilletRow then fills the length and
        /// wanes.
        /// </summary>
        private void NewShapeBillet(IUnique entity)
        {
            CyteRel.Works.Manufacturing.IShapeBillet billet = (CyteRel.Works.Manufacturing.IShapeBillet)entity;
            XMLStored.ShapeMaterialBilletRow row = _assetDatabase.ShapeMaterialBillet.NewShapeMaterialBilletRow();
            row.ID = billet.ID;
            row.ShapeMaterialID = billet.Material.ID;
            ModifyShapeBilletRow(billet, row);
            _assetDatabase.ShapeMaterialBillet.Rows.Add(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void ModifyShapeBillet(IUnique entity)
        {
            CyteRel.Works.Manufacturing.IShapeBillet billet = (CyteRel.Works.Manufacturing.IShapeBillet)entity;
            XMLStored.ShapeMaterialBilletRow row = _assetDatabase.ShapeMaterialBillet.FindByID(billet.ID);
            ModifyShapeBilletRow((CyteRel.Works.Manufacturing.IShapeBillet)entity, row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemoveShapeBillet(IUnique entity)
        {
            ShapeBillet billet = (ShapeBillet)entity;
            XMLStored.ShapeMaterialBilletRow row = _assetDatabase.ShapeMaterialBillet.FindByID(billet.ID);
            if (row != null)
                _assetDatabase.ShapeMaterialBillet.Rows.Remove(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Clears ScrapBilletID to null on every write.
        /// </summary>
        private void ModifyShapeBilletRow(CyteRel.Works.Manufacturing.IShapeBillet billet, XMLStored.ShapeMaterialBilletRow billetRow)
        {
            billetRow.Length = billet.Length.BringToDefault;
            billetRow.WaneStart = billet.StartWane.BringToDefault;
            billetRow.WaneEnd = billet.EndWane.BringToDefault;
            billetRow.SetScrapBilletIDNull();
        }

        /// <summary>
        /// A row whose load throws ErrorException is both logged and appended to _hangedRecords.
        /// </summary>
        private void LoadShapeBillets()
        {
            foreach (XMLStored.ShapeMaterialBilletRow billetRow in _assetDatabase.ShapeMaterialBillet.Rows)
            {
                try
                {
                    Guid material = billetRow.ShapeMaterialID;
                    ShapeMaterial shapeMaterial = ((SimpleRegistrar)Registrar).GetObject<ShapeMaterial>(material);
                    Core.Measures.MeasuredValue length = Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.Length);
                    ShapeBillet billet = new ShapeBillet(billetRow.ID, shapeMaterial, length);
                    billet.StartWane = Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneStart);
                    billet.EndWane = Core.Measures.MeasureSystem.Length.CreateDefault(billetRow.WaneEnd);
                    Registrar.RegisterEntity(billet);
                }
                catch (ErrorException e)
                {
                    _hangedRecords.AddLast(billetRow);
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Sheet Billet"), e);
                }
            }
        }

        /// <summary>
        /// An existing ID returns quietly, whereas NewManufacturer throws on a duplicate. No row is
        /// added and IsModifyed stays unset.
        /// </summary>
        private void NewTexture(IUnique entity)
        {
            if (_assetDatabase.Texture.FindByID(entity.ID) != null)
                return;
            XMLStored.TextureRow row = _assetDatabase.Texture.NewTextureRow();
            Texture texture = (Texture)entity;
            row.ID = entity.ID;
            row.Name = texture.Name;
            row.FullName = texture.FullName;
            row.Image = texture.EncodeTexture();
            row.Category = texture.Category;
            _assetDatabase.Texture.Rows.Add(row);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// Without an image, both FullName and Image are set to empty strings. LoadTextures then
        /// skips decoding, because the image string is empty.
        /// </summary>
        private static void ModifyTextureRow(Texture texture, XMLStored.TextureRow textureRow)
        {
            textureRow.Name = texture.Name;
            textureRow.Category = texture.Category;
            if (texture._image != null)
            {
                textureRow.FullName = texture.FullName;
                textureRow.Image = texture.EncodeTexture();
            }
            else
            {
                textureRow.FullName = String.Empty;
                textureRow.Image = String.Empty;
            }
        }

        private void ModifyTexture(IUnique entity)
        {
            Texture texture = (Texture)entity;
            XMLStored.TextureRow textureRow = _assetDatabase.Texture.FindByID(entity.ID);
            ModifyTextureRow(texture, textureRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        private void RemoveTexture(IUnique entity)
        {
            XMLStored.TextureRow textureRow = _assetDatabase.Texture.FindByID(entity.ID);
            _assetDatabase.Texture.Rows.Remove(textureRow);
            Registrar.RegistrarStorage.IsModifyed = true;
        }

        /// <summary>
        /// The image is decoded only when its string is non-empty, and a null FullName loads as an
        /// empty string. Failed rows go to _hangedRecords.
        /// </summary>
        private void LoadTextures()
        {
            foreach (XMLStored.TextureRow row in _assetDatabase.Texture.Rows)
            {
                try
                {
                    Guid id = row.ID;
                    string name = row.Name;
                    Texture texture = new Texture(id);
                    texture.Name = name;
                    texture.Category = row.Category;
                    texture._image = null;
                    if (!string.IsNullOrEmpty(row.Image))
                        texture.DecodeTexture(row.Image);
                    if (row.FullName == null)
                        texture._fullName = string.Empty;
                    else
                        texture._fullName = row.FullName;
                    Registrar.RegisterEntity(texture);
                }
                catch (ErrorException e)
                {
                    _hangedRecords.AddLast(row);
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "Texture"), e);
                }
            }
        }

        /// <summary>
        /// Returns the value from the first row, so any later rows are ignored. It returns 1 when
        /// the table is empty or every row fails to read.
        /// </summary>
        private uint LoadTaskNumber()
        {
            foreach (XMLStored.TaskNumberRow taskNumberRow in _assetDatabase.TaskNumber.Rows)
            {
                try
                {
                    return taskNumberRow.TaskNumber;
                }
                catch (ErrorException e)
                {
                    _hangedRecords.AddLast(taskNumberRow);
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "TaskNumber"), e);
                }
            }
            return 1;
        }

        /// <summary>
        /// Adds a single row when the table is empty. Otherwise it writes the number into every
        /// existing row, so all rows hold the same value.
        /// </summary>
        private void ModifyTaskNumber(uint number)
        {
            if (_assetDatabase.TaskNumber.Rows.Count == 0)
            {
                XMLStored.TaskNumberRow taskNumberRow = _assetDatabase.TaskNumber.NewTaskNumberRow();
                taskNumberRow.TaskNumber = number;
                _assetDatabase.TaskNumber.Rows.Add(taskNumberRow);
                return;
            }
            foreach (XMLStored.TaskNumberRow taskNumberRow in _assetDatabase.TaskNumber.Rows)
            {
                try
                {
                    taskNumberRow.TaskNumber = number;
                }
                catch (ErrorException)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Passes the task on to AddWorkflowItem, which writes the WorkflowItem row together with
        /// the ManufacturingTask row.
        /// </summary>
        private void NewManufacturingTask(IUnique entity)
        {
            AddWorkflowItem((Workflow.IManufacturingTask)entity);
        }

        /// <summary>
        /// The duplicate check looks in the ManufacturingTask table and throws ErrorException on a
        /// match. The common WorkflowItem row is added first. ManufacturingTask and
        /// WorkflowOperation rows with the same ID follow according to which interfaces the item
        /// implements, and an item implementing both gets both rows.
        /// </summary>
        private void AddWorkflowItem(Workflow.IWorkflowItem wfItem)
        {
            if (_worksDatabase.ManufacturingTask.FindByID(wfItem.ID) != null)
                throw new Core.ErrorException(string.Format("Entity with ID {0} already exists in database.", wfItem.ID));
            Works.WorkflowItemRow wfiRow = _worksDatabase.WorkflowItem.NewWorkflowItemRow();
            wfiRow.ID = wfItem.ID;
            ModifyWorkflowItemRow(wfiRow, wfItem);
            _worksDatabase.WorkflowItem.Rows.Add(wfiRow);
            if (wfItem is Workflow.IManufacturingTask)
            {
                CyteRel.Works.Workflow.IManufacturingTask mt = (Workflow.IManufacturingTask)wfItem;
                Works.ManufacturingTaskRow mtRow = _worksDatabase.ManufacturingTask.NewManufacturingTaskRow();
                mtRow.ID = mt.ID;
                ModifyManufacturingTaskRow(mtRow, mt);
                _worksDatabase.ManufacturingTask.Rows.Add(mtRow);
            }
            if (wfItem is CyteRel.Works.Workflow.IWorkflowOperation)
            {
                // Casts to the concrete WorkflowOperation, so any other IWorkflowOperation
                // implementation throws InvalidCastException.
                WorkflowOperation wfo = (WorkflowOperation)wfItem;
                Works.WorkflowOperationRow wfoRow = _worksDatabase.WorkflowOperation.NewWorkflowOperationRow();
                wfoRow.ID = wfItem.ID;
                ModifyWorkflowOperationRow(wfoRow, wfo);
                _worksDatabase.WorkflowOperation.Rows.Add(wfoRow);
            }
        }

        /// <summary>
        /// State is stored as a short. LoadWorkflowItem assigns the stored value straight back to
        /// the item.
        /// </summary>
        private void ModifyWorkflowItemRow(Works.WorkflowItemRow wfiRow, Workflow.IWorkflowItem wfItem)
        {
            wfiRow.Name = wfItem.Name;
            wfiRow.StartTime = wfItem.ExecutingTime;
            wfiRow.Duration = wfItem.Duration;
            wfiRow.State = (short)wfItem.State;
        }

        /// <summary>
        /// The operation kind is the GUID of the operation's runtime type. LoadManufacturingTasks
        /// passes it both to the WorkflowOperation constructor and to AddChild.
        /// </summary>
        private void ModifyWorkflowOperationRow(Works.WorkflowOperationRow opRow, WorkflowOperation operation)
        {
            opRow.Order = operation.Order;
            opRow.OperationID = operation.Operation.ID;
            opRow.OperationKindID = operation.Operation.GetType().GUID;
            opRow.WorkplaceID = operation.Workplace.ID;
            opRow.ManufacturingTaskID = operation.ManufacturingTask.ID;
        }

        private void ModifyManufacturingTaskRow(Works.ManufacturingTaskRow mtRow, CyteRel.Works.Workflow.IManufacturingTask task)
        {
            mtRow.Number = task.Number;
            mtRow.Description = task.Description;
        }

        /// <summary>
        /// Updates the common row and then whichever type-specific rows match the item's
        /// interfaces. Each of those rows must already exist.
        /// </summary>
        private void ModifyWorkflowItem(Workflow.IWorkflowItem wfItem)
        {
            Works.WorkflowItemRow wfiRow = _worksDatabase.WorkflowItem.FindByID(wfItem.ID);
            ModifyWorkflowItemRow(wfiRow, wfItem);
            if (wfItem is Workflow.IWorkflowOperation)
            {
                WorkflowOperation op = (WorkflowOperation)wfItem;
                Works.WorkflowOperationRow opRow = _worksDatabase.WorkflowOperation.FindByID(wfItem.ID);
                ModifyWorkflowOperationRow(opRow, op);
            }
            if (wfItem is Workflow.IManufacturingTask)
            {
                CyteRel.Works.Workflow.IManufacturingTask task = (Workflow.IManufacturingTask)wfItem;
                Works.ManufacturingTaskRow mtRow = _worksDatabase.ManufacturingTask.FindByID(wfItem.ID);
                ModifyManufacturingTaskRow(mtRow, task);
            }
        }

        /// <summary>
        /// Type-specific rows are removed before the common WorkflowItem row, so child rows are
        /// gone before their parent.
        /// </summary>
        private void RemoveWorkflowItem(Workflow.IWorkflowItem wfItem)
        {
            Works.WorkflowItemRow wfiRow = _worksDatabase.WorkflowItem.FindByID(wfItem.ID);
            if (wfItem is Workflow.IWorkflowOperation)
            {
                WorkflowOperation op = (WorkflowOperation)wfItem;
                Works.WorkflowOperationRow opRow = _worksDatabase.WorkflowOperation.FindByID(op.ID);
                _worksDatabase.WorkflowOperation.Rows.Remove(opRow);
            }
            if (wfItem is Workflow.IManufacturingTask)
            {
                CyteRel.Works.Workflow.IManufacturingTask task = (Workflow.IManufacturingTask)wfItem;
                Works.ManufacturingTaskRow mtRow = _worksDatabase.ManufacturingTask.FindByID(task.ID);
                _worksDatabase.ManufacturingTask.Rows.Remove(mtRow);
            }
            _worksDatabase.WorkflowItem.Rows.Remove(wfiRow);
        }

        /// <summary>
        /// Each task is rebuilt from its row and its common WorkflowItem row. Its operations are
        /// found through the relation, filled from their own WorkflowItem rows, and attached with
        /// AddChild. Only the task is registered. A row that throws ErrorException is logged and
        /// appended to _hangedRecords.
        /// </summary>
        private void LoadManufacturingTasks()
        {
            foreach (CyteRel.Works.Server.Data.Works.ManufacturingTaskRow mtRow in _worksDatabase.ManufacturingTask.Rows)
            {
                try
                {
                    ManufacturingTask mt = new ManufacturingTask(mtRow.ID);
                    LoadWorkflowItem(mt);
                    mt.Number = mtRow.Number;
                    if (!mtRow.IsDescriptionNull())
                        mt.Description = mtRow.Description;
                    CyteRel.Works.Server.Data.Works.WorkflowOperationRow[] opRows = mtRow.GetWorkflowOperationRows();
                    for (int i = 0; i < opRows.Length; i++)
                    {
                        Guid operationID = opRows[i].OperationID;
                        WorkflowOperation operation = new WorkflowOperation(mt, opRows[i].ID,
                                                                                              opRows[i].OperationKindID,
                                                                                              opRows[i].
                                                                                                  OperationID);
                        LoadWorkflowItem(operation);
                        mt.AddChild(opRows[i].OperationKindID, operation);
                    }
                    Registrar.RegisterEntity(mt);
                }
                catch (ErrorException e)
                {
                    _hangedRecords.AddLast(mtRow);
                    Registrar.LogError(string.Format(Properties.Strings.DB_EntityLoadError, "ManufacturingTask"), e);
                }
            }
        }

        /// <summary>
        /// Requires a WorkflowItem row with the item's ID. It copies the name, state, start time
        /// and duration onto the item.
        /// </summary>
        private void LoadWorkflowItem(CyteRel.Works.Workflow.IWorkflowItem item)
        {
            Works.WorkflowItemRow wfiRow = _worksDatabase.WorkflowItem.FindByID(item.ID);
            item.Name = wfiRow.Name;
            item.State = wfiRow.State;
            item.ExecutingTime = wfiRow.StartTime;
            item.Duration = wfiRow.Duration;
        }
        #endregion
    }
}
