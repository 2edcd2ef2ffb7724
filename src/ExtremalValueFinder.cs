/*
 * Finds the x where a function is lowest, or highest by negating it, on an interval. Each pass
 * samples a grid, keeps the neighbours of the lowest sample as the next interval, and divides the
 * step by ten until it reaches ten to the minus decimalPlaces. The last bracket's midpoint is
 * rounded and returned, unless that bracket touches an end of its scanned range.
 */
using System;
using System.Collections.Generic;

namespace Aldario.Common.Mathematics
{
	public static class ExtremalValueFinder
	{
		public static decimal FindMax(Func<decimal, decimal> f, decimal x_interval_start, decimal x_interval_end, int decimalPlaces)
		{
			return FindMin(x => -f(x), x_interval_start, x_interval_end, decimalPlaces);
		}

		public static decimal FindMin(Func<decimal, decimal> f, decimal x_interval_start, decimal x_interval_end, int decimalPlaces)
		{
			decimal x_resolution_min = (decimal)(1 / Math.Pow(10, decimalPlaces));
			// The start step is a tenth of the width's power of ten, so end must exceed start. For
			// 0 to 5, log10 is 0.699, and 0.699 - 1 floors to -1, giving a step of 0.1 and two
			// scans when decimalPlaces is 2.
			decimal x_resolution = (decimal)Math.Pow(10, Math.Floor(Math.Log((double)(x_interval_end - x_interval_start), 10) - 1));
			return Math.Round(findMinInternal(f, x_interval_start, x_interval_end, x_resolution, x_resolution_min), decimalPlaces);
		}

		private static decimal findMinInternal(Func<decimal, decimal> f, decimal x_interval_start, decimal x_interval_end, decimal x_resolution, decimal x_resolution_min)
		{
			decimal result_interval_start;
			decimal result_interval_end;
			getMinInterval(f, x_interval_start, x_interval_end, x_resolution, out result_interval_start, out result_interval_end);

			if(x_resolution <= x_resolution_min)
			{
				if(result_interval_end == x_interval_end)
				{
					throw new ExtremalValueFinderException(ExtremalValueFinderException.LimitType.UpperLimit);
				}
				else if(result_interval_start == x_interval_start)
				{
					throw new ExtremalValueFinderException(ExtremalValueFinderException.LimitType.LowerLimit);
				}

				// The resolution is finer than the minimum resolution. Stop recursion.
				return (result_interval_end + result_interval_start) / 2;
			}
			else
			{
				// Recursion step
				return findMinInternal(f, result_interval_start, result_interval_end, x_resolution / 10, x_resolution_min);
			}
		}

		private static void getMinInterval(Func<decimal, decimal> f, decimal x_interval_start, decimal x_interval_end, decimal x_resolution, out decimal result_interval_start, out decimal result_interval_end)
		{
			decimal currX = x_interval_start;
			decimal minY = decimal.MaxValue;
			int minIndex = int.MaxValue;
			int currIndex = 0;
			bool scanInvalidated = false;

			var xyList = new List<KeyValuePair<decimal, decimal>>();

			while(currX <= x_interval_end)
			{
				xyList.Add(new KeyValuePair<decimal, decimal>(currX, f(currX)));

				// Drops are only recorded from the third sample on, and once one is seen the first
				// rise after it ends the scan. For samples 5, 3, 2, 4 the scan stops at the 4 with
				// the minimum at index 2, so the bracket runs from the 3 to the 4.
				if(currIndex > 1)
				{
					if(xyList[currIndex].Value < xyList[currIndex - 1].Value)
					{
						scanInvalidated = true;
					}
				}

				if(xyList[currIndex].Value < minY)
				{
					minY = xyList[currIndex].Value;
					minIndex = currIndex;
				}

				if(currIndex > 1 & scanInvalidated)
				{
					if(xyList[currIndex].Value > xyList[currIndex - 1].Value)
					{
						break;
					}
				}

				currX = currX + x_resolution;
				currIndex++;
			}

			result_interval_start = xyList[Math.Max(0, minIndex - 1)].Key;
			result_interval_end = xyList[Math.Min(xyList.Count - 1, minIndex + 1)].Key;
		}
    }
}
