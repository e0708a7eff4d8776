using CyteRel.Works.Core.Properties;

using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    /// <summary>
    /// Queues a document modify on the change list. The message text is shared with the save
    /// action.
    /// </summary>
    internal sealed class ActionModifyDocument : Action
    {
        IPdmRef _docRef = null;

        public ActionModifyDocument(Action parent, IPdmRef docRef) : base(parent)
        {
            _docRef = docRef;
        }


        public override void Prepare()
        {
        }

        /// <summary>
        /// Only enlists the change; the document is processed later by ExecuteChangeList in
        /// PerformAction.
        /// </summary>
        public override void Perform()
        {
            Registrar.DocumentStorage.EnlistDocumentAction( ChangeList, _docRef,  EnlistAction.Modify);
        }

        public override void Rollback()
        {
        }

        #region Properties

        public override string Name
        {
            get { return Messages.SaveDocument; }
        }

        protected override OperationOrder ExecuteOrder
        {
            get
            {
                return OperationOrder.ParentChilds;
            }
        }

        #endregion

    }
}
