/*
 * Creates sawing machines from values set on its SawMachineModifier base.
 */
using System;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Server
{
    public sealed class SawMachineBuilder : SawMachineModifier, IEntityCreator
    {
        /// <summary>
        /// Does not call InitDefault. The protected base constructor leaves an empty regime list.
        /// </summary>
        public SawMachineBuilder()
        {
        }
        #region IEntityCreator Members
        /// <summary>
        /// Builds the machine with a fresh Guid from the current manufacturer, name and model, then
        /// copies the remaining settings and regimes in through Apply.
        /// </summary>
        IUnique IEntityCreator.NewEntity()
        {
            SawingMachine sm = new SawingMachine(this.Manufacturer, this.Name, this.Model, Guid.NewGuid());
            this.Apply(sm);
            return sm;
        }
        void IEntityCreator.InitDefault()
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                this.Name = Strings.SawingMachineDefaultName;
            }
        }
        #endregion
    }
}
