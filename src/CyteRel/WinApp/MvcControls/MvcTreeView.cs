/*
 * An abstract tree view that joins multi-selection with the model view contract; subclasses choose
 * suitable objects and create their observers, while both update hooks do nothing by default.
 */
using System.Windows.Forms;

namespace CyteRel.WinApp.MvcControls
{
	using CyteRel.Works;
	using CyteRel.Works.Core;

	public abstract class MvcTreeView : MultiSelectTreeView, IMvcView
	{
		#region IMvcView
		public abstract bool IsSuitable(ModelObject obj);

		public abstract Observer CreateObserverFor(ModelObject obj);

		public virtual void MvUpdateView(UpdateCode code)
		{
		}

		public virtual void OnMvUpdate(Observer observer, UpdateCode ns)
		{
		}
		#endregion
	}
}
