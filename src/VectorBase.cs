/*
 * Shared storage for the vector types: a wrapped array read through a protected indexer that
 * subclasses expose under their own names, with ToArray returning an independent copy.
 */
namespace Aldario.Common.Mathematics
{
	public abstract class VectorBase<T>
	{
		#region Fields

		private T[] _values;

		#endregion



		#region Constructors

		public VectorBase(T[] values) { _values = values; }
		public VectorBase(int size) : this(new T[size]) { }

		#endregion



		#region Indexers

		protected T this[int index]
		{
			get { return _values[index]; }
			set { _values[index] = value; }
		}

		#endregion



		#region Instance methods

		protected int Size { get { return _values.Length; } }

		public T[] ToArray()
		{
			T[] copy = new T[_values.Length];
			for (int i = 0; i < _values.Length; i++) copy[i] = _values[i];
			return copy;
		}

		#endregion
	}
}
