using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary> A list of document actions that the storage executes, fixes or drops as one. </summary>
	public interface IChangeList : IUnique
	{
	}
}
