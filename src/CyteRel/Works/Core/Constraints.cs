/*
 * Declares the class attributes that Registrar reads through reflection. NamedStorageAttribute
 * places an INamed type in a named category, which Registrar.IncludeEntity and ExcludeEntity
 * maintain. ConstraintAttribute subclasses are validated by Registrar.CheckConstraints.
 * SoftLinkAttribute holds a non-empty list of referred types.
 */
using System;

namespace CyteRel.Works.Core
{
    [AttributeUsage(AttributeTargets.Class)]
  public class NamedStorageAttribute : Attribute
  {
    #region Fields

    private readonly string _storageName;

    #endregion

    #region Construction

    public NamedStorageAttribute(string storage)
    {
      _storageName = storage;
    }

    #endregion

    /// <summary>
    /// Attributes are read from the runtime type, including inherited ones, and the first
    /// NamedStorageAttribute wins. An empty string means no category, and Registrar treats that as
    /// "not stored by name".
    /// </summary>
    public static string StorageName(INamed itemType)
    {
      foreach (object o in itemType.GetType().GetCustomAttributes(true))
      {
        NamedStorageAttribute na = o as NamedStorageAttribute;
        if (na != null)
          return na._storageName;
      }
      return String.Empty;
    }
  }

  #region Deriving from attribute

  public abstract class ConstraintAttribute : Attribute
  {
    // Validates the specified component against the constraint.
    public abstract void Validate(IUnique o, Registrar storage);
  }

  public class UniqueNamedAttribute : ConstraintAttribute
  { 
    public override void Validate(IUnique o, Registrar registrar)
    {
        }
    }
    
    [AttributeUsage(AttributeTargets.Class)]
    public class SoftLinkAttribute : Attribute
    {
        readonly Type[] _referredItems;

        public SoftLinkAttribute(params Type[] referredItems)
        {
            // A null or empty list is rejected. The array is cloned so later changes to the
            // caller's array do not reach the attribute.
            if ((referredItems == null) || (referredItems.Length == 0))
            {
                throw new ArgumentNullException(Works.Core.Properties.Errors.SoftLinkAttributeError);
            }
            _referredItems = (Type[])referredItems.Clone();
        }
    }

}

#endregion
