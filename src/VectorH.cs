/*
 * Row vector whose length is ColumnCount. The array constructor keeps the caller's array, so
 * changes through the indexer show up in it.
 */
namespace Aldario.Common.Mathematics
{
	/// <summary>
	/// Class for double precision horizontal vectors.
	/// </summary>
	public class VectorH : VectorBase<double>
	{
		#region Constructors

		public VectorH(double[] values) : base(values) { }
		public VectorH(int columns) : base(new double[columns]) { }

		#endregion



		#region Indexers

		public new double this[int column]
		{
			get { return base[column]; }
			set { base[column] = value; }
		}

		#endregion



		#region Instance methods

		public int ColumnCount { get { return Size; } }

		#endregion
	}
}
