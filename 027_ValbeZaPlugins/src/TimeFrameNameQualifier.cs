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
	}
}
