using System;

namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A span of time from Begin to End.
	/// </summary>
	public interface IDateTimeRange
	{
		DateTime Begin { get; }

		DateTime End { get; }
	}
}
