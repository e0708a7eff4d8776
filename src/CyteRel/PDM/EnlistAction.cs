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
		// The names the actions (Works/Core) and the storage (PDM) use for the same three.
		Save = Create, AddDocument = Create, ModifyDocument = Modify, DeleteDocument = Delete, DeleteEntity = Delete,
	}
}
