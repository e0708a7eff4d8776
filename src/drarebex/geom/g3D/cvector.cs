/*
 * Implements a three-component double vector with in-place arithmetic, plus static forms that
 * return new vectors and leave their arguments alone. It provides cross and dot products, products
 * with a CMatrix, transforms through Matrix.Tform, a rotation built from two directions, and
 * exact, tolerant and component-wise comparisons.
 */
using System;

namespace drarebex.geom.g3D
{
    /// <summary>
    /// 3D vector class
    /// </summary>
    public class CVector : ICloneable
    {
        #region Members
        private const int _dim = 3;
        /// <summary>
        /// The array reference is fixed but its contents are not; Source returns this same array,
        /// so writes through it change the vector.
        /// </summary>
        public readonly double[] _vect;

        #endregion //Members

        #region Constuctors

        public CVector()
        {
            _vect = new double[_dim];
        }
        public CVector(CVector vec)
            : this()
        {
            Array.Copy(vec._vect, _vect, _vect.Length);
        }
        public CVector(double x, double y, double z)
            : this()
        {
            _vect[0] = x;
            _vect[1] = y;
            _vect[2] = z;
        }
        public CVector(double v)
            : this()
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = v;
        }
        /// <summary>
        /// Copies v.Length values, so a shorter array leaves the remaining components at zero and
        /// an array longer than 3 makes Array.Copy throw.
        /// </summary>
        public CVector(double[] v)
            : this()
        {
            Array.Copy(v, _vect, v.Length);
        }
        /// <summary>
        /// Reads three values starting at offset, so coord_array needs at least offset + 3
        /// elements; offset 3 in a flat x,y,z list reads the second point.
        /// </summary>
        public CVector(double[] coord_array, int offset)
            : this()
        {
            Array.Copy(coord_array, offset, _vect, 0, _dim);
        }

        #endregion //Constuctors

        #region ICloneable Members
        public Object Clone()
        {
            return new CVector(this);
        }
        #endregion //ICloneable Members

        #region Methods
        public void ReInit(int i, double value)
        {
            _vect[i] = value;
        }
        public void ReInit(double[] v)
        {
            Array.Copy(v, 0, _vect, 0, v.Length);
        }
        public void ReInit(double[] coord_array, int offset)
        {
            Array.Copy(coord_array, offset, _vect, 0, _dim);
        }
        public void ReInit(double v1, double v2, double v3)
        {
            _vect[0] = v1;
            _vect[1] = v2;
            _vect[2] = v3;
        }
        public void ReInit(double v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = v;
        }
        public void ReInit(CVector v)
        {
            if (_vect.Length != v._vect.Length)
                return;
            Array.Copy(v._vect, _vect, v._vect.Length);
        }
        /// <summary>
        /// Component-wise minimum or maximum against the mask: (1, 5, 3) with mask (2, 2, 2) gives
        /// (1, 2, 2) for min and (2, 5, 3) for max.
        /// </summary>
        public void ReInit(double[] mask, bool min_mask)
        {
            for (int i = 0; i < _dim; i++)
                if (min_mask)
                    _vect[i] = _vect[i] < mask[i] ? _vect[i] : mask[i];
                else
                    _vect[i] = _vect[i] >= mask[i] ? _vect[i] : mask[i];
        }

