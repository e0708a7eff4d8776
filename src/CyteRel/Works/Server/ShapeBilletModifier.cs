/*
 * Edits billets through separate copies of their material, length and wanes. ReadProperties pulls
 * the values out, callers change the public fields, and Apply or Modify writes them back.
 * ShapeBilletBuilder reuses the same fields to create new billets.
 */
namespace CyteRel.Works.Server
{
    using System;
	using CyteRel.Works.Assets;
	using CyteRel.Works.Core;
	using CyteRel.Works.Core.Measures;
	using CyteRel.Works.Communication;
	using CyteRel.Works.Manufacturing;

    public class ShapeBilletModifier : IModifier
	{
        /// <summary>
        /// Starts the three lengths at zero in the default length unit; the material stays null.
        /// </summary>
        protected ShapeBilletModifier() {
			_length   = MeasureSystem.Length.CreateDefault(0);
			_startWane = MeasureSystem.Length.CreateDefault(0);
			_endWane   = MeasureSystem.Length.CreateDefault(0);
        }
        
        internal ShapeBilletModifier(IShapeBillet shapeBillet) {
            _billet = (ShapeBillet)shapeBillet;
			ReadProperties(_billet);
		}
        
		public ShapeBilletModifier(IUserContext context, Guid id) : 
                    this(context.GetObject<ShapeBillet>(id) as IShapeBillet) {}

		/// <summary>
		/// Leaves IsScrap untouched, because this modifier does not carry the scrap flag.
		/// </summary>
		internal void Apply(ShapeBillet shapeBillet)
		{
			shapeBillet.Material = _material;
			shapeBillet.Length = _length;
			shapeBillet.StartWane = _startWane;
			shapeBillet.EndWane = _endWane;
		}

		internal void ReadProperties(ShapeBillet shapeBillet)
		{
			_material = shapeBillet.Material;
			_length = shapeBillet.Length;
			_startWane = shapeBillet.StartWane;
			_endWane = shapeBillet.EndWane;
		}

        public void Modify(IModifiable item)
        {
			Apply((ShapeBillet)item);
        }

        public MeasuredValue _startWane;
        public MeasuredValue _endWane;
        public MeasuredValue _length;
        public IShapeMaterial _material;
        private ShapeBillet _billet;
    }

    public class ShapeBilletBuilder : ShapeBilletModifier, IEntityCreator		
    {
        public ShapeBilletBuilder(){}

        /// <summary>
        /// The 10 m passed to the constructor is replaced at once when Apply writes _length. So a
        /// builder that never ran InitDefault gives a zero-length billet, and one that did gives 10
        /// m.
        /// </summary>
        public IUnique NewEntity()
        {
            if (_material == null)
                throw new ErrorException("Empty material");

            ShapeBillet billet = new ShapeBillet(Guid.NewGuid(),_material, new MeasuredValue(10, MeasureSystem.Meter));
            Apply(billet);
            return billet;
        }

        public void InitDefault()
        {
            _length   =  new MeasuredValue(10,MeasureSystem.Meter);
        }
    }
}
