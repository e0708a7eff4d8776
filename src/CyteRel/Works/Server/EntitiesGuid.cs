/*
 * Gathers the type identifiers of asset, material, machine, manufacturer, billet, scrap and defect
 * types into static fields. Code can then compare a stored type Guid against these fields without
 * reflecting on each type.
 */
using System;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Assets;

namespace CyteRel.Works.Server
{
    public static class EntitiesGuid
    {
        /// <summary>
        /// Each value is the Type.GUID of the named type. For types that carry a Guid attribute,
        /// such as Texture and Manufacturer here, it equals that attribute.
        /// </summary>
        public static readonly Guid Texture = typeof(Texture).GUID;
        public static readonly Guid Appearance = typeof(Appearance).GUID;
        public static readonly Guid PhysicalMaterial = typeof(PhysicalMaterial).GUID;
        public static readonly Guid SheetMaterial = typeof(SheetMaterial).GUID;
        public static readonly Guid ShapeMaterial = typeof(ShapeMaterial).GUID;
        public static readonly Guid SawMachine = typeof(SawingMachine).GUID;
        public static readonly Guid EdgeCoveringMachine = typeof(EdgeCoveringMachine).GUID;
        public static readonly Guid Manufacturer = typeof(Manufacturer).GUID;

        public static readonly Guid ShapeBilletType = typeof(ShapeBillet).GUID;
        public static readonly Guid SheetBilletType = typeof(SheetBillet).GUID;
        public static readonly Guid SheetScrapType = typeof(SheetScrapSet).GUID;

        public static readonly Guid DefectType = typeof(Defect).GUID;
    }
}
