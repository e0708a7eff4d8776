/*
 * Records a dependency on one unique item together with a hard flag, can replace a GuidPtr
 * placeholder with the object it resolves to, and orders links by the item's ID.
 */
using System;

namespace CyteRel.Works.Core
{
	public sealed class Link: ILink, IComparable<ILink>, IComparable<Link>
	{
		/// <summary>
		///  Флаг, указывающий, что зависимость жесткая,
		/// </summary>
		private readonly bool _hard;



		private IUnique _item;



		public bool Hard => _hard;



		public IUnique Item => _item;



		public Guid ItemID => _item. ID;



		public Link(IUnique item, bool hard)
		{
			if (item == null)
			    throw new ArgumentNullException(nameof(item));

			_hard = hard;
			_item = item;
		}


		/// <summary>
		/// Only a GuidPtr item is replaced, and whatever SafeGetObject returns becomes the new
		/// item.
		/// </summary>
		public void ResolveReference(IReferenceResolver resolver)
		{
			if (_item is GuidPtr)
			    _item = ((GuidPtr) _item).SafeGetObject(resolver);
		}



		int IComparable<ILink>.CompareTo(ILink other)
		{
			return _item. ID. CompareTo(other.ItemID);
		}



		int IComparable<Link>.CompareTo(Link other)
		{
			return _item. ID. CompareTo(other.ItemID);
		}
	}
}
