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
	}
}
