/*
 * Creates a new sheet scrap set under a given parent billet. It reuses the billet modifier's
 * dimension and wane and takes the comment, quantities and date from its own constructor. It goes
 * through the protected base constructor, so the wane starts at zero on all sides.
 */
using System;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public class SheetScrapSetBuilder : SheetBilletModifier, IEntityCreator
    {
        private ISheetBillet _parent;

        public string _comment;
        public int _freeQuantity;
        public int _reservedQuantity;
        public DateTime _date;
        public Guid _sypplyID;

        /// <summary>
        /// Values are stored as given, with no checks; the dimension comes from InitDefault or the
        /// inherited field, not from here.
        /// </summary>
        public SheetScrapSetBuilder(ISheetBillet parent, string comment, int freeQuantity, int reservedQuantity,
                                    DateTime date, Guid supplyID)
        {
            _parent = parent;
            _comment = comment;
            _freeQuantity = freeQuantity;
            _reservedQuantity = reservedQuantity;
            _date = date;
            _sypplyID = supplyID;
        }

        #region IEntityCreator Members

        public IUnique NewEntity()
        {
            // The parent must have a non-empty ID; a null parent makes this line throw
            // NullReferenceException.
            if (_parent.ID == Guid.Empty)
            {
                throw new ErrorException("NOLOC:Empty parent billet");
            }
			return new SheetScrapSet(_parent, System.Guid.NewGuid(), _dimension, _comment, 
			                         _freeQuantity, _reservedQuantity, _date) { Wane = this.Wane };
        } // NewEntity()

        public void InitDefault()
        {
            // Default scrap size is 1000 by 1000 millimetres.
            _dimension = new SquareDimension(1000, 1000, MeasureSystem.Millimeter);
        } // InitDefaults()

        #endregion
    } // SheetScrapSetBuilder
}
