/*
 * Declares a class with no members beyond an empty parameterless constructor.
 */
using CyteRel.Works;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
    public class CutLine
    {
        public CutLine()
        {
        }
    }
}
