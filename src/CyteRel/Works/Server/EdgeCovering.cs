/*
 * A technological operation that owns one EdgeCoveringDocumentation object and keeps it in step
 * with itself. Constructors create a new document or build one from a copied operation's document.
 * Clone goes through the copy constructor. ResolveReferences passes the resolver to the base class
 * and then to the document.
 */
using System;
using System.Runtime.InteropServices;

using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.PDM;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Операция обработки торца заготовки.
	/// </summary>
	[GuidAttribute("FDFC62E4-AD8E-41f2-952A-F338CF29F675")]
	class EdgeCovering : TechnologicalOperation
	{
        EdgeCoveringDocumentation _documentation = null;

        #region LifeCycle
        public EdgeCovering()
            : this(UniqueObject.NewObjectID)
        {
        }

		public EdgeCovering(Guid id)
			: base("EdgeCovering", id)
		{
            // The document gets its own fresh id, separate from the operation's id.
            _documentation = new EdgeCoveringDocumentation(this, CyteRel.Works.Core.UniqueObject.NewObjectID);
        }

		public EdgeCovering(EdgeCovering copy)
			: base(copy)
		{
            // The documentation is copied first and then given the source's documents, so the copy
            // owns its own documentation object.
            _documentation = new EdgeCoveringDocumentation(this, copy._documentation);
            _documentation.CloneDocuments(copy._documentation);
		}
		#endregion

		public override object Clone()
		{
			return new EdgeCovering(this);
		}

		public override void ResolveReferences(IReferenceResolver resolver)
		{
			base.ResolveReferences(resolver);
            _documentation.ResolveReferences(resolver);
        }

		public override IDocument CreateDocument(Guid docId, Guid docClassId)
		{
			// Only the documentation's own GuidAttribute class id is accepted; on a match the
			// stored documentation is replaced, and any other class id throws ErrorException.
			if (docClassId == typeof(EdgeCoveringDocumentation).GUID)
			{
				_documentation = new EdgeCoveringDocumentation(this, docId);
				return _documentation;
			}

			throw new ErrorException(@"Edge covering operation does not contains document of class:" + docClassId.ToString());
		}
	}
}
