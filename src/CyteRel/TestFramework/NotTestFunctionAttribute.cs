using System;

namespace CyteRel.TestFramework
{
  /// <summary>
  /// Придает методу или свойству тестируемого класса признак того, что метод не 
  /// является тестирующей функцией, и не готов к вызову в таком качестве. 
  /// </summary>

  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public class NotTestFunctionAttribute: Attribute
  {
    /// <summary>
    /// This is a marker only and carries no data. Its presence on a member is the whole signal.
    /// </summary>
    public NotTestFunctionAttribute()
    {
    }
  }
}
