using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;

namespace CyteRel.WinApp.MvcControls
{
  /// <summary>
  /// Представление каталога.
  /// </summary>
  public abstract class CatalogueTree : MvcTreeView, INameResolver
  {
    #region Типы
    #region Пользовательский узел
    /// <summary>
    /// Пользовательский узел перед корнем.
    /// </summary>
    private class CustomNode
    {
      /// <summary>
      /// Узел.
      /// </summary>
      public TreeNode _treeNode;

      /// <summary>
      /// Ссылка на имя узла в ресурсах.
      /// </summary>
      public string _nodeName;

      /// <summary>
      /// Конструктор.
      /// </summary>
      /// <param name="refName">Ссылка на имя узла в ресурсах.</param>
      public CustomNode(string refName)
      {
        // The same TreeNode is reused each time the tree is recreated. Only its text is refreshed
        // from the resolver.
        _nodeName = refName;
        _treeNode = new TreeNode();
      }
    }
    #endregion Пользовательский узел

    #region Сортировка по умолчанию
    /// <summary>
    /// Сортировка по имени узла и позиции в дереве.
    /// </summary>
    private class DefaultSorter : IComparer
    {
      /// <summary>
      /// Метод сравнения.
      /// </summary>
      /// <param name="x">Первый объект.</param>
      /// <param name="y">Второй объект.</param>
      /// <returns>Результат операции сравнения.</returns>
      public int Compare(object x, object y)
      {
        // Both arguments must be TreeNodes. When both have children and neither holds a folder,
        // they are ordered by text. Otherwise the node with more children comes first, with ties
        // ordered by text. For example, a node with 3 children precedes one with 1, and childless
        // leaves sort after all nodes with children, alphabetically among themselves.
        TreeNode xNode = x as TreeNode;
        TreeNode yNode = y as TreeNode;

        // если одна из нод не узел - расставляем по убыванию числа потомков 
        if (xNode.Nodes.Count > 0 && yNode.Nodes.Count > 0)
        {
          CatalogueObserver checkX = xNode.Tag as CatalogueObserver;
          CatalogueObserver checkY = yNode.Tag as CatalogueObserver;

          if (checkX != null && checkY != null
            && checkX.IsSortable && checkY.IsSortable)
          {
            // string.Compare uses the current culture, so the order can change with it.
            return string.Compare(xNode.Text, yNode.Text);
          }
        }

        if (xNode.Nodes.Count > yNode.Nodes.Count)
        {
          return -1;
        }

        if (xNode.Nodes.Count < yNode.Nodes.Count)
        {
          return 1;
        }

        return string.Compare(xNode.Text, yNode.Text);
      }
    }
    #endregion Сортировка по умолчанию
    #endregion Типы

    #region Внутренние
    /// <summary>
    /// Пользовательские узлы.
    /// </summary>
    private List<CustomNode> _customNodes;

    /// <summary>
    /// Узлы каталога.
    /// </summary>
    private TreeNodeCollection CatalogueRootNode
    {
      get { return Nodes; }
    }
    #endregion Внутренние
    #region Служебная поддержка
    /// <summary>
    /// Имя в словаре ресурсов.
    /// </summary>
    /// <param name="refName">Ссылка на имя в ресурсах.</param>
    /// <returns>Имя.</returns>
    [Browsable(false)]
    public abstract string GetLocaleName(string refName);

    /// <summary>
    /// Текущая локаль.
    /// </summary>
    [Browsable(false)]
    public abstract string CurrentLocale { get; }
    #endregion Служебная поддержка
    #region Открытое

    #region Конструктор
    /// <summary>
    /// The comparer places every node added later. An overridden GetNodeComparer runs here, before
    /// the derived constructor body.
    /// </summary>
    public CatalogueTree()
    {
      _customNodes = new List<CustomNode>();

      //сортировка
      TreeViewNodeSorter = GetNodeComparer();
    }
    #endregion Конструктор

    /// <summary>
    /// Добавить пользовательский узел перед корнем.
    /// </summary>
    /// <param name="refName">Ссылка на имя узла.</param>
    public void AddCustomNode(string refName)
    {
      // Custom nodes appear only on the next Create update, so they must be added before the tree
      // is attached to a model.
      _customNodes.Add(new CustomNode(refName));
    }

