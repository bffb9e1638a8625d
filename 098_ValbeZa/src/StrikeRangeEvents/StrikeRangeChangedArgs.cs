/*
 * Carries an immutable strike-range snapshot (mode, enabled flag, two bounds) as event data and
 * renders it as a one-line JSON-style object. Values are fixed at construction, so handlers can
 * only read them through the accessor methods.
 */
using System;
using System.Runtime.CompilerServices;

namespace StrikeRangeEvents
{
	class StrikeRangeChangedArgs : EventArgs
	{
		readonly ValbeZa.ChartManager.Options.Args.StrikeRangeMode rangeMode;
		readonly bool isEnabled;
		readonly double lowerBound;
		readonly double upperBound;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public ValbeZa.ChartManager.Options.Args.StrikeRangeMode RangeMode()
		{
			return rangeMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool IsEnabled()
		{
			return isEnabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public double LowerBound()
		{
			return lowerBound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public double UpperBound()
		{
			return upperBound;
		}

		/// <summary>
		/// Callers pass the upper bound first and the lower bound second, and nothing checks that
		/// one exceeds the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StrikeRangeChangedArgs(double upperBound, double lowerBound, ValbeZa.ChartManager.Options.Args.StrikeRangeMode rangeMode, bool isEnabled)
		{
			this.upperBound = upperBound;
			this.lowerBound = lowerBound;
			this.rangeMode = rangeMode;
			this.isEnabled = isEnabled;

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The mode is written as its enum name in quotes, and the flag is lowercased so it
			// reads as JSON true or false rather than True or False.
			return String.Concat(new String[] {
				"{\"MinValue\":",
				UpperBound().ToString(),
				",\"MaxValue\":",
				LowerBound().ToString(),
				",\"Direction\":\"",
				RangeMode().ToString(),
				"\",\"Validate\":",
				IsEnabled().ToString().ToLower(),
				"}",
			});
		}
	}
}
