/*
 * Internal wrapper around an IMvcView that records the owning model and the observers bound to it.
 * It passes suitability checks, observer creation and update notices on to the wrapped view.
 */
using System;
using System.Collections.Generic;



namespace CyteRel.Works.Core {



	internal sealed class ModelView : IDisposable
	{
		public IMvcView                _impl;
		public Model                   _model;
		public readonly LinkedList<Observer>  _observers;



		public ModelView(IMvcView impl)
		{
			_model    = null;
			_impl     = impl;
			_observers= new LinkedList<Observer>();
		}



		/// <summary>
		/// After Dispose the forwarding methods below dereference a null _impl, so the wrapper must
		/// not be used again.
		/// </summary>
		public void Dispose()
		{
			_model = null;
			_impl  = null;
		}



		/// <summary>
		/// Reference comparison, so a view is found only by the same instance that was passed to
		/// AddMvView.
		/// </summary>
		public bool IsEqual(IMvcView impl)
		{
			return impl == _impl;
		}



		public void MvAttach(Observer observer)
		{
			if (observer == null)
			    throw new ArgumentNullException("observer");

			_observers. AddLast(observer);
			observer. _view = this;
		}



		public void MvDetach(Observer observer)
		{
			if (observer == null)
			    throw new ArgumentNullException("observer");

			observer. _view = null;
			_observers. Remove(observer);
		}



		public bool Empty => _observers. Count == 0;



		public Model Model => _model;



		public bool IsSuitable(ModelObject obj)
		{
			return _impl. IsSuitable(obj);
		}



		public Observer CreateObserverFor(ModelObject obj)
		{
			return _impl. CreateObserverFor(obj);
		}



		/// <summary>
		/// Linear search by the observed object that returns null when the object has no observer
		/// here.
		/// </summary>
		public Observer FindObserverFor(ModelObject obj)
		{
			LinkedListNode<Observer> node = _observers. First;
			while (node != null)
			{
				if (node. Value._object == obj)
				{
					return node. Value;
				}
				node = node.Next;
			}
			return null;
		}



		public void OnMvUpdate(Observer observer, UpdateCode ns)
		{
			_impl. OnMvUpdate(observer, ns);
		}



		public void MvUpdateView(UpdateCode code)
		{
			_impl. MvUpdateView(code);
		}
	}
}
