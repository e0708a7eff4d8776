namespace CyteRel.Works.Core.Catalogue
{
	/// <summary> Represents a group of items, contained in catalogue folder. </summary>
	public interface ICatalogueGroup : IDepot
	{
		/// <summary> Group grouping rule. </summary>
        IGroupingRule GroupingRule { get; }
	}
}
