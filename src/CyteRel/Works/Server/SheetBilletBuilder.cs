/*
 * Creates new sheet billets with a freshly generated id from the material, dimension and wane held
 * in the inherited modifier state.
 */
using System;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public class SheetBilletBuilder : SheetBilletModifier, IEntityCreator
    {
        public SheetBilletBuilder()
        {
        }

        #region IEntityCreator implementation

        public IUnique NewEntity()
        {
            // A material is required; the dimension may still be unset if InitDefault was not
            // called.
            if (this._material == null)
            {
                throw new ErrorException("NOLOC:Empty material");
            }
            return new SheetBillet(System.Guid.NewGuid(), _material, _dimension) { Wane = Wane };
        } // NewEntity()

        public void InitDefault()
        {
            // Sets only the size, 1500 by 1000 millimetres. The material stays null, so NewEntity
            // still needs one.
            _dimension = new SquareDimension(1500, 1000, MeasureSystem.Millimeter);
        }

        #endregion
    } // SheetBilletBuilder
}
