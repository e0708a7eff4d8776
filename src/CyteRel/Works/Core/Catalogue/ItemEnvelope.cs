using System;

namespace CyteRel.Works.Core.Catalogue
{
	/// <summary>
	/// Конверт элемента в каталоге.
	/// </summary>
	internal class ItemEnvelope : ModelObject, IItemEnvelope
	{
		/// <summary>
		/// Объект, хранимый в оболочке.
		/// </summary>
		private readonly IUnique _obj;

		/// <summary>
		/// Папка-владелец оболочки.
		/// </summary>
		private readonly IItemDepot _parent;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="parent">Папка-владелец оболочки.</param>
		/// <param name="obj">Объект, хранимый в оболочке.</param>
		public ItemEnvelope(IItemDepot parent, IUnique obj)
		{
			_obj = obj;
			_parent = parent;
		}

		public bool Suits(IUnique o)
		{
			// Matching is by reference, not by Equals, so an equal but separate object does not
			// match.
			return ReferenceEquals(_obj, o);
		}

		#region IItemEnvelope Members

		public IUnique Object
		{
			get { return _obj; }
		}

		public INamed Named
		{
			get
			{
				// Returns null when the stored object does not implement INamed.
				INamed named = _obj as INamed;
				if (named != null)
				{
					return named;
				}
				return null;
			}
		}

		public IItemDepot Depot
		{
			get { return this._parent; }
		}

		#endregion IItemEnvelope Members

		public String GetCatalogueName(INameResolver resolver)
		{
			// Assumes the parent is an ItemDepot whose Folder is an ItemFolder; otherwise the
			// casts throw.
			return ((ItemFolder)((ItemDepot)this._parent).Folder).GetItemName(resolver, this);
		}

		public CatalogueBase Catalogue
		{
			// This path casts the parent directly to ItemFolder, so an envelope whose parent is a
			// group throws here.
			get { return ((ItemFolder)((ItemFolder)this._parent).Folder).Catalogue; }
		}
	}
}
