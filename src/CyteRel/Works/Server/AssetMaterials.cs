/*
 * Defines the materials asset category and its sheet and shape material types as singletons, wired
 * the same way as the machine category. The category lists both types, and each type reports the
 * category, names the material interface it stands for, and is built once by a static constructor.
 * Unlike the machine types, equality here is decided by ID alone against any IMaterialType.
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
    sealed class AssetMaterials : NamedUniqueObject, IAssetCategory
    {
        /// <summary>
        /// Built once in the constructor; enumeration yields the sheet type before the shape type.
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
        /// Reading the two Instanse properties runs those types' static constructors first, and
        /// they do not touch AssetMaterials while being built.
        /// </summary>
        private AssetMaterials()
            : base(Properties.Strings.AssetMaterials, new Guid("{D06FDD40-EE86-475c-9D80-3C6768F8CB0D}"))
        {
            _subtypes = new List<IAsset>();

            _subtypes.Add(SheetMaterialType.Instanse);
            _subtypes.Add(ShapeMaterialType.Instanse);
        }

        public override string Name
        {
            get
            {
                return Properties.Strings.AssetMaterials;
            }
        }

        private static readonly AssetMaterials _instanse;

        public static AssetMaterials Instanse
        {
            get { return AssetMaterials._instanse; }
        }


        /// <summary>
        /// The runtime's once-per-type static constructor guarantee means only one category object
        /// exists.
        /// </summary>
        static AssetMaterials()
        {
            _instanse = new AssetMaterials();
        }
    }

    [UniqueNamed]
    [NamedStorage("AssetTypes")]
    public class SheetMaterialType : NamedUniqueObject, IMaterialType
    {
        private static readonly SheetMaterialType _instanse;

        public static IMaterialType Instanse
        {
            get { return _instanse; }
        }

        IAssetCategory IAsset.AssetCategory
        {
            get { return AssetMaterials.Instanse; }
        }

        Type IAsset.Implementation
        {
            get { return typeof(ISheetMaterial); }
        }

        IManufacturingMaterial IMaterialType.CreateNew(IManufacturer manufacturer)
        {
            throw new Exception("Not implemented");

        }

        /// <summary>
        /// Null or any object that is not an IMaterialType gives false; otherwise only the ID
        /// counts. The constructor is private, so _instanse is this very object and the comparison
        /// is against its own ID. Example: passing ShapeMaterialType.Instanse gives false, since
        /// the two types are built with different Guids.
        /// </summary>
        bool IEquatable<IAsset>.Equals(IAsset other)
        {
            IMaterialType type = other as IMaterialType;
            if (type == null) return false;

            return type.ID.Equals(_instanse.ID);
        }

        private SheetMaterialType() :
            base(Properties.Strings.SheetMaterial, new Guid("7AE62775-BD7D-4dd5-A5F1-E1B61E784085"))
        {
        }

        /// <summary>
        /// Re-read from resources on each access rather than taken from the base constructor's
        /// value.
        /// </summary>
        public override string Name
        {
            get
            {

                return Properties.Strings.SheetMaterial;

            }
        }

        static SheetMaterialType()
        {
            _instanse = new SheetMaterialType();
        }
    }

    [UniqueNamed]
    [NamedStorage("AssetTypes")]
    public class ShapeMaterialType : NamedUniqueObject, IMaterialType
    {
        private static readonly ShapeMaterialType _instanse;

        public static IMaterialType Instanse
        {
            get { return _instanse; }
        }

        IAssetCategory IAsset.AssetCategory
        {
            get { return AssetMaterials.Instanse; }
        }

        Type IAsset.Implementation
        {
            get { return typeof(IShapeMaterial); }
        }

        IManufacturingMaterial IMaterialType.CreateNew(IManufacturer manufacturer)
        {
            throw new Exception("Not implemented");
        }


        /// <summary>
        /// Same ID rule as SheetMaterialType's Equals, so passing SheetMaterialType.Instanse gives
        /// false here.
        /// </summary>
        bool IEquatable<IAsset>.Equals(IAsset other)
        {
            IMaterialType type = other as IMaterialType;
            if (type == null) return false;

            return type.ID.Equals(_instanse.ID);
        }

        private ShapeMaterialType() :
            base(Properties.Strings.ShapeMaterial, new Guid("A42DF904-3D03-4ecd-8255-8A4B8B1FDA15"))
        {

        }

        public override string Name
        {
            get
            {
                return Properties.Strings.ShapeMaterial;
            }
        }

        static ShapeMaterialType()
        {
            _instanse = new ShapeMaterialType();
        }
    }
}
