using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Base of the work elements that carry an identity. The ID is fixed at construction; equality
	/// stays by reference, callers compare IDs where they mean identity.
	/// </summary>
	public abstract class UniqueObject: IUnique
	{
		private readonly Guid _id;



		protected UniqueObject(): this(NewObjectID)
		{
		}



		protected UniqueObject(Guid id)
		{
			_id = id;
		}



		/// <summary>
		/// A fresh identity for a new object.
		/// </summary>
		public static Guid NewObjectID => Guid.NewGuid();



		public Guid ID => _id;
	}



	/// <summary>
	/// Unique object with a name. Equal to another INamed with the same name and, when the other is
	/// unique too, the same ID; compared with names and strings by name.
	/// </summary>
	public abstract class NamedUniqueObject: UniqueObject, INamed
	{
		protected string _name;



		protected NamedUniqueObject()
		{
			_name = string.Empty;
		}



		protected NamedUniqueObject(string name, Guid id): base(id)
		{
			_name = name;
		}



		/// <summary>
		/// Copies name and ID, so the copy shares the identity of the original.
		/// </summary>
		protected NamedUniqueObject(NamedUniqueObject copy): base(copy.ID)
		{
			_name = copy._name;
		}



		public virtual string Name => _name;



		public void SetName(string name)
		{
			_name = name;
		}



		public int CompareTo(INamed other)
		{
			return String.Compare(Name, other.Name);
		}



		public int CompareTo(string other)
		{
			return String.Compare(Name, other);
		}



		public bool Equals(INamed other)
		{
			if (other == null)
			    return false;

			if ((object) this == other)
			    return true;

			if (other is IUnique unique && unique.ID != ID)
			    return false;

			return String.Equals(Name, other.Name);
		}



		public bool Equals(string other)
		{
			return String.Equals(Name, other);
		}



		public override string ToString() => Name;
	}
}
