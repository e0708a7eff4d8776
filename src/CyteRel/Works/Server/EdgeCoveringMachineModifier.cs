/*
 * Extends MachineModifier with the size limits and flags of an edge covering machine.
 * ReadProperties copies them from a machine into private fields, the public properties let a
 * caller change them, and Apply writes them back. Both overrides run the base version first, so
 * shared machine fields are handled before these. The protected constructor leaves all fields
 * unset for builders.
 */
using System;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// This class is the interface for creating and modifying EdgeCoveringMachine
    /// </summary>
    public class EdgeCoveringMachineModifier : MachineModifier
    {
        private MeasuredValue _maxEdgeLength;
        private MeasuredValue _minEdgeLength;
        private MeasuredValue _maxThickness;
        private MeasuredValue _minThickness;
        private MeasuredValue _minRadius;
        private MeasuredValue _overhang;
        private MeasuredValue _productivity;
        private Boolean _rectilinear;

        protected EdgeCoveringMachineModifier()
        {
        }

        internal EdgeCoveringMachineModifier(IEdgeCoveringMachine machine) : base(machine)
        {
        }

        /// <summary>
        /// Fetches the machine by id from the context as IEdgeCoveringMachine and hands it to the
        /// base constructor.
        /// </summary>
        public EdgeCoveringMachineModifier(IUserContext context, Guid id) : base(context.GetObject<IEdgeCoveringMachine>(id))
        { }
      
        /// <summary>
        /// The target must be the concrete EdgeCoveringMachine class, since its setters are used;
        /// other IMachine implementations throw InvalidCastException at the cast.
        /// </summary>
        protected override void Apply(IMachine m)
        {
            base.Apply(m);
            EdgeCoveringMachine ecm = (EdgeCoveringMachine)m;
            ecm.MaxEdgeLength = _maxEdgeLength;
            ecm.MaxThickness = _maxThickness;
            ecm.MinEdgeLength = _minEdgeLength;
            ecm.MinThickness = _minThickness;
            ecm.MinRadius = _minRadius;
            ecm.Overhang = _overhang;
            ecm.Productivity = _productivity;
            ecm.Rectilinear = _rectilinear;
        }

        /// <summary>
        /// Reads through the IEdgeCoveringMachine interface only, so any implementation can be
        /// read, even though Apply needs the concrete class.
        /// </summary>
        protected override void ReadProperties(IMachine m)
        {
            base.ReadProperties(m);
            IEdgeCoveringMachine ecm = (IEdgeCoveringMachine)m;
            _maxEdgeLength = ecm.MaxEdgeLength;
            _maxThickness = ecm.MaxThickness;
            _minEdgeLength = ecm.MinEdgeLength;
            _minThickness = ecm.MinThickness;
            _minRadius = ecm.MinRadius;
            _overhang = ecm.Overhang;
            _productivity = ecm.Productivity;
            _rectilinear = ecm.Rectilinear;
        }

        /// <summary>
        /// The setters store values without range checks. Nothing here keeps MinEdgeLength below
        /// MaxEdgeLength or MinThickness below MaxThickness.
        /// </summary>
        public MeasuredValue MaxEdgeLength
        {
            get { return _maxEdgeLength; }
            set { _maxEdgeLength = value; }
        }

        public MeasuredValue MinEdgeLength
        {
            get { return _minEdgeLength; }
            set { _minEdgeLength = value; }
        }

        public MeasuredValue MaxThickness
        {
            get { return _maxThickness; }
            set { _maxThickness = value; }
        }

        public MeasuredValue MinThickness
        {
            get { return _minThickness; }
            set { _minThickness = value; }
        }

        public MeasuredValue MinRadius
        {
            get { return _minRadius; }
            set { _minRadius = value; }
        }

        public MeasuredValue Overhang
        {
            get { return _overhang; }
            set { _overhang = value; }
        }

        public MeasuredValue Productivity
        {
            get { return _productivity; }
            set { _productivity = value; }
        }

        public Boolean Rectilinear
        {
            get { return _rectilinear; }
            set { _rectilinear = value; }
        }
    }
}
