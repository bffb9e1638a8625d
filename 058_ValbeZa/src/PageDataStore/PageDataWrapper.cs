/*
 * Reads the pageProps object into an AuthSession, so the token is reached as
 * Props.PageProps.AccessToken.
 */
using Newtonsoft.Json;
using SessionData;

namespace PageDataStore
{
	internal sealed class PageDataWrapper
	{
		private AuthSession pageProps;

		[JsonProperty("pageProps")]
		public AuthSession PageProps
		{
			get
			{
				return this.pageProps;
			}
			set
			{
				this.pageProps = value;
			}
		}
	}
}
