/*
 * Child action that enlists deletion of the referenced document, by ID, into the action's
 * ChangeList when performed. Prepare and Rollback do nothing. Registrar.PerformAction executes
 * that change list after the action tree runs, then fixes it after the storage transaction is
 * fixed.
 */
using CyteRel.Works.Core.Properties;
using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    internal sealed class ActionDeleteDocument : Action
    {
        IPdmRef _docRef = null;

        public ActionDeleteDocument(Action parent, IPdmRef docRef) : base(parent)
        {
            _docRef = docRef;
        }


        public override void Prepare()
        {
        }

        public override void Perform()
        {
            Registrar.DocumentStorage.DeleteDocumentAction( ChangeList, _docRef.ID);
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
                return OperationOrder.ChildsParent;
            }
        }

        #endregion
    }
}
