/*
 * A depot holds items either directly in an ItemList or in named subgroups that its grouping
 * templates create on demand. On inclusion, templates are tried in order. The first one that
 * accepts the item and yields a non-empty name selects or creates that group, and the item
 * recurses into it; otherwise the item lands in the local list. Modification and exclusion first
 * search the groups recursively, then the local list, to find the list that currently holds the
 * item. New and re-added groups are reported to the catalogue model, and an emptied group removes
 * itself through OnDeleteLast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemDepot

	internal abstract class ItemDepot : CatalogueFolder, IDepot, IItemDepot
	{
		private ItemList _items;

		/// <summary>
		/// Groups are keyed and sorted by name, and that sorted order is the order in which Groups
		/// and ForAllObjects return them.
		/// </summary>
		private SortedList<string, ItemGroup> _groups;

		/// <summary>
		/// Шаблон создания подпапок.
		/// </summary>
		protected List<GroupDepotTemplate> _subgroupTemplates;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parent">Папка-владелец каталога.</param>
		protected ItemDepot(CatalogueFolder parent, Name name) : base(parent, name)
		{
			_items = new ItemList(this);
			_groups = new SortedList<string, ItemGroup>();
			_subgroupTemplates = new List<GroupDepotTemplate>();
		}

		protected void AddSubGroupTemplate(GroupDepotTemplate subgroupTemplate)
		{
			// Null templates are dropped, so a group created without a subgroup rule has no
			// templates and keeps all its items locally.
			if (subgroupTemplate != null)
			{
				_subgroupTemplates.Add(subgroupTemplate);
			}
		}

		#region IDepot Members

		public bool IsEmpty
		{
			get
			{
				// Empty only when every group is empty and the local list holds no items.
				for (int i = 0; i < _groups.Values.Count; i++)
				{
					if (!_groups.Values[i].IsEmpty)
					{
						return false;
					}
				}
				return !this.HasItems;
			}
		}

		#endregion IDepot Members

		#region IItemDepot Members

		public bool HasItems
		{
			get { return _items.Count > 0; }
		}

		public abstract ICatalogueFolder Folder
		{
			get;
		}

		public abstract bool Uniform
		{
			get;
		}

		public IEnumerable<IItemEnvelope> Items
		{
			get { return this._items.Items; }
		}

		public IEnumerable<ICatalogueGroup> Groups
		{
			get
			{
				for (int i = 0; i < _groups.Values.Count; i++)
				{
					yield return _groups.Values[i];
				}
			}
		}

		#endregion IItemDepot Members

		public virtual void OnDeleteLast()
		{
		}

		public void IncludeItem(IUnique item)
		{
			SafeInclude(item);
		}

		public void ModifyItem(IUnique item)
		{
			ItemList old = FindStoringDepot(item);
			ItemList dst = FindInsertDepot(item);
			// Same list before and after: the item is updated in place and keeps its envelope.
			if (old != null && old == dst)
			{
				dst.UpdateItem(item);
				return;
			}
			// Moving: it is removed from the old list first, which may delete an emptied group,
			// then included again; an item not stored anywhere is simply included.
			if (old != null && old != dst)
			{
				old.ExcludeItem(item);
			}
			SafeInclude(item);
		}

		public void ExcludeItem(IUnique item)
		{
			// Uses the list that currently stores the item, so grouping values changed since
			// inclusion do not matter.
			ItemList list = FindStoringDepot(item);
			if (list != null)
			{
				list.ExcludeItem(item);
			}
		}

		public virtual void Exclude(ItemDepot depot)
		{
			ItemGroup igroup = (ItemGroup)depot;
			// Removes the group from the model before dropping it from the map; the key is the
			// group's name resolved with a null resolver.
			Catalogue.OnDelMvObject(igroup);
			_groups.Remove(igroup.GetCatalogueName(null));
		}

		#region ICatalogueItem Members

		public override void ForAllObjects(IActor actor)
		{
			// Order: this depot and its subfolders first, then each group followed by its
			// contents, then the local items.
			base.ForAllObjects(actor);
			for (int i = 0; i < _groups.Values.Count; i++)
			{
				actor.Action(_groups.Values[i]);
				_groups.Values[i].ForAllObjects(actor);
			}
			if (this._items != null)
			{
				_items.ForAllObjects(actor);
			}
		}

		#endregion ICatalogueItem Members

		private ItemList FindStoringDepot(IUnique item)
		{
			// Groups are searched before the local list.
			for (int i = 0; i < _groups.Values.Count; i++)
			{
				ItemList list = _groups.Values[i].FindStoringDepot(item);
				if (list != null)
				{
					return list;
				}
			}
			if (_items.Contains(item))
			{
				return _items;
			}
			return null;
		}

		private ItemList FindInsertDepot(IUnique item)
		{
			var name = string.Empty;
			// The first suitable template with a non-empty name decides the name, as on inclusion.
			for (int i = 0; i < _subgroupTemplates.Count; i++)
			{
				if (_subgroupTemplates[i].IsSuitable(item, false))
				{
					INameResolver resolver = null;
					// A name resolver is used only when the catalogue implements IItemCatalogue;
					// otherwise names resolve with null.
					if (Catalogue is IItemCatalogue)
					{
						resolver = ((IItemCatalogue)Catalogue).DefaultNameResolver;
					}
					name = _subgroupTemplates[i].GetNameFor(resolver, item);
					if (name != string.Empty)
					{
						break;
					}
				}
			}
			if (name == string.Empty)
			{
				return _items;
			}
			// Returns null when the target group does not exist yet, which ModifyItem treats as a
			// move.
			if (_groups.ContainsKey(name))
			{
				return _groups[name].FindInsertDepot(item);
			}
			return null;
		}

		private void SafeInclude(IUnique item)
		{
			ItemGroup group = FindGroupFor(item);
			if (group != null)
			{
				group.SafeInclude(item);
			}
			else
			{
				_items.IncludeItem(item);
			}
		}

		private ItemGroup FindGroupFor(IUnique item)
		{
			for (int i = 0; i < _subgroupTemplates.Count; i++)
			{
				if (_subgroupTemplates[i].IsSuitable(item, false))
				{
					INameResolver resolver = null;
					if (Catalogue is IItemCatalogue)
					{
						resolver = ((IItemCatalogue)Catalogue).DefaultNameResolver;
					}
					string name = _subgroupTemplates[i].GetNameFor(resolver, item);
					// A template that accepts the item but yields an empty name does not stop the
					// search, so later templates still get a try.
					if (name != string.Empty)
					{
						if (!_groups.ContainsKey(name))
						{
							ItemGroup newgroup = _subgroupTemplates[i].Instance(this, name);
							_groups.Add(name, newgroup);
							Catalogue.OnAddMvObject(newgroup, true);
						}
						else
						{
							ItemGroup group = _groups[name];
							// A group still in the map but no longer in the model is added to the
							// model again.
							if (!Catalogue.ContainNode(group))
							{
								Catalogue.OnAddMvObject(group, true);
							}
						}
						return _groups[name];
					}
				}
			}
			return null;
		}
	}

	#endregion ItemDepot
}
