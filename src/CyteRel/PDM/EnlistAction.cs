namespace CyteRel.PDM
{
	/// <summary>
	/// Kind of change recorded for an entity's documents in a change list.
	/// </summary>
	public enum EnlistAction
	{
		Create,
		Modify,
		Delete,
		// The names the actions (002) and the storage (009) use for the same three.
		Save = Create, AddDocument = Create, ModifyDocument = Modify, DeleteDocument = Delete, DeleteEntity = Delete,
	}
}
