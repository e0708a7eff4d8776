using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Base cross-section contour of a shape (profile) material.
    /// </summary>
    public interface IShapeContour : IUnique
    {
    }
}
