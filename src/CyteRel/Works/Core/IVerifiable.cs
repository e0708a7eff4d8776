/*
 * Contract for objects that check themselves against a given Registrar.
 */
using CyteRel.PDM;

namespace CyteRel.Works.Core
{
  public interface IVerifiable
  {
    void Verify(Registrar storage);
  }
}
