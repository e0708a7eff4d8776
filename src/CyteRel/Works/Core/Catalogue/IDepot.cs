using System.Collections.Generic;

namespace CyteRel.Works.Core.Catalogue
{
    /// <summary> Provides a basic set of methods to enumerate and detect structure of depots. </summary>
    /// <remarks> Depot instanses provides enumeration of child items and groups. Groups are used for
    /// displaying child items sorted by any criteria. </remarks>
	public interface IDepot : IItemDepot
    {
        /// <summary> HasItems = !(IsEmpty or HasGroups). </summary>
        bool IsEmpty { get; }
        /// <summary> True, if at least one group and no items. </summary>
        bool HasItems		{ get; }
        /// <summary> Uniform depot – non-groupable depot for objects of a certain type. </summary>
        bool Uniform		{ get; }

        /// <summary> A folder depot is belongs to. </summary>
        ICatalogueFolder Folder { get; }

        /// <summary> Enumerates child items. </summary>
		IEnumerable<IItemEnvelope> Items { get; }

        /// <summary> Enumerates child groups. </summary>
		IEnumerable<ICatalogueGroup> Groups { get; }
    }
}