        public void Clear()
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = 0.0;
        }
        public void SetZero()
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = 0.0;
        }

        public double Value(int i)
        {
            return _vect[i];
        }

        public double[] Source { get { return _vect; } }

        /// <summary>
        /// A zero vector is left unchanged; (3, 4, 0) has length 5 and becomes (0.6, 0.8, 0).
        /// </summary>
        public void Normalize()
        {
            double d = Mod();
            if (d == 0) return;
            for (int i = 0; i < _dim; i++)
                _vect[i] /= d;
        }

        public static CVector Add(CVector v1, CVector v2)
        {
            CVector ret = new CVector(v1);
            ret.Add(v2);
            return ret;
        }
        public void Add(CVector pv)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] += pv._vect[i];
        }
        public void Add(int i, double value)
        {
            _vect[i] += value;
        }
        public void Add(double v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] += v;
        }
        public void Add(double[] v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] += v[i];
        }

        public void Subtract(CVector pv)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] -= pv._vect[i];
        }
        public void Subtract(double[] v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] -= v[i];
        }
        public void Subtract(double v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] -= v;
        }
        public static CVector Subtract(CVector v1, CVector v2)
        {
            CVector ret = new CVector(v1);
            ret.Subtract(v2);
            return ret;
        }

        public static CVector Subtract(double[] v1, double[] v2)
        {
            return Subtract(new CVector(v1), new CVector(v2));
        }

        public static CVector VSubtract(CVector f, CVector s)
        {
            CVector ret = new CVector(f);
            ret.Subtract(s);
            return ret;
        }
        public static CVector VMult(CVector fv, CVector sv)
        {
            return new CVector(fv.Mult(sv));
        }

        public void ScaleByVector(CVector sc)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] *= sc._vect[i];
        }

        public void Mult(double v)
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] *= v;
        }
        public void Mult(double v, int pos)
        {
            _vect[pos] *= v;
        }
        /// <summary>
        /// Cross product this × vc: (1, 0, 0) × (0, 1, 0) gives (0, 0, 1).
        /// </summary>
        public double[] Mult(CVector vc)
        {
            return new double[]{
						       _vect[1]*vc._vect[2] - _vect[2]*vc._vect[1],
						       _vect[2]*vc._vect[0] - _vect[0]*vc._vect[2],
						       _vect[0]*vc._vect[1] - _vect[1]*vc._vect[0]
						   };
        }
        public static CVector Mult(CVector v1, CVector v2)
        {
            return new CVector(v1.Mult(v2));
        }
        public double MultScalar(CVector vc)
        {
            double ret = 0.0;
            for (int i = 0; i < _dim; i++)
                ret += _vect[i] * vc._vect[i];
            return ret;
        }
        /// <summary>
        /// Computes M·v row by column into a temporary so that no component is overwritten while it
        /// is still needed; diag(2, 3, 4) times (1, 1, 1) gives (2, 3, 4). Mat must hold at least
        /// 3×3 values, because a CMatrix built after SetDimention(2) has 2×2 arrays and indexing it
        /// throws.
        /// </summary>
        public void MultMatrix(CMatrix Mat)
        {
            CVector result = new CVector();
            for (int i = 0; i < _dim; i++)
                for (int j = 0; j < _dim; j++)
                    result.Add(i, Mat.Value(i, j) * _vect[j]);
            for (int i = 0; i < _dim; i++)
                _vect[i] = result.Value(i);
        }

        /// <summary>
        /// Result must be a different object: SetZero clears it before this vector's components are
        /// read.
        /// </summary>
        public void MultMatix(CMatrix Mat, CVector Result)
        {
            Result.SetZero();
            for (int i = 0; i < _dim; i++)
                for (int j = 0; j < _dim; j++)
                    Result.Add(i, Mat.Value(i, j) * _vect[j]);
        }

        public void Rotate(Matrix.Tform tr, bool inverse)
        {
            // The same array is passed as source and destination, so the vector is transformed in
            // place.
            tr.tformVector(_vect, _vect, inverse);
        }

        public static Matrix.Tform getDefinedRotation(CVector from, CVector to)
        {
            double[] basepoint = new double[_dim] { 0.0, 0.0, 0.0 };
            Matrix.Tform TformR = new Matrix.Tform();
            // The axis is to × from; for from (1, 0, 0) and to (0, 1, 0) that is (0, 0, -1), and
            // the angle is π/2.
            CVector CVecAxis = CVector.Mult(to, from);
            CVecAxis.Normalize();    // rotation axis vector
            double Angle = from.GetAngle(to);    // rotation angle
            // Angles at or below 1e-07 radians skip the rotate call, so nearly parallel vectors
            // get the Tform as constructed.
            if (Angle > 1e-07)
            {
                TformR.rotate(CVecAxis._vect, basepoint, Angle);
            }
            return TformR;
        }

        /// <summary>
        /// Weights v1 by t and v2 by 1 - t: t = 1 gives v1, t = 0 gives v2, and t = 0.25 between
        /// (4, 0, 0) and the zero vector gives (1, 0, 0).
        /// </summary>
        public static CVector Interpolate(CVector v1, CVector v2, double t)
        {
            double tp = 1.0f - t;
            CVector ret = new CVector(3.0);
            for (int i = 0; i < _dim; i++)
                ret._vect[i] = t * v1._vect[i] + tp * v2._vect[i];
            return ret;
        }

        /// <summary>
        /// Returns an angle in radians from 0 to π, taken as the arccosine of the dot product
        /// divided by both lengths, so both vectors need a non-zero length.
        /// </summary>
        public double GetAngle(CVector vc)
        {
            return Math.Acos(MultScalar(vc) / (this.Mod() * vc.Mod()));
        }
        public static double GetAngle(CVector v1, CVector v2)
        {
            return v1.GetAngle(v2);
        }

        public void Abs()
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = Math.Abs(_vect[i]);
        }

        public double Mod()
        {
            return Math.Sqrt(_vect[0] * _vect[0] + _vect[1] * _vect[1] + _vect[2] * _vect[2]);
        }

        /// <summary>
        /// Distance between the two vectors taken as points.
        /// </summary>
        public static double Len(CVector v1, CVector v2)
        {
            return Subtract(v1, v2).Mod();
        }

        /// <summary>
        /// Replaces each component with its sign: (-3, 0, 2) becomes (-1, 0, 1).
        /// </summary>
        public void Reper()
        {
            for (int i = 0; i < _dim; i++)
                _vect[i] = _vect[i] == 0.0 ? 0.0 : _vect[i] / Math.Abs(_vect[i]);
        }

        /// <summary>
        /// Exact floating-point equality with no tolerance.
        /// </summary>
        public bool IsEqual(double value)
        {
            return _vect[0] == value && _vect[1] == value && _vect[2] == value;
        }
        public bool IsEqual(CVector v)
        {
            return _vect[0] == v._vect[0] && _vect[1] == v._vect[1] && _vect[2] == v._vect[2];
        }
        public bool IsEqual(CVector v, double delta)
        {
            // The tolerance is never below 0.0001, so passing 0 still accepts a difference of
            // 0.00005 in each component.
            delta = delta > 0.0001 ? delta : 0.0001;
            for (int i = 0; i < _dim; i++)
                if (Math.Abs(_vect[i] - v._vect[i]) > delta)
                    return false;
            return true;
        }
        /// <summary>
        /// Every component must pass, so (1, 5, 1) against (2, 2, 2) is neither less nor more.
        /// </summary>
        public bool IsLess(CVector vec)
        {
            return _vect[0] < vec._vect[0] && _vect[1] < vec._vect[1] && _vect[2] < vec._vect[2];
        }
        public bool IsMore(CVector vec)
        {
            return _vect[0] > vec._vect[0] && _vect[1] > vec._vect[1] && _vect[2] > vec._vect[2];
        }
        public bool IsLessEqual(CVector vec)
        {
            return _vect[0] <= vec._vect[0] && _vect[1] <= vec._vect[1] && _vect[2] <= vec._vect[2];
        }
        public bool IsMoreEqual(CVector vec)
        {
            return _vect[0] >= vec._vect[0] && _vect[1] >= vec._vect[1] && _vect[2] >= vec._vect[2];
        }
        #endregion // Methods
    }
}
