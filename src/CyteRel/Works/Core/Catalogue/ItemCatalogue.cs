/*
 * Catalogue root that owns the folder tree and a pool of folders keyed by the GUID of the type
 * each one stores. Build fills the tree from the schema, and each non-root folder registers itself
 * during its own build. As an MVC view, it receives model updates and routes each object to the
 * folder registered for the object's runtime type GUID. That folder then includes, modifies or
 * excludes the object.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemCatalogue

	/// <summary>
	/// Каталог.
	/// </summary>
	internal class ItemCatalogue : CatalogueBase, IItemCatalogue, IMvcView
	{
		private INameResolver _nameResolver;

		/// <summary>
		/// Имя структуры.
		/// </summary>
		private readonly string _schemaName;

		/// <summary>
		/// Folder pool used to route updates, keyed by ItemFolder.TypeID.
		/// </summary>
		private SortedList<Guid, ItemFolder> _folders;

		private ItemFolder _root;

		internal ItemCatalogue(string schemaName)
		{
			_schemaName = schemaName;
			//Создание корневой папки.
			_root = new RootFolder(this);
			//Создание пула папок каталога.
			_folders = new SortedList<Guid, ItemFolder>(10);
		}

		#region IItemCatalogue Members

		Model IItemCatalogue.Model { get { return this; } }

		string IItemCatalogue.SchemaName { get { return _schemaName; } }

		ICatalogueFolder IItemCatalogue.GetFolder(Guid typeId)
		{
			// Returns null rather than throwing for a type that has no registered folder.
			if (!_folders.ContainsKey(typeId))
			{
				return null;
			}
			return _folders[typeId];
		}

		INameResolver IItemCatalogue.DefaultNameResolver { get { return _nameResolver; } set { _nameResolver = value; } }

		#endregion IItemCatalogue Members

		#region IMvcView Members

		public void OnMvUpdate(Observer observer, UpdateCode ns)
		{
			// The indexer throws KeyNotFoundException for an unregistered type; IsSuitable tests
			// the same key.
			ItemFolder folder = _folders[observer.ModelObject.GetType().GUID];
			// Update codes other than the six listed are ignored.
			switch (ns)
			{
				case UpdateCode.CREATE:
				case UpdateCode.ATTACH:
					folder.IncludeItem(observer.ModelObject);
					break;

				case UpdateCode.CHANGE:
				case UpdateCode.UPDATE:
					folder.ModifyItem(observer.ModelObject);
					break;

				case UpdateCode.DELETE:
				case UpdateCode.DETACH:
					folder.ExcludeItem(observer.ModelObject);
					break;
			}
		}

		/// <summary>
		/// Проверяет подходит ли объект данному каталогу.
		/// </summary>
		/// <param name="obj">Объект.</param>
		/// <returns>True, если объект подходит.</returns>
		public bool IsSuitable(ModelObject obj)
		{
			// Uses the runtime type's GUID, the same key OnMvUpdate looks up.
			var guid = obj.GetType().GUID;
			return _folders.ContainsKey(guid);
		}

		public void MvUpdateView(UpdateCode code)
		{
		}

		public Observer CreateObserverFor(ModelObject obj)
		{
			return new CatalogueObserver();
		}

		#endregion IMvcView Members

		#region ICatalogueItem Members

		public override void ForAllObjects(IActor actor)
		{
			_root.ForAllObjects(actor);
		}

		#endregion ICatalogueItem Members

		#region ItemCatalogue Members

		internal void Build(SchemaParser parser, XPathNavigator navigator)
		{
			this._root.BuildStructure(parser, navigator);
		}

		/// <summary>
		/// Регистрация папки в пуле каталога.
		/// </summary>
		/// <param name="folder">Регистрируемая папка.</param>
		internal void RegisterFolder(CatalogueFolder folder)
		{
			ItemFolder itemFolder = (ItemFolder)folder;
			// When two folders declare the same type ID, the first one registered keeps the slot.
			if (!_folders.ContainsKey(itemFolder.TypeID))
			{
				_folders.Add(itemFolder.TypeID, itemFolder);
			}
		}

		internal void DeleteCatalogueObject() { }

		#endregion ItemCatalogue Members

		private class CatalogueObserver : Observer
		{
		}

		private class RootFolder : ItemFolder
		{
			private ItemCatalogue _catalogue;

			/// <summary>
			/// The root has no parent, so IsRoot is true and ItemFolder.BuildStructure never
			/// registers it in the pool.
			/// </summary>
			public RootFolder(ItemCatalogue catalogue) : base(null, new CustomName("<>"))
			{
				_catalogue = catalogue;
			}

			public override void ForAllObjects(IActor actor)
			{
				// Unlike the inherited version, the root itself, its groups and its items are not
				// passed to the actor; only subfolders are visited.
				for (var folder = _folders.First; folder != null; folder = folder.Next)
				{
					folder.Value.ForAllObjects(actor);
				}
			}

			public override CatalogueBase Catalogue
			{
				// Ends the upward Catalogue chain that every folder follows.
				get { return this._catalogue; }
			}
		}
	}

	#endregion ItemCatalogue
}
