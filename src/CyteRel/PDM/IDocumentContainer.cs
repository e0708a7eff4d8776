using System.Collections.Generic;

namespace CyteRel.PDM
{
	/// <summary> Holds a set of documents. </summary>
	public interface IDocumentContainer
	{
		/// <summary>
		/// Documents are reached both by number and by enumeration.
		/// </summary>
		void AddDocument( IDocument document );
		void RemoveDocument( IDocument document );
		void EraseDocuments();
		/// <summary>
		/// Upper bound for the number passed to GetDocument.
		/// </summary>
		uint DocumentsCount					{ get; }
		IDocument GetDocument( uint number );
		IEnumerable<IDocument> Documents	{ get; }
	}
}
