using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Provides API for unique work elements.
	/// </summary>
	public interface IUnique
	{
        /// <summary> ID. </summary>
        Guid ID     { get; }
    }
}
