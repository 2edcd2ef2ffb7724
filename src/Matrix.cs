/*
 * Dense double matrix over a two-dimensional array, with element access, row and column copying
 * into vector types, arithmetic and operators that return new matrices, and determinant and
 * inverse by cofactor expansion. Determinant expands recursively along the first row through
 * Minor, and CoFactor, Inverse and the instance Get methods build on it.
 */
using System;

namespace Aldario.Common.Mathematics
{
	/// <summary>
	/// Class for double precision matrices
	/// </summary>
	public class Matrix
	{
		#region Fields

		private double[,] _values;

		#endregion



		#region Constructors

		/// <summary>
		/// Keeps the caller's array itself, so writes through either side are seen by the other;
		/// the copy constructor below copies element by element instead.
		/// </summary>
		public Matrix(double[,] values) { _values = values; }
		public Matrix(int rows, int columns) : this(new double[rows, columns]) { }
		public Matrix(Matrix m) 
		{ 
			_values = new double[m.RowCount, m.ColumnCount];
			for (int i = 0; i < m.RowCount; i++)
				for (int j = 0; j < m.ColumnCount; j++)
					_values[i, j] = m[i, j];
		}

		#endregion



		#region Static methods

		public static Matrix CreateUnitMatrix(int size)
		{
			Matrix m = new Matrix(size, size);
			for(int i = 0; i < size; i++)
			{
				for(int j = 0; j < size; j++)
				{
					m[i, j] = (i == j ? 1 : 0);
				}
			}
			return m;
		}

		public static Matrix CreateBlockMatrix(Matrix m1, Matrix m2)
		{
			// Rows are placed side by side, with m1 filling the left columns and m2 the ones
			// after, so a 2x2 and a 2x1 give a 2x3.
			if(m1.RowCount != m2.RowCount) throw new ArgumentException("The matrizes must have the same RowCount!");

			Matrix m = new Matrix(m1.RowCount, m1.ColumnCount + m2.ColumnCount);
			for(int i = 0; i < m.RowCount; i++)
			{
				for(int j = 0; j < m1.ColumnCount; j++)
					m[i, j] = m1[i, j];

				for(int j = m1.ColumnCount; j < m.ColumnCount; j++)
					m[i, j] = m2[i, j - m1.ColumnCount];
			}
			return m;
		}

		#endregion



		#region Properties

		public int RowCount { get { return _values.GetLength(0); } }
		public int ColumnCount { get { return _values.GetLength(1); } }

		#endregion



		#region Indexers

		public double this[int row, int column]
		{
			get { return _values[row, column]; }
			set { _values[row, column] = value; }
		}

		#endregion



		#region Instance methods

		public VectorV GetColumn(int columnIndex)
		{
			VectorV column = new VectorV(RowCount);
			for (int i = 0; i < RowCount; i++) column[i] = this[i, columnIndex];
			return column;
		}

		public void SetColumn(int columnIndex, VectorV columnVector)
		{
			// Writes as many rows as the vector holds, starting at row 0, so a shorter vector
			// leaves the lower rows unchanged.
			for (int i = 0; i < columnVector.RowCount; i++) this[i, columnIndex] = columnVector[i];
		}

		public void SetColumn(int columnIndex, double[] values)
		{
			SetColumn(columnIndex, new VectorV(values));
		}

		public VectorH GetRow(int rowIndex)
		{
			VectorH row = new VectorH(ColumnCount);
			for (int i = 0; i < ColumnCount; i++) row[i] = this[rowIndex, i];
			return row;
		}

		public void SetRow(int rowIndex, VectorH rowVector)
		{
			for (int i = 0; i < rowVector.ColumnCount; i++) this[rowIndex, i] = rowVector[i];
		}

		public void SetRow(int rowIndex, double[] values)
		{
			SetRow(rowIndex, new VectorH(values));
		}

		public static Matrix Add(Matrix m1, Matrix m2)
		{
			if (m1.ColumnCount != m2.ColumnCount || m1.RowCount != m2.RowCount)
				throw new ArgumentOutOfRangeException("m2", "The added matrix must have the same dimensions!");

			// Starts from a copy of m2 and adds m1 into it, so neither argument is changed.
			Matrix m = new Matrix(m2);
			for (int i = 0; i < m1.RowCount; i++)
				for (int j = 0; j < m1.ColumnCount; j++)
					m[i, j] += m1[i, j];

			return m;
		}

		public static Matrix Multiply(Matrix m, double multiplier)
		{
			Matrix product = new Matrix(m);
			for (int i = 0; i < m.RowCount; i++)
				for (int j = 0; j < m.ColumnCount; j++)
					product[i, j] *= multiplier;

			return product;
		}

		public static Matrix Divide(Matrix m, double divisor)
		{
			// Uses the reciprocal, so a zero divisor yields infinities or NaN instead of an
			// exception.
			return Multiply(m, 1 / divisor);
		}

