/*
 * Signals that the finder's final bracket reached an end of its last scanned interval, and Limit
 * tells which end.
 */
using System;

namespace Aldario.Common.Mathematics
{
    public class ExtremalValueFinderException : Exception
    {
		public enum LimitType
		{
			LowerLimit,
			UpperLimit
		}

		private LimitType _limit;
		public ExtremalValueFinderException(LimitType limit) : base("No extremum could be found in the specified interval limits!")
		{
			_limit = limit;
		}

		public LimitType Limit { get { return _limit; } }
    }
}
