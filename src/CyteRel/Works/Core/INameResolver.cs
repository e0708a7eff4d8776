/*
 * Declares a resolver that exposes the current locale and maps reference names to locale names.
 */
namespace CyteRel.Works.Core
{
	// -----------------------------------------------------------------------
	/// <summary> Resolves names. </summary>
	public interface INameResolver
	{
		string CurrentLocale			{ get; }
		string GetLocaleName( string refName );
	}
}
