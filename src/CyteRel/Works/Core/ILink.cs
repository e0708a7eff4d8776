using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Provides basic API for working with links.
	/// </summary>
    /// <remarks> Links are used to represent references on unique objects, stored in model. </remarks>
    public interface ILink
	{
        /// <summary> True, if ItemID is loaded to link, but Item is not resolved. </summary>
        bool Hard { get; }

        /// <summary> ID of target </summary>
        Guid ItemID { get; }

        /// <summary> Gets the natural link object. </summary>
        IUnique Item { get; }
	}
}
