/*
 * Gives a unique object a list of observers, one per attached view, and forwards update codes to
 * them. NamedModelObject adds a changeable name and makes equality depend on runtime type and
 * name.
 */
using System;
using System.Collections.Generic;



namespace CyteRel.Works.Core {



	public abstract class ModelObject: UniqueObject
	{
		internal readonly LinkedList<Observer> _observers;



		public ModelObject(): this(UniqueObject.NewObjectID)
		{
		}



		public ModelObject(Guid id): base(id)
		{
			_observers = new LinkedList<Observer>();
		}



		/// <summary>
		/// The copy shares the source's ID but starts with no observers.
		/// </summary>
		public ModelObject(ModelObject copy): base(copy. ID)
		{
			_observers = new LinkedList<Observer>();
		}



		public virtual void Destroy()
		{
		}



		/// <summary>
		/// Also sets the observer's back-reference, so Observer.Destroy can later remove the
		/// observer from this list.
		/// </summary>
		public void MvAttach(Observer observer)
		{
			if (observer == null)
			    throw new ArgumentNullException(nameof(observer));

			_observers. AddLast(observer);
			observer. _object = this;
		}



		public void MvDetach(Observer observer)
		{
			if (observer == null)
			    throw new ArgumentNullException(nameof(observer));

			observer. _object = null;
			_observers. Remove(observer);
		}



		/// <summary>
		/// Each observer forwards the code to its own view, so every attached view hears it, in
		/// attach order.
		/// </summary>
		public void MvNotify(UpdateCode code)
		{
			LinkedListNode<Observer> node = _observers. First;
			while (node != null)
			{
				node.Value. MvUpdate(code);
				node = node. Next;
			}
		}



		public void MvNotifyUpdate()
		{
			MvNotify(UpdateCode.UPDATE);
		}



		/// <summary>
		/// Linear search that returns the first observer bound to the view, or null if there is
		/// none.
		/// </summary>
		internal Observer GetObserver(ModelView view)
		{
			if (view == null)
			    throw new ArgumentNullException(nameof(view));

			LinkedListNode<Observer> node = _observers. First;
			while (node != null)
			{
				if (node.Value.ModelView == view)
				{
					return node.Value;
				}
				node = node. Next;
			}
			return null;
		}
	}



	public abstract class NamedModelObject: ModelObject, INamed, IComparable<INamed>, IEquatable<INamed>, IComparable<string>, IEquatable<string>
	{
		protected string _name;
		

		protected NamedModelObject()
		{
			_name = string.Empty;
		}



		protected NamedModelObject(NamedModelObject copy, Guid id): base(id)
		{
			_name = copy._name;
		}



		/// <summary>
		/// Only this constructor rejects null; SetName and the other constructors store the name as
		/// given.
		/// </summary>
		protected NamedModelObject(string name)
		{
			if (name == null)
			    throw new ArgumentNullException(nameof(name));

			_name = name;
		}



		protected NamedModelObject(Guid id): 
			this(string.Empty, id)
		{
		}



		protected NamedModelObject(string name, Guid id): base(id)
		{
			_name = name;
		}



		public string Name
		{
			get
			{
				return _name;
			}
		}



		public void SetName(string name)
		{
			_name = name;
		}



		public int CompareTo(string other)
		{
			return String.Compare(Name, other);
		}



		public int CompareTo(INamed other)
		{
			return String.Compare(Name, other.Name);
		}



		public bool Equals(string other)
		{
			return String.Equals(Name, other);
		}



		public bool Equals(INamed other)
		{
			return this.Equals((object) other);
		}



		/// <summary>
		/// Two objects are equal when their runtime types match and their names are equal by
		/// ordinal comparison, so distinct objects of one type with the same name count as equal.
		/// GetHashCode uses the name to stay consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj?.GetType() != GetType())
			{
				return false;
			}

			if ((object) this == obj)
			{
				return true;
			}

			return string.Equals(Name, ((INamed) obj).Name);
		}



		public override int GetHashCode() =>_name. GetHashCode();
	}
}
