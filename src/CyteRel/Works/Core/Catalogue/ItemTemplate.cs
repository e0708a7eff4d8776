using System.Xml.XPath;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemTemplate

	/// <summary>
	/// Шаблон создания элемента каталога.
	/// </summary>
	internal class ItemTemplate
	{
		private Name _name;

		protected readonly ItemCatalogue _catalogue;

		public ItemTemplate(ItemCatalogue catalogue)
		{
			_catalogue = catalogue;
		}

		public virtual void BuildStructure(CatalogueSchema parser, XPathNavigator navigator)
		{
			// Throws XmlException when the node has no usable name declaration.
			_name = SchemaParser.ParseName(navigator);
		}

		/// <summary>
		/// Конструктор копии.
		/// </summary>
		/// <param name="copy">Копируемый объект.</param>
		public ItemTemplate(ItemTemplate copy)
		{
			// The copy has no name yet, so GetNameFor fails until BuildStructure is called.
			_catalogue = copy._catalogue;
		}

		/// <summary>
		/// Получить имя для указанного элемента.
		/// </summary>
		public virtual string GetNameFor(INameResolver resolver, IUnique item)
		{
			// A dynamic name is derived from the item itself; any other name depends only on the
			// resolver.
			DynamicName dname = _name as DynamicName;
			if (dname != null)
			{
				return dname.GetName(resolver, item);
			}
			return _name.GetName(resolver);
		}
	}

	#endregion ItemTemplate
}
