/*
 * Registers unique entities in a Guid-sorted table and keeps a directed link graph between them.
 * Each record holds its outgoing links, each with a hard flag, and the records that link to it. As
 * a Model it feeds registered ModelObjects to views, and as a reference resolver it fills GuidPtr
 * targets from the table. Link and UnLink check registration and current link state before
 * changing the graph, and entities implementing IExternalReferring receive OnLink or OnUnLink
 * calls on both ends.
 */
using System;
using System.Collections.Generic;


namespace CyteRel.Works.Core
{




	/// <summary>
	/// Simple registrar provides method of registration entities which are not inherits of  <see cref="UniqueObject"/>
	/// but should be saved and loaded as well as objects of <see cref="UniqueObject"/>
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Registered Items = {_items.Count}")]
	public abstract class SimpleRegistrar: Model, IReferenceResolver, IRegistrar
	{
		readonly SortedList<Guid, ItemRecord> _items;



		protected SimpleRegistrar()
		{
			_items = new SortedList<Guid, ItemRecord>();
		}



		public bool IsRegistered(IUnique item)
		{
			return IsRegistered(item. ID);
		}



		/// <summary>
		/// An empty ID is rejected with ErrorException rather than treated as unregistered, whereas
		/// ObjectExist returns false for it.
		/// </summary>
		public bool IsRegistered(Guid id)
		{
			if (id == Guid.Empty)
			    throw new ErrorException("Item ID can not be empty guid.");

			return _items. ContainsKey(id);
		}



		public IUnique GetObject(Guid id)
		{
			return GetObject<IUnique>(id);
		}



		public IUnique GetObject(GuidPtr ptr)
		{
			return GetObject(ptr. ID);
		}



		public bool ObjectExist<T>(Guid id) where T: IUnique
		{
			if (id == Guid.Empty)
			    return false;

			ItemRecord value = null;
			if (_items. TryGetValue(id, out value))
			{
				return true;
			}
			return false;
		}



		/// <summary>
		/// A missing ID gives default, and a registered entity of another type makes the cast
		/// throw.
		/// </summary>
		public T GetObject<T>(Guid id) where T: IUnique
		{
			if (id == Guid.Empty)
			    throw new ErrorException("Item ID can not be empty guid.");

			ItemRecord value = null;
			if (_items. TryGetValue(id, out value))
			{
				return (T) value.Entity;
			}

			return default;
		}



		/// <summary>
		/// Unlike GetObject, an unregistered ID throws here.
		/// </summary>
		public bool Is<T>(Guid id) where T: IUnique
		{
			if (id == Guid.Empty)
			    throw new ErrorException("Item ID can not be empty guid.");

			ItemRecord value = null;
			if (_items. TryGetValue(id, out value))
			{
				return value.Entity is T;
			}

			throw new ErrorException("Item ID can not be empty guid.");
		}



		public void ResolveReference<T>(GuidPtr<T> guidPtr) where T: IUnique
		{
			if (guidPtr.ID != Guid.Empty)
			    guidPtr. Object = GetObject<T>(guidPtr.ID);
		}



		/// <summary>
		/// Entities are visited in ascending Guid order, and only ModelObjects reach the actor.
		/// </summary>
		public override void ForAllObjects(IActor actor)
		{
			IList<ItemRecord> values = _items.Values;
			for (int i = 0; i < values.Count; i += 1)
			{
				if (values[i].Entity is ModelObject)
				    actor.Action((ModelObject) values[i].Entity);
			}
		}



		public bool IsReferred(IUnique item)
		{
			return IsRegistered(item) && _items[item.ID].IsReferred();
		}



		/// <summary>
		/// Returns the outgoing links; an unregistered item makes the SortedList indexer throw.
		/// </summary>
		public IEnumerable<ILink> GetLinks(IUnique item)
		{
			return _items[item.ID].GetReferred();
		}



		public bool IsLinked(IUnique referring, Guid referredId)
		{
			return IsRegistered(referring) && IsRegistered(referredId) && _items[referring.ID].HasLinksTo(referredId);
		}



		/// <summary>
		/// Both ends must be registered and not yet linked, and the link's hard flag is kept on the
		/// stored chain.
		/// </summary>
		public void Link(IUnique referring, ILink link)
		{
			if (!IsRegistered(referring) || !IsRegistered(link.ItemID))
			    throw new ErrorException("Can not link unregistered items.");

			if (IsLinked(referring, link.ItemID))
			    throw new ErrorException("Can not link items that are already linked.");

			_items[referring.ID].LinkTo(this, link);
		}



		public void UnLink(IUnique referring, IUnique referred)
		{
			if (!IsRegistered(referring) || !IsRegistered(referred))
			    throw new ErrorException("Can not unlink unregistered items.");

			if (!IsLinked(referring, referred. ID))
			    throw new ErrorException("Can not unlink items that are unlinked.");

			_items[referring.ID].UnLink(this, referred);
		}



