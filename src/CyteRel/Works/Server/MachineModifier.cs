/*
 * Abstract base for editing a machine's manufacturer, model and name. The constructor taking a
 * machine snapshots those values, callers change them through the properties, and Modify writes
 * them onto the target machine.
 */
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
    public abstract class MachineModifier : IModifier
    {
        private readonly IMachine _machine;

        protected MachineModifier()
        {
            _machine = null;
        }

        /// <summary>
        /// ReadProperties is virtual and called here, so an override runs before the derived
        /// constructor's body and cannot rely on fields that body sets.
        /// </summary>
        protected MachineModifier(IMachine machine)
        {
            _machine = machine;
            this.ReadProperties(machine);
        }

        protected virtual void ReadProperties(IMachine m)
        {
            _manufacturer = m.Manufacturer;
            _model = m.Model;
            Name = m.Name;
        }

        protected virtual void Apply(IMachine m)
        {
            // The target must be a Machine. The model is set through its field and the name
            // through SetName.
            Machine machine = (Machine)m;
            machine.Manufacturer = _manufacturer;
            machine._model = _model;
            machine.SetName(_name);
        }

        #region IModifier Members

        public void Modify(IModifiable item)
        {
            // Uses as, so an item that is not an IMachine reaches Apply as null.
            Apply(item as IMachine);
        }

        #endregion

        private IManufacturer _manufacturer;
        public IManufacturer Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        private string _model;
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

    }
}
