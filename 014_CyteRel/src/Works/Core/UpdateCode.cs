namespace CyteRel.Works.Core
{
	public enum UpdateCode
	{
		/// <summary>
		/// Values that tell observers what kind of update happened.
		/// </summary>
		ATTACH,  // attach to list
		DETACH,  // detach from list
		UPDATE,  // update from object to observer
		CREATE,  // create anew
		CHANGE,  // change properties
		DELETE,  // delete existing
	};
}
