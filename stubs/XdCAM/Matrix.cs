// Stand-in for the CAM host's plane transforms: 3×3 matrices, row-major, that act on points
// as row vectors (x, y, 1) on the left, so elements 6 and 7 are the translation.
using System.Collections.Generic;

namespace XdCAM
{
	public class Matrix
	{
		private readonly double[] elements;

		public Matrix(double[] elements)
		{
			this.elements = (double[])elements.Clone();
		}

		// The translation by offset in the plane, the only size the tool uses.
		public Matrix(int size, double[] offset) : this(new double[] { 1.0, 0.0, 0.0, 0.0, 1.0, 0.0, offset[0], offset[1], 1.0 })
		{
		}

		public double this[int i]
		{
			get
			{
				return this.elements[i];
			}
		}

		public static Matrix operator +(Matrix a, Matrix b)
		{
			return Matrix.Add(a, b, 1.0);
		}

		public static Matrix operator -(Matrix a, Matrix b)
		{
			return Matrix.Add(a, b, -1.0);
		}

		private static Matrix Add(Matrix a, Matrix b, double sign)
		{
			double[] sum = new double[9];
			for (int i = 0; i < 9; i++)
			{
				sum[i] = a[i] + sign * b[i];
			}
			return new Matrix(sum);
		}

		internal static Matrix Product(Matrix a, Matrix b)
		{
			double[] product = new double[9];
			for (int i = 0; i < 9; i++)
			{
				for (int k = 0; k < 3; k++)
				{
					product[i] += a[i / 3 * 3 + k] * b[k * 3 + i % 3];
				}
			}
			return new Matrix(product);
		}

		internal Matrix Inverse()
		{
			// Element (r, c) of the inverse is the cofactor of (c, r) over the determinant.
			double[] m = this.elements;
			double[] inverse = new double[9];
			for (int i = 0; i < 9; i++)
			{
				int r1 = (i % 3 + 1) % 3, r2 = (i % 3 + 2) % 3, c1 = (i / 3 + 1) % 3, c2 = (i / 3 + 2) % 3;
				inverse[i] = m[r1 * 3 + c1] * m[r2 * 3 + c2] - m[r1 * 3 + c2] * m[r2 * 3 + c1];
			}
			double determinant = m[0] * inverse[0] + m[1] * inverse[3] + m[2] * inverse[6];
			for (int i = 0; i < 9; i++)
			{
				inverse[i] /= determinant;
			}
			return new Matrix(inverse);
		}
	}

	// As a transform, a Mat is its matrices applied in order.
	public class Mat : List<Matrix>
	{
		public Mat()
		{
		}

		public Mat(IEnumerable<Matrix> matrices) : base(matrices)
		{
		}

		internal Matrix Product()
		{
			Matrix product = new Matrix(2, new double[] { 0.0, 0.0 });
			foreach (Matrix matrix in this)
			{
				product = Matrix.Product(product, matrix);
			}
			return product;
		}

		public Mat Inverse()
		{
			return new Mat { this.Product().Inverse() };
		}
	}

	public static class Generic
	{
		public static Matrix Multiply(Matrix m, Mat t)
		{
			return Matrix.Product(m, t.Product());
		}

		public static Mat Multiply(Mat a, Mat t)
		{
			Matrix product = t.Product();
			return new Mat(a.ConvertAll(m => Matrix.Product(m, product)));
		}
	}
}