    /// <summary>
    /// Найти узел элемента каталога.
    /// </summary>
    /// <param name="id">Идентификатор элемента.</param>
    /// <returns>Узел дерева.</returns>
    public TreeNode FindNodeForItem(Guid id)
    {
      //находим ноду с таким id
      string hash = id.GetHashCode().ToString();
      // Item nodes are named by the hash of the object ID, as set in CatalogueObserver.OnUpdate,
      // and both formulas must stay the same. The search covers all levels and needs exactly one
      // match. No match, or several from equal hashes, falls back to the first root node, and an
      // empty tree gives null.
      TreeNode[] result = Nodes.Find(hash, true);

      //если не нашли то выбираем 0-ю ноду
      if (result.Length == 1)
      {
        return result[0];
      }
      else if (Nodes.Count > 0)
      {
        return Nodes[0];
      }
      return null;
    }

    /// <summary>
    /// Установить выделение на узел.
    /// </summary>
    /// <param name="id">Id узла.</param>
    public void SelectItem(Guid id)
    {
      TreeNode node = FindNodeForItem(id);

      if (node != null)
      {
        SelectedNode = node;
      }
    }

    #endregion Открытое

    #region Реализация абстрактного представления
    /// <summary>
    /// Обновить представление.
    /// </summary>
    /// <param name="code">Код обновления.</param>
    public override void MvUpdateView(UpdateCode code)
    {
      if (code == UpdateCode.Create)
      {
        // Create rebuilds from scratch, putting the custom nodes back first with texts in the
        // current locale.
        Nodes.Clear();

        for (int i = 0; i < _customNodes.Count; i++)
        {
          _customNodes[i]._treeNode.Text = GetLocaleName(_customNodes[i]._nodeName);
          Nodes.Add(_customNodes[i]._treeNode);
        }
      }

      if (code == UpdateCode.Update)
      {
        //перерасставить все ноды при изменении языка или параметров сортировки
        TreeViewNodeSorter = GetNodeComparer();
        // A fresh comparer is taken so an overridden GetNodeComparer can reflect new settings.
        Sort();
      }
    }

    /// <summary>
    /// Accepts every object. SelectorTree narrows this.
    /// </summary>
    public override bool IsSuitable(ModelObject obj)
    {
      return true;
    }

    public override Observer CreateObserverFor(ModelObject obj)
    {
      return new CatalogueObserver();
    }

    /// <summary>
    /// Наблюдатель.
    /// </summary>
    public class CatalogueObserver : MvcTreeObserver
    {
      public CatalogueObserver()
      {
      }

      /// <summary>
      /// Проверить, содержит ли наблюдатель элемент.
      /// </summary>
      public bool IsItem
      {
        get { return ModelObject is IItemEnvelope; }
      }

      /// <summary>
      /// Проверить, содержит ли наблюдатель депо.
      /// </summary>
      public bool IsDepot
      {
        get { return ModelObject is IDepot; }
      }

      internal bool IsSortable
      {
        // Folder nodes are never ordered by name. The sorter places them by child count.
        get { return !(ModelObject is ICatalogueFolder); }
      }

      /// <summary>
      /// Элемент.
      /// </summary>
      public IItemEnvelope Item
      {
        get { return ModelObject as IItemEnvelope; }
      }

      /// <summary>
      /// Депо.
      /// </summary>
      public IDepot Depot
      {
        get { return ModelObject as IDepot; }
      }

      /// <summary>
      /// ID типа объекта каталога.
      /// </summary>
      public Guid TypeID
      {
        // Throws unless the observed object is an item or a depot.
        get { return IsItem ? Item.Object.GetType().GUID : Depot.Folder.TypeID; }
      }

      protected override void OnUpdate()
      {
        TreeNode parent = null;
        // The observed object must implement ICatalogueItem. Objects that are neither depots nor
        // items get no parent and land at the root.
        ICatalogueItem item = (ICatalogueItem)ModelObject;
        _node.Text = item.GetCatalogueName((INameResolver)MvcView);

        if (item is IDepot)
        {
          // The catalogue name is also the key FindNode uses to locate depot nodes.
          _node.Name = _node.Text; //присвоим название ноды для быстрых поисков и замен
          parent = FindDepotInsertionNode((IDepot)item, false);
        }
        else if (item is IItemEnvelope)
        {
          // Must match the key built in FindNodeForItem.
          _node.Name = ((IItemEnvelope)item).Object.ID.GetHashCode().ToString(); //id узла
          parent = FindDepotInsertionNode(((IItemEnvelope)item).Depot, true);
        }

        IncludeNode(parent);
      }

