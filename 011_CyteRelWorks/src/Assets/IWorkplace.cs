using System.Collections.Generic;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Identification;
using CyteRel.Works.Manufacturing.AssetManager;
using CyteRel.Works.Manufacturing.AssetManager.MachineAssets;
using CyteRel.Works.Manufacturing.Diagnostics;
using CyteRel.Works.Core.Remoting;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Work.CutOff;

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
