using System;

namespace CyteRel.Works.Core.Catalogue
{
    /// <summary> Represents an item in item depot. </summary>
    /// <remarks> Item envelopes unites IUnique object and its context,
    /// consisting of container folder and group structure. Envelopes also
    /// provide methods to access item presentation and context properties. </remarks>
    public interface IItemEnvelope : ICatalogueItem
    {   /// <summary> Gets an item, bounded by envelope. </summary>
        /// <summary>
        /// The enveloped object; the same object may appear in several depots through separate
        /// envelopes.
        /// </summary>
        IUnique Object { get; }

        /// <summary> Gets the depot, containing item. </summary>
        IItemDepot Depot { get; }

        /// <summary> Gets item's name and catalogue path. </summary>
        INamed Named { get; }
    }
}