      /// <summary>
      /// Добавить узел к родителю.
      /// </summary>
      /// <param name="parent">Родительский узел (<b>null</b> для включения корня).</param>
      private void IncludeNode(TreeNode parent)
      {
        // A TreeNode can belong to one collection only, so it is detached from the old parent
        // before being added to the new one.
        if ((_node.Parent != null || _node.TreeView != null) && _node.Parent != parent)
        {
          _node.Remove();
        }

        CatalogueTree cat = (CatalogueTree)MvcView;
        TreeNodeCollection nodes = parent == null ? cat.CatalogueRootNode : parent.Nodes;

        //дать заглянуть в узел всему представлению
        cat.CustomizeNode(this);

        //включать в декодированном виде
        if (!cat.ContainNode(nodes, _node))
        {
          // Prevents adding the node twice when OnUpdate runs again.
          nodes.Add(_node);
        }
      }

      /// <summary>
      /// Найти узел для вставки элемента каталога.
      /// </summary>
      /// <param name="depot">Депо элемента каталога.</param>
      /// <param name="findExisting">True - в случае элемента - искать уже созданное для него депо.</param>
      /// <returns>Узел. Будет создан, если он не существует.</returns>
      private TreeNode FindDepotInsertionNode(IItemDepot depot, bool findExisting)
      {
        // Walks up the depot chain. For root > A > B, an item in B resolves A among the root
        // nodes, then B among A's children. A depot B gets A as its parent, and a depot directly
        // under the root gets null.
        if (depot.Parent.IsRoot)
        {
          if (findExisting)
          {
            TreeNodeCollection col = ((CatalogueTree)MvcView).Nodes;
            return FindNode(col, depot);
          }
          else
          {
            return null;
          }
        }
        else
        {
          TreeNode node = FindDepotInsertionNode(depot.Parent, false);
          TreeNodeCollection col = node == null ? ((CatalogueTree)MvcView).Nodes : node.Nodes;
          TreeNode ret = FindNode(col, depot.Parent);
          
          return findExisting ? FindNode(ret.Nodes, depot) : ret;
        }
      }

      /// <summary>
      /// Найти узел добавить если нет.
      /// </summary>
      /// <param name="rootNodes">Корневые узлы.</param>
      /// <param name="depot">Депо.</param>
      /// <returns>Узел.</returns>
      private TreeNode FindNode(TreeNodeCollection rootNodes, IItemDepot depot)
      {
        INameResolver ts = (INameResolver)MvcView;
        string index = ((ICatalogueItem)depot).GetCatalogueName(ts);
        // The lookup is by node name and does not descend into children.
        TreeNode[] retNodes = rootNodes.Find(index, false);

        if (retNodes.Length == 0)
        {
          rootNodes.Add(index, index);
          retNodes = rootNodes.Find(index, false);
        }

        return retNodes[0];
      }
    }

    #endregion Реализация абстрактного представления
    #region Виртуальное
    /// <summary>
    /// Доопределить узел Treeview.
    /// </summary>
    /// <param name="observer">Наблюдатель в котором лежит искомый узел.</param>
    protected virtual void CustomizeNode(CatalogueObserver observer)
    {
    }

    /// <summary>
    /// Проверить, содержит ли родитель узел.
    /// </summary>
    /// <param name="parent">Родитель.</param>
    /// <param name="node">Узел.</param>
    /// <returns>True - родитель содержит узел.</returns>
    /// <remarks>
    /// Виртуальная функция нужна для того, чтобы
    /// можно было закодировать в ней алгоритм поиска дубликатов узлов.
    /// </remarks>
    protected virtual bool ContainNode(TreeNodeCollection parent, TreeNode node)
    {
      // The default check is by reference. Overrides can detect duplicates by content.
      return parent.Contains(node);
    }

    /// <summary>
    /// Получить сравнитель узлов дерева.
    /// </summary>
    /// <returns>Сравнитель узлов дерева.</returns>
    protected virtual IComparer GetNodeComparer()
    {
      return new DefaultSorter();
    }
    #endregion Виртуальное
  }
}
