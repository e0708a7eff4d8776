/*
 * Holds editable copies of a sheet scrap set's wane, dimension, quantities, comment, date and
 * supply id, plus its parent billet. ReadProperties takes a snapshot from a scrap set, the copies
 * are edited, and Modify writes them onto a scrap set through Apply. The parent billet is read but
 * never written back, so this modifier cannot move a scrap set to another billet.
 */
using System;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public class SheetScrapModifier : IModifier
    {
        private SheetWane _wane;
        public SheetWane Wane
        {
            get { return _wane; }
            set { _wane = value; }
        }

        public ISheetBillet _parent;
        public SquareDimension _dimension;
        public int _freeQuantity;
        public int _reservedQuantity;
        public string _comment;
        public DateTime _date;
        public Guid _supplyID;

        private SheetScrapSet _sheetScrap;

        /// <summary>
        /// Default state: zero wane on all sides, zero free and reserved quantities, the current
        /// local time, an empty comment and no supply.
        /// </summary>
        protected SheetScrapModifier()
        {
            _wane = new SheetWane(MeasureSystem.Length.CreateDefault(0));
            _freeQuantity = 0;
            _reservedQuantity = 0;
            _date = DateTime.Now;
            _comment = "";
            _supplyID = Guid.Empty;
        } // SheetScrapModifier()

        internal SheetScrapModifier(ISheetScrap sheetScrap)
        {
            _sheetScrap = sheetScrap as SheetScrapSet;
            ReadProperties(_sheetScrap);
        } // SheetScrapModifier()

        public SheetScrapModifier(IUserContext context, Guid id) :
            this(context.GetObject<SheetScrapSet>(id))
        {
        }

        /// <summary>
        /// The quantities go through the FreeQuantity and ReservedQuantity properties, while the
        /// dimension, date, comment and supply id are set on fields directly.
        /// </summary>
        internal void Apply(SheetScrapSet sheetScrap)
        {
            sheetScrap.Wane = this.Wane;
            sheetScrap._dimension = this._dimension;
            sheetScrap.FreeQuantity = this._freeQuantity;
            sheetScrap.ReservedQuantity = this._reservedQuantity;
            sheetScrap._date = this._date;
            sheetScrap._comment = this._comment;
            sheetScrap._supplyID = this._supplyID;
        } // Apply()

        internal void ReadProperties(SheetScrapSet sheetScrap)
        {
            this.Wane = sheetScrap.Wane;
            _parent = sheetScrap._parentBillet;
            _dimension = sheetScrap._dimension;
            _freeQuantity = sheetScrap.FreeQuantity;
            // Reading also changes the source: a negative reserved quantity is set to 0 on the
            // scrap set itself before being copied. So -3 becomes 0 in both places, even if Apply
            // is never called.
            if (sheetScrap.ReservedQuantity < 0) sheetScrap.ReservedQuantity = 0;
            _reservedQuantity = sheetScrap.ReservedQuantity;
            _date = sheetScrap._date;
            _comment = sheetScrap._comment;
            _supplyID = sheetScrap._supplyID;
        } // ReadProperties()

        /// <summary>
        /// Casts with as, so anything other than a SheetScrapSet reaches Apply as null.
        /// </summary>
        public virtual void Modify(IModifiable item)
        {
            Apply(item as SheetScrapSet);
        }
    } // SheetScrapModifier
}
