using ValbeZa.Plugins;

namespace ValbeZa.Cbi
{
	/// <summary>
	/// Reads time frames back from the text ToSerializableString writes.
	/// </summary>
	public static class TimeFrame
	{
		public static ITimeFrame ParseFromSerializeableString(string text)
		{
			return string.IsNullOrEmpty(text) ? null : Plugins.TimeFrame.FromString(text);
		}
	}
}
