namespace CyteRel.Works.Core.Catalogue
{
    /// <summary> Represents a general catalogue depot. </summary>
    /// <remarks> Depot contains a set of child items. Only depots can be contained in catalogue. </remarks>
    public interface IItemDepot : ICatalogueItem
    {
        /// <summary> True, if depot is a group, that cannot be displayed at catalogue tree. </summary>
        bool IsRoot { get; }

        /// <summary> Parent group, path to root folder. This can be a system folder or a group folder. </summary>
        IItemDepot Parent { get; }
    }
}
