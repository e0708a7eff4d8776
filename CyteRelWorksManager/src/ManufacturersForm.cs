/*
 * Shows manufacturers grouped by asset type and lets the user add, edit and remove them through
 * the user context. On form load the nested ManufacturerList registers with the context as a view.
 * An UpdateCode.All update rebuilds one list group per "AssetTypes" item, with the IAsset stored
 * in the group's Tag. For every IManufacturer the context asks the list for a ListViewObserver,
 * which adds, renames or removes that manufacturer's rows, one per group whose asset it produces.
 * The Add, Remove and Properties handlers never edit the list themselves; rows change only through
 * MvUpdateView and the observers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.WinApp;
using CyteRel.Works.Server;
using CyteRel.Works.Communication;
using CyteRel.Works.Assets;

namespace CyteRel.Works.Manager
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal class ManufacturersForm : ErrorHandlingForm
    {
        #region Атрибуты

        [System.Reflection.Obfuscation(Exclude = true)]
        private ManufacturerList manufacturerList;
        /// <summary>
        /// User context from the caller; the dialogs and deletion use it, and the list is attached
        /// to it on load.
        /// </summary>
        private IUserContext _context;
        /// <summary>
        /// First element of the preferred types, or null when that sequence is empty; it is handed
        /// to NewManufacturerForm when adding.
        /// </summary>
        private IAsset _preferredAsset;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnAdd;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnRemove;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnClose;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.ColumnHeader Manufacturer;
        private IContainer components;
        [System.Reflection.Obfuscation(Exclude = true)]
        private System.Windows.Forms.Button btnProperties;
        #endregion

        #region Конструктор
        public ManufacturersForm(IUserContext context, IEnumerable<IAsset> preferredTypes)
        {
            _context = context;
            _preferredAsset = null;
            // Only the first element is kept, and the loop breaks at once; a null sequence would
            // throw here.
            foreach (IAsset asset in preferredTypes)
            {
                _preferredAsset = asset;
                break;
            }
            InitializeComponent();
        }
        #endregion

        #region Обработчики сообщений

        private void OnClose(object sender, System.EventArgs e)
        {
            Close();
        }

        private void ManufacturersForm_Load(object sender, System.EventArgs e)
        {
            // Connects the list to the context so that it receives view updates and observers;
            // until this runs, MvUpdateView would fail because the list's own context is still
            // null.
            manufacturerList.Attach(_context);
        }

        /// <summary>
        /// Adds one row per group whose asset the manufacturer produces, with the asset name and
        /// manufacturer name as its two columns; e.g. three groups where two assets are produced
        /// give two rows. These rows get no Tag.
        /// </summary>
        void AddManufacturer(IManufacturer manufacturer)
        {
            foreach (System.Windows.Forms.ListViewGroup group in manufacturerList.Groups)
            {
                // Group tags hold the IAsset set in ManufacturerList.MvUpdateView.
                IAsset asset = (IAsset)group.Tag;
                if (manufacturer.Produce(asset))
                {
                    System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(
                        new string[] {
                            ((INamed)asset).Name,
                            ((INamed)manufacturer).Name
                        },
                        -1);
                    item.Group = group;
                    manufacturerList.Items.Add(item);
                }
            }
        }

        private void OnNewManufacturer(object sender, EventArgs e)
        {
            // Opens the dialog modally with the preferred asset and no existing manufacturer; any
            // new row comes from the observer path, not from here.
            NewManufacturerForm dlg = new NewManufacturerForm(_context, _preferredAsset, null);
            dlg.ShowDialog();
        }

        private void OnRemoveManufacturer(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            if (manufacturerList.SelectedItems.Count == 0)
                return;
            // The Tag is the Pair that the observer stored when it created the row.
            IManufacturer manufacturer = ((ManufacturerList.Pair)this.manufacturerList.SelectedItems[0].Tag)._manufacturer;
            if (manufacturer != null)
            {
                string description = string.Empty;
                // On failure DeleteEntity fills description with the reason, which is shown as an
                // error; success shows nothing.
                if (!_context.DeleteEntity(manufacturer, out description))
                {
                    CyteRel.WinApp.Report.Error(description);
                }
            }
        }

        private void OnManufacturerChanged(object sender, System.EventArgs e)
        {
            // Only Remove follows the selection; Properties stays enabled and its handler returns
            // early when nothing is selected.
            this.btnRemove.Enabled = manufacturerList.SelectedItems.Count > 0;
        }

        private void OnChangeManufacturer(object sender, System.EventArgs e)
        {
            if (manufacturerList.SelectedItems.Count == 0)
                return;
            IManufacturer manufacturer = ((ManufacturerList.Pair)this.manufacturerList.SelectedItems[0].Tag)._manufacturer;
            // A null asset with an existing manufacturer opens the same dialog for the selected
            // manufacturer instead of a new one.
            NewManufacturerForm dlg = new NewManufacturerForm(_context, null, manufacturer);
            dlg.ShowDialog();
        }
        #endregion

        #region Contructor/Destructror

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls from resources: a single-select, full-row details list sorted
        /// descending whose selection change drives the Remove button. btnClose is the
        /// CancelButton, so Escape also closes the form, and Load attaches the list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManufacturersForm));
            this.manufacturerList = new ManufacturerList();
            this.Manufacturer = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnProperties = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // manufacturerList
            // 
            this.manufacturerList.AccessibleDescription = null;
            this.manufacturerList.AccessibleName = null;
            resources.ApplyResources(this.manufacturerList, "manufacturerList");
            this.manufacturerList.BackgroundImage = null;
            this.manufacturerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Manufacturer});
            this.manufacturerList.Font = null;
            this.manufacturerList.FullRowSelect = true;
            this.manufacturerList.GridLines = true;
            this.manufacturerList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("manufacturerList.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("manufacturerList.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("manufacturerList.Items2")))});
            this.manufacturerList.MultiSelect = false;
            this.manufacturerList.Name = "manufacturerList";
            this.manufacturerList.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.manufacturerList.UseCompatibleStateImageBehavior = false;
            this.manufacturerList.View = System.Windows.Forms.View.Details;
            this.manufacturerList.SelectedIndexChanged += new System.EventHandler(this.OnManufacturerChanged);
            // 
            // Manufacturer
            // 
            resources.ApplyResources(this.Manufacturer, "Manufacturer");
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.Font = null;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnNewManufacturer);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleDescription = null;
            this.btnRemove.AccessibleName = null;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BackgroundImage = null;
            this.btnRemove.Font = null;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveManufacturer);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // btnProperties
            // 
            this.btnProperties.AccessibleDescription = null;
            this.btnProperties.AccessibleName = null;
            resources.ApplyResources(this.btnProperties, "btnProperties");
            this.btnProperties.BackgroundImage = null;
            this.btnProperties.Font = null;
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.UseVisualStyleBackColor = true;
            this.btnProperties.Click += new System.EventHandler(this.OnChangeManufacturer);
            // 
            // ManufacturersForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnProperties);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.manufacturerList);
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManufacturersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.ManufacturersForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region ManufacturerList

        /// <summary>
        /// ListView acting as an MVC view: the view callbacks rebuild the groups, and
        /// per-manufacturer observers fill the rows.
        /// </summary>
        public class ManufacturerList : System.Windows.Forms.ListView,IMvcView
        {
            private IUserContext _context;

            /// <summary>
            /// Must run before any update reaches MvUpdateView, which reads _context.
            /// </summary>
            public void Attach(IUserContext context)
            {
                _context = context;
                _context.AttachView(this);
            }

            /// <summary>
            /// UpdateCode.All clears all rows and groups and recreates one group per asset type,
            /// leaving rows to the observers; UpdateCode.Update only repaints. Other codes are
            /// ignored here.
            /// </summary>
            public void MvUpdateView(UpdateCode code)
            {
                if (code == UpdateCode.All)
                {
                    this.Items.Clear();
                    this.Groups.Clear();
                    // Each named item must be an IAsset, or the cast in the loop throws.
                    foreach (IAsset item in _context.GetNamedItems("AssetTypes"))
                    {
                        ListViewGroup group = new ListViewGroup(item.Name, HorizontalAlignment.Left);
                        group.Tag = item;
                        this.Groups.Add(group);
                    }
                }
                if (code == UpdateCode.Update)
                {
                    this.Update();
                }
            }

            public void OnMvUpdate(Observer observer, UpdateCode ns)
            {
            }
            /// <summary>
            /// Only manufacturers get observers from this view.
            /// </summary>
            public bool IsSuitable(ModelObject obj)
            {
                return obj is IManufacturer;
            }
            /// <summary>
            /// Each model object gets its own observer with its own row list.
            /// </summary>
            public Observer CreateObserverFor(ModelObject obj)
            {
                return new ListViewObserver();
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
            }

            /// <summary>
            /// Tracks, in _items, the rows it created for one manufacturer, at most one per asset
            /// ID.
            /// </summary>
            public class ListViewObserver : Observer
            {
                List<ListViewItem> _items;
                public ListViewObserver()
                {
                    _items = new List<ListViewItem>();
                }

                /// <summary>
                /// Maps UpdateCode.All to create, Update and CreateOrUpdate to update, and Delete
                /// and DeleteOrUpdate to delete.
                /// </summary>
                protected internal override void MvUpdate(UpdateCode code)
                {
                    switch (code)
                    {
                        case UpdateCode.All:
                            OnCreate();
                            break;
                        case UpdateCode.Update:
                        case UpdateCode.CreateOrUpdate:
                            OnUpdate();
                            break;
                        case UpdateCode.Delete:
                        case UpdateCode.DeleteOrUpdate:
                            OnDelete();
                            break;
                    }
                }

                /// <summary>
                /// For each group whose asset the manufacturer produces, adds a row unless _items
                /// already holds one with that asset ID, so repeated calls do not add duplicates to
                /// _items.
                /// </summary>
                void OnCreate()
                {
                    ManufacturerList list = (ManufacturerList)MvcView;
                    IManufacturer manufacturer = (IManufacturer)ModelObject;

                    foreach (ListViewGroup group in list.Groups)
                    {
                        IAsset asset = (IAsset)group.Tag;
                        if (manufacturer.Produce(asset))
                        {
                            ListViewItem item = null;
                            for (int index = _items.Count - 1; index >= 0; index--)
                            {
                                IAsset other = ((Pair)this._items[index].Tag)._asset;
                                if (asset.ID == other.ID)
                                {
                                    item = this._items[index];
                                    break;
                                }
                            }
                            if (item == null)
                            {
                                item = new System.Windows.Forms.ListViewItem(
                                     manufacturer.Name,
                                     group);
                                item.Tag = new Pair(asset, manufacturer);
                                _items.Add(item);
                                list.Items.Add(item);
                            }
                        }
                    }
                    // Selects the first tracked row when this manufacturer has any.
                    if (_items.Count > 0)
                        _items[0].Selected = true;
                }

                /// <summary>
                /// Like OnCreate, but it also renames existing rows and drops rows for assets no
                /// longer produced. E.g. a manufacturer producing A and B that now produces only A
                /// keeps A's row, renamed, and loses B's row.
                /// </summary>
                void OnUpdate()
                {
                    ManufacturerList list = (ManufacturerList)MvcView;
                    IManufacturer manufacturer = (IManufacturer)ModelObject;

                    foreach (ListViewGroup group in list.Groups)
                    {
                        IAsset asset = (IAsset)group.Tag;
                        if (manufacturer.Produce(asset))
                        {
                            ListViewItem item = null;
                            for (int index = _items.Count - 1; index >= 0; index--)
                            {
                                IAsset other = ((Pair)this._items[index].Tag)._asset;
                                if (asset.ID == other.ID)
                                {
                                    item = this._items[index];
                                    break;
                                }
                            }
                            if (item == null)
                            {
                                item = new System.Windows.Forms.ListViewItem(
                                     manufacturer.Name,
                                     group);
                                item.Tag = new Pair(asset, manufacturer);
                                _items.Add(item);
                                list.Items.Add(item);
                            }
                            else
                            {
                                item.Text = manufacturer.Name;
                            }
                        }
                        else
                        {
                            // Walks backwards so that removing an entry does not shift the indexes
                            // still to be checked.
                            for (int index = _items.Count - 1; index >= 0; index--)
                            {
                                IAsset other = ((Pair)this._items[index].Tag)._asset;
                                if (asset.ID == other.ID)
                                {
                                    ListViewItem removed = this._items[index];
                                    this._items.Remove(removed);
                                    list.Items.Remove(removed);
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Removes every row this observer created from the list, then forgets them.
                /// </summary>
                void OnDelete()
                {
                    ManufacturerList list = (ManufacturerList)MvcView;
                    for (int item = 0; item < this._items.Count; item++)
                    {
                        list.Items.Remove(this._items[item]);
                    }
                    _items.Clear();
                }
           }

            /// <summary>
            /// Row tag linking a row to its asset, matched by ID in the observer, and to its
            /// manufacturer, used by Remove and Properties.
            /// </summary>
            public class Pair
            {
                public readonly IAsset _asset;
                public readonly IManufacturer _manufacturer;
                public Pair(IAsset asset, IManufacturer manufacturer)
                {
                    _asset = asset;
                    _manufacturer = manufacturer;
                }
            }
        }
        #endregion
    }
}
