/*
 * Base for a technological operation that owns its operation-sheet documents, one per document
 * class, and passes reference resolution on to each document that refers to external items.
 * Subclasses supply cloning and the creation of a document from its class id.
 */
using System;
using System.Collections.Generic;
using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using System.Runtime.InteropServices;

namespace CyteRel.Works.Server
{
    abstract class TechnologicalOperation : NamedUniqueObject, ICloneable, ITechnologicalOperation, IExternalReferring
    {
        public string _description = String.Empty;

        protected Dictionary<Guid, IDocument> _documents;

        public TechnologicalOperation()
        {
            _documents = new Dictionary<Guid, IDocument>();
        }
        protected TechnologicalOperation(string name, Guid id)
            : base(name, id)
        {
            _documents = new Dictionary<Guid, IDocument>();
        }
        /// <summary>
        /// The copy starts with no documents; the source's documents are not carried over.
        /// </summary>
        protected TechnologicalOperation(TechnologicalOperation copy)
            : base(copy)
        {
            _documents = new Dictionary<Guid, IDocument>();
        }
        /// <summary>
        /// Регистрирует документ операционного листа
        /// </summary>
        public void RegisterDocument(IDocument doc)
        {
            // Documents are keyed by class, so registering a second document of the same class
            // replaces the first.
            this._documents[doc.DocumentClass] = doc;
        }

        /// <summary>
        /// Enumerates the live dictionary lazily; registering a document while the enumeration runs
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerable<IDocument> Documents
        {
            get
            {
                foreach (IDocument doc in this._documents.Values)
                    yield return doc;
            }
        }

        public virtual void ResolveReferences(IReferenceResolver resolver)
        {
            foreach (IDocument doc in this._documents.Values)
            {
                if (doc is IExternalReferring)
                {
                    ((IExternalReferring)doc).ResolveReferences(resolver);
                }
            }
        }

        #region ICloneable Members

        public abstract object Clone();
        public abstract IDocument CreateDocument(Guid docId, Guid docClassId);

        #endregion

        #region IExternalReferring Members

        public void OnLink(IUnique item)
        {
        }

        public void OnUnLink(IUnique item)
        {
        }

        public void GetReferredItems(List<Link> links)
        {
        }

        #endregion
    }
}
