using System.IO;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary> Content that can be saved to and loaded from a stream. </summary>
	public interface IPersistent
	{
		void Save( Stream stream );
		void Load( Stream stream );
		/// <summary>
		/// Runs after Load so that links point to loaded objects.
		/// </summary>
		void ResolveReferences( IReferenceResolver resolver );
	}
}
