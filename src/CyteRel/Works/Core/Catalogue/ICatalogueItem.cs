namespace CyteRel.Works.Core.Catalogue
{
    /// <summary> Represents an item in catalogue. </summary>
    public interface ICatalogueItem
    {   /// <summary> Catalogue name. </summary>
        /// <summary>
        /// Owning catalogue of this item, regardless of the summary's wording.
        /// </summary>
        CatalogueBase Catalogue { get; }

        /// <summary> Gets displayable name of a catalogue item. </summary>
        /// <param name="resolver"> Names resolver. </param>
        /// <returns> Name of a catalogue item. </returns>
        string GetCatalogueName(INameResolver resolver);
    }
}
