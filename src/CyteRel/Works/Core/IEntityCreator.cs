/*
 * Declares a creator that produces new unique entities and has a default-initialisation step.
 */
namespace CyteRel.Works.Core
{
    public interface IEntityCreator
    {
        IUnique NewEntity();

        void InitDefault();
    }
}
