using System;

namespace CyteRel.Works.Core.Catalogue
{
    /// <summary> Grouping rule creates virtual groups of unuform child items. </summary>
    /// <remarks> Grouping rule instance can be associated with exact one group
    /// and has an access to ownet groups. </remarks>
	public interface IGroupingRule
	{
        /// <summary> True, if rule imposes some ordering on child items. </summary>
        bool IsOrdered { get; }

        /// <summary> Gets ordering property for item. If this method returns null,
        /// item is ordered by default mechanism if items contained in group are ordered,
        /// and without any ordering in non-ordered groups. </summary>
        /// <param name="group"> Group, containing item. </param>
        /// <returns> Ordering property value. </returns>
        IComparable GetOrderingProperty(ICatalogueGroup group);

        /// <summary> Returns ordering property name, used by grouping rule. </summary>
        string OrderingProperty { get; }
    }
}
