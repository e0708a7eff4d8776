using System;

namespace CyteRel.Works.Core.Catalogue
{
	// -----------------------------------------------------------------------
	/// <summary> Public interface to item folder. </summary>
	/// <remarks> Item folders represent classification containers 
	/// designed to work with a specific type of IUnique items. </remarks>
	public interface ICatalogueFolder : IDepot
	{
		/// <summary> Object type ID </summary>
		Guid TypeID { get; }
	}
}
