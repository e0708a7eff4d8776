/*
 * Registrar is the abstract registry that every entity change goes through. Each change becomes an
 * Action tree run by PerformAction, which opens a transaction on Storage, executes the tree,
 * executes the document change list, fixes the storage transaction, and then fixes the change
 * list. Any exception other than MessageException drops the transaction. It also keeps named
 * categories and item catalogues alongside the base registry. Storage is a state machine (CREATED,
 * WORK, LOCKED, ERROR) that allows one transaction at a time, counts entity writes per
 * transaction, and saves only when something changed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CyteRel.Works.Core.Properties;
using CyteRel.Works.Core.Catalogue;
using CyteRel.PDM;

namespace CyteRel.Works.Core
{
  [DebuggerDisplay("Registered Items = {_items.Count}")]
  public abstract class Registrar : SimpleRegistrar
  {
    #region Private Fields

    /// <summary>
    /// Maps each storage name from NamedStorageAttribute to the live list of registered entities in
    /// that category.
    /// </summary>
    private SortedList<string, List<INamed>> _namedCategories;

    private LinkedList<IItemCatalogue> _catalogues;

    /// <summary>
    /// _taskMaterials and _saveTaskFilename are set only for the duration of ModifyEntity, so that
    /// PerformAction can pass them to FixChangeList.
    /// </summary>
    protected List<string> _taskMaterials;
    protected IDocumentStorage _documentStorage;

    protected Storage _storage;

    internal CustomLogger _logger;

    #endregion

    #region Operations
    //--------------------------------------------------------------
    public IItemCatalogue GetCatalogue(string name)
    {
      // Catalogues are searched in the order they were added, and the first with a matching
      // SchemaName is returned. The result is null if none matches.
      for (LinkedListNode<IItemCatalogue> node = _catalogues.First; node != null; node = node.Next)
      {
        if (node.Value.SchemaName == name)
          return node.Value;
      }

      return null;
    }

    protected void AddItemCatalogue(IItemCatalogue catalogue)
    {
      _catalogues.AddLast(catalogue);
      // A catalogue must also implement IMvcView, otherwise this cast throws after the catalogue
      // is already in the list.
      AddMvView((IMvcView)catalogue);
    }
    //--------------------------------------------------------------
    public IEnumerable<INamed> NamedStorageFor(INamed item)
    {
      return NamedStorageFor(NamedStorageAttribute.StorageName(item));
    }
    //--------------------------------------------------------------
    public IEnumerable<INamed> NamedStorageFor(string storageName)
    {
      // Returns the live category list, not a copy, or null when the name is empty or unknown.
      // Callers must handle null rather than an empty sequence.
      if (!String.IsNullOrEmpty(storageName) && _namedCategories.ContainsKey(storageName))
        return _namedCategories[storageName];
      return null;
    }
    //--------------------------------------------------------------
    #endregion

    #region Methods

    public override void IncludeEntity(IUnique entity)
    {
      // The base registry is updated first. An INamed entity without a storage name is not put in
      // any category.
      base.IncludeEntity(entity);
      if (entity is INamed)
      {
          String storageName = NamedStorageAttribute.StorageName((INamed)entity); 
        if (!String.IsNullOrEmpty(storageName))
        {
          List<INamed> storage = null;
          if (_namedCategories.ContainsKey(storageName))
          {
            storage = _namedCategories[storageName];
          }
          else
          {
            storage = new List<INamed>();
            _namedCategories.Add(storageName, storage);
          }

          storage.Add((INamed)entity);
        }
      }
    }

    /// <summary>
    /// An emptied category list stays in the map, so NamedStorageFor returns an empty list for it
    /// rather than null.
    /// </summary>
    public override void ExcludeEntity(IUnique entity)
    {
      base.ExcludeEntity(entity);
      if (entity is INamed)
      {
        string storageName = NamedStorageAttribute.StorageName((INamed)entity);
        if (!String.IsNullOrEmpty(storageName) && _namedCategories.ContainsKey(storageName))
        {
          _namedCategories[storageName].Remove((INamed)entity);
        }
      }
    }

    /// <summary>
    /// Load failures are logged with DatabaseLoadFailed and rethrown unchanged.
    /// </summary>
    public void Load()
    {
      try
      {
              BindStorage(true);
      }
      catch (Exception e)
      {
              LogError(Errors.DatabaseLoadFailed, e);
        throw;
      }
    }
    /// <summary>
    /// The back-reference must be set before Storage.Load, because storage reaches the registrar
    /// through it. A storage already in ERROR makes the Error check throw when no load is
    /// requested. After a successful load, Start puts storage into WORK.
    /// </summary>
    protected void BindStorage(bool load)
    {
      _storage._registrar = this;

      if (load)
        _storage.Load();

      if (_storage.Error)
        throw new InvalidOperationException(Errors.StartServerError);

      _storage.Start();
    }

    protected virtual void OnLoaded()
    {
      // do nothing
    }
    #endregion

    #region Construction

    protected string _saveTaskFilename = string.Empty;

    protected Registrar(Storage storage)
    {
      _logger = new CustomLogger();
      _namedCategories = new SortedList<string, List<INamed>>();
      _catalogues = new LinkedList<IItemCatalogue>();
      _storage = storage;

      // CreateDefault is virtual and called from the base constructor, so an override runs before
      // the derived class's constructor body and its field initializers are the only state it can
      // rely on.
      CreateDefault();
    }

    protected virtual void CreateDefault()
    { }
    #endregion

    // Registrar Implementation
    public void RegisterEntity(IUnique entity)
    {
      PerformAction(new ActionCreate(this, entity));
    }

    public void UnregisterEntity(IUnique entity)
    {
      PerformAction(new ActionDelete(this, entity));
    }

    public void ModifyEntity(Guid id, IModifier modifier)
    {
        ModifyEntity(id, modifier, string.Empty, null);
    }

    /// <summary>
    /// Returns false when PerformAction ends with a swallowed MessageException, for example a
    /// modifier that changes nothing.
    /// </summary>
    public bool ModifyEntity(Guid id, IModifier modifier, string saveTaskFilename, List<string> taskMaterials)
    {
      _saveTaskFilename = saveTaskFilename;
      _taskMaterials = taskMaterials;

            bool bResult = PerformAction(new ActionModify(this, id, modifier));

      _saveTaskFilename = string.Empty;
      _taskMaterials = null;

      return bResult;
    }

    public void ResetEntity(Guid id)
    {
      PerformAction(new ActionReset(this, id));
    }

    /// <summary>
    /// Returns the first ErrorException message from the constraint attributes or from
    /// IVerifiable.Verify, or an empty string when the item passes. Other exception types
    /// propagate.
    /// </summary>
    public string VerifyItem(IUnique item)
    {
      try
      {
        CheckConstraints(item);
        if (item is IVerifiable)
          ((IVerifiable)item).Verify(this);
      }
      catch (ErrorException ee)
      {
        return ee.Message;
      }
      return string.Empty;
    }

    public virtual void LogError(string message, Exception e)
    {
      _logger.AddError(e, message);
    }
    /// <summary>
    /// Every ConstraintAttribute on the item's runtime type, inherited ones included, validates the
    /// item in turn. The first one that throws stops the rest.
    /// </summary>
    protected internal void CheckConstraints(IUnique item)
    {
      foreach (object o in (item.GetType()).GetCustomAttributes(true))
      {
        ConstraintAttribute ca = o as ConstraintAttribute;
        if (ca != null)
          ca.Validate(item, this);
      }
    }


    internal void UpdateViews(IUnique entity)
    {
      if (entity is ModelObject)
        OnChkMvObject((ModelObject)entity, UpdateCode.Attribute);
    }

    internal IDocumentStorage DocumentStorage {
            get { return _documentStorage; } }

    public Storage RegistrarStorage
    {
      get { return _storage; }
    }

    /// <summary>
    /// Order matters. The action tree runs inside the storage transaction, the document change list
    /// is executed before the storage transaction is fixed, and the change list is fixed only after
    /// storage has saved.
    /// </summary>
    bool PerformAction(Action action)
    {
      bool result = false;

      try
      {
        _storage.BeginTransaction(action);
        result = action.Execute();

        if (action.ChangeList != null)
            DocumentStorage.ExecuteChangeList(action.ChangeList);

        _storage.FixTransaction(action);
        if (action.ChangeList != null)
            DocumentStorage.FixChangeList(action.ChangeList, _saveTaskFilename, _taskMaterials);

      }
      catch (MessageException me)
      {
        if (me._logMessage)
          LogError(string.Empty, me);
      }
      catch (System.Exception)
      {
        _storage.DropTransaction(action);
        throw;
      }

      return result;
    }

    /// <summary>
    /// The item must implement IReferring, otherwise the cast throws. Each returned link has its
    /// reference resolved against this registrar before it is returned.
    /// </summary>
    internal List<Link> GetReferredItems(IUnique item)
    {
        IReferring o = (IReferring)item;
      List<Link> li = new List<Link>();
      o.GetReferredItems(li);
      for (int i = 0; i < li.Count; i++)
        li[i].ResolveReference(this);

      return li;
    }

  }

    //===========================================================
    public abstract class Storage
    {
        #region Data Members

        protected PHASE _phase;
        protected STATE _state;
        /// <summary>
        /// _memoryOnlyUpdate suppresses persisting in Save and keeps _modifyed set. _nChanges
        /// counts entity writes in the open transaction, and _currentAction is that transaction's
        /// root action, or null when none is open.
        /// </summary>
        bool _memoryOnlyUpdate = false;
        bool _modifyed = false;
        bool _inMassUpdate = false;
        public bool _isServer = false;
        public uint  _taskNumber = 0;
        internal Registrar _registrar;
        uint _nChanges;
        Action _currentAction;

        #endregion
        #region Construction/Destruction

        protected Storage()
        {
            _state = STATE.CREATED;
            _phase = PHASE.NONE;
        }

        #endregion
        #region Access

        public abstract void ApplyConfiguration(CyteRel.Works.Communication.IDatabaseConfigurator configurator);

        public abstract string DatabaseVersion
        {
            get;
        }

        public abstract string DatabaseLocale
        {
            get;
        }

        public bool MemoryOnlyUpdate
        {
            get
            {
                return _memoryOnlyUpdate;
            }
            set
            {
                _memoryOnlyUpdate = value;
                // Turning memory-only mode off saves immediately.
                if (!_memoryOnlyUpdate)
                    Save();
            }
        }

        public bool IsModifyed
        {
            get
            {
                return _modifyed;
            }
            set
            {
                _modifyed = value;
            }
        }

        public bool InMassUpdate
        {
            get
            {
                return _inMassUpdate;
            }
            set
            {
                _inMassUpdate = value;
                // Leaving mass-update mode triggers Save. Mass-update mode has no other effect in
                // this class.
                if (!_inMassUpdate) // Вернуться к обычному режиму сразу сохраняем изменения, т.к. до этого ни были.
                    Save();
            }
        }
        #endregion

        #region Operations

        /// <summary>
        /// Save does nothing unless the state is WORK, and it throws if the state is ERROR. Data is
        /// written only when the storage is a server and not memory-only. Any failure moves the
        /// state to ERROR, which blocks later saves and loads.
        /// </summary>
        private void Save()
        {
            if (_state == STATE.ERROR)
                throw new ErrorException(Errors.SavingCorruptedDatabaseError);

            if (_state != STATE.WORK)
                return;

            _state = STATE.LOCKED;
            try
            {
                _phase = PHASE.SAVING;
                if (!_memoryOnlyUpdate)
                {
                    if (_isServer)
                        SaveData();
                    _modifyed = false;
                }
                _phase = PHASE.NONE;
                _state = STATE.WORK;
            }
            catch (Exception)
            {
                _state = STATE.ERROR;
                throw;
            }
        }

        /// <summary>
        /// Load is refused once the storage is in ERROR. Loading reads the data and then creates
        /// the entities; the Loading property is true during both phases, so actions skip document
        /// enlistment. A failure leaves the state in ERROR.
        /// </summary>
        public void Load()
        {
            if (_state == STATE.ERROR)
                throw new ErrorException(Errors.LoadingErrorDatabaseError);

            _state = STATE.LOCKED;
            
            try
            {
                _phase = PHASE.LOADING;
                LoadData();
                _phase = PHASE.CREATING;
                CreateEntities();
                _phase = PHASE.NONE;
                _state = STATE.WORK;
            }
            catch (Exception)
            {
                _state = STATE.ERROR;
                throw;
            }
        }

        public void Start()
        {
            _state = STATE.WORK;
        }

        #endregion
        #region Properties
        internal bool Error
        {
            get
            {
                return (_state == STATE.ERROR);
            }
        }

        internal bool Working
        {
            get
            {
                return (_state == STATE.WORK);
            }
        }

        internal bool Locked
        {
            get
            {
                return (_state == STATE.LOCKED);
            }
        }

        internal bool Loading
        {
            get
            {
                return ((_phase == PHASE.LOADING) || (_phase == PHASE.CREATING));
            }
        }

        #endregion
        #region Реализация методов IMemoryStorage

        /// <summary>
        /// Every entity write must come from an action whose seed action is the transaction's root.
        /// Each accepted write adds one to _nChanges.
        /// </summary>
        internal void CreateEntity(EntityAction action)
        {
            if (_currentAction != action.GetSeedAction())
                throw new ErrorException("Create: Action belongs to another transaction.");

            _nChanges++;
            CreateStorageEntity(action.Entity);
        }

        internal void ModifyEntity(EntityAction action)
        {
            if (_currentAction != action.GetSeedAction())
                throw new ErrorException("Modify: Action belongs to another transaction.");

            _nChanges++;
            ModifyStorageEntity(action.Entity);
        }

        internal void ResetEntity(EntityAction action)
        {
            if (_currentAction != action.GetSeedAction())
                throw new ErrorException("Reset: Action belongs to another transaction.");

            _nChanges++;
            ResetStorageEntity(action.Entity);
        }

        internal void RemoveEntity(EntityAction action)
        {
            if (_currentAction != action.GetSeedAction())
                throw new ErrorException("Remove: Action belongs to another transaction.");

            _nChanges++;
            RemoveStorageEntity(action.Entity);
        }

        /// <summary>
        /// Only one transaction can be open at a time. Beginning a second one before a fix or drop
        /// throws.
        /// </summary>
        internal void BeginTransaction(Action action)
        {
            if (_currentAction != null)
                throw new ErrorException("Database is locked by another transaction..");

            _nChanges = 0;
            _currentAction = action;
            BeginChanges();
        }

        /// <summary>
        /// Setting the same number does nothing. A new number is pushed to the backend, marked as
        /// modified and saved at once.
        /// </summary>
        public void SetTaskNumber(uint number)
        {
            if (_taskNumber == number)
                return;

            _taskNumber = number;

            ChangeTaskNumber(number);
            IsModifyed = true;
            Save();
        }
        /// <summary>
        /// Saves only if the transaction wrote at least one entity. For example, a create with one
        /// nested create makes two writes and one save.
        /// </summary>
        internal void FixTransaction(Action action)
        {
            if (_currentAction != action)
                throw new ErrorException("Invalid action for fix transaction.");

            EndChanges();
            if (_nChanges > 0)
                Save();

            _nChanges = 0;
            _currentAction = null;
        }

        /// <summary>
        /// Calls the backend Rollback and clears the transaction. Registry state is not touched
        /// here.
        /// </summary>
        internal void DropTransaction(Action action)
        {
            if (_currentAction != action)
                throw new ErrorException("Invalid action for finishing transaction.");

            Rollback();
            _nChanges = 0;
            _currentAction = null;
        }

        protected abstract void BeginChanges();

        protected abstract void EndChanges();

        protected abstract void Rollback();

        protected abstract void CreateStorageEntity(IUnique entity);

        protected abstract void ModifyStorageEntity(IUnique entity);

        protected abstract void ResetStorageEntity(IUnique entity);

        protected abstract void RemoveStorageEntity(IUnique entity);

        protected abstract void ChangeTaskNumber(uint number);

        protected abstract void SaveData();

        protected abstract void LoadData();

        protected abstract void CreateEntities();

        protected Registrar Registrar
        {
            get { return _registrar; }
        }

        #endregion
        #region Inner classes

        protected enum PHASE
        {
            NONE,
            LOADING,
            CREATING,
            SAVING,
        }

        protected enum STATE
        {
            CREATED,
            WORK,
            LOCKED,
            ERROR,
        }

        #endregion
    }
}
