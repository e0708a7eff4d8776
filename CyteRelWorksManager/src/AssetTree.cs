/*
 * Shows an asset catalogue as a sorted tree and edits the selected entity in a property page
 * placed in a side panel. MvcAttach must run first: it stores the context, the catalogue and the
 * panel, and builds one reusable page per entity type. Selection, menu and key events create,
 * clone, edit and delete entities. Each such change is queued in three static lists of id and type
 * pairs, which all instances share. ApplyChanges writes the pending edit back and, on a networked
 * communicator, sends the queued entities in a fixed type order. CancelChanges discards them, and
 * both methods empty the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using drarebex.ui;
using CyteRel.Remoting;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;

namespace CyteRel.Works.Manager
{
    internal class AssetTree : WinApp.MvcControls.CatalogueTree
    {
        /// <summary>
        /// Orders sibling nodes. Two depots whose grouping rules can be compared use that rule.
        /// Failing that, both rules must be ordered and supply ordering properties. Failing that,
        /// the numeric prefix of each label is compared. Every other pair, including any pair with
        /// an item node, falls back to plain text comparison.
        /// </summary>
        public class AssetsSorter : IComparer
        {
            /// <summary>
            /// Evaluates only the text before the first space, so "12 mm" parses "12". A label with
            /// no space is parsed whole. Whatever the parser throws reaches Compare, which swallows
            /// it.
            /// </summary>
            private double tryParse(string text)
            {
                ArithmeticParser parser = new ArithmeticParser();
                int index = text.IndexOf(' ');
                if (index < 0)
                {
                    index = text.Length;
                }
                return parser.Parse(text.Substring(0, index));
            }

            #region IComparer Members

            public int Compare(object x, object y)
            {
                TreeNode nodeX = x as TreeNode;
                TreeNode nodeY = y as TreeNode;

                WinApp.MvcControls.CatalogueTree.CatalogueObserver observerX = nodeX.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
                WinApp.MvcControls.CatalogueTree.CatalogueObserver observerY = nodeY.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;

                // Numeric and rule-based ordering apply only when both nodes are depots. Mixed or
                // item pairs skip straight to the text comparison.
                if (observerX.IsDepot && observerY.IsDepot)
                {
                    
                        ICatalogueGroup groupX = observerX.Depot as ICatalogueGroup;
                        ICatalogueGroup groupY = observerY.Depot as ICatalogueGroup;

                        if (groupX != null && groupY != null)
                        {
                            // A rule that implements IComparable<IGroupingRule> decides the order
                            // outright and is compared against the other group's rule object.
                            IComparable<IGroupingRule> itableX = groupX.GroupingRule as IComparable<IGroupingRule>;
                            IComparable<IGroupingRule> itableY = groupY.GroupingRule as IComparable<IGroupingRule>;

                            if (itableX != null && itableY != null)
                                return itableX.CompareTo(groupY.GroupingRule);

                            // Both rules must be present and ordered, and each rule gives its own
                            // group's property. If either property is null, the numeric step
                            // follows.
                            if (groupX.GroupingRule != null && groupX.GroupingRule.IsOrdered &&
                                groupY.GroupingRule != null && groupY.GroupingRule.IsOrdered)
                            {

                                IComparable itableX2 = groupX.GroupingRule.GetOrderingProperty(groupX);
                                IComparable itableY2 = groupY.GroupingRule.GetOrderingProperty(groupY);

                                if (itableX2 != null && itableY2 != null)
                                    return itableX2.CompareTo(itableY2); 
                            }
                            // Compares numeric prefixes, so "9 mm" sorts before "10 mm" even
                            // though the text comparison would put "10" first. A parse failure is
                            // ignored and the text comparison below decides.
                            try
                            {
                                double oX = tryParse(nodeX.Text);
                                double oY = tryParse(nodeY.Text);
                                if (oX != double.NaN && oY != double.NaN)
                                    return oX.CompareTo(oY);
                            }
                            catch (Exception) { }                               
                                
                        }
                }
                // Culture-sensitive text comparison is the final fallback for every pair not
                // decided above.
                return string.Compare(nodeX.Text, nodeY.Text);
            }

            #endregion IComparer Members
        }
        #region protected members

        protected IUserContext _context;
        private IItemCatalogue _catalogue;
        protected SplitterPanel _panel;
        /// <summary>
        /// One page per entity type id, filled by MvcAttach and reused for every selected entity of
        /// that type.
        /// </summary>
        private Dictionary<Guid, EntityPropertyControl> _propertyPages;

        /// <summary>
        /// The three menu items are created once and reused by every context menu. FillContextMenu
        /// stores the target node in each item's Tag for the click handlers to read.
        /// </summary>
        private ToolStripMenuItem _cmdNew;
        private ToolStripMenuItem _cmdCopy;
        private ToolStripMenuItem _cmdRemove;
        private bool _modified;
        /// <summary>
        /// Set while selection or editor state is being changed programmatically, so nested
        /// BeforeSelect and AfterSelect events return early.
        /// </summary>
        private bool _locked;
        /// <summary>
        /// Shown below the active property page. ActivatePropertiesPanel decides whether its clone
        /// action is enabled.
        /// </summary>
        private ModifierControl _modifierCtrl;

        #endregion protected members

        #region ctor

        public AssetTree()
        {
            // Menu items are built before any context menu can be requested, since FillContextMenu
            // only reuses them.
            CreateCommands();

            _modifierCtrl = new ModifierControl(this);
            _modifierCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Top;
        }

        /// <summary>
        /// The base tree uses this comparer to order nodes; see AssetsSorter for the tiers.
        /// </summary>
        protected override IComparer GetNodeComparer()
        {
            return new AssetsSorter();
        }


        #endregion ctor

        #region public methods

        private void CreateCommands()
        {
            _cmdNew = new ToolStripMenuItem(Manager.Properties.Strings.NewEntityMenuItem);
            _cmdNew.Image = Properties.Resources.add;
            _cmdNew.Click += new EventHandler(OnNewEntity);
            _cmdCopy = new ToolStripMenuItem(Manager.Properties.Strings.CopyEntityMenuItem);
            _cmdCopy.Image = Properties.Resources.Copy_16x16;
            _cmdCopy.Click += new EventHandler(OnCopyEntity);
            _cmdRemove = new ToolStripMenuItem(Manager.Properties.Strings.RemoveEntityMenuItem);
            _cmdRemove.Image = Properties.Resources.delete;
            _cmdRemove.Click += new EventHandler(OnRemoveEntity);
        }

        /// <summary>
        /// Validates the arguments and requires a connected context, then resolves the named
        /// catalogue and registers the tree as a view of its model. Only ErrorException is reported
        /// and turned into false. Other exceptions, including the one for an unknown catalogue,
        /// leave the method.
        /// </summary>
        public bool MvcAttach(IUserContext context, SplitterPanel panel, string catalogueName)
        {
            if (context == null) throw new ArgumentNullException("User Context");
            if (panel == null) throw new ArgumentNullException("Properties Panel");
            if (string.IsNullOrEmpty(catalogueName)) throw new ArgumentNullException("Catalogue Name");

            //context must be connected

            if (!context.IsConnected())
                throw new ErrorException("Disconnected.");

            try
            {
                _panel = panel;

                _context = context;

                _catalogue = context.GetCatalogue(catalogueName);

                if (_catalogue == null)
                {
                    throw new ArgumentNullException(string.Format("Can not retrieve catalogue {0}.", catalogueName));
                }

                // The dictionary is rebuilt on every attach, so pages from an earlier attachment
                // are not reused. Each key is the type id that OnAfterSelect matches against the
                // selected observer.
                _propertyPages = new Dictionary<Guid, EntityPropertyControl>();

                // The current user's id goes to each page, and the same id is used when lock state
                // is checked.
                var id = Program.Communicator.UserGuid;

                _propertyPages.Add(EntitiesGuid.Texture, (EntityPropertyControl)new TextureProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.Appearance, (EntityPropertyControl)new AppearanceProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.PhysicalMaterial, (EntityPropertyControl)new PhysicalMaterialProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.SheetMaterial, (EntityPropertyControl)new SheetMaterialProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.ShapeMaterial, (EntityPropertyControl)new ShapeMaterialProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.Manufacturer, (EntityPropertyControl)new ManufacturerProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.SawMachine, (EntityPropertyControl)new SawMachineProperties(_context, id));

                _propertyPages.Add(EntitiesGuid.EdgeCoveringMachine, (EntityPropertyControl)new EdgeCoveringMachineProperties(_context, id));

                // Attaching the view is the last step, so the tree is populated only after the
                // pages exist.
                context.AttachView(_catalogue.Model, this);
            }
            catch (ErrorException error)
            {
                WinApp.Report.Exception(error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverses MvcAttach. Pending changes are saved only if the user answers Yes. Declining
        /// leaves the static lists untouched.
        /// </summary>
        public void MvcDetach()
        {

            // If we have unsaved changes then prompt the user to save them.
            if (Changes())
            {
                if (MessageBox.Show(Properties.Strings.SaveAsset, string.Empty,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ApplyChanges();
                }
            }

            // Pages are cleared only after the save prompt, because ApplyChanges still reaches the
            // current page through the panel.
            _propertyPages.Clear();

            // The tree stops observing the catalogue model, and the context is released. MvcAttach
            // must run again before EnableEntity or entity creation can be used.
            _catalogue.Model.DelMvView(this);
            _context = null;
        }

        public override string GetLocaleName(string refName)
        {
            // Resource lookup by reference name. A name with no resource entry yields null.
            return Manager.Properties.Strings.ResourceManager.GetString(refName);
        }

        public override string CurrentLocale
        {
            // Two-letter ISO language of the UI thread, e.g. "en" or "de".
            get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        /// <summary>
        /// A no-op when nothing is selected or when the panel does not hold an entity page.
        /// </summary>
        public void StopEdit()
        {
            if (SelectedNode == null)
                return;
            // if there's an entity page then tell it to return its ID.

            // this will result in the data being copied back from the entity property  page, into the original entity.

            if (Editing)
            {
                ((EntityPropertyControl)_panel.Controls[0]).EntityId = Guid.Empty;
            }
        }

        /// <summary>
        /// The page is always added to the panel before the modifier control, so the first control
        /// alone tells whether an entity is being edited.
        /// </summary>
        public bool Editing
        {
            get { return _panel.Controls.Count > 0 && _panel.Controls[0] is EntityPropertyControl; }
        }

        /// <summary>
        /// Calls DropChanges on the page when the panel has any controls. The first control is
        /// assumed to be the entity page.
        /// </summary>
        public void UpdateEntityView()
        {
            if (_panel != null)
            {
                if (_panel.Controls != null)
                {
                    if (_panel.Controls.Count > 0)
                    {
                        ((EntityPropertyControl)_panel.Controls[0]).DropChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Only the selected node's editor is refreshed, and only when the panel holds an entity
        /// page.
        /// </summary>
        public void SetUpdateEntity(Guid id)
        {
            TreeNode foundNode = FindNodeForItem(id);
            TreeNode selectedNode = this.SelectedNode;
            if (foundNode != null && foundNode == selectedNode && Editing)
            {
                ((EntityPropertyControl)_panel.Controls[0]).DropChanges();
            }
        }

        /// <summary>
        /// Same icon rules as CustomizeNode. A queued new or modified entity shows 3. An unqueued
        /// entity the user may edit shows 1 and 2 when selected. An entity locked for the user
        /// shows 5. Ids with no node, and depot nodes, are left alone.
        /// </summary>
        public void UpdateImageIndex(Guid id)
        {
            TreeNode foundNode = FindNodeForItem(id);
            if (foundNode == null)
                return;
            WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = foundNode.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            if (observer.Item != null)
            {
                if (FindEntity(id))
                {
                    foundNode.ImageIndex = 3;
                    foundNode.SelectedImageIndex = 3;
                }
                else
                {
                    if (EnableEntity(id))
                    {
                        foundNode.ImageIndex = 1;
                        foundNode.SelectedImageIndex = 2;
                    }
                    else
                    {
                        foundNode.ImageIndex = 5;
                        foundNode.SelectedImageIndex = 5;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the initial icon for each node built by the base tree. Depots always get the
        /// folder image. Items are ranked: a pending change comes before lock state.
        /// </summary>
        protected override void CustomizeNode(WinApp.MvcControls.CatalogueTree.CatalogueObserver observer)
        {
            /*
             0 - Folder 16x16
             1 - Not lock object 16x16
             2 - Selected lock object 16x16
             3 - Edit entity 16x16
             4 - Selected edit entity 16x16
             5 - Lock entity 16x16
            */
            int _imageIndex = 0;
            if (observer.IsDepot)
            {
                _imageIndex = 0;
            }
            else
            {
                // The entity id is read from the item's object. Item observers are therefore
                // expected to carry an object.
                var id = observer.Item.Object.ID;
                if (FindEntity(id))
                {
                    _imageIndex = 3;
                }
                else
                {
                    if (EnableEntity(id))
                    {
                        _imageIndex = 1;
                    }
                    else
                    {
                        _imageIndex = 5;
                    }
                }
            }

            // The selected image equals the normal one here. The selected variants (2 and 4) are
            // set later by the selection handlers.
            observer.Node.ImageIndex = _imageIndex;
            observer.Node.SelectedImageIndex = _imageIndex;
        }

        /// <summary>
        /// Resets icons only for modified entities, not new ones. Entries without a node (deleted
        /// since) are skipped.
        /// </summary>
        private void ClearNodesImage()
        {
            for (int i = 0; i < _modifiedEntities.Count; i++)
            {
                Guid[] guidArr = _modifiedEntities[i];
                Guid idEntity = guidArr[0];
                TreeNode foundNode = FindNodeForItem(idEntity);
                if (foundNode != null)
                {
                    foundNode.ImageIndex = 1;

                    foundNode.SelectedImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// An id already in the modified or new list is not added twice. For a new entity this
        /// means later edits are sent once, as part of its creation.
        /// </summary>
        public static void AddModifiedEntity(Guid id, Guid type)
        {
            if (FindEntity(id)) return;
            Guid[] pair = new Guid[2];
            pair[0] = id;
            pair[1] = type;
            _modifiedEntities.Add(pair);
        }

        /// <summary>
        /// No duplicate check is made. Callers add each freshly created id once.
        /// </summary>
        public static void AddNewEntity(Guid id, Guid type)
        {
            Guid[] pair = new Guid[2];
            pair[0] = id;
            pair[1] = type;
            _newEntities.Add(pair);
        }

        /// <summary>
        /// Only RemoveAsset records deletions, and only for entities that were not created in this
        /// session.
        /// </summary>
        private static void AddDeletedEntity(Guid id, Guid type)
        {
            Guid[] pair = new Guid[2];
            pair[0] = id;
            pair[1] = type;
            _deletedEntities.Add(pair);
        }

        /// <summary>
        /// An entity with no lock object counts as editable. Otherwise its lock decides for the
        /// current user.
        /// </summary>
        private bool EnableEntity(Guid id)
        {
            ILocked lockedEntity = _context.GetObject<ILocked>(id);
            if (lockedEntity == null)
                return true;
            return lockedEntity.GetEnabled(Program.Communicator.UserGuid);
        }

        /// <summary>
        /// Looks only in the new list. It tells entities created in this session apart from
        /// existing ones.
        /// </summary>
        private bool FindNewEntity(Guid id)
        {
            for (int i = 0; i < _newEntities.Count; i++)
            {
                Guid[] guidArr = _newEntities[i];
                Guid idEntity = guidArr[0];
                if (idEntity == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// StopEdit runs first so the open page writes its data back. Any entry in the modified,
        /// new or deleted list then counts as a pending change.
        /// </summary>
        public bool Changes()
        {
            StopEdit();

            if (_modifiedEntities.Count > 0)
                return true;

            if (_newEntities.Count > 0)
                return true;

            if (_deletedEntities.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Looks in the modified and new lists but not the deleted one. A deleted entity therefore
        /// never gets the edited icon.
        /// </summary>
        private static bool FindEntity(Guid id)
        {
            for (int i = 0; i < _modifiedEntities.Count; i++)
            {
                Guid[] guidArr = _modifiedEntities[i];
                Guid idEntity = guidArr[0];
                if (idEntity == id)
                    return true;
            }
            for (int i = 0; i < _newEntities.Count; i++)
            {
                Guid[] guidArr = _newEntities[i];
                Guid idEntity = guidArr[0];
                if (idEntity == id)
                    return true;
            }
            return false;
        }


        #endregion public methods

        #region protected methods

        /// <summary>
        /// Before the selection moves, the current page writes back its data, and the old node's
        /// icon returns from its selected variant to its normal state.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // The old node is taken before the base handler runs, while SelectedNode still refers
            // to it.
            TreeNode oldSelectedNode = SelectedNode;
            base.OnBeforeSelect(e);

            // A selection change started from ApplyChanges or OnAfterSelect ends here, skipping
            // write-back and icon updates.
            if (_locked)
                return;

            _locked = true;

            StopEdit();

            if (oldSelectedNode != null)
            {
                WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = oldSelectedNode.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
                // Depot nodes have no item and keep their folder icon.
                if (observer.Item != null)
                {
                    Guid idEntity = observer.Item.Object.ID;
                    if (FindEntity(idEntity))
                    {
                        oldSelectedNode.ImageIndex = 3;
                        oldSelectedNode.SelectedImageIndex = 3;
                    }
                    else
                    {
                        if (EnableEntity(idEntity))
                        {                           
                            oldSelectedNode.ImageIndex = 1;
                            oldSelectedNode.SelectedImageIndex = 2;
                        }
                        else
                        {
                            oldSelectedNode.ImageIndex = 5;
                            oldSelectedNode.SelectedImageIndex = 5;
                        }
                    }
                }
            }
            _locked = false;
        }

        /// <summary>
        /// Loads the newly selected item into its type's page and shows the page in the panel. It
        /// then tells the communicator which entity is being edited. The panel is cleared only when
        /// no page applies, or when the node has no observer.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (_locked)
                return;

            // Update the selected node
            WinApp.MvcControls.CatalogueTree.CatalogueObserver catalogueObserver = e.Node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;

            if (catalogueObserver != null)
            {
                // Depots release any lock by sending empty ids and then clear the panel. Items
                // with no registered page only clear the panel, with no lock message.
                if (catalogueObserver.IsItem)
                {
                    // Get the entity type id
                    Guid entityTypeId = catalogueObserver.TypeID;

                    // If we have a property page defined for this entity
                    if (_propertyPages.ContainsKey(catalogueObserver.TypeID))
                    {
                        // Get the property page
                        var propertyPage = _propertyPages[entityTypeId];

                        // Set the type id
                        propertyPage.typeID = entityTypeId;

                        // Set the template that indicates the type of entity to display

                        _locked = true;


                        // Assigning the catalogue item switches the page to the new entity. The
                        // guard set just above keeps selection events raised meanwhile from
                        // re-entering.
                        propertyPage.CatalogueInfo = catalogueObserver.Item;

                        // The selected icon follows the same ranking as CustomizeNode, with the
                        // selected variants 4 and 2 for edited and free entities.
                        if (FindEntity(propertyPage.EntityId))
                        {                            
                            e.Node.SelectedImageIndex = 4;
                        }
                        else
                        {
                            if (EnableEntity(propertyPage.EntityId))
                            {                                
                                e.Node.SelectedImageIndex = 2;
                            }
                            else
                            {
                                e.Node.SelectedImageIndex = 5;
                            }
                        }

                        _locked = false;

                        // The id is read before the panel is rebuilt, so it refers to the entity
                        // just loaded.
                        var editEntityId = propertyPage.EntityId;
                        // Wire up the properties panel

                        ActivatePropertiesPanel(_panel, propertyPage);

                        // Lock the enitty unless it is a new entity
                        if (FindNewEntity(editEntityId))
                        {
                            // Empty ids release any lock held for the previous selection.
                            Program.Communicator.LockEntity(Guid.Empty, Guid.Empty, _modified);
                            // N.B. When we create a new asset, the selected node is unlocked as opposed to locked.
                            // The reason for this is that if we create a new asset, but then select another asset, without
                            // saving the new asset, then we never get notified that the new asset node has been deselected.
                            // Instead, we get an OnAfterSelect notifcation that the new asset node has been unselected in favor
                            // of the next select node.
                            return;
                        }
                        else
                        {
                            // Existing entities are locked by id and type for the user. Both
                            // branches return, so the page stays in the panel.
                            Program.Communicator.LockEntity(editEntityId, entityTypeId, _modified);
                            return;
                        }

                    }
                }
                else
                {
                    Program.Communicator.LockEntity(Guid.Empty, Guid.Empty, _modified);
                }
            }

            _panel.Controls.Clear();
        }


        /// <summary>
        /// Adds actions by node kind. A uniform depot gets New. A depot whose folder holds textures
        /// gets Remove. An item gets Remove and Copy. Nodes without an observer get nothing.
        /// </summary>
        public virtual void FillContextMenu(TreeNode node, ContextMenuStrip menu)
        {

            WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            if (observer == null)
                return;
            if (observer.IsDepot && observer.Depot.Uniform)
            {
                _cmdNew.Tag = node;
                menu.Items.Add(_cmdNew);

            }
            if (observer.IsDepot && observer.Depot.Folder.TypeID == Texture.TypeID)
            {
                _cmdRemove.Tag = node;
                menu.Items.Add(_cmdRemove);
            }

            if (observer.IsItem)
            {
                _cmdRemove.Tag = node;
                menu.Items.Add(_cmdRemove);

                _cmdCopy.Tag = node;
                menu.Items.Add(_cmdCopy);
            }
        }

        /// <summary>
        /// Writes the open page back, keeps the editor on the same entity, and on a networked
        /// communicator sends every queued new and modified entity. Icons are reset and all three
        /// lists are emptied whether or not anything was sent.
        /// </summary>
        public void ApplyChanges()
        {
            // ensure that the changes to the current object are copied back to its data structure.
            if (Editing)
            {
                TreeNode selected = this.SelectedNode;
                var page = (EntityPropertyControl)(_panel.Controls[0]);
                var id = page.EntityId;

                // set IDG to empty, this causes the controls in the properties panel to update their data
                // structures with the user's changes potentially invalidating the entity Controls.

                _locked = true;

                // Move the selection to some other node to stop the TreeView from re-resolving
                // and returning a new entity for the selected node. This does not happen if we
                // simple set the EntityID = empty guid from the current selected node.

                StopEdit();
                // The guard stays set while the page writes back, so any selection events it
                // causes skip their own handling.
                page.EntityId = Guid.Empty;
                _locked = false;

                // re-resolve the node to make sure we have the correct object in the tree
                TreeNode node = FindNodeForItem(id);

                // Reselect the node to ensure we have the correct object in the editor
                if (selected != node)
                {
                    // This sets the selected node generating a new entity for the selected node
                    SelectedNode = (node != null) ? node : Nodes[0];  // Refind node after appliction of edits as may be a new node. :-(
                }
                else
                {
                    // This does not cause the selected node to change and get a new entity for the
                    // selected node so we need to ensure that the contents of the editor is synchronised
                    // with the objects itentity guid.
                    page.EntityId = id;
                }
            }

            {
                // Entities are sent in passes by type. All textures go first, then appearances and
                // manufacturers, then materials and machines, then shape billets, sheet billets,
                // sheet scrap types and defect types. A queued type that matches no pass is not
                // sent.
                if (Program.Communicator.Net)
                {
                    // New and modified entries share one list, so each pass covers both kinds.
                    // Deleted entries are not sent here.
                    List<Guid[]> changedEntities = new List<Guid[]>();
                    for (int i = 0; i < _modifiedEntities.Count; i++)
                    {
                        changedEntities.Add(_modifiedEntities[i]);
                    }
                    for (int i = 0; i < _newEntities.Count; i++)
                    {
                        changedEntities.Add(_newEntities[i]);
                    }

                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.Texture)
                        {
                            // An entity with no XML stream, for example one no longer in the
                            // context, is skipped without error.
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);

                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.Appearance || entType == EntitiesGuid.Manufacturer)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);

                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.PhysicalMaterial || entType == EntitiesGuid.ShapeMaterial ||
                            entType == EntitiesGuid.SheetMaterial || entType == EntitiesGuid.EdgeCoveringMachine || entType == EntitiesGuid.SawMachine)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);

                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.ShapeBilletType)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);
                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.SheetBilletType)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);
                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {

                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.SheetScrapType)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);
                            }
                        }
                    }
                    for (int i = 0; i < changedEntities.Count; i++)
                    {
                        Guid[] guidArr = changedEntities[i];
                        Guid entType = guidArr[1];
                        if (entType == EntitiesGuid.DefectType)
                        {
                            MemoryStream entStream = Program.Context.GetXmlStream(guidArr[0], entType);
                            if (entStream != null)
                            {
                                Program.Communicator.SendEntity(entStream, guidArr[0], entType);

                            }
                        }
                    }


                    // The completion notice goes out only when some list held entries, even if
                    // none of them was sent.
                    if ((_modifiedEntities.Count > 0 || _deletedEntities.Count > 0 || _newEntities.Count > 0))
                        Program.Communicator.UpdateComplite();
                }

                // Icons are reset before the lists are emptied, because ClearNodesImage walks the
                // modified list.
                ClearNodesImage();

                _modifiedEntities.Clear();
                _deletedEntities.Clear();
                _newEntities.Clear();
            }
        }

        /// <summary>
        /// Discards pending changes. With a networked communicator, queued entities are restored or
        /// deleted only while a page is open. Without one, the server is restarted and the
        /// catalogue reloaded. Either way the three lists end up empty.
        /// </summary>
        public void CancelChanges()
        {
            if (Program.Communicator.Net)
            {
                if (Editing)
                {
                    ((EntityPropertyControl)_panel.Controls[0]).DropChanges();
                    // Modified and deleted entities are asked for again by id and type, to replace
                    // the local copies.
                    for (int i = 0; i < _modifiedEntities.Count; i++)
                    {
                        Guid[] guidArr = _modifiedEntities[i];
                        Guid entType = guidArr[1];
                        Guid idEntity = guidArr[0];

                        Program.Communicator.UpdateEntity(idEntity, entType);
                    }
                    for (int i = 0; i < _deletedEntities.Count; i++)
                    {
                        Guid[] guidArr = _deletedEntities[i];
                        Guid entType = guidArr[1];
                        Guid idEntity = guidArr[0];

                        Program.Communicator.UpdateEntity(idEntity, entType);
                    }

                    // Entities created in this session are deleted locally, unless a task still
                    // refers to one. In that case the linking task names are shown and the entity
                    // is kept.
                    for (int i = 0; i < _newEntities.Count; i++)
                    {
                        Guid[] guidArr = _newEntities[i];
                        Guid entType = guidArr[1];
                        Guid idEntity = guidArr[0];

                        IUnique value = _context.GetObject<IUnique>(idEntity);

                        List<string> tasksName = new List<string>();
                        Cursor old = this.Cursor;
                        this.Cursor = Cursors.WaitCursor;
                        bool find = _context.FindInTasks(value, ref tasksName, false);
                        this.Cursor = old;
                        if (find)
                        {
                            StringBuilder strMessage = new StringBuilder();
                            strMessage.AppendLine(Manager.Properties.Strings.LinkedItem);
                            for (int j = 0; j < tasksName.Count; j++)
                            {
                                strMessage.AppendLine(tasksName[j]);
                            }
                            WinApp.Report.Error(strMessage.ToString());
                        }
                        else
                        {
                            // The page for that type is emptied first, so it no longer points at
                            // the entity being deleted.
                            if (_propertyPages.ContainsKey(entType))
                                _propertyPages[entType].EntityId = Guid.Empty;

                            string strMessageError = string.Empty;
                            if (!_context.DeleteEntity(value, out strMessageError))
                            {
                                WinApp.Report.Error(strMessageError);
                            }
                        }
                    }
                    Program.Communicator.ClearListModifiedEntities();
                }
            }
            else
            {
                // Clearing the modified list before MvcDetach means its save prompt appears only
                // when new or deleted entries remain.
                if (!Program.Context.IsConnected()) return;

                _modifiedEntities.Clear();
                Cursor old = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                if (Program.Context.IsConnected())
                {
                    MvcDetach();
                }
                // The order matters: detach, restart the server, log in again, mark this side as
                // the server, then reattach to the "Works.Assets" catalogue.
                ConnectionManager.RestartServer();
                ConnectionManager.Login(Program.Context);
                Program.Communicator.SetIsServer(); // the restarted server has to be told again that it writes the files
                MvcAttach(Program.Context, _panel, "Works.Assets");
                this.Cursor = old;
            }
            _modifiedEntities.Clear();
            _deletedEntities.Clear();
            _newEntities.Clear();
        }

        /// <summary>
        /// Needs an open page. The page's NewEntity result is created in the context and queued as
        /// new, and the page switches to the clone. Billets of the selected node's sheet or shape
        /// material are copied to the clone.
        /// </summary>
        public void CreateClone()
        {
            if (!Editing)
                return;

            TreeNode selected = this.SelectedNode;

            EntityPropertyControl control = (EntityPropertyControl)(_panel.Controls[0]);
            IUnique clone = control.NewEntity();
            _context.CreateEntity(clone);
            control.EntityId = clone.ID;
            AddNewEntity(clone.ID, control.typeID);
            // The selected node is captured before the page switches. The copy therefore reads
            // billets from the original material, not the clone.
            CopyAssetMaterial(clone, selected);
            UpdateImageIndex(clone.ID);
        }
        #endregion protected methods

        #region private methods

        /// <summary>
        /// Menu clicks act on the node stored in the item's Tag. Calls from DatabaseManager act on
        /// the current selection. Any other sender is ignored.
        /// </summary>
        public void OnNewEntity(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                NewAsset(item.Tag as TreeNode);
                return;
            }
            if (sender is DatabaseManager)
            {
                NewAsset(SelectedNode);
                return;
            }
        }
        /// <summary>
        /// Recursively deletes the contents of a texture folder without task checks. Nested texture
        /// folders are descended into, and every other child goes through RemoveAsset. A child
        /// without an observer ends the whole walk at that point.
        /// </summary>
        private void RemoveDeport(TreeNode node)
        {
            if (node.GetNodeCount(false) == 0)
            {
                return;
            }
            // The children are copied first, so each child is visited once whether or not its
            // deletion succeeds.
            TreeNode[] subNodes = new TreeNode[node.Nodes.Count];
            node.Nodes.CopyTo(subNodes, 0);
            foreach (TreeNode subNode in subNodes)
            {
                WinApp.MvcControls.CatalogueTree.CatalogueObserver subObserver = subNode.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
                if (subObserver == null)
                    return;
                if (subObserver.IsDepot && subObserver.Depot.Folder.TypeID == Texture.TypeID)
                {
                    RemoveDeport(subNode);
                }
                else
                {
                    RemoveAsset(subNode, false);
                }
            }

        }
        /// <summary>
        /// Menu clicks use the node in the item's Tag, calls from DatabaseManager use the
        /// selection, and both open the new-entity dialog through NewAsset.
        /// </summary>
        public void OnCopyEntity(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)

            {
                NewAsset(item.Tag as TreeNode);
                return;
            }
            if (sender is DatabaseManager)
            {
                NewAsset(SelectedNode);
                return;
            }
        }

        /// <summary>
        /// A texture folder is emptied recursively under a wait cursor and without task checks. Any
        /// other node is removed singly, after a check that no task refers to it.
        /// </summary>
        public void OnRemoveEntity(object sender, EventArgs e)
        {

            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                TreeNode node = item.Tag as TreeNode;
                if (node == null)
                    return;
                WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
                if (observer == null)
                    return;
                if (observer.IsDepot && observer.Depot.Folder.TypeID == Texture.TypeID)
                {
                    Cursor old = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    RemoveDeport(node);
                    this.Cursor = old;
                }
                else
                {
                    RemoveAsset(node, true);
                }
                return;
            }
            if (sender is DatabaseManager)
            {
                RemoveAsset(SelectedNode, true);
                return;
            }
        }

        /// <summary>
        /// Walks up from the given node to the nearest depot to learn the entity type. The original
        /// node is still passed to the page. A dialog holds the new page, and the entity is created
        /// and queued only when the user confirms. Any exception, including an unsupported type, is
        /// reported rather than raised.
        /// </summary>
        private void NewAsset(TreeNode node)
        {
            TreeNode _node = node;
            WinApp.MvcControls.CatalogueTree.CatalogueObserver observer = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            while (!observer.IsDepot)
            {
                node = node.Parent;
                observer = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            }
            Guid entityType = observer.TypeID;

            try
            {

                // Create a new entity page that is disconnected from its source data.
                EntityPropertyControl page = CreateAssetPage(entityType, _node);

                // The depot is the creation context while the dialog is open. It is reset
                // afterwards whether the user confirms or cancels.
                page.CreationContext = observer.Depot;
                // Display the page in a dialog form
                NewEntityForm dialog = new NewEntityForm(page, _panel.PointToScreen(_panel.DisplayRectangle.Location));

                // Did the user ok the new entity?
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Yep, get the newly created entity
                    IUnique entity = page.NewEntity();
                    // Create the entity server side.
                    _context.CreateEntity(entity);
                    AddNewEntity(entity.ID, entityType);

                    UpdateImageIndex(entity.ID);
                }
                page.CreationContext = null;
            }
            catch (Exception err)
            {
                WinApp.Report.Exception(err);
            }
        }



        /// <summary>
        /// Deletes one item node's entity. With findInTasks, the deletion is refused and the
        /// linking task names are reported when any task uses the entity. A failed delete is
        /// reported and nothing is queued.
        /// </summary>
        private void RemoveAsset(TreeNode node, bool findInTasks)
        {
            WinApp.MvcControls.CatalogueTree.CatalogueObserver catalogueObserver = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            if (catalogueObserver == null)
                return;
            Guid entityTypeId = catalogueObserver.TypeID;
            if (findInTasks)
            {
                List<string> tasksName = new List<string>();
                Cursor old = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                bool find = _context.FindInTasks(catalogueObserver.Item.Object, ref tasksName, false);
                this.Cursor = old;
                if (find)
                {
                    StringBuilder strMessage = new StringBuilder();
                    strMessage.AppendLine(Manager.Properties.Strings.LinkedItem);
                    for (int j = 0; j < tasksName.Count; j++)
                    {
                        strMessage.AppendLine(tasksName[j]);
                    }

                    WinApp.Report.Error(strMessage.ToString());
                    return;
                }
                if (_propertyPages.ContainsKey(entityTypeId))
                    _propertyPages[entityTypeId].EntityId = Guid.Empty;
            }

            Guid idEntity = catalogueObserver.Item.Object.ID;
            string errText = string.Empty;
            
            if (!_context.DeleteEntity(catalogueObserver.Item.Object, out errText))
            {
                WinApp.Report.Error(errText);
                return;
            }

            // An entity created in this session leaves the new list and is never sent. An existing
            // one is queued as deleted and reported to the communicator.
            if (FindNewEntity(idEntity))
            {
                for (int i = 0; i < _newEntities.Count; i++)
                {
                    Guid[] guidArr = _newEntities[i];
                    Guid _idEntity = guidArr[0];
                    if (_idEntity == idEntity)
                    {
                        _newEntities.Remove(guidArr);
                        return;
                    }
                }
            }
            else
            {
                AddDeletedEntity(idEntity, entityTypeId);
                Program.Communicator.AddModifiedEntity(idEntity, Guid.Empty,true);
            }
        }

        /// <summary>
        /// Rebuilds the panel only when the page is not already shown. Reselecting an entity of the
        /// same type keeps the panel as it is.
        /// </summary>
        protected void ActivatePropertiesPanel(SplitterPanel panel, EntityPropertyControl control)
        {
            if (!panel.Controls.Contains(control))
            {
                control.AutoScroll = true;
                panel.Controls.Clear();
                panel.Controls.Add(control);

                panel.Controls.Add(_modifierCtrl);
                // The modifier control sits directly under the page. For a 300-pixel-high page at
                // (0,0), it goes to (0,300).
                _modifierCtrl.Location = control.Location + new Size(0, control.Height);

                // Cloning is offered for every page type except textures.
                _modifierCtrl.CloneEnable = !(control is TextureProperties);
            }
        }

        /// <summary>
        /// For each billet of the selected sheet material, makes a new billet for the clone with
        /// the same dimension and a copied wane. Each one is queued under the sheet billet type, so
        /// ApplyChanges sends it after the materials.
        /// </summary>
        private void CopySheetMaterialBillets(IUnique clone, TreeNode selected)
        {
            SheetMaterial material = clone as SheetMaterial;
            if (material == null)
                return;

            SheetMaterial origMaterial = (selected.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver).Item.Object as SheetMaterial;

            // One builder is reused. Every field that varies is reassigned on each iteration
            // before NewEntity.
            SheetBilletBuilder builder = new SheetBilletBuilder();
            builder.InitDefault();


            for (int i = 0; i < origMaterial.Billets.Count; i++)
            {
                ISheetBillet orig = origMaterial.Billets[i];
                builder._material = material;
                builder._dimension = orig.Dimension;
                builder.Wane = new SheetWane(orig.Wane.Top, orig.Wane.Left, orig.Wane.Bottom, orig.Wane.Right);

                ISheetBillet billet = (ISheetBillet)builder.NewEntity();
                _context.CreateEntity(billet);
                AddNewEntity(billet.ID, EntitiesGuid.SheetBilletType);
            }
        }
        /// <summary>
        /// Shape counterpart of CopySheetMaterialBillets. It copies length and both wanes onto new
        /// billets for the clone and queues them under the shape billet type.
        /// </summary>
        private void CopyShapeMaterialBillets(IUnique clone, TreeNode selected)
        {

            ShapeMaterial material = clone as ShapeMaterial;
            if (material == null)
                return;

            ShapeMaterial origMaterial = (selected.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver).Item.Object as ShapeMaterial;

            ShapeBilletBuilder builder = new ShapeBilletBuilder();
            builder.InitDefault();


            for (int i = 0; i < origMaterial.Billets.Count; i++)
            {
                IShapeBillet orig = origMaterial.Billets[i];
                builder._material = material;
                builder._length = orig.Length;
                builder._startWane = orig.StartWane;
                builder._endWane = orig.EndWane;

                IShapeBillet billet = (IShapeBillet)builder.NewEntity();
                _context.CreateEntity(billet);
                AddNewEntity(billet.ID, EntitiesGuid.ShapeBilletType);
            }
        }


        /// <summary>
        /// Materials of other kinds have no billets to copy and are left alone.
        /// </summary>
        private void CopyAssetMaterial(IUnique clone, TreeNode selected)
        {
            var observer = selected.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;
            if (observer.Item.Object is SheetMaterial)
            {
                CopySheetMaterialBillets(clone, selected);
            }
            else if (observer.Item.Object is ShapeMaterial)
            {
                CopyShapeMaterialBillets(clone, selected);

            }
        }

        /// <summary>
        /// Maps a type id to a fresh page. Sheet and shape pages also receive the node the request
        /// came from. Any other id throws ArgumentException, which NewAsset reports.
        /// </summary>
        private EntityPropertyControl CreateAssetPage(Guid id, TreeNode selected)
        {
            var userId = Program.Communicator.UserGuid;
            if (id == EntitiesGuid.Texture)
                return new TextureProperties(_context, userId);

            if (id == EntitiesGuid.Appearance)
                return new AppearanceProperties(_context, userId);

            if (id == EntitiesGuid.PhysicalMaterial)
                return new PhysicalMaterialProperties(_context, userId);

            if (id == EntitiesGuid.SheetMaterial)
                return new SheetMaterialProperties(_context, userId, selected);

            if (id == EntitiesGuid.ShapeMaterial)
                return new ShapeMaterialProperties(_context, userId, selected);

            if (id == EntitiesGuid.SawMachine)
                return new SawMachineProperties(_context, userId);

            if (id == EntitiesGuid.Manufacturer)
                return new ManufacturerProperties(_context, userId);

            if (id == EntitiesGuid.EdgeCoveringMachine)
                return new EdgeCoveringMachineProperties(_context, userId);

            throw new ArgumentException("Invalid page id:" + id.ToString());
        }

        /// <summary>
        /// Acts only when the selection is an item. Insert starts a new asset of its depot's type,
        /// and Delete removes it after the task check.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            TreeNode node = SelectedNode;
            if (node == null)
                return;
            var observer = node.Tag as WinApp.MvcControls.CatalogueTree.CatalogueObserver;

            if (observer == null || !observer.IsItem)
                return;

            if (e.KeyCode == Keys.Insert)
            {
                NewAsset(node);
            }
            else if (e.KeyCode == Keys.Delete)
            {

                RemoveAsset(node, true);

            }
        }

        #endregion private methods

        #region private members

        /// <summary>
        /// Shared by every AssetTree. Each entry is a two-element array holding the entity id first
        /// and its type id second.
        /// </summary>
        private static List<Guid[]> _modifiedEntities = new List<Guid[]>();
        private static List<Guid[]> _deletedEntities = new List<Guid[]>();
        private static List<Guid[]> _newEntities = new List<Guid[]>();
        #endregion private members


    }
}
