/*
 * Holds, as a process-wide singleton, the document storage and reference resolver that document
 * loading needs, and creates technological operations by type ID. Pdm and ReferenceResolver must
 * be set before LoadDocuments is called; loading delegates to the storage, then resolves external
 * references on the loaded reference. Only the sawing operation type is produced, and any other
 * type ID throws ErrorException.
 */
using System;
using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    sealed class WorksOperationManager
    {
        #region Instance
        private static readonly WorksOperationManager _instance = new WorksOperationManager();
        internal static WorksOperationManager Instance { get { return _instance; } }
        #endregion Instance

        #region Fields

        private IReferenceResolver _referenceResolver;
        private IDocumentStorage _pdm;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// An explicit static constructor removes beforefieldinit, so the instance is created on
        /// first use of the type rather than at an earlier point the runtime chooses.
        /// </summary>
        static WorksOperationManager()
        { }
        private WorksOperationManager()
        { }

        #endregion Constructors

        #region Properties

        public IReferenceResolver ReferenceResolver
        {
            get { return _referenceResolver; }
            set { _referenceResolver = value; }
        }

        public IDocumentStorage Pdm
        {
            get { return _pdm; }
            set { _pdm = value; }
        }

        #endregion Properties

        #region Operations

        public static bool LoadDocuments(IPdmRef docRef)
        {
            return Instance.LoadEntityDocuments(docRef);
        }

        /// <summary>
        /// References are resolved whatever the storage returns, and the storage result is passed
        /// back unchanged.
        /// </summary>
        public bool LoadEntityDocuments(IPdmRef docRef)
        {
            bool result = _pdm.LoadEntityDocuments(docRef);
            if (docRef is IExternalReferring)
                ((IExternalReferring)docRef).ResolveReferences(this.ReferenceResolver);
            return result;
        }

        #endregion Operations

        public static ITechnologicalOperation NewInstance(Guid documentClassId)
        {
            if (!Produce(documentClassId))
                throw new ErrorException("Sawing document manager does not produce document of type:" + documentClassId.ToString());
            return new Sawing();
        }

        private static bool Produce(Guid documentClassId)
        {
            if (documentClassId == typeof(ISawing).GUID)
                return true;
            return false;
        }

        /// <summary>
        /// The new Sawing keeps the pointer's ID; the overload below also passes the document ID.
        /// </summary>
        public static void CreateOperation(GuidPtr<ITechnologicalOperation> opPtr)
        {
            if (opPtr.TypeID == typeof(ISawing).GUID)
                opPtr.Object = new Sawing(opPtr.ID);
            else
                throw new ErrorException("Works document manager does not produce technological operations of type:" + opPtr.TypeID.ToString());
        }

        public static void CreateOperation(GuidPtr<ITechnologicalOperation> opPtr, Guid docId)
        {
            if (opPtr.TypeID == typeof(ISawing).GUID)
                opPtr.Object = new Sawing(opPtr.ID, docId);
            else
                throw new ErrorException("Works document manager does not produce technological operations of type:" + opPtr.TypeID.ToString());
        }
    }
}
