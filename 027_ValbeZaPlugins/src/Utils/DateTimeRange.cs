using System;

namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// A span of time from Begin to End.
	/// </summary>
	public class DateTimeRange : IDateTimeRange
	{
		public static readonly DateTimeRange Empty = new DateTimeRange(DateTime.MinValue, DateTime.MinValue);

		public DateTimeRange()
		{
		}

		public DateTimeRange(DateTime begin, DateTime end)
		{
			Begin = begin;
			End = end;
		}

		public DateTime Begin { get; set; }

		public DateTime End { get; set; }
	}
}
