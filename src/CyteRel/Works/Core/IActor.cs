using System;

namespace CyteRel.Works.Core
{
    /// <summary>
    ///  Implementation notice - each IObject derivated class should provide events, that perform required actions
    ///  in accordance with its interface.
    /// </summary>
    public interface IActor
    {
		/// <summary>
		/// Performs an action on a single unique item.
		/// </summary>
		void Action(IUnique item);
    }
}
