namespace CyteRel.PDM
{
  /// <summary>
  /// A document met while a change list is executed, handed to the conflict policy.
  /// </summary>
  public class DocumentNode
  {
  }

  /// <summary>
  /// Which copy of a conflicting document stays: the current one or the remote one.
  /// </summary>
  public enum OverrideResult { UseCurrent, UseRemote }
}
