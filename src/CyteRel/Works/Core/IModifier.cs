namespace CyteRel.Works.Core
{
	/// <summary> Provides an interface to modify unique object in some valid way. </summary>
	public interface IModifier
	{
		/// <summary>
		/// Changes an item through its IModifiable interface.
		/// </summary>
		void Modify( IModifiable item );
	}
}
