using System;
using System.Runtime.InteropServices;
using CyteRel.Render;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Assets
{

    /// <summary>
    /// Предоставляет описание экструзионного погонажного материала 
    /// без явно заданной базовой формы.
    /// </summary>
    [Guid("821E9ABA-C95A-4ef9-A901-94E5A8C3EA8D")]
    public interface ILiquidMaterial: IManufacturingMaterial
    {        
        /// <summary>
        /// Параметры отображения материала.
        /// </summary>
        IAppearance Appearance { get; }
    }
}
