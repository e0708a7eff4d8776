/*
 * Keeps the attached views and links each model object to each view through an Observer held in
 * both the view's and the object's observer lists. Subclasses supply ForAllObjects, which
 * AddMvView and ChkMvView walk with an actor to attach suitable objects. The OnAdd, OnDel and
 * OnChk methods keep observers in step as single objects appear, vanish or change. Teardown sends
 * DETACH before Destroy, because Destroy unlinks the observer from its view and MvUpdate would
 * then have no view to forward to.
 */
using System;
using System.Collections.Generic;



namespace CyteRel.Works.Core {




	public abstract class Model
	{
		internal readonly List<ModelView> _views;



		/// <summary>
		/// Attaches each object it is given to one view, skipping objects the view rejects and
		/// objects it already observes visibly.
		/// </summary>
		readonly struct AddMvViewActor: IActor
		{
			private readonly ModelView _view;
			private readonly bool      _notify;

			public AddMvViewActor(ModelView view, bool notify)
			{
				_view   = view;
				_notify = notify;
			}

			void IActor .Action(IUnique item)
			{
				ModelObject obj = (ModelObject) item;
				Observer.Attach(_view, obj, _notify);
			}
		}



		/// <summary>
		/// Drops the view's observer of an object the view no longer accepts, or attaches the
		/// object if the view has no observer for it.
		/// </summary>
		readonly struct ChkMvViewActor: IActor
		{
			private readonly ModelView _view;
			private readonly bool      _notify;

			public ChkMvViewActor(ModelView view, bool notify)
			{
				_view   = view;
				_notify = notify;
			}

			void IActor .Action(IUnique item)
			{
				ModelObject obj = (ModelObject) item;
				Observer observer = _view. FindObserverFor(obj);
				if (observer != null)
				{
					if (!_view. IsSuitable(observer. _object))
					{
						observer. Detach();
						observer. Destroy();
					}
				}
				else
				{
					Observer.Attach(_view, obj, _notify);
				}
			}
		}



		public abstract void ForAllObjects(IActor actor);



		public Model()
		{
			_views = new List<ModelView>();
		}



		/// <summary>
		/// The view gets ATTACH before any observer exists, then every object is attached with
		/// notification, then one UPDATE follows. On failure DelMvView undoes the work, but it
		/// finds the view only if _views.Add has already run.
		/// </summary>
		public void AddMvView(IMvcView impl)
		{
			if (impl == null)
			    throw new ArgumentNullException("view");

			ModelView view = new ModelView(impl);
			try
			{
				view. _model = this;
				view. MvUpdateView(UpdateCode.ATTACH);
				_views.Add(view);

				AddMvViewActor actor = new AddMvViewActor(view, true);
				ForAllObjects(actor);
				view. MvUpdateView(UpdateCode.UPDATE);
			}
			catch
			{
				DelMvView(impl);
				throw;
			}
		}



		public void DelMvView(IMvcView impl)
		{
			ModelView view = FindModelView(impl);
			if (view == null)
			    return;

			_views. Remove(view);
			// Destroy takes the observer off this list, so the loop ends when no observers remain.
			while (view. _observers. Count > 0)
			{
				Observer observer = view. _observers. Last.Value;
				observer. Detach();
				observer. Destroy();
			}
			view. MvUpdateView(UpdateCode.DETACH);
			view. Dispose();
			view = null;
		}



		public void ChkMvView(IMvcView impl)
		{
			ModelView view = FindModelView(impl);
			if (view == null)
			    return;

			// Next is read before a node is removed, because a removed node no longer links to the
			// rest of the list.
			LinkedListNode<Observer> node = view. _observers. First;
			while (node != null)
			{
				Observer observer = node. Value;
				if (!view. IsSuitable(observer. _object))
				{
					LinkedListNode<Observer> dead = node;
					node = node. Next;
					view. _observers. Remove(dead);
					observer. Detach();
					observer. Destroy();
				}
				else
				{
					node = node. Next;
				}
			}

			// After pruning, a second pass attaches objects that have become suitable, while
			// objects with a visible observer are left alone.
			AddMvViewActor actor = new AddMvViewActor(view, true);
			ForAllObjects(actor);
			view. MvUpdateView(UpdateCode.UPDATE);
		}



		public void OnAddMvObject(ModelObject obj, bool notifyAttach)
		{
			if (obj == null)
			    throw new ArgumentNullException("object");

			for (int c = 0; c < _views. Count; c += 1)
			{
				Observer.Attach(_views[c], obj, notifyAttach);
			}
		}



		public void OnDelMvObject(ModelObject obj)
		{
			if (obj == null)
			    throw new ArgumentNullException(nameof(obj));

			while (obj. _observers. Count > 0)
			{
				Observer observer = obj. _observers. Last.Value;
				observer. Detach();
				observer. Destroy();
			}
		}



		protected internal void OnChkMvObject(ModelObject obj, UpdateCode code)
		{
			if (obj == null)
			    throw new ArgumentNullException(nameof(obj));

			// DETACH prunes only the observers whose views no longer accept the object, and any
			// exception during that walk is swallowed, leaving the rest unchecked. Any other code
			// attaches the object to views that lack an observer for it and forwards the code to
			// existing observers.
			if (code == UpdateCode.DETACH)
			{
				try
				{
					LinkedListNode<Observer> node = obj. _observers. First;
					while (node != null)
					{
						Observer observer = node. Value;
						if (!observer. ModelView. IsSuitable(obj))
						{
							LinkedListNode<Observer> dead = node;
							node = node. Next;
							obj. _observers. Remove(dead);
							observer. Detach();
							observer. Destroy();
						}
						else
						{
							node = node. Next;
						}
					}
				}
				catch {}
			}
			else
			{
				for (int c = 0; c < _views. Count; c += 1)
				{
					if (obj. GetObserver(_views[c]) == null)
					{
						Observer.Attach(_views[c], obj, true);
					}
					else
					{
						obj. GetObserver(_views[c]). MvUpdate(code);
					}
				}
			}
		}



		public virtual void Destroy()
		{
		}



		private ModelView FindModelView(IMvcView impl)
		{
			if (impl == null)
			    throw new ArgumentNullException("view");

			int index;
			for (index = 0; index < _views. Count; index += 1)
			{
				if (_views[index].IsEqual(impl))
				    return _views[index];
			}
			return null;
		}



		/// <summary>
		/// Returns true when any view has a visible observer for the group. Hidden observers met
		/// along the way are removed from that view's list only, not from the group's own list.
		/// </summary>
		internal bool ContainNode(Catalogue.ItemGroup group)
		{
			if (_views. Count == 0)
			    return false;

			for (int index = 0; index < _views. Count; index += 1)
			{
				ModelView view = _views[index];
				Observer obs = view. FindObserverFor(group);
				if (obs != null)
				{
					if (!obs. _hidden)
					    return true;

					view. _observers. Remove(obs); // delete from view
				}
			}
			return false;
		}
	}
}
