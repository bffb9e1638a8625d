/*
 * Holds an access token, its expiry time and extra data.
 */
using System;

namespace ValbeZa.Plugins.BrowserComponent
{
	public class AccessTokenData
	{
		public string AccessToken { get; set; }
		public DateTime ExpiryDt { get; set; }
		public string ExtendedData { get; set; }
	}
}
