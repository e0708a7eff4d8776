using System;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Заготовка: сравнивается с другими заготовками по размерам и материалу.
    /// </summary>
    public interface IBillet : IEquatable<IBillet>, IUnique
    {
    }
}
