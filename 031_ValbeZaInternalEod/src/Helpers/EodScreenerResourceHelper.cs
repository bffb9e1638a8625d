using ValbeZa.Internal.Eod.Properties;

namespace ValbeZa.Internal.Eod.Helpers
{
	/// <summary>
	/// The screener's texts by resource key, with the caller's text where the resources hold none.
	/// </summary>
	public static class EodScreenerResourceHelper
	{
		public static string getResource(string key, string defaultValue)
		{
			return Resources.ResourceManager.GetString(key, Resources.Culture) ?? defaultValue;
		}
	}
}
