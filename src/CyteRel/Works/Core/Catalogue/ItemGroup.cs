/*
 * A named group of items, created by a grouping rule inside a depot. It nests further only through
 * its single subgroup template and cannot hold folders. When its last item leaves, it asks its
 * parent depot to remove it. Its Folder is the one its parent depot reports, ending at an
 * ItemFolder.
 */
using System;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemGroup

	/// <summary>
	/// Группа объектов.
	/// </summary>
	internal class ItemGroup : ItemDepot, ICatalogueGroup
	{
		/// <summary>
		/// Правило группировки объектов.
		/// </summary>
		public IGroupingRule _groupingRule;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parent">Папка-владелец каталога.</param>
		public ItemGroup(ItemDepot parent, string name, GroupDepotTemplate subgroupTemplate) : base(parent, new CustomName(name))
		{
			_groupingRule = subgroupTemplate;
			AddSubGroupTemplate(subgroupTemplate);
		}

		public override void OnDeleteLast()
		{
			((ItemDepot)_parent).Exclude(this);
		}

		public override ICatalogueFolder Folder
		{
			get { return ((ItemDepot)this._parent).Folder; }
		}

		public override bool Uniform
		{
			get { return true; }
		}

		#region ItemGroup Members

		public IGroupingRule GroupingRule
		{
			get { return _groupingRule; }
		}

		#endregion ItemGroup Members

		protected override CatalogueFolder CreateSubfolder(CatalogueFolder parent, Name name)
		{
			throw new InvalidOperationException("Folders can not be created within item group.");
		}
	}

	#endregion ItemGroup
}
