/*
 * Ordered list of item envelopes owned by one depot, matched by object reference. Including an
 * item wraps it in an envelope and adds that envelope to the catalogue model. Excluding removes
 * the envelope from the model and the list; if the list becomes empty, the owner's OnDeleteLast
 * runs, which lets an empty group remove itself. An update is reported as a model change of the
 * matching envelope.
 */
using System.Collections.Generic;

namespace CyteRel.Works.Core.Catalogue
{
	#region ItemList

	internal class ItemList
	{
		private readonly ItemDepot _parent;

		private LinkedList<ItemEnvelope> _items;

		public ItemList(ItemDepot parent)
		{
			_parent = parent;
			_items = new LinkedList<ItemEnvelope>();
		}

		#region ItemList Members

		public int Count
		{
			get { return this._items.Count; }
		}

		public IEnumerable<IItemEnvelope> Items
		{
			get
			{
				for (LinkedListNode<ItemEnvelope> ieNode = _items.First; ieNode != null; ieNode = ieNode.Next)
				{
					yield return ieNode.Value;
				}
			}
		}

		public bool Contains(IUnique o)
		{
			for (LinkedListNode<ItemEnvelope> item = _items.First; item != null; item = item.Next)
			{
				// Matching is by reference identity, so an equal but distinct object is not found.
				if (item.Value.Suits(o))
				{
					return true;
				}
			}
			return false;
		}

		public void IncludeItem(IUnique item)
		{
			ItemEnvelope envelope = new ItemEnvelope(_parent, item);
			_items.AddLast(envelope);
			_parent.Catalogue.OnAddMvObject(envelope, true);
		}

		public void ExcludeItem(IUnique o)
		{
			for (LinkedListNode<ItemEnvelope> item = _items.First; item != null; item = item.Next)
			{
				if (item.Value.Suits(o))
				{
					_parent.Catalogue.OnDelMvObject(item.Value);
					_items.Remove(item);
					// Only the first matching envelope is removed.
					if (_items.Count != 0)
					{
						break;
					}
					_parent.OnDeleteLast();
					return;
				}
			}
		}

		public void UpdateItem(IUnique o)
		{
			for (LinkedListNode<ItemEnvelope> item = _items.First; item != null; item = item.Next)
			{
				if (item.Value.Suits(o))
				{
					_parent.Catalogue.UpdateItem(item.Value);
					return;
				}
			}
		}

		public void ForAllObjects(IActor actor)
		{
			for (LinkedListNode<ItemEnvelope> node = _items.First; node != null; node = node.Next)
			{
				actor.Action(node.Value);
			}
		}

		#endregion ItemList Members
	}

	#endregion ItemList
}
