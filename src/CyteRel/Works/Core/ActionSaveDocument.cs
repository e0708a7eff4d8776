/*
 * Child action that, when performed, enlists the referenced document into the action's ChangeList
 * with the Save enlist action. Prepare and Rollback do nothing. ActionCreate adds it for new
 * document-backed entities, and Registrar.PerformAction later executes and fixes the change list.
 */
using CyteRel.Works.Core.Properties;

using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    internal sealed class ActionSaveDocument : Action
    {
        IPdmRef _docRef = null;
      
        public ActionSaveDocument(Action parent, IPdmRef docRef) : base(parent)
        {
            _docRef = docRef;
        }

        public override void Prepare()
        {
        }

        public override void Perform()
        {
            Registrar.DocumentStorage.EnlistDocumentAction(  ChangeList, _docRef,  EnlistAction.Save);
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
