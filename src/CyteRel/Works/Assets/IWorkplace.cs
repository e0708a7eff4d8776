using System.Collections.Generic;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание рабочего стола.
    /// </summary>
    public interface IWorkplace : IUnique, INamed
    {
        /// <summary>
        /// Перечень установленного оборудования.
        /// </summary>
        IEnumerable<IMachine> Machines { get; }
    }
}
