/*
 * Unit tests for Matrix covering construction, row and column access, operators, transpose, minor,
 * determinant, adjugate and inverse, mostly on one 3×3 matrix whose determinant is 6, with entries
 * compared through a single helper.
 */
using System;
using Xunit;

namespace Aldario.Common.Mathematics.Tests
{
	public class MatrixTests
	{
		#region Helpers

		private static readonly double[,] _threeByThree = { { 2, 0, 1 }, { 1, 3, 2 }, { 1, 1, 2 } };

		/// <summary>
		/// Fails on any shape mismatch first, then compares every entry to nine decimal places, so
		/// floating-point results such as an inverse still pass.
		/// </summary>
		private static void AssertMatrix(double[,] expected, Matrix actual)
		{
			Assert.Equal(expected.GetLength(0), actual.RowCount);
			Assert.Equal(expected.GetLength(1), actual.ColumnCount);
			for (int i = 0; i < actual.RowCount; i++)
				for (int j = 0; j < actual.ColumnCount; j++)
					Assert.Equal(expected[i, j], actual[i, j], 9);
		}

		#endregion



		#region Tests

		[Fact]
		public void UnitAndBlockMatrix()
		{
			Matrix unit = Matrix.CreateUnitMatrix(2);
			AssertMatrix(new double[,] { { 1, 0 }, { 0, 1 } }, unit);
			// The left block's columns come first, followed by the identity's.
			AssertMatrix(new double[,] { { 7, 1, 0 }, { 8, 0, 1 } }, Matrix.CreateBlockMatrix(new Matrix(new double[,] { { 7 }, { 8 } }), unit));
			// Row counts differ (2 against 3), so the blocks cannot sit side by side.
			Assert.Throws<ArgumentException>(() => Matrix.CreateBlockMatrix(unit, new Matrix(3, 1)));
		}

		[Fact]
		public void RowsAndColumns()
		{
			Matrix m = new Matrix(new double[,] { { 1, 2 }, { 3, 4 }, { 5, 6 } });
			Assert.Equal(new double[] { 3, 4 }, m.GetRow(1).ToArray());
			Assert.Equal(new double[] { 2, 4, 6 }, m.GetColumn(1).ToArray());

			m.SetRow(0, new VectorH(new double[] { 7, 8 }));
			m.SetRow(2, new double[] { 9, 10 });
			m.SetColumn(0, new VectorV(new double[] { 11, 12, 13 }));
			// A one-element array only overwrites the top entry of column 1, so rows 1 and 2 keep
			// 4 and 10.
			m.SetColumn(1, new double[] { 14 });
			AssertMatrix(new double[,] { { 11, 14 }, { 12, 4 }, { 13, 10 } }, m);

			// Writing into the array from ToArray must leave the row untouched, so the test
			// expects a copy.
			VectorH row = m.GetRow(0);
			row.ToArray()[0] = 99;
			Assert.Equal(11, row[0]);
		}

		[Fact]
		public void Arithmetic()
		{
			Matrix a = new Matrix(new double[,] { { 1, 2 }, { 3, 4 } });
			Matrix b = new Matrix(new double[,] { { 5, 6 }, { 7, 8 } });
			AssertMatrix(new double[,] { { 6, 8 }, { 10, 12 } }, a + b);
			AssertMatrix(new double[,] { { -4, -4 }, { -4, -4 } }, a - b);
			AssertMatrix(new double[,] { { -1, -2 }, { -3, -4 } }, -a);
			AssertMatrix(new double[,] { { 2, 4 }, { 6, 8 } }, 2 * a);
			AssertMatrix(new double[,] { { 3, 6 }, { 9, 12 } }, a * 3);
			AssertMatrix(new double[,] { { 0.5, 1 }, { 1.5, 2 } }, a / 2);
			AssertMatrix(new double[,] { { 19, 22 }, { 43, 50 } }, a * b);
			// None of the operators above may change a.
			AssertMatrix(new double[,] { { 1, 2 }, { 3, 4 } }, a);

			// Mismatched sizes throw ArgumentOutOfRangeException for addition, but
			// ArgumentException for a product whose inner dimensions (2 columns, 3 rows) differ.
			Assert.Throws<ArgumentOutOfRangeException>(() => a + new Matrix(2, 3));
			Assert.Throws<ArgumentException>(() => a * new Matrix(3, 2));
		}

		[Fact]
		public void TransposeAndMinor()
		{
			Matrix m = new Matrix(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } });
			AssertMatrix(new double[,] { { 1, 4 }, { 2, 5 }, { 3, 6 } }, Matrix.Transpose(m));
			// Removing row 1 and column 1 of the 2×3 matrix leaves { 1, 3 }.
			AssertMatrix(new double[,] { { 1, 3 } }, Matrix.Minor(m, 1, 1));
		}

		[Fact]
		public void Determinant()
		{
			// Expanding along the first row: 2·(3·2 − 2·1) − 0 + 1·(1·1 − 3·1) = 8 − 2 = 6.
			Assert.Equal(6, new Matrix(_threeByThree).GetDeterminant(), 9);
			Assert.Throws<ArgumentException>(() => Matrix.Determinant(new Matrix(2, 3)));
		}

		[Fact]
		public void AdjugateAndCofactorMatrix()
		{
			Matrix two = new Matrix(new double[,] { { 1, 2 }, { 3, 4 } });
			double[,] twoAdjugate = { { 4, -2 }, { -3, 1 } };
			AssertMatrix(twoAdjugate, Matrix.Adjoint(two));
			AssertMatrix(twoAdjugate, two.GetAdjoint());
			// The cofactor matrix is the transpose of the adjugate above.
			AssertMatrix(new double[,] { { 4, -3 }, { -2, 1 } }, two.GetCoFactorMatrix());

			Matrix three = new Matrix(_threeByThree);
			double[,] threeAdjugate = { { 4, 1, -3 }, { 0, 3, -3 }, { -2, -2, 6 } };
			AssertMatrix(threeAdjugate, Matrix.Adjoint(three));
			AssertMatrix(threeAdjugate, three.GetAdjoint());
		}

		[Fact]
		public void Inverse()
		{
			Matrix m = new Matrix(_threeByThree);
			AssertMatrix(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }, m * m.GetInverse());
			// The rows are proportional, so the determinant is 0 and no inverse exists.
			Assert.Throws<ArgumentException>(() => Matrix.Inverse(new Matrix(new double[,] { { 1, 2 }, { 2, 4 } })));
		}

		#endregion
	}
}
