/*
 * Empty abstract base for operation settings, built on NamedUniqueObject.
 */
using CyteRel.Works.Assets;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
    public abstract class OperationSettings : NamedUniqueObject
    {
        protected OperationSettings()
        {
        }
    }
}
