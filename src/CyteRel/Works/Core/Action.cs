/*
 * Runs a tree of undoable actions. Execute prepares each node, then performs it before or after
 * its children, depending on ExecuteOrder. The root (seed) action owns one change list that every
 * node reads through ChangeList; it is created the first time a document save, modify or delete
 * child is appended. On an unexpected exception, performed nodes roll back, the root drops the
 * change list, and the exception is rethrown. After a successful run, only the root registers its
 * name and commits the whole tree, children first.
 */
using System;
using System.Collections.Generic;

using CyteRel.PDM;

namespace CyteRel.Works.Core
{
    abstract class Action
    {
        /// <summary>
        /// Execute moves a node to Prepared and then Performed, rollback sets Cancelled, and commit
        /// sets Committed; rollback only undoes nodes that are in Performed.
        /// </summary>
        protected enum State { Initial, Prepared, Performed, Committed, Cancelled };
        /// <summary>
        /// ParentChilds performs this node before running its children; ChildsParent runs all
        /// children first and performs this node last.
        /// </summary>
        protected enum OperationOrder {ParentChilds, ChildsParent };

        protected State _state;
        readonly Registrar _registrar;
        List<Action> _childs;
        readonly Action _parent;
        /// <summary>
        /// Only the seed's list is used; other nodes reach it through ChangeList.
        /// </summary>
        IChangeList _changeList;

        public abstract void Prepare();
        public abstract void Perform();
        public abstract void Rollback();

        public Registrar Registrar
        {
            get { return _registrar; }
        }

        protected abstract OperationOrder ExecuteOrder { get; }

        /// <summary>
        /// Creates a root action with no parent, so GetSeedAction returns the action itself.
        /// </summary>
        protected Action(Registrar registrar)
        {
            if (registrar == null)
                throw new ArgumentNullException("registrar");

            _parent = null;

            _childs = new List<Action>();
            _registrar = registrar;
            _state = State.Initial;
        }

        /// <summary>
        /// Shares the parent's registrar but does not add itself to the parent's children;
        /// AppendChild must do that.
        /// </summary>
        protected Action(Action parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            _parent = parent;

            _childs = new List<Action>();
            _registrar = parent._registrar;

            _state = State.Initial;
        }

        internal Action GetSeedAction()
        {
            Action action = this;

            while (action._parent != null)
                action = action._parent;

            return action;
        }

        internal IChangeList ChangeList
        {
            get { return GetSeedAction()._changeList; }
        }

        /// <summary>
        /// The change list is created once on the seed; later document children anywhere in the
        /// tree reuse it.
        /// </summary>
        public void AppendChild(Action child)
        {
            _childs.Add(child);

            if (child is ActionSaveDocument || child is ActionModifyDocument || child is ActionDeleteDocument )
            {
                Action seedAction = GetSeedAction();
                if (seedAction._changeList == null)
                    seedAction._changeList = Registrar.DocumentStorage.CreateChangeList();
            }
        }

        protected ILogger Logger
        {
            get { return _registrar._logger; }
        }

        /// <summary>
        /// Returns false when a child returns false or a MessageException is caught; any other
        /// exception is rethrown after rollback.
        /// </summary>
        public bool Execute()
        {
            bool isExecuted = false;
            try
            {
                Prepare();
                _state = State.Prepared;

                if (ExecuteOrder == OperationOrder.ParentChilds)
                {
                    Perform();
                    _state = State.Performed;

                    // A child returning false stops the loop, so the remaining children are
                    // skipped and nothing is rolled back here.
                    for (int i = 0; i < _childs.Count; i++)
                        if (!_childs[i].Execute())
                            return false;
                }
                else
                {
                    for (int i = 0; i < _childs.Count; i++)
                        if (!_childs[i].Execute())
                            return false;

                    Perform();
                    _state = State.Performed;
                }

                isExecuted = true;
            }
            catch (MessageException ex)
            {
                // A MessageException is logged only when its flag asks for it; it triggers no
                // rollback, and Execute returns false.
                if (ex._logMessage)
                    Registrar.LogError(Properties.Messages.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.AddError(ex);

                // A child that threw has already rolled itself back to Cancelled in its own catch,
                // so only its performed siblings are undone here.
                for (int i = 0; i < _childs.Count; i++)
                    if (_childs[i]._state == State.Performed)
                        _childs[i].RollbackTree();

                if (_state == State.Performed)
                {
                    Rollback();
                    _state = State.Cancelled;
                }

                // Only the root owns the change list, so only the root drops it.
                if (_parent == null && _changeList != null)
                    Registrar.DocumentStorage.DropChangeList(_changeList);

                throw ex;
            }

            // Child nodes and failed runs stop here, so the commit runs once, started from the
            // root, over the whole tree.
            if (_parent != null || !isExecuted)
                return isExecuted;

            try
            {
                Logger.RegisterAction(Name);

                for (int i = 0; i < _childs.Count; i++)
                    _childs[i].CommitTree();

                Commit();
                _state = State.Committed;
            }
            catch (Exception ex)
            {
                // Commit failures are only logged, and Execute still returns true.
                Logger.AddError(ex, "Unexpected exception during mvc view invalidation.");
            }

            return isExecuted;
        }

        public virtual void Commit() { }

        /// <summary>
        /// Works in post-order: all descendants are undone before this node, and only performed
        /// nodes call Rollback.
        /// </summary>
        private void RollbackTree()
        {
            for (int i = 0; i < _childs.Count; i++)
                _childs[i].RollbackTree();

            if (_state == State.Performed)
            {
                Rollback();
                _state = State.Cancelled;
            }
        }

        private void CommitTree()
        {
            for (int i = 0; i < _childs.Count; i++)
                _childs[i].CommitTree();

            Commit();
            _state = State.Committed;
        }

        public virtual string Name { get { return Properties.Messages.UnnamedAction; } }

        /// <summary>
        /// For example, the text "Cannot delete" and a named item "Part" with ID g give "Cannot
        /// delete Part g"; for an unnamed item the name is left out.
        /// </summary>
        protected string ErrorString(string str, IUnique item)
        {
            string errorType = str;

            INamed namedItem = item as INamed;
            if (namedItem != null)
                errorType += " " + namedItem.Name;

            errorType += " " + item.ID.ToString();
            return errorType;
        }
    }
}
