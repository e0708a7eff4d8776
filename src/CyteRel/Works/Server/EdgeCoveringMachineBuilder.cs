/*
 * Creates edge covering machines from default or caller-set values held in its
 * EdgeCoveringMachineModifier base.
 */
using System;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Server
{
    /// <summary>
    /// This class is the interface for EdgeCoveringMachine building
    /// </summary>
    public class EdgeCoveringMachineBuilder : EdgeCoveringMachineModifier, IEntityCreator
    {
        /// <summary>
        /// Calls the explicitly implemented InitDefault through the interface, so a new builder
        /// already holds the default limits.
        /// </summary>
        public EdgeCoveringMachineBuilder()
        {
            ((IEntityCreator)this).InitDefault();
        }


        #region IEntityCreator Members

        /// <summary>
        /// Builds the machine with a fresh Guid from the current manufacturer, name and model, then
        /// copies the remaining settings in through Apply.
        /// </summary>
        IUnique IEntityCreator.NewEntity()
        {
            EdgeCoveringMachine ecm = new EdgeCoveringMachine(this.Manufacturer, this.Name, this.Model, Guid.NewGuid());
            this.Apply(ecm);
            return ecm;
        }

        /// <summary>
        /// Defaults, all in millimetres: edge length 100 to 3200, thickness 10 to 60 and minimum
        /// radius 20, with rectilinear on. Overhang and Productivity are left as they were.
        /// </summary>
        void IEntityCreator.InitDefault()
        {
            if (String.IsNullOrEmpty(this.Name))
            {
                this.Name = Strings.SawingMachineDefaultName;
            }
            this.MaxEdgeLength = new MeasuredValue(3200, MeasureSystem.Millimeter);
            this.MinEdgeLength = new MeasuredValue(100, MeasureSystem.Millimeter);
            this.MinThickness = new MeasuredValue(10, MeasureSystem.Millimeter);
            this.MaxThickness = new MeasuredValue(60, MeasureSystem.Millimeter);
            this.Rectilinear = true;
            this.MinRadius = new MeasuredValue(20, MeasureSystem.Millimeter);
        }

        #endregion
    }
}
