/*
 * Abstract base for stored machines, keeping a manufacturer, a trimmed name and model, and a full
 * name built as name, space, model. New machines come from the constructor, which checks that the
 * manufacturer produces the machine's type. Stored machines are read by ReadXml, which only
 * records the manufacturer id, so Resolve must run afterwards before WriteXml can use the
 * manufacturer. ReplaceContent exchanges name and model with an edit copy.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Server
{
    [NamedStorage("Machines")]
    public abstract class Machine : NamedModelObject, IMachine, IModifiable, System.Xml.Serialization.IXmlSerializable
    {
        private Guid _manufacturerID = Guid.Empty;
        private IManufacturer _manufacturer;
        internal string _model;

        #region Methods
        private static string Node
        {
            get { return "Machine"; }
        }
        public abstract object Clone();
        #endregion

        #region Properties
        public abstract IMachineType MachineType { get; }
        public abstract IModuleConfiguration CAMModule { get; }
        public abstract bool Enlarge { get; }
        public abstract double SizeEnlarge { get; }
        public abstract double SmallDetail { get; }
        public IManufacturer Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        /// <summary>
        /// Cached as name, a space, then model; each method here that changes name or model
        /// rebuilds it.
        /// </summary>
        private string _fullName;

        string IMachine.Model
        {
            get { return this._model; }
        }

        string IMachine.FullName
        {
            get { return _fullName; }
        }
        #endregion

        protected Machine(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Example: model "K 10 " is stored as "K 10", and with name Saw the full name is "Saw K
        /// 10". MachineType is abstract and is called here, so the derived override runs before the
        /// derived constructor body and must not rely on fields that body sets.
        /// </summary>
        protected Machine(IManufacturer manufacturer, string name, string model, Guid id) : base(id)
        {
            SetName(name.Trim()); 
            this._model = model.Trim();
            this._manufacturer = manufacturer;
            this._fullName = string.Format("{0} {1}", _name, _model); 
            if (!manufacturer.Produce(MachineType))
                throw new ErrorException("NOLOC: Can not create machines with manufacturer, that doesn't produces machines");
        }

        protected Machine(Machine copy)
            : this(copy._manufacturer, copy._name, copy._model, Guid.NewGuid()) { }


        #region IXMLWriteable Members
        /// <summary>
        /// Writes one Machine element with name, model and manufacturerID attributes, passing the
        /// id through Substitution.GetGuid first. _manufacturer must be set, so a machine read from
        /// XML needs Resolve before it is written.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);
            writer.WriteAttributeString("name", this._name);
            writer.WriteAttributeString("model", this._model);
            Guid sGuid = Substitution.GetGuid(_manufacturer.ID);
            writer.WriteAttributeString("manufacturerID", sGuid.ToString());
            writer.WriteEndElement();

        }

        #endregion

        #region IXmlSerializable Members

        public virtual XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        virtual public void ReadXml(XmlReader reader)
        {
            _ = MeasureSystem.Millimeter;
            // The first Read moves onto the content. The loop then reads every node at that depth
            // or deeper and stops once a shallower node is reached.
            reader.Read();
            int d = reader.Depth;
            while (reader.Read() && reader.Depth >= d)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Any element other than Machine, or a Machine element missing one of its
                    // three attributes, aborts with XmlException; a malformed id makes the Guid
                    // constructor throw FormatException. If several Machine elements appear, the
                    // last one wins, and names are not trimmed here.
                    if (reader.Name != Node)
                        throw new XmlException("Invalid Machine declaration in source xml.");
                    if (!reader.MoveToAttribute("name"))
                        throw new XmlException("Machine name is undefined in source xml.");
                    this._name = reader.Value;
                    if (!reader.MoveToAttribute("model"))
                        throw new XmlException("Machine model is undefined in source xml.");
                    this._model = reader.Value;
                    this._fullName = string.Format("{0} {1}", _name, _model);
                    if (!reader.MoveToAttribute("manufacturerID"))
                        throw new XmlException("Machine manufacturerID is undefined in source xml.");
                    this._manufacturerID = new Guid(reader.Value);
                }
            }
        }
        #endregion

        #region IReferenceResolveable Members

        /// <summary>
        /// Replaces _manufacturer with whatever the resolver returns for _manufacturerID, which
        /// only ReadXml sets.
        /// </summary>
        public void Resolve(IReferenceResolver resolver)
        {
            GuidPtr man = new GuidPtr(_manufacturerID, EntitiesGuid.Manufacturer);
            _manufacturer = (IManufacturer)resolver.GetObject(man);
        }

        #endregion

        #region IModify Members

        /// <summary>
        /// Both objects exchange name and model and both full names are rebuilt, so a second call
        /// restores the originals. The manufacturer is not exchanged.
        /// </summary>
        public virtual void ReplaceContent(IModifiable editObject)
        {
            Machine copy = (Machine)editObject;
            Swap.swap(ref _model, ref copy._model);
            Swap.swap(ref _name, ref copy._name);
            this._fullName = string.Format("{0} {1}", _name, _model);
            copy._fullName = string.Format("{0} {1}", copy._name, copy._model);
        }
        /// <summary>
        /// Objects that are not Machine become null through the as cast before reaching
        /// Equals(Machine).
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool Equals(IModifiable other)
        {
            return Equals(other as Machine);
        }

       
        #endregion
        #region IEquatable<IMachine> Members
        [System.Reflection.Obfuscation(Exclude = true)]
        bool IEquatable<IMachine>.Equals(IMachine other)
        {
            return Equals(other as Machine);
        }
        #endregion

        /// <summary>
        /// Checks base named-object equality first, then model, name, type and manufacturer. Type
        /// and manufacturer are interfaces, so == compares references.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public virtual bool Equals(Machine machine)
        {
            if (!base.Equals((INamed)machine))
                return false;
            return _model == machine._model && _name==machine._name &&
                MachineType == machine.MachineType && Manufacturer == machine.Manufacturer;
        }
    }
}
