/*
 * Checks ExtremalValueFinder: interior extrema come back rounded to the decimal places given by
 * the last argument, and an extremum on an interval edge throws an exception naming that edge.
 */
using Xunit;

namespace Aldario.Common.Mathematics.Tests
{
	public class ExtremalValueFinderTests
	{
		[Fact]
		public void FindsInteriorMinimumAndMaximum()
		{
			// The minimum at 1.2346 is expected as 1.235 with three places.
			Assert.Equal(1.235m, ExtremalValueFinder.FindMin(x => (x - 1.2346m) * (x - 1.2346m), 0, 5, 3));
			Assert.Equal(0.7071m, ExtremalValueFinder.FindMax(x => 1 - (x - 0.70711m) * (x - 0.70711m), 0, 1, 4));
		}

		[Fact]
		public void ExtremumOnAnEdgeThrowsWithItsLimit()
		{
			var lower = Assert.Throws<ExtremalValueFinderException>(() => ExtremalValueFinder.FindMin(x => x, 0, 5, 2));
			Assert.Equal(ExtremalValueFinderException.LimitType.LowerLimit, lower.Limit);
			var upper = Assert.Throws<ExtremalValueFinderException>(() => ExtremalValueFinder.FindMax(x => x, 0, 5, 2));
			Assert.Equal(ExtremalValueFinderException.LimitType.UpperLimit, upper.Limit);
		}
	}
}
