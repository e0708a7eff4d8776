/*
 * Holds a square matrix whose size comes from one static dimension (3 unless lowered once) and
 * inverts it by Gauss-Jordan elimination with partial pivoting. The private row helpers (pivot
 * search, swap, divide, subtract) are applied to a working copy and to an identity matrix in step,
 * so the identity turns into the inverse. InvertMat also returns the determinant, or 0 when a
 * pivot is too small.
 */
using System;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Matrix class
	/// </summary>
	public class CMatrix
	{
        #region Dimention control
        private static int dimension = 3;

		/// <summary>
		/// Set matrix dimension (for 2D or 3D tasks)
		/// </summary>
		/// <param name="dim">matrix dimension</param>
		public static bool SetDimention(int dim)
		{
			// Succeeds only while the dimension is still 3, so after it drops to 2 it can't change
			// again; passing 3 leaves it at 3 and returns true.
			if (dimension == 3 && dim <= 3)
			{
				dimension = dim;
				return true;
			}
			return false;
		}

        #endregion //Dimention control

		private double[][] mat;
		internal CMatrix()
		{
			// Arrays are sized from the dimension in effect at construction.
			mat = new double[dimension][];
			for (int i = 0; i < dimension; i++)
				mat[i] = new double[dimension];
			for (int i = 0; i < dimension; i++)
				for (int j = 0; j < dimension; j++)
					mat[i][j] = 0.0;
		}

		/// <summary>
		/// Returns the row at or below i with the largest absolute value in column i; when the
		/// whole column is zero it returns i.
		/// </summary>
		private int MaxElement(int i)
		{
			double max_elem = 0;
			double curr_elem;
			int k = i;
			for (int j = i; j < dimension; j++)
			{
				curr_elem = Math.Abs(mat[j][i]);
				if (curr_elem > max_elem)
				{
					max_elem = curr_elem;
					k = j;
				}
			}
			return k;
		}

		private bool SwapString(int i, int j)
		{
			if (i == j) return false;
			double temp;
			for (int k = 0; k < dimension; k++)
			{
				temp = mat[j][k];
				mat[j][k] = mat[i][k];
				mat[i][k] = temp;
			}
			return true;
		}

		private bool DivideString(int i, double div)
		{
			// Pivots with magnitude below 0.0001 are rejected and the row is left as it was.
			if (Math.Abs(div) < 0.0001)
				return false;
			for (int j = 0; j < dimension; j++)
				mat[i][j] = mat[i][j] / div;
			return true;
		}

		private void SubtractString(int i, int j, double mult)
		{
			for (int k = 0; k < dimension; k++)
				mat[i][k] = mat[i][k] - mat[j][k] * mult;
		}

		public virtual void ReInit(int i, int j, double value)
		{
			mat[i][j] = value;
		}

		public virtual double Value(int i, int j)
		{
			return mat[i][j];
		}

		/// <summary>
		/// This matrix is not modified, and inv_mat may be this same object because results are
		/// copied out only at the end. For diag(2, 3, 4) the return value is 24 and inv_mat becomes
		/// diag(0.5, 1/3, 0.25). When a pivot is below 0.0001 the method returns 0 and inv_mat is
		/// left unchanged.
		/// </summary>
		public virtual double InvertMat(CMatrix inv_mat)
		{
			CMatrix tmp_inv_mat = new CMatrix();
			CMatrix tmp_mat = new CMatrix();
			double res = 1.0;
			int		maxelem;
			double	diag, mult;
			for (int i = 0; i < dimension; i++)
				for (int j = 0; j < dimension; j++)
					tmp_mat.ReInit(i, j, mat[i][j]);
			for (int i = 0; i < dimension; i++)
				for (int j = 0; j < dimension; j++)
					tmp_inv_mat.ReInit(i, j, 0);
			for (int i = 0; i < dimension; i++)
				tmp_inv_mat.ReInit(i, i, 1);

			for (int i = 0; i < dimension; i++)
			{
				maxelem = tmp_mat.MaxElement(i);

				// Each row swap flips the sign of the determinant, and the inverse gets the same
				// swap so the two stay in step.
				if (tmp_mat.SwapString(i, maxelem))
					res = -res;
				tmp_inv_mat.SwapString(i, maxelem);

				diag = tmp_mat.Value(i, i);
				if (tmp_mat.DivideString(i, diag) == false)
					return 0;
				tmp_inv_mat.DivideString(i, diag);

				// Multiplying the pivots found before division gives the determinant.
				res *= diag;

				for (int j = i + 1; j < dimension; j++)
				{
					mult = tmp_mat.Value(j, i);
					tmp_mat.SubtractString(j, i, mult);
					tmp_inv_mat.SubtractString(j, i, mult);
				}
			}

			// After the forward pass every diagonal entry is 1, and this pass clears the entries
			// above the diagonal from the last column back.
			for (int i = dimension - 1; i >= 0; i--)
			{
				for (int j = i - 1; j >= 0; j--)
				{
					mult = tmp_mat.Value(j, i);
					tmp_mat.SubtractString(j, i, mult);
					tmp_inv_mat.SubtractString(j, i, mult);
				}
			}
			for (int i = 0; i < dimension; i++)
				for (int j = 0; j < dimension; j++)
					inv_mat.ReInit(i, j, tmp_inv_mat.Value(i, j));
			return res;
		}
	}
}
