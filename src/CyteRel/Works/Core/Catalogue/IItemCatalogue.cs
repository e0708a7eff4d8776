using System;

namespace CyteRel.Works.Core.Catalogue
{
    // -----------------------------------------------------------------------
    /// <summary> Provides access to catalogue folder, representing top item depots. </summary>
    /// <remarks> Repository has an abilty to enumarate top folders and to get folder, representing
    /// a needed item type. </remarks>
    public interface IItemCatalogue
    {   /// <summary> Catalogue folder for newly created IUnique </summary>
        /// <summary>
        /// Model this catalogue is built over.
        /// </summary>
        Model Model { get; }

        /// <summary> Name of schema used to create catalogue. </summary>
        string SchemaName { get; }

        /// <summary> Returs catalogue folder by its type. </summary>
        /// <param name="typeId"> IUnique object type. </param>
        /// <returns> Catalogue folder for a certain object type. </returns>
        ICatalogueFolder GetFolder(Guid typeId);

        /// <summary> Catalogue name resolver </summary>
		INameResolver DefaultNameResolver { get; set; }
    }
}
