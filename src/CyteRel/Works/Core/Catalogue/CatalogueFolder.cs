/*
 * Builds and walks a tree of catalogue folders from an XML schema. BuildStructure takes the folder
 * nodes the parser selects and makes each subfolder through the overridable CreateSubfolder
 * factory. It builds that subfolder's own subtree first, then appends it. ForAllObjects visits the
 * tree depth first, each folder before its children. A folder finds its catalogue by climbing
 * parent links to a root that overrides Catalogue.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	[Obfuscation(Exclude = true)]
	public abstract class CatalogueFolder : ModelObject, IItemDepot, ICatalogueItem
	{
		protected Name _name;

		protected CatalogueFolder _parent;

		protected LinkedList<CatalogueFolder> _folders;

		public CatalogueFolder(CatalogueFolder parent, Name name)
		{
			_name = name;
			_parent = parent;
			_folders = new LinkedList<CatalogueFolder>();
		}

		#region ICatalogueItem Members

		/// <summary>
		/// Каталог.
		/// </summary>
		public virtual CatalogueBase Catalogue
		{
			// Delegates upward, so some root override has to end the chain before a null parent is
			// reached.
			get { return _parent.Catalogue; }
		}

		public virtual string GetCatalogueName(INameResolver resolver)
		{
			return _name.GetName(resolver);
		}

		public virtual void ForAllObjects(IActor actor)
		{
			actor.Action(this);
			for (LinkedListNode<CatalogueFolder> folder = _folders.First; folder != null; folder = folder.Next)
			{
				folder.Value.ForAllObjects(actor);
			}
		}

		#endregion ICatalogueItem Members

		public virtual void BuildStructure(SchemaParser parser, XPathNavigator folderNavigator)
		{
			XPathNodeIterator folderNodes = parser.SelectFolders(folderNavigator);
			while (folderNodes.MoveNext())
			{
				XPathNavigator navigator = folderNodes.Current;
				Name name = SchemaParser.ParseName(navigator);
				CatalogueFolder subfolder = CreateSubfolder(this, name);
				// The subfolder's own subtree is complete before the subfolder is appended to this
				// folder's list.
				subfolder.BuildStructure(parser, navigator);
				_folders.AddLast(subfolder);
			}
		}

		protected virtual CatalogueFolder CreateSubfolder(CatalogueFolder parent, Name name)
		{
			return null;
		}

		#region IItemDepot Members

		public bool IsRoot
		{
			get { return _parent == null; }
		}

		public IItemDepot Parent
		{
			get { return _parent; }
		}

		#endregion IItemDepot Members
	}
}
