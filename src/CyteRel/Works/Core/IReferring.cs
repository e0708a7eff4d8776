using System.Collections.Generic;

namespace CyteRel.Works.Core
{
    /// <summary> Provides enumerator for referred objects. </summary>
    /// <remarks> This interface is bases on assumptions about unidirectional relationships,
    /// so backreference containers should not return any results. </remarks>
    public interface IReferring
    {
        /// <summary>
        /// Adds referred links to the list passed in; the list is filled by the caller's instance,
        /// not replaced.
        /// </summary>
        void GetReferredItems( List< Link > items );
    }
}
