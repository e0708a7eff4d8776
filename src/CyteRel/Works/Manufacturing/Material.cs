/*
 * Provides a shape material defined only by a name, a width and a thickness, plus a symbol code
 * built from that thickness. CustomShapeMaterial answers the other IShapeMaterial members with
 * fixed defaults such as empty text, zero, false, null or black. Its Symbol property wraps the
 * current thickness in a new DefaultArticle on each read.
 */
using System;
using System.Drawing;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Render;

namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Symbol code whose article is the text of a thickness; its view name is empty and its symbol
    /// block is Guid.Empty.
    /// </summary>
    public struct DefaultArticle : ISymbolCode
    {
        private string _article;

        public DefaultArticle(MeasuredValue thickness)
        {
            _article = thickness.ToString();
        }

        #region ISymbolCode Members

        /// <summary>
        /// A DefaultArticle returned as ISymbolCode is a boxed copy of the struct, so setting
        /// Article changes only that box and not the material it came from.
        /// </summary>
        string ISymbolCode.Article
        {
            get
            {
                return _article;
            }
            set
            {
                _article = value;
            }
        }

        string ISymbolCode.ViewName
        {
            get { return string.Empty; }
        }

        Guid ISymbolCode.SybmolBlock
        {
            get { return Guid.Empty; }
        }

        #endregion

        #region IUnique Members

        Guid IUnique.ID
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEquatable<ISymbolCode> Members

        bool IEquatable<ISymbolCode>.Equals(ISymbolCode other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }

    public class CustomShapeMaterial : IShapeMaterial
    {
        #region FIELDS

        public string _name;

        public MeasuredValue _width;
        public MeasuredValue _thickness;

        #endregion

        #region PROJECT CONSTRUCTORS

        /// <summary>
        /// Empty name, and zero width and thickness in the default length unit.
        /// </summary>
        public CustomShapeMaterial()
        {
            _name = String.Empty;

            _width = MeasureSystem.Length.CreateDefault(0.0);
            _thickness = MeasureSystem.Length.CreateDefault(0.0);
        }

        /// <summary>
        /// Stores the given values as they are, without checks.
        /// </summary>
        public CustomShapeMaterial(string name, MeasuredValue width, MeasuredValue thickness)
        {
            _name = name;
            _width = width;
            _thickness = thickness;
        }

        /// <summary>
        /// Copies the three fields from another instance.
        /// </summary>
        public CustomShapeMaterial(CustomShapeMaterial copy)
        {
            _name = copy._name;
            _width = copy._width;
            _thickness = copy._thickness;
        }

        #endregion

        #region PROPERTIES

        #region IManufacturingMaterial Members

        public MeasuredValue Thickness
        {
            get { return _thickness; }
        }

        #endregion

        #region IUnique Members

        /// <summary>
        /// Every instance reports Guid.Empty, so an ID alone cannot tell two custom materials
        /// apart.
        /// </summary>
        public Guid ID
        {
            get { return Guid.Empty; }
        }

        #endregion

        #region IShapeMaterial Members

        public string Name
        {
            get { return _name; }
        }

        public MeasuredValue Width
        {
            get { return _width; }
        }

        public string Article
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Writes are discarded; the getter always returns an empty string.
        /// </summary>
        public string mappingName
        {
            get
            {
                return String.Empty;
            }
            set
            {
            }
        }

        public bool ThicknessInName
        {
            get { return false; }
        }

        public bool IgnoreThickness
        {
            get { return false; }
        }

        /// <summary>
        /// Always a zero-millimetre length; assignments are ignored.
        /// </summary>
        public LinearDimension ScrapLength
        {
            get
            {
                return new LinearDimension(0, MeasureSystem.Millimeter);
            }
            set
            {

            }
        }

        public bool Flexible
        {
            get { return false; }
        }

        public IShapeContour Shape
        {
            get { return null; }
        }

        public bool Rectangular
        {
            get { return false; }
        }

        public bool Coverable
        {
            get { return false; }
        }

        public bool Isotropic
        {
            get { return false; }
        }

        public bool HasBillets
        {
            get { return false; }
        }

        #endregion

        #region IStructuralMaterial Members

        /// <summary>
        /// Density is always zero in the default density unit.
        /// </summary>
        public MeasuredValue CompositeDensity
        {
            get { return MeasureSystem.Density.CreateDefault(0.0); }
        }

        #endregion

        #region INamed Members

        public string Description
        {
            get { return String.Empty; }
        }

        #endregion

        #region ISymbolCode Members

        /// <summary>
        /// Built anew on each read, so it follows later changes to _thickness.
        /// </summary>
        public ISymbolCode Symbol
        {
            get { return new DefaultArticle(_thickness); }
        }

        #endregion

        #region IColorCode Members

        public Color ColorCode
        {
            get { return Color.Black; }
        }

        #endregion

        #region IAppearanceModel Members

        public CyteRel.Render.IAppearance SurfaceAppearance
        {
            get { return null; }
        }

        #endregion

        #region IManufacturingMaterial Members

        public IPhysicalMaterial PhysicalMaterial
        {
            get { return null; }
        }

        #endregion

        #region IMaterial Members

        public IMaterialType MaterialType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region IManufacturingMaterial Members


        public IManufacturer Manufacturer
        {
            get { return null; }
        }

        #endregion

        #endregion

        #region IComparable<INamed> Members

        public int CompareTo(INamed other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEquatable<INamed> Members

        public bool Equals(INamed other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IComparable<string> Members

        public int CompareTo(string other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEquatable<string> Members

        public bool Equals(string other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
