/*
 * Shows a catalogue as a modal tree, limits it to depots of one folder type and the items they
 * hold, and returns the object the user picks. A caller invokes Select, which positions the form,
 * attaches the nested tree to the catalogue model as a view, preselects the node for an item id,
 * shows the dialog, and detaches the view once it closes. OK reads the observer stored in the
 * selected node's Tag and keeps its wrapped object for SelectedObject. A text search marks found
 * nodes in bold and expands their ancestors, and cancelling the search restores the normal font.
 * The case and whole-word options are written to application settings only when OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.WinApp.Properties;

namespace CyteRel.WinApp.MvcControls
{
  public class CatalogueSelectorForm : ErrorHandlingForm
  {
    /// <summary>
    /// Tree that takes name lookup from a resolver and admits only depots whose folder type equals
    /// _FolderID, plus items in such depots that the owning form also accepts. The form fills these
    /// fields: _form in its constructor, _nameResolver through NameResolver, and _FolderID in
    /// Select.
    /// </summary>
    protected class SelectorTree : CatalogueTree
    {
      public INameResolver _nameResolver;
      public Guid _FolderID;
      public CatalogueSelectorForm _form;

      [Browsable(false)]
      [Localizable(false)]
      public override string GetLocaleName(string refName)
      {
        return _nameResolver.GetLocaleName(refName);
      }

      [Browsable(false)]
      [Localizable(false)]
      public override string CurrentLocale
      {
        // In design mode it returns an empty string, so the designer never reads _nameResolver.
        get { return this.DesignMode ? "" : _nameResolver.CurrentLocale; }
      }

      public override bool IsSuitable(ModelObject obj)
      {
        if (obj is IDepot)
        {
          return IsSuitableDepot((IDepot)obj);
        }
        else if (obj is IItemEnvelope)
        {
          IItemEnvelope item = (IItemEnvelope)obj;
          // An item passes only if its depot has the right folder type and the form's virtual
          // IsSuitable accepts the wrapped object. The base form accepts every object.
          return IsSuitableDepot((IDepot)item.Depot) && _form.IsSuitable(item.Object);
        }
        else
        {
          return false;
        }
      }

      private bool IsSuitableDepot(IDepot depot)
      {
        return depot.Folder.TypeID == _FolderID;
      }
    }

    private CyteRel.Works.Core.IUnique _selectedObject;
    private Point _desktopLocation;
    private Size _desktopSize;
    private Font _markFont;
    private Font _normFont;

    private IContainer components;

    [Obfuscation(Exclude = true)]
    protected SelectorTree catalogueView;

    [Obfuscation(Exclude = true)]
    protected Button btnOK;

    [Obfuscation(Exclude = true)]
    protected Button btnCancel;

    [Obfuscation(Exclude = true)]
    private ToolTip toolTip;

    [Obfuscation(Exclude = true)]
    private Button btnCancelSearch;

    [Obfuscation(Exclude = true)]
    private Button btnSearchMaterial;

    [Obfuscation(Exclude = true)]
    private CheckBox chkRegister;

    [Obfuscation(Exclude = true)]
    private TextBox edtSearchString;

    [Obfuscation(Exclude = true)]
    private CheckBox chkWordOnly;

    public IUnique SelectedObject
    {
      get { return _selectedObject; }
    }

    public void AddCustomNode(string refName)
    {
      catalogueView.AddCustomNode(refName);
    }

    public bool Select(IItemCatalogue catalogue, Guid folderID, Guid itemID, Component c)
    {
      Point desktopLocation = new Point(0, 0);

      if (c is Control)
      {
        Control owner = (Control)c;
        // The form's top-left corner goes to the owner's bottom-right corner, converted to screen
        // coordinates through the parent. For example, an owner at (10,20) with size 80x24 gives
        // the parent point (90,44), which is then mapped to the screen.
        desktopLocation = owner.Parent.PointToScreen(owner.Location + owner.Size);
      }

      return Select(catalogue, folderID, itemID, desktopLocation);
    }

    public bool Select(IItemCatalogue catalogue, Guid folderID, Guid itemID, Point desctopLocation)
    {
      catalogueView._FolderID = folderID;
      _desktopSize = Size;
      _desktopLocation = desctopLocation;
      // Only the bottom edge is clamped, against the primary screen's working-area height. For
      // example, Y 700 with height 400 and a working height of 1040 gives a bottom at 1100, so
      // pixelsCut is 60 and the height becomes 340. Width and X stay unchanged.
      Point downPoint = _desktopLocation + Size;
      int pixelsCut = downPoint.Y - Screen.PrimaryScreen.WorkingArea.Height;

      if (pixelsCut > 0)
      {
        _desktopSize = new Size(Size.Width, Size.Height - pixelsCut);
      }

      // The bounds are also kept in fields because OnActivated applies them again on first
      // activation.
      SetDesktopBounds(_desktopLocation.X, _desktopLocation.Y, _desktopSize.Width, _desktopSize.Height);


      // The tree is a model view only while the dialog is open. FindNodeForItem falls back to the
      // first root node unless exactly one node matches the id.
      catalogue.Model.AddMvView(catalogueView);
      catalogueView.SelectedNode = catalogueView.FindNodeForItem(itemID);

      bool haveSelected = ShowDialog() == DialogResult.OK;

      catalogue.Model.DelMvView(catalogueView);

      return haveSelected;
    }

    /// <summary>
    /// Stays true until the first activation, so the stored bounds are reapplied only once.
    /// </summary>
    bool _setSize = true;

    public CatalogueSelectorForm()
    {
      InitializeComponent();

      catalogueView._form = this;
      // Called directly so the search button's enabled state matches the initial text before any
      // edit.
      SelectStringChanged(null, EventArgs.Empty);
      MarkFonts();

      chkRegister.Checked = Settings.Default.SelectMaterialRegister;
      chkWordOnly.Checked = Settings.Default.SelectMaterialWordOnly;
      btnCancelSearch.Enabled = false;
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);

      if (_setSize)
      {
        SetDesktopBounds(_desktopLocation.X, _desktopLocation.Y, _desktopSize.Width, _desktopSize.Height);

      }
      _setSize = false;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      if (!DesignMode)
      {
        // The node chosen in Select is saved and assigned again after expanding and focusing the
        // tree, so that preselection is what the user sees.
        TreeNode node = catalogueView.SelectedNode;
        catalogueView.ExpandAll();
        catalogueView.Select();
        catalogueView.SelectedNode = node;
      }
    }
    #region Свойства
    [Browsable(false)]
    public INameResolver NameResolver
    {
      get { return catalogueView._nameResolver; }
      set { catalogueView._nameResolver = value; }
    }

    [Browsable(false)]
    public bool HasSelectedObject
    {
      get { return _selectedObject != null; }
    }

    [Browsable(false)]
    private IItemEnvelope SelectedItem
    {
      // Throws if there is no selected node or its Tag is null, which is why OnOK checks the Tag
      // first.
      get { return ((CatalogueTree.CatalogueObserver)catalogueView.SelectedNode.Tag).Item; }
    }
    #endregion Свойства

    #region Реализация
    /// <summary>
    /// Overridable filter for wrapped objects, used by SelectorTree.IsSuitable.
    /// </summary>
    protected virtual bool IsSuitable(IUnique item)
    {
      return true;
    }

    #region События
    private void OnItemSelected(object sender, TreeViewEventArgs e)
    {
      // Nodes carrying an observer enable OK only when they hold an item. Untagged top-level
      // nodes, such as custom nodes, enable it too. Untagged inner nodes leave the button as it
      // was.
      if (e.Node.Tag != null)
      {
        OnItemSelected(((CatalogueTree.CatalogueObserver)e.Node.Tag).IsItem);
      }
      else if (e.Node.Parent == null)
      {
        OnItemSelected(true);
      }
    }

    protected virtual void OnItemSelected(bool item)
    {
      btnOK.Enabled = item;
    }

    private void OnMouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      // Unlike the button rule, this does not check IsItem. A tagged depot node or an untagged
      // top-level node closes the dialog with OK and a null SelectedObject.
      if (catalogueView.SelectedNode.Tag != null || catalogueView.SelectedNode.Parent == null)
      {
        OnOK(sender, EventArgs.Empty);
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // The rectangle is shrunk by one pixel because DrawRectangle covers width+1 by height+1
      // pixels. At full client size, the right and bottom edges would fall outside the client
      // area.
      Rectangle r = ClientRectangle;
      Size s = r.Size;
      s.Width--;
      s.Height--;
      r.Size = s;
      e.Graphics.DrawRectangle(Pens.Black, r);
    }
    #endregion События

    #region Обработка кнопок
    private void OnCancel(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void OnOK(object sender, EventArgs e)
    {
      // A node without an item leaves SelectedObject null even though the result is OK.
      if (catalogueView.SelectedNode.Tag != null && SelectedItem != null)
      {
        _selectedObject = SelectedItem.Object;
      }
      else
      {
        _selectedObject = null;
      }

      // Search options are persisted only on OK, not on Cancel.
      Settings.Default.SelectMaterialRegister = chkRegister.Checked;
      Settings.Default.SelectMaterialWordOnly = chkWordOnly.Checked;
      Settings.Default.Save();

      DialogResult = DialogResult.OK;
      Close();
    }

    private void WordOnlyChanged(object sender, EventArgs e)
    {
      TreeNode node = catalogueView.SelectedNode;

      if (chkWordOnly.Checked)
      {
        chkWordOnly.Image = Resources.WordOnly;
        toolTip.SetToolTip(chkWordOnly, Strings.WordOnly);
      }
      else
      {
        chkWordOnly.Image = Resources.WordPart;
        toolTip.SetToolTip(chkWordOnly, Strings.WordPart);
      }

      catalogueView.SelectedNode = node;
    }

    private void RegisterChanged(object sender, EventArgs e)
    {
      TreeNode node = catalogueView.SelectedNode;

      if (chkRegister.Checked)
      {
        chkRegister.Image = Resources.font;
        toolTip.SetToolTip(chkRegister, Strings.CaseSensitive);
      }
      else
      {
        chkRegister.Image = Resources.lowercase;
        toolTip.SetToolTip(chkRegister, Strings.IgnoreCase);
      }

      catalogueView.SelectedNode = node;
    }

    private void SelectStringChanged(object sender, EventArgs e)
    {
      string searchText = edtSearchString.Text.Trim();
      btnSearchMaterial.Enabled = !string.IsNullOrEmpty(searchText);
    }

    private void OnCancelSearch(object sender, EventArgs e)
    {
      TreeNode node = catalogueView.SelectedNode;
      Cursor cr = Cursor.Current;
      Cursor = Cursors.WaitCursor;
      catalogueView.BeginUpdate();

      // Redraw is suspended while every found node is unmarked. Afterwards the list is emptied and
      // the cancel button disabled.
      for (int i = 0; i < _findMaterialList.Count; i++)
      {
        TreeNode tn = _findMaterialList[i];
        MarkNode(tn, false);
      }

      catalogueView.SelectedNode = node;
      catalogueView.EndUpdate();
      Cursor = cr;
      _findMaterialList.Clear();
      btnCancelSearch.Enabled = false;
    }
    #endregion Обработка кнопок

    #region Поиск
    List<TreeNode> _findMaterialList = new List<TreeNode>();

    private void MarkFonts()
    {
      // The bold marking font reuses the family and point size of the system dialog font, so
      // marked and unmarked nodes differ only in weight.
      _normFont = SystemFonts.DialogFont;
      string name = _normFont.FontFamily.Name;
      float size = _normFont.SizeInPoints;
      _markFont = new Font(name, size, FontStyle.Bold);
    }

    private void OnSearch(object sender, EventArgs e)
    {
      TreeNode node = catalogueView.SelectedNode;
      SearchMaterial sr = new SearchMaterial();
      string searchText = edtSearchString.Text.Trim();
      // The search starts from the selected node. The case flag passed is the inverse of the
      // register box, so an unchecked box means case is ignored.
      List<TreeNode> list = sr.tryFind(node, searchText, !chkRegister.Checked, chkWordOnly.Checked);

      if (list.Count > 0)
      {
        // Earlier marks are removed before the new results are added, so the list holds only the
        // latest search. When nothing is found, the earlier marks and list stay as they were.
        OnCancelSearch(null, EventArgs.Empty);
        _findMaterialList.AddRange(list);
        OnMarkMaterials();
        btnCancelSearch.Enabled = true;
      }
      else
      {
        MessageBox.Show(Strings.SearchNothingFound);
        btnCancelSearch.Enabled = false;
      }

      catalogueView.SelectedNode = node;
    }


    private void OnMarkMaterials()
    {
      if (_findMaterialList.Count == 0)
        return;

      Cursor cr = Cursor.Current;
      this.Cursor = Cursors.WaitCursor;
      catalogueView.BeginUpdate();
      // Collapsing first means that, after marking, only the ancestors of found nodes remain
      // expanded.
      catalogueView.CollapseAll();

      for (int i = 0; i < _findMaterialList.Count; i++)
      {
        TreeNode treeNode = _findMaterialList[i];
        MarkNode(treeNode, true);
      }

      catalogueView.EndUpdate();
      Cursor = cr;
    }

    private void MarkNode(TreeNode node, bool mark)
    {
      node.NodeFont = mark ? _markFont : _normFont;

      //для обновления ноды
      node.Text = node.Text;

      if (mark)
      {
        TreeNode tn = node;

        // Walks up through every ancestor to the root, expanding each, so EnsureVisible can scroll
        // to a node that may have been hidden inside collapsed branches.
        while ((tn = tn.Parent) != null)
        {
          tn.Expand();
        }

        node.EnsureVisible();
      }
    }
    #endregion Поиск

    #region Дизайнер
    protected override void Dispose(bool disposing)
    {
      // Disposes the container that owns the tooltip.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Enter triggers OnOK through AcceptButton, and Escape triggers Cancel. AfterSelect drives the
    /// OK button state, and the tree keeps itself sorted with the comparer CatalogueTree assigns.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CatalogueSelectorForm));
      catalogueView = new SelectorTree();
      btnOK = new Button();
      btnCancel = new Button();
      toolTip = new ToolTip(components);
      chkWordOnly = new CheckBox();
      chkRegister = new CheckBox();
      btnSearchMaterial = new Button();
      btnCancelSearch = new Button();
      edtSearchString = new TextBox();
      SuspendLayout();
      // 
      // catalogueView
      // 
      resources.ApplyResources(catalogueView, "catalogueView");
      catalogueView.MultiSelect = false;
      catalogueView.Name = "catalogueView";
      catalogueView.Sorted = true;
      catalogueView.MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
      catalogueView.AfterSelect += new TreeViewEventHandler(OnItemSelected);
      // 
      // btnOK
      // 
      resources.ApplyResources(btnOK, "btnOK");
      btnOK.Name = "btnOK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(OnOK);
      // 
      // btnCancel
      // 
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += new EventHandler(OnCancel);
      // 
      // chkWordOnly
      // 
      resources.ApplyResources(chkWordOnly, "chkWordOnly");
      chkWordOnly.Image = Resources.WordPart;
      chkWordOnly.Name = "chkWordOnly";
      toolTip.SetToolTip(chkWordOnly, resources.GetString("chkWordOnly.ToolTip"));
      chkWordOnly.UseVisualStyleBackColor = true;
      chkWordOnly.CheckedChanged += new EventHandler(WordOnlyChanged);
      // 
      // chkRegister
      // 
      resources.ApplyResources(chkRegister, "chkRegister");
      chkRegister.Image = Resources.lowercase;
      chkRegister.Name = "chkRegister";
      toolTip.SetToolTip(chkRegister, resources.GetString("chkRegister.ToolTip"));
      chkRegister.UseVisualStyleBackColor = true;
      chkRegister.CheckedChanged += new EventHandler(RegisterChanged);
      // 
      // btnSearchMaterial
      // 
      resources.ApplyResources(btnSearchMaterial, "btnSearchMaterial");
      btnSearchMaterial.Image = Resources.Preview_x32;
      btnSearchMaterial.Name = "btnSearchMaterial";
      toolTip.SetToolTip(btnSearchMaterial, resources.GetString("btnSearchMaterial.ToolTip"));
      btnSearchMaterial.UseVisualStyleBackColor = true;
      btnSearchMaterial.Click += new EventHandler(OnSearch);
      // 
      // btnCancelSearch
      // 
      resources.ApplyResources(btnCancelSearch, "btnCancelSearch");
      btnCancelSearch.Image = Resources.ClearFindResults_x32;
      btnCancelSearch.Name = "btnCancelSearch";
      toolTip.SetToolTip(btnCancelSearch, resources.GetString("btnCancelSearch.ToolTip"));
      btnCancelSearch.UseVisualStyleBackColor = true;
      btnCancelSearch.Click += new EventHandler(OnCancelSearch);
      // 
      // edtSearchString
      // 
      resources.ApplyResources(edtSearchString, "edtSearchString");
      edtSearchString.Name = "edtSearchString";
      edtSearchString.TextChanged += new EventHandler(SelectStringChanged);
      // 
      // CatalogueSelectorForm
      // 
      AcceptButton = btnOK;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      ControlBox = false;
      Controls.Add(chkWordOnly);
      Controls.Add(chkRegister);
      Controls.Add(edtSearchString);
      Controls.Add(btnSearchMaterial);
      Controls.Add(btnCancelSearch);
      Controls.Add(btnCancel);
      Controls.Add(btnOK);
      Controls.Add(catalogueView);
      DoubleBuffered = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "CatalogueSelectorForm";
      ShowInTaskbar = false;
      SizeGripStyle = SizeGripStyle.Show;
      Load += new EventHandler(OnLoad);
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion Дизайнер
  }
  #endregion Реализация
}
