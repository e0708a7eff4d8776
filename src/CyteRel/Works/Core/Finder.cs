/*
 * Small predicate objects for matching items. GuidFinder matches by ID. NameFinder matches names
 * case-insensitively through a shared CaseInsensitiveComparer, which uses the current culture.
 * EqualNamedFinder also requires the same runtime type as a sample item. LocaleNameFinder only
 * stores a name and a locale.
 */
using System;
using System.Collections;

namespace CyteRel.Works.Core
{
  public class GuidFinder
  {
    public GuidFinder(Guid guid)
    {
      _guid = guid;
    }

    public GuidFinder(IUnique uniqueObj)
    {
      _guid = uniqueObj.ID;
    }

    public bool Compare(IUnique item)
    {
      return _guid == item.ID;
    }

    private Guid _guid;
  }

  public class NameFinder
  {
        /// <summary>
        /// The comparer is static and shared by all NameFinder instances.
        /// </summary>
        static CaseInsensitiveComparer _comparer = new CaseInsensitiveComparer(); 

    public NameFinder(string name)
    {
      _name = name;
    }

    public bool Compare(INamed i)
    {
            return _comparer.Compare(i.Name, _name) == 0;
    }

    #region Private Fields

    private string _name;
    #endregion
  }

  public class EqualNamedFinder : NameFinder
  {
    private Type _type;

    public EqualNamedFinder(INamed item)
      : base(item.Name)
    {
      _type = item.GetType();
    }

    /// <summary>
    /// This hides NameFinder.Compare rather than overriding it, so a call through a NameFinder
    /// reference skips the type check.
    /// </summary>
    public bool Compare(INamed i)
    {
      return (_type == i.GetType()) && base.Compare(i);
    }
  }

  public class LocaleNameFinder
  {
        static CaseInsensitiveComparer _comparer = new CaseInsensitiveComparer(); 

    public LocaleNameFinder(string name, string locale)
    {
      _name = name;
      _locale = locale;
    }

    #region Private Fields

    private string _name;
    private string _locale;
    #endregion


  }
}
