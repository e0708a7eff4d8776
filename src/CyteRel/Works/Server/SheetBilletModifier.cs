/*
 * Holds editable copies of a sheet billet's material, dimension and wane. The constructors taking
 * a billet, or a context plus id, snapshot those three values through ReadProperties, and Modify
 * writes them onto a billet through Apply. The protected constructor is the starting state for
 * builders and sets every wane side to zero.
 */
using System;

using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public class SheetBilletModifier : IModifier
    {
        private SheetWane _wane;
        public SheetWane Wane
        {
            get { return _wane; }
            set { _wane = value; }
        }

        public ISheetMaterial _material;
        public SquareDimension _dimension;

        private SheetBillet _sheetBillet;

        protected SheetBilletModifier()
        {
            _wane.Left = MeasureSystem.Length.CreateDefault(0);
            _wane.Right = MeasureSystem.Length.CreateDefault(0);
            _wane.Top = MeasureSystem.Length.CreateDefault(0);
            _wane.Bottom = MeasureSystem.Length.CreateDefault(0);
        } // SheetBilletModifier()

        /// <summary>
        /// The as cast turns anything other than a SheetBillet into null before ReadProperties
        /// reads from it.
        /// </summary>
        internal SheetBilletModifier(ISheetBillet sheetBillet)
        {
            _sheetBillet = sheetBillet as SheetBillet;
            ReadProperties(_sheetBillet);
        } // SheetBilletModifier()

        /// <summary>
        /// Loads the billet from the user context by id, then snapshots it through the constructor
        /// that takes a billet.
        /// </summary>
        public SheetBilletModifier(IUserContext context, Guid id) :
            this(context.GetObject<SheetBillet>(id))
        {
        }

        /// <summary>
        /// Writes the same three values ReadProperties reads, so reading a billet and applying with
        /// no edits leaves those values as they were.
        /// </summary>
        internal void Apply(SheetBillet sheetBillet)
        {
            sheetBillet._material = this._material;
            sheetBillet._dimension = this._dimension;
            sheetBillet.Wane = this.Wane;
        } // Apply()

        internal void ReadProperties(SheetBillet sheetBillet)
        {
            _wane = sheetBillet.Wane;
            _material = sheetBillet._material;
            _dimension = sheetBillet._dimension;
        } // ReadProperties()

        /// <summary>
        /// Casts with as, so only a SheetBillet is expected here.
        /// </summary>
        public void Modify(IModifiable item)
        {
            Apply(item as SheetBillet);
        }
    } // SheetBilletModifier
}
