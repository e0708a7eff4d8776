using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Reference to a unique object by its ID and type ID, resolved later through an
	/// IReferenceResolver; stands in for the object in links until then.
	/// </summary>
	public class GuidPtr: IUnique
	{
		protected Guid _id;
		private readonly Guid _typeID;



		public GuidPtr(Guid id, Guid typeID)
		{
			_id = id;
			_typeID = typeID;
		}



		public Guid ID => _id;



		public Guid TypeID => _typeID;



		/// <summary>
		/// The object the resolver gives for this ID, or null when it can not be found.
		/// </summary>
		public virtual IUnique SafeGetObject(IReferenceResolver resolver)
		{
			try
			{
				return resolver.GetObject(this);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}



	/// <summary>
	/// Typed pointer: holds the ID and, once resolved or given, the object itself.
	/// </summary>
	public class GuidPtr<T>: GuidPtr where T: IUnique
	{
		private T _object;



		public GuidPtr(): this(Guid.Empty)
		{
		}



		public GuidPtr(Guid id): base(id, Guid.Empty)
		{
		}



		public GuidPtr(Guid id, Guid typeID): base(id, typeID)
		{
		}



		public GuidPtr(T obj): base(obj == null ? Guid.Empty : obj.ID, Guid.Empty)
		{
			_object = obj;
		}



		public GuidPtr(GuidPtr<T> copy): base(copy.ID, copy.TypeID)
		{
			_object = copy._object;
		}



		/// <summary>
		/// Setting an object moves the pointer to its ID; setting null keeps the ID.
		/// </summary>
		public T Object
		{
			get { return _object; }
			set
			{
				_object = value;
				if (value != null)
				    _id = value.ID;
			}
		}



		/// <summary>
		/// Forgets the object and keeps the ID, so the object can be resolved or created again.
		/// </summary>
		public void DropObject()
		{
			_object = default(T);
		}



		public bool Is<U>()
		{
			return _object is U;
		}



		public U As<U>()
		{
			return (U) (object) _object;
		}



		public override IUnique SafeGetObject(IReferenceResolver resolver)
		{
			if (_object != null)
			    return _object;

			return base.SafeGetObject(resolver);
		}
	}
}
