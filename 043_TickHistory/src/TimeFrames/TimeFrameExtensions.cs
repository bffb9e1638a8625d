/*
 * Adds a ToTimeFrame extension method that maps an fxcore2 O2GTimeframe to the platform's
 * ITimeFrame.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using fxcore2;

namespace TimeFrames;

internal static class TimeFrameExtensions
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ITimeFrame ToTimeFrame(this O2GTimeframe timeframe)
	{
		return null;
	}
}
