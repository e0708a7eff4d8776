/*
 * Defines the machine asset category and its two machine types as singletons, each built once by a
 * static constructor. The category lists the saw type and the edge-covering type. Each type points
 * back to the category through IAsset.AssetCategory, names the machine interface it stands for,
 * and creates new machine objects. Building the category reads both types' Instanse properties,
 * which runs their static constructors first. The types reach the category only inside property
 * getters, so this ordering does not loop.
 */
using System;

using System.Xml.Schema;
using System.Xml.Serialization;

using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using System.Collections;
using System.Collections.Generic;


namespace CyteRel.Works.Server
{
    [UniqueNamed]
    [NamedStorage("AssetCategory")]
    sealed class AssetMachine : NamedUniqueObject, IAssetCategory
    {
        /// <summary>
        /// Filled once by the constructor; enumeration yields the saw type, then the edge-covering
        /// type.
        /// </summary>
        private List<IAsset> _subtypes;

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _subtypes.GetEnumerator();
        }

        IEnumerator<IAsset> IEnumerable<IAsset>.GetEnumerator()
        {
            return _subtypes.GetEnumerator();
        }

        /// <summary>
        /// Private, so Instanse is the only instance; the Guid handed to the base is the category's
        /// fixed identity.
        /// </summary>
        private AssetMachine()
            : base(Properties.Strings.AssetMachines, new Guid("{D98EDB7F-F98D-4e56-8392-5761BC1F2256}"))
        {
            _subtypes = new List<IAsset>();

            // Main Types
         
            _subtypes.Add(SawMachineType.Instanse);
            _subtypes.Add(EdgeCoveringMachineType.Instanse);
        }

        /// <summary>
        /// Reads the resource string on each access instead of returning the value given to the
        /// base constructor.
        /// </summary>
        public override string Name
        {
            get
            {
                return Properties.Strings.AssetMachines;
            }
        }


        private static readonly AssetMachine _instanse;

        public static AssetMachine Instanse
        {
            get { return AssetMachine._instanse; }
        }


        /// <summary>
        /// The runtime runs a static constructor once per type, so the instance is built once even
        /// when several threads first touch the class together.
        /// </summary>
        static AssetMachine()
        {
            _instanse = new AssetMachine();
        }
    }

    [UniqueNamed]
    [NamedStorage("AssetTypes")]
    public class SawMachineType : NamedUniqueObject, IMachineType
    {
        private static readonly SawMachineType _instanse;

        public static IMachineType Instanse
        {
            get { return _instanse; }
        }

        IAssetCategory IAsset.AssetCategory
        {
            get { return AssetMachine.Instanse; }
        }

        Type IAsset.Implementation
        {
            get { return typeof(ISawMachine); }
        }

        /// <summary>
        /// Each call makes a fresh Guid, so two calls with the same manufacturer, name and model
        /// give two distinct machines.
        /// </summary>
        IMachine IMachineType.CreateNew(IManufacturer manufacturer, string name, string model)
        {
            return new SawingMachine(manufacturer, name, model, System.Guid.NewGuid());
        }

        /// <summary>
        /// Both must hold: base equality and other being a SawMachineType.
        /// </summary>
        bool IEquatable<IAsset>.Equals(IAsset other)
        {
            return base.Equals(other) && (other is SawMachineType);
        }

        private SawMachineType()
            : base(Properties.Strings.SawMachine, new Guid("C994E6D6-A156-4416-9B2B-22F7CE96F956"))
        {

        }

        public override string Name
        {
            get
            {
                return Properties.Strings.SawMachine;
            }
        }

        static SawMachineType()
        {
            _instanse = new SawMachineType();
        }
    }

    [UniqueNamed]
    [NamedStorage("AssetTypes")]
    public class EdgeCoveringMachineType : NamedUniqueObject, IMachineType
    {
        private static readonly EdgeCoveringMachineType _instanse;

        public static IMachineType Instanse
        {
            get { return _instanse; }
        }

        IAssetCategory IAsset.AssetCategory
        {
            get { return AssetMachine.Instanse; }
        }

        Type IAsset.Implementation
        {
            get { return typeof(IEdgeCoveringMachine); }
        }

        IMachine IMachineType.CreateNew(IManufacturer manufacturer, string name, string model)
        {
            return new EdgeCoveringMachine(manufacturer, name, model, System.Guid.NewGuid());
        }

        /// <summary>
        /// Same rule as SawMachineType's Equals, with EdgeCoveringMachineType as the required type.
        /// </summary>
        bool IEquatable<IAsset>.Equals(IAsset other)
        {
            return base.Equals(other) && (other is EdgeCoveringMachineType);
        }

        private EdgeCoveringMachineType()
            : base(Properties.Strings.EdgeCoveringMachine, new Guid("4972DD13-B7EF-4900-9DB8-51FE8AE53110"))
        {

        }

        public override string Name
        {
            get
            {
                return Properties.Strings.EdgeCoveringMachine;
            }
        }

        static EdgeCoveringMachineType()
        {
            _instanse = new EdgeCoveringMachineType();
        }
    }

}
