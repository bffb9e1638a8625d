/*
 * Holds the accessToken string from pageProps, which is null when that key is missing from the
 * JSON.
 */
using Newtonsoft.Json;

namespace SessionData
{
	internal sealed class AuthSession
	{
		private string accessToken;

		[JsonProperty("accessToken")]
		public string AccessToken
		{
			get
			{
				return this.accessToken;
			}
			set
			{
				this.accessToken = value;
			}
		}
	}
}
