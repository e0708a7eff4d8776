namespace CyteRel.Works.Core
{
	/// <summary> Provides base methods for working with observers. </summary>
	public interface IMvcView
	{
		/// <summary> Calls to update all displayed observers. </summary>
		void MvUpdateView( UpdateCode code );

		/// <summary> Occurs after document model changed. </summary>
		/// <remarks> Required to interact with document observers. Also, OnUpdate() does not 
		/// accept hints (to be ckecked), so it's easy to combain with IModifier to block 
		/// unwanted updates. </remarks>
		void OnMvUpdate( Observer observer, UpdateCode ns );

		/// <summary> False, if observer cannot be created for an object. </summary>
		bool IsSuitable( ModelObject obj );

		/// <summary> Gets a new observer for an object. </summary>
		Observer CreateObserverFor( ModelObject obj );
	}
}
