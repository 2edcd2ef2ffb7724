/*
 * Column vector whose length is RowCount, filled by Matrix.GetColumn and read by SetColumn. The
 * array constructor keeps the caller's array rather than copying it.
 */
namespace Aldario.Common.Mathematics
{
	/// <summary>
	/// Class for double precision vertical vectors.
	/// </summary>
	public class VectorV : VectorBase<double>
	{
		#region Constructors

		public VectorV(double[] values) : base(values) { }
		public VectorV(int rows) : base(new double[rows]) { }

		#endregion



		#region Indexers

		public new double this[int row]
		{
			get { return base[row]; }
			set { base[row] = value; }
		}

		#endregion



		#region Instance methods

		public int RowCount { get { return Size; } }

		#endregion
	}
}
