/*
 * Carries a defect's placement as plain fields: its rectangle position and size and its parent id.
 * Building one from a defect takes a snapshot. The fields can then be edited, and Modify writes
 * them back onto a defect.
 */
using System;

using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
    public class DefectModifier : IModifier
    {
        #region Class members

        public double _x;
        public double _y;
        public double _w;
        public double _h;
        public Guid _ID;
        public Guid _parentID;

        public Defect _defect;

        #endregion

        #region Constructors

        /// <summary>
        /// Default state: a 1 by 1 rectangle at the origin with no parent.
        /// </summary>
        internal DefectModifier()
        {
            _x = 0;
            _y = 0;
            _w = 1;
            _h = 1;
            _parentID = Guid.Empty;
        }

        public DefectModifier(IDefect defect)
        {
            _defect = (Defect)defect;
            ReadProperties(_defect);
        }

        #endregion

        /// <summary>
        /// Reads position and size through the X, Y, W and H properties, while Apply writes the
        /// _rect fields directly.
        /// </summary>
        internal void ReadProperties(Defect defect)
        {
            _x = defect.X;
            _y = defect.Y;
            _w = defect.W;
            _h = defect.H;
            _parentID = defect._parentID;
        }

        internal void Apply(Defect defect)
        {
            defect._parentID = _parentID;
            defect._rect.X = _x;
            defect._rect.Y = _y;
            defect._rect.W = _w;
            defect._rect.H = _h;
        }

        #region IModifier implementation

        /// <summary>
        /// The cast throws InvalidCastException for any item that is not a Defect.
        /// </summary>
        public virtual void Modify(IModifiable item)
        {
            Apply((Defect)item);
        }

        #endregion

	} // DefectModifier
}
