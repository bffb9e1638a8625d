/*
 * Obsolete, so any use gives a compiler warning; the members are currency, percent and points.
 */
using System;

namespace ValbeZa.Plugins
{
	[Obsolete("Do not use it in your code. Exists only for backward compatibility reasons")]
	public enum PerformanceUnit
	{
		Currency,
		Percent,
		Points
	}
}
