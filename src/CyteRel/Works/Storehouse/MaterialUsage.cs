/*
 * Declares a class with no state and only an empty constructor.
 */
namespace CyteRel.Works.Storehouse
{
    public class MaterialUsage
    {
        public MaterialUsage()
        {
        }
    }
}
