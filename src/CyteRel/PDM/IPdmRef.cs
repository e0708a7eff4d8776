/*
 * Declares a document-owning entity that lists its documents and creates persistent content from
 * an id, class and number.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary> Entity owning documents. </summary>
	public interface IPdmRef : IUnique
	{
		IEnumerable<IDocument> Documents	{ get; }
		IPersistent CreateDocument( Guid id, Guid docClass, uint number );
	}
}
