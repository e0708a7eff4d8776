/*
 * Holds the wane width on each of a sheet's four sides and orders such values side by side. Values
 * come in through the constructors or the property setters. Equality and ordering both look at all
 * four sides, but ordering tests them in a fixed priority.
 */
using System;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
	[Serializable]
    public struct SheetWane : IComparable<SheetWane>
	{
        /// <summary>
        /// Same wane on all four sides.
        /// </summary>
        public SheetWane(MeasuredValue all)
		{
            _top = all;
		    _left = all;
		    _bottom = all;
		    _right = all;
		}
        
        public SheetWane(MeasuredValue top, MeasuredValue left, MeasuredValue bottom, MeasuredValue right)
		{
			_top = top;
			_left = left;
			_bottom = bottom;
			_right = right;
		}

        /// <summary>
        /// When povorot is true the sheet is taken as turned: top and left swap, and bottom and
        /// right swap. Example: top 10, left 20, bottom 30, right 40 give top 20, left 10, bottom
        /// 40, right 30.
        /// </summary>
        public SheetWane(bool povorot, MeasuredValue top, MeasuredValue left, MeasuredValue bottom, MeasuredValue right)
        {
            if (povorot)
            {
                _top = left;
                _left = top;
                _bottom = right;
                _right = bottom;
            }
            else
            {
                _top = top;
                _left = left;
                _bottom = bottom;
                _right = right;
            }
        }

        public MeasuredValue Top
        {
            get { return _top; }
            set { _top = value; }
        }
        public MeasuredValue Left
        {
            get { return _left; }
            set { _left = value; }
        }
        public MeasuredValue Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }
        public MeasuredValue Right
        {
            get { return _right; }
            set { _right = value; }
        }

		#region IEquatable<SheetWane> Members

		public bool Equals(SheetWane other)
		{
			if (ReferenceEquals(this, other))
				return true;

			// Equal when all four sides compare equal with ==.
			if(other._left==_left && other._right == _right && other._top == _top && other._bottom == _bottom)
				return true;

			return false;
		}

		#endregion

		#region IComparable<SheetWane> Members

		/// <summary>
		/// Orders by top first, then left, bottom and right; the first unequal side decides.
		/// </summary>
		public int CompareTo(SheetWane other)
		{
			int ret;
		    
			ret = _top.CompareTo(other._top);
			if(ret != 0)
				return ret;

			ret = _left.CompareTo(other._left);
			if(ret != 0)
				return ret;

			ret = _bottom.CompareTo(other._bottom);
			if(ret != 0)
				return ret;

			return _right.CompareTo(other._right);
		}

		#endregion

        MeasuredValue _left;
        MeasuredValue _right;
        MeasuredValue _top;
        MeasuredValue _bottom;
	}
}
