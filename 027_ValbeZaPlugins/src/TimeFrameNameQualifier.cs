namespace ValbeZa.Plugins
{
	/// <summary>
	/// A time frame's name qualifier: the text stored for it where time frames are compared as text.
	/// </summary>
	public static class TimeFrameNameQualifier
	{
		public static string GenerateNameQualifier(this ITimeFrame timeFrame)
		{
			return timeFrame == null ? null : timeFrame.Periodicity + " " + timeFrame.Value;
		}

		/// <summary>
		/// The text a time frame is kept and offered under, "Kind Value" (e.g. "Minute 5"); ValbeZa.Cbi.TimeFrame
		/// parses it back.
		/// </summary>
		public static string ToSerializableString(this ITimeFrame timeFrame)
		{
			return timeFrame == null ? null : TimeFrame.KindName(timeFrame) + " " + timeFrame.Value;
		}
	}
}
