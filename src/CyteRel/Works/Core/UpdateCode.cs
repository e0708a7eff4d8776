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
		// The names the views read: a view or observer is created on attach and deleted on detach.
		Create = ATTACH, All = ATTACH, Add = CREATE, Full = CREATE,
		Delete = DETACH, Erase = DELETE, DeleteEverywhere = DELETE, DeleteOrUpdate = DELETE,
		Update = UPDATE, Modify = UPDATE, NamedItems = UPDATE,
		Change = CHANGE, ModifyEverywhere = CHANGE, CreateOrUpdate = CHANGE, Attribute = CHANGE,
	};
}
