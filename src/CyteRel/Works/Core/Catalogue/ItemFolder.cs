/*
 * A folder that describes one stored object type. Besides subfolders, it reads its item node from
 * the schema: the type GUID, the top-level grouping templates and an optional item-entry template
 * that names items. After its build, each non-root folder registers with the catalogue by type
 * GUID, and model updates for that type are then routed here. An item's name is the object's own
 * name when it has one, otherwise the entry template's name.
 */
using CyteRel.Works.Core.Financial;
using System;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemFolder

	/// <summary>
	/// Папка-описание элементов каталога.
	/// </summary>
	internal class ItemFolder : ItemDepot, ICatalogueFolder
	{
		/// <summary>
		/// Unigue идентификатор типа хранимого объекта.
		/// </summary>
		private Guid _typeID;

		private ItemTemplate _itemTemplate;

		/// <summary>
		/// Конструктор.
		/// </summary>
		protected ItemFolder(CatalogueFolder parent, Name name) : base(parent, name)
		{
		}

		public override void BuildStructure(SchemaParser parser, XPathNavigator folderNavigator)
		{
			base.BuildStructure(parser, folderNavigator);

			ItemCatalogue itemCatalogue = (ItemCatalogue)this.Catalogue;
			XPathNodeIterator itemNodes = folderNavigator.Select(SchemaParser.Schema.Item);
			// A folder must have at least one subfolder or item node; otherwise the schema is
			// rejected.
			if (this._folders.Count + itemNodes.Count <= 0)
			{
				throw new System.Xml.XmlException("Invalid folder declaration. Item depots are absent.");
			}

			// Only the first item node is read.
			if (itemNodes.MoveNext())
			{
				CatalogueSchema cs = (CatalogueSchema)parser;
				_typeID = cs.ParseRefGuid(itemNodes.Current);
				// These templates are parsed with no parent template, so they are this folder's
				// top-level rules.
				foreach (GroupDepotTemplate group in cs.ParseGroups(itemCatalogue, null, itemNodes.Current))
				{
					AddSubGroupTemplate(group);
				}
				XPathNodeIterator entryNodes = itemNodes.Current.Select(SchemaParser.Schema.ItemEntry);
				if (entryNodes.MoveNext())
				{
					_itemTemplate = new ItemTemplate(itemCatalogue);
					this._itemTemplate.BuildStructure(cs, entryNodes.Current);
				}
			}

			// Registration comes after parsing, so TypeID is already set when the catalogue stores
			// the folder under it.
			if (!this.IsRoot)
			{
				((ItemCatalogue)this.Catalogue).RegisterFolder(this);
			}
		}

		public override ICatalogueFolder Folder
		{
			get { return this; }
		}

		protected override CatalogueFolder CreateSubfolder(CatalogueFolder parent, Name name)
		{
			return new ItemFolder(parent, name);
		}

		#region ItemFolder Members

		/// <summary>
		/// Unigue идентификатор типа хранимого объекта.
		/// </summary>
		public Guid TypeID
		{
			get { return this._typeID; }
		}

		public override bool Uniform
		{
			// A folder is uniform only when it has no subfolders.
			get { return _folders.Count == 0; }
		}

		internal ItemTemplate ItemTemplate
		{
			get { return this._itemTemplate; }
			set { this._itemTemplate = value; }
		}

		/// <summary>
		/// Получить имя объекта в папке.
		/// </summary>
		/// <param name="resolver">Целевая аудитория топонимов.</param>
		/// <param name="envelope">Оболочка объекта, хранимого в папке.</param>
		/// <returns>Имя объекта в папке.</returns>
		public string GetItemName(INameResolver resolver, ItemEnvelope envelope)
		{
			var named = envelope.Named;
			if (named != null && !String.IsNullOrEmpty(named.Name))
			{
				return named.Name;
			}
			// Falls back to the entry template when the object is not INamed or its name is null
			// or empty.
			return _itemTemplate.GetNameFor(resolver, envelope.Object);
		}

		#endregion ItemFolder Members
	}

	#endregion ItemFolder
}
