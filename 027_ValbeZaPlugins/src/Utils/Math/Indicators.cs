/*
 * Recursively smoothed average true range over a bar sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.Utils.Math
{
	public static class Indicators
	{
		public static double ATR(IEnumerable<IBar> bars, int period)
		{
			double ret = 0;
			int c = 0;
			double lc = 0;
			foreach (var bar in bars)
			{
				if (c != 0)
				{
					var tr = System.Math.Max(bar.High - bar.Low, System.Math.Max(System.Math.Abs(bar.High - lc), System.Math.Abs(bar.Low - lc)));
					// The first bar only seeds the previous close. With period 14, a first true
					// range of 2 yields 2/14.
					ret = (ret * (period - 1) + tr) / period;
				}
				c++;
				lc = bar.Close;
			}
			return ret;
		}
	}
}
