/*
 * Outer level of the chain props, pageProps, accessToken; by default Json.NET skips any other
 * top-level keys.
 */
using PageDataStore;
using Newtonsoft.Json;

namespace NextDataModel
{
	internal sealed class NextDataEnvelope
	{
		private PageDataWrapper props;

		[JsonProperty("props")]
		public PageDataWrapper Props
		{
			get
			{
				return this.props;
			}
			set
			{
				this.props = value;
			}
		}
	}
}