		public virtual void IncludeEntity(IUnique entity)
		{
			if (IsRegistered(entity))
			    throw new ErrorException("Item already registered.");

			_items. Add(entity. ID, new ItemRecord(entity));
		}



		/// <summary>
		/// Only this entry is removed; links in other records that point to it stay as they are.
		/// </summary>
		public virtual void ExcludeEntity(IUnique entity)
		{
			if (!IsRegistered(entity))
			    throw new ErrorException("Item is unregistered.");

			_items. Remove(entity.ID);
		}



		/// <summary>
		/// One node of the link graph: _refersTo holds outgoing links as Chain objects, and
		/// _refersFrom holds each record that links here, at most once.
		/// </summary>
		class ItemRecord
		{
			readonly IUnique             _item;
			readonly LinkedList<Chain>   _refersTo;
			readonly LinkedList<ItemRecord> _refersFrom;



			public IUnique Entity => _item;



			public ItemRecord(IUnique item)
			{
				_item      = item;
				_refersTo  = new LinkedList<Chain>();
				_refersFrom= new LinkedList<ItemRecord>();
			}



			public void Trace(SimpleRegistrar registrar, IActor actor)
			{
				List<ItemRecord> processed = new List<ItemRecord>();
				CallActor(registrar, actor, processed);
			}



			/// <summary>
			/// Depth-first walk along outgoing links that calls the actor before descending. The
			/// processed list stops revisits: if A links to B and B links to A, tracing A visits A,
			/// then B, then stops when it meets A again.
			/// </summary>
			private void CallActor(SimpleRegistrar registrar, IActor actor, List<ItemRecord> processed)
			{
				if (processed.Contains(this))
				    return;

				actor.Action(_item);
				processed.Add(this);

				LinkedListNode<Chain> node = _refersTo.First;
				while (node != null)
				{
					node.Value._rec.CallActor(registrar, actor, processed);
					node = node.Next;
				}
			}



			public bool HasLinksTo(Guid id)
			{
				LinkedListNode<Chain> node = _refersTo.First;
				while (node != null)
				{
					if (node. Value._rec._item. ID == id)
					    return true;

					node = node.Next;
				}
				return false;
			}



			public bool IsReferred()
			{
				return _refersFrom.Count > 0;
			}



			public IEnumerable<ILink> GetReferred()
			{
				foreach (Chain chain in _refersTo)
				{
					yield return chain;
				}
			}



			/// <summary>
			/// Rejects a link to itself and a duplicate target, then appends the chain and notifies
			/// the referring entity. Only on the first link does it record the back-reference and
			/// notify the referred entity.
			/// </summary>
			public void LinkTo(SimpleRegistrar registrar, ILink link)
			{
				if (_item.ID == link.ItemID)
				    throw new ErrorException("Items can not contain links to itself.");

				if (HasLinksTo(link.ItemID)) 
				    throw new ErrorException("Can not link to already linked item.");

				ItemRecord record = registrar._items[link.ItemID];
				_refersTo.AddLast(new Chain(record, link.Hard));
				if (_item is IExternalReferring exref1)  exref1.OnLink(record._item);

				if (!record._refersFrom.Contains(this))
				{
					record._refersFrom.AddLast(this);
					if (record._item is IExternalReferring exref2)  exref2.OnLink(_item);
				}
			}



			/// <summary>
			/// Reverses LinkTo: the referring side is notified first, then the back-reference and
			/// the first matching chain are removed, and the referred side is notified last.
			/// </summary>
			public void UnLink(SimpleRegistrar registrar, IUnique item)
			{
				if (_item. ID == item. ID)
				    throw new ErrorException("Items can not contain links to itself.");

				if (!HasLinksTo(item.ID))
				    throw new ErrorException("Can not unlink items that are unlinked.");

				ItemRecord record = registrar._items[item.ID];
				if (_item is IExternalReferring exref1) exref1.OnUnLink(record._item);

				record._refersFrom.Remove(this);
				LinkedListNode<Chain> node = _refersTo. First;
				while (node != null)
				{
					if (node. Value._rec == record)
					{
						_refersTo.Remove(node);
						break;
					}
					node = node. Next;
				}
				if (record._item is IExternalReferring exref2) exref2.OnUnLink(_item);
			}



			/// <summary>
			/// Outgoing link entry exposed as ILink; Item and ItemID are read through the target
			/// record.
			/// </summary>
			private class Chain: ILink
			{
				public readonly bool       _hard;
				public readonly ItemRecord _rec;



				public Chain(ItemRecord r, bool hard)
				{
					_rec  = r;
					_hard = hard;
				}



				bool ILink.Hard => _hard;



				IUnique ILink.Item => _rec.Entity;



				Guid ILink.ItemID => _rec.Entity.ID;
			}
		}
	}
}
