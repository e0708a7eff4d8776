using System;
using CyteRel.Geometry;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
  /// <summary>
  /// Контурная деталь, представляющая собой произвольный контур и не обладающая
  /// типовыми атрибутами.
  /// </summary>
  public class FigureDetail : CuttingDetail, IContour
  {
    /// <summary>
    /// Контур детали.
    /// </summary>
    private Contour _contour;

    /// <summary>
    /// Создать деталь контурной резки. 
    /// </summary>
    /// <param name="billet">Заготовка производства</param>
    public FigureDetail(GuidPtr<ISheetBillet> billet) : base(billet)
    {
      // The outline stays null until the contour setter receives a Contour.
      _contour = null;
    }

    /// <summary>
    /// Создает копию.
    /// </summary>
    /// <param name="copy">Детали.</param>
    public FigureDetail(FigureDetail copy) : base(copy)
    {
      ReadProperties(copy);
    }

    /// <summary>
    /// Создает копию.
    /// </summary> 
    /// <param name="copy">Детали.</param> 
    /// <param name="id">Идентификатор.</param> 
    public FigureDetail(FigureDetail copy, Guid id) : base(copy, id)
    {
      ReadProperties(copy);
    }

    /// <summary>
    /// Скопировать свойства детали.
    /// </summary>
    /// <param name="copy">Детали.</param>
    private void ReadProperties(FigureDetail copy)
    {
      // Copies the reference, not the outline itself, so the copy and the source share one Contour
      // object until either is assigned a new one.
      _contour = copy._contour;
    }

    #region ICloneable Members

    /// <summary>
    /// Создает копию этого объекта.
    /// </summary>
    public override object Clone()
    {
      // Uses the copy constructor, so the clone keeps the same identifier and shares the outline
      // reference.
      return new FigureDetail(this);
    }

    #endregion

    #region IContour Members

    /// <summary>
    /// Контур детали.
    /// </summary>
    public IContour contour
    {
      get { return _contour; }
      set
      {
        // Only a Contour instance is stored; any other IContour implementation, or null, is
        // silently ignored and the previous outline is kept.
        if ( value is CyteRel.Geometry.Contour )
          _contour = (CyteRel.Geometry.Contour)value;
      }
    }

    #endregion
  }
}
