
namespace CyteRel.Works.Core.TestSuite
{
  /// <summary>
  /// Unit test of Registrar.
  /// </summary>
  public class UnitTestRegistrar : TestFramework.UnitTest
  {
    /// <summary>Create an unit test of Registrar.</summary>
    public UnitTestRegistrar()
    {
    }
  }
}