		public static Matrix Multiply(Matrix m1, Matrix m2)
		{
			if (m1.ColumnCount != m2.RowCount)
				throw new ArgumentException("ColumnCount of 1st Matrix does not match RowCount of 2nd Matrix!");

			// New arrays start at zero, so each entry is the running sum over k of row i of m1
			// times column j of m2.
			Matrix product = new Matrix(m1.RowCount, m2.ColumnCount);
			for (int i = 0; i < product.RowCount; i++)
				for (int j = 0; j < product.ColumnCount; j++)
					for (int k = 0; k < m1.ColumnCount; k++)
						product[i, j] += m1[i, k] * m2[k, j];

			return product;
		}

		public static Matrix Transpose(Matrix m)
		{
			Matrix transposed = new Matrix(m.ColumnCount, m.RowCount);
			for (int i = 0; i < transposed.RowCount; i++)
				for (int j = 0; j < transposed.ColumnCount; j++)
					transposed[i, j] = m[j, i];

			return transposed;
		}

		public static Matrix CoFactor(Matrix m)
		{
			if (m.RowCount != m.ColumnCount) throw new ArgumentException("CoFactor of a non-square matrix does not exist!");

			Matrix cof = new Matrix(m.RowCount, m.ColumnCount);
			for (int i = 0; i < m.RowCount; i++)
				for (int j = 0; j < m.ColumnCount; j++)
					cof[i, j] = Math.Pow(-1, i + j) * Minor(m, j, i).GetDeterminant();

			return cof;
		}

		public static Matrix Adjoint(Matrix m)
		{
			return CoFactor(m);
		}

		public static Matrix Minor(Matrix matrix, int eliminateRow, int eliminateColumn)
		{
			// The row and column counters only advance for kept entries, so the skipped row and
			// column close up: a 3x3 with row 0 and column 1 removed keeps [1,0], [1,2], [2,0] and
			// [2,2].
			Matrix minor = new Matrix(matrix.RowCount - 1, matrix.ColumnCount - 1);
			int row = 0, column = 0;
			for (int i = 0; i < matrix.RowCount; i++)
			{
				if (i == eliminateRow) continue;
				column = 0;
				for (int j = 0; j < matrix.ColumnCount; j++)
				{
					if (j == eliminateColumn) continue;
					minor[row, column] = matrix[i, j];
					column++;
				}
				row++;
			}

			return minor;
		}

		public static Matrix Inverse(Matrix m)
		{
			double det = m.GetDeterminant();

			// Only an exact zero is rejected; a determinant very close to zero still divides.
			if (det == 0) throw new ArgumentException("Inverse of a singular matrix is not existing!");

			return m.GetAdjoint() / det;
		}

		public static double Determinant(Matrix m)
		{
			if (m.ColumnCount != m.RowCount) throw new ArgumentException("Matrix is not quadratic!", "m");

			double det = 0;
			// An empty matrix counts as determinant 1, and for [[a, b], [c, d]] the loop gives a
			// times d minus b times c. Each level builds one minor per column, so the cost grows
			// factorially with size.
			if (m.RowCount == 0) return 1;
			if (m.RowCount == 1) return m[0, 0];

			for (int j = 0; j < m.ColumnCount; j++)
				det += m[0, j] * Determinant(Minor(m, 0, j)) * Math.Pow(-1, j);

			return det;
		}

		#endregion


		#region Interface to static Methods

		public Matrix GetAdjoint() { return CoFactor(this); }
		public Matrix GetTransposed() { return Transpose(this); }
		public Matrix GetMinor(int eliminateRow, int eliminateColumn) { return Minor(this, eliminateRow, eliminateColumn); }
		public Matrix GetInverse() { return Inverse(this); }
		public Matrix GetCoFactorMatrix() { return Transpose(CoFactor(this)); }
		public double GetDeterminant() { return Determinant(this); }

		#endregion



		#region Operators

		public static Matrix operator -(Matrix m)
		{
			return m * -1;
		}

		public static Matrix operator *(double multiplier, Matrix m)
		{
			return Multiply(m, multiplier);
		}

		public static Matrix operator *(Matrix m, double multiplier)
		{
			return Multiply(m, multiplier);
		}

		public static Matrix operator *(Matrix m1, Matrix m2)
		{
			return Multiply(m1, m2);
		}

		public static Matrix operator +(Matrix m1, Matrix m2)
		{
			return Add(m1, m2);
		}

		public static Matrix operator -(Matrix m1, Matrix m2)
		{
			// Subtraction is addition of the negated matrix, which costs one extra copy.
			return Add(m1, -m2);
		}

		public static Matrix operator /(Matrix m, double divisor)
		{
			return Divide(m, divisor);
		}

		#endregion
	}
}
