/*
 * Binds one model object to one view. Attach creates the observer through the view, adds it to
 * both observer lists and optionally sends ATTACH; Destroy removes it from both lists.
 */
using System;



namespace CyteRel.Works.Core {



	public class Observer
	{
		internal         ModelObject _object;
		internal         ModelView   _view;
		public           bool        _hidden;



		public Observer()
		{
			_view   = null;
			_object = null;
			_hidden = false;
		}



		public Model Model => _view != null ? _view. Model : null;



		/// <summary>
		/// Requires an attached view, because after Destroy this dereferences null.
		/// </summary>
		public IMvcView MvcView => ModelView. _impl;



		public ModelObject ModelObject => _object;



		public void MvNotifyUpdate()
		{
			MvUpdate(UpdateCode.UPDATE);
		}



		public virtual void Destroy()
		{
			if (_view != null)  _view. MvDetach(this);
			if (_object != null)  _object. MvDetach(this);
		}



		protected internal void Detach()
		{
			MvUpdate(UpdateCode.DETACH);
		}



		/// <summary>
		/// Needs _view, so DETACH must be sent before Destroy clears it.
		/// </summary>
		protected internal virtual void MvUpdate(UpdateCode code)
		{
			_view. OnMvUpdate(this, code);
		}



		internal ModelView ModelView => _view;



		internal static void Attach(ModelView view, ModelObject obj, bool notify)
		{
			if (view == null)
			    throw new ArgumentNullException("ModelView.");
			if (obj == null)
			    throw new ArgumentNullException("ModelObject");

			if (!view.IsSuitable(obj))
			{
				return;
			}

			Observer observer = obj.GetObserver(view);
			// A hidden observer does not block attaching, so a second, visible observer is created
			// beside it.
			if (observer != null && !observer._hidden)
			    return;

			Observer obs = view.CreateObserverFor(obj);
			// When CreateObserverFor returns null, nothing is attached.
			if (obs != null)
			{
				view.MvAttach(obs);
				obj.MvAttach(obs);
				if (notify)
				{
					obs.MvUpdate(UpdateCode.ATTACH);
				}
			}
		}
	}
}
