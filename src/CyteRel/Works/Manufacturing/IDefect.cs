using System;

using System.Runtime.InteropServices;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Geometry;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Дефект Дефект Дефект Дефект .
    /// </summary>
    [GuidAttribute("F08E2641-75D9-40bc-81C0-4CE73EADB9F9")]
    public interface IDefect
    {
        /// <summary>
        /// Id of this defect; ParentID is the sheet or offcut that carries it.
        /// </summary>
        Guid ID { get; }
        Guid ParentID { get; }

        /// <summary>
        /// Область дефекта.
        /// </summary>
        double X { get; }
        /// <summary>
        /// X, Y, W and H give the same area as Rect, split into plain numbers for callers that do
        /// not use ClipRect.
        /// </summary>
        double Y { get; }
        double W { get; }
        double H { get; }

        /// <summary>
        /// Область дефекта.
        /// </summary>
        ClipRect Rect { get; }

        /// <summary>
        /// Лазерный шаблон.
        /// </summary>
        bool Laser { get; }
	}
}
