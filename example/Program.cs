/*
 * Demonstrates the matrix and extremum-search API on the console: a 3×3 matrix with its
 * determinant and inverse, their product, a minimum found inside an interval, and the exception
 * raised when a maximum lies on an interval edge.
 */
using System;

namespace Aldario.Common.Mathematics.Example
{
	/// <summary>
	/// A short example of the library: a matrix's determinant and inverse, and a search for extrema.
	/// </summary>
	public static class Program
	{
		private static void Print(string title, Matrix m)
		{
			Console.WriteLine(title);
			// Each entry is printed with at most three decimals and right-aligned in seven
			// characters so the columns line up.
			for (int i = 0; i < m.RowCount; i++)
				Console.WriteLine("  " + string.Join("  ", Array.ConvertAll(m.GetRow(i).ToArray(), v => v.ToString("0.###").PadLeft(7))));
		}

		public static void Main()
		{
			Matrix m = new Matrix(new double[,] { { 2, 0, 1 }, { 1, 3, 2 }, { 1, 1, 2 } });
			Print("Matrix:", m);
			Console.WriteLine("Determinant: " + m.GetDeterminant());
			Matrix inverse = m.GetInverse();
			Print("Inverse:", inverse);
			Print("Matrix * Inverse:", m * inverse);

			decimal x = ExtremalValueFinder.FindMin(v => (v - 1.5m) * (v - 1.5m) + 2, 0, 5, 3);
			Console.WriteLine("Minimum of (x - 1.5)^2 + 2 on [0, 5]: x = " + x);

			try
			{
				// x^2 rises across [0, 5], so its maximum sits on the upper edge and the call
				// throws.
				ExtremalValueFinder.FindMax(v => v * v, 0, 5, 3);
			}
			catch (ExtremalValueFinderException e)
			{
				Console.WriteLine("Maximum of x^2 on [0, 5]: " + e.Message + " Limit: " + e.Limit);
			}
		}
	}
}
