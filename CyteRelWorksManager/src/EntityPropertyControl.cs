/*
 * Binds a panel of edit controls to one entity, chosen by Guid, and holds the user's edits in a
 * modifier object until the entity changes. Setting EntityId first flushes the previous entity:
 * ApplyChanges copies the controls into the modifier, the context records the change, and the
 * modifier writes into the stored object. It then creates a new modifier through CreateModifier
 * and, once the panel has loaded, refreshes the controls with UpdateFields. Subclasses supply
 * those three overrides, and CreateNewEntity reuses ApplyChanges to fill an entity creator.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


using drarebex.ui;

using CyteRel.WinApp;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Server;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Manager
{
  /// <summary>
  /// Entity property description panel (base controller).
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal class EntityPropertyControl : ErrorHandlingControl
  {
    /// <summary>
    /// Blocks UpdateFields until OnLoad has run, so an EntityId set before the panel is shown does
    /// not fill its controls.
    /// </summary>
    private bool _loaded;

    #region Private
    // Constructor helper.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityPropertyControl));
      this.SuspendLayout();
      // 
      // EntityPropertyControl
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "EntityPropertyControl";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Holds the pending edits for the current entity. It is null when there is no entity, or the
    /// entity is not IModifiable, and subclasses cast it to their own modifier type.
    /// </summary>
    protected IModifier _modifier;

    #endregion
    #region Protected
    protected readonly IUserContext _context;
    protected readonly Guid _userGuid; // for autharization only.
    #endregion
    #region Public
    /// <summary>
    /// Passed to AssetTree.AddModifiedEntity together with the entity id when edits are flushed.
    /// </summary>
    public Guid typeID;
    #endregion
    public EntityPropertyControl()
      : this(null, Guid.Empty)
    {
    }

    #region Public
    public EntityPropertyControl(IUserContext context, Guid user)
    {
      InitializeComponent();

      _loaded = false;
      _context = context;
      _userGuid = user;

      // Guid.Empty means no entity, so IsEditing is false and GetEnable returns true.
      _entityId = Guid.Empty;

      DoubleBuffered = true;

      // Every time the panel is given a parent, OnLoad runs again and the fields are refilled, so
      // OnLoad can run more than once.
      ParentChanged += EntityPropertyControl_ParentChanged;
    }
    #endregion

    private void EntityPropertyControl_ParentChanged(object sender, EventArgs e)
    {
      if (Parent != null)
        OnLoad(EventArgs.Empty);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Set before UpdateFields, so every later EntityId change also refreshes the controls.
      _loaded = true;
      UpdateFields();
    }

    // Special context.
    private System.Object _creationContext;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Object CreationContext
    {
      get
      {
        return _creationContext;
      }
      set
      {
        _creationContext = value;
      }
    }

    // Description of entity (by Guid).
    private Guid _entityId;
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    protected T EditObject<T>() where T : IUnique
    {
      // Returns the stored object, not the values still pending in _modifier.
      return _context.GetObject<T>(_entityId);
    }


    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool GetEnable()
    {
      // The panel is editable when there is no entity or the entity does not implement ILocked.
      // Otherwise the lock decides for _userGuid.
      if (EntityId == Guid.Empty)
        return true;

      ILocked lockObject = _context.GetObject<ILocked>(EntityId);
      if (lockObject == null)
        return true;

      return lockObject.GetEnabled(_userGuid);
    }


    // Description entity.
    public Guid EntityId
    {
      get { return _entityId; }
      set
      {
        // The order matters. ApplyChanges must run first so the modifier holds the current control
        // values before ModifyEntity inspects it, and Modify then writes them into the stored
        // object.
        if (_entityId != Guid.Empty && _modifier != null)
        {
          // Apply changes of entity.
          ApplyChanges();

          // Check entity on modify.
          if (_context.ModifyEntity(_entityId, _modifier))
            AssetTree.AddModifiedEntity(_entityId, typeID);

          IModifiable modifiedEntity = (IModifiable)_context.GetObject<IUnique>(_entityId);

          _modifier.Modify(modifiedEntity);

          _modifier = null;
        }

        _entityId = value;

        // A non-modifiable entity leaves _modifier null, so the next change of EntityId skips the
        // flush.
        if (_entityId != Guid.Empty && _context.Is<IModifiable>(_entityId))
          _modifier = CreateModifier();

        if (_loaded)
          UpdateFields();
      }
    }

    /// <summary>
    /// Throws away pending edits by building a new modifier from the stored entity, without
    /// flushing anything.
    /// </summary>
    public void DropChanges()
    {
      if (_entityId != Guid.Empty)
      {
        _modifier = CreateModifier();

        if (_loaded)
          UpdateFields();
      }
    }

    private IItemEnvelope _catalogueInfo = null;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IItemEnvelope CatalogueInfo
    {
      get
      {
        return _catalogueInfo;
      }
      set
      {
        _catalogueInfo = value;
        // Goes through the EntityId setter, so the previous entity's edits are flushed first.
        EntityId = _catalogueInfo.Object.ID;
      }
    }

    // Is description enable to modifying.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsEditing
    {
      get { return _entityId != Guid.Empty && !this.DesignMode; }
    }

    /// <summary>
    /// Throws unless a subclass overrides it.
    /// </summary>
    virtual public IUnique NewEntity()
    {
      throw new InvalidOperationException("Invalid call.");
    }

    virtual public void InitDefaults(IItemEnvelope item)
    {
    }

    #region Methods overloaded in real implementation
    virtual protected void ApplyChanges()
    {
    }

    virtual protected void UpdateFields()
    {
    }

    virtual protected IModifier CreateModifier()
    {
      return null;
    }
    #endregion

    /// <summary>
    /// The creator stands in for _modifier while ApplyChanges runs, so the creator must also
    /// implement IModifier. Afterwards _modifier is null, so the current entity's pending edits are
    /// not flushed on the next EntityId change.
    /// </summary>
    protected IUnique CreateNewEntity(IEntityCreator creator)
    {
      creator.InitDefault();

      _modifier = (IModifier)creator;
      ApplyChanges();

      _modifier = null;

      return creator.NewEntity();
    }

    #region Events handlers helper
    /// <summary>
    /// Only handles CtrlEdit senders. Empty text gives EmptyFieldError; otherwise the TDE state is
    /// checked, and the message, empty when nothing is wrong, goes to OnInputError.
    /// </summary>
    protected virtual void ProcessTextChanges(object sender, EventArgs e)
    {
      string message = String.Empty;

      if (sender is CtrlEdit)
      {
        CtrlEdit edit = (CtrlEdit)sender;
        if (String.IsNullOrEmpty(edit.Text))
          message = Properties.Strings.EmptyFieldError;
        if (message == String.Empty && sender is CtrlEdit && edit.TDE != null)
        {
          if (edit.TDE.State == TDVR.VAL_WRONG)
            message = Properties.Strings.ParseNumberError;
          else if (edit.TDE.State == TDVR.VAL_RANGE)
          {
            // A range error uses the TDE tooltip text when there is one and falls back to
            // OutOfRangeError.
            message = edit.TDE.TooltipText();
            if (String.IsNullOrEmpty(message))
              message = Properties.Strings.OutOfRangeError;
          }
        }
        OnInputError(edit, message);
      }
    }
    #endregion
  }
}
