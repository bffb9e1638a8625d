using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Internal.Eod.ScreenerApi;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.DataProcessing
{
	public sealed partial class Request
	{
		/// <summary>
		/// Posts the screen's query for one page to the base address: the columns' selectors and the
		/// page count's, the filter in the query language (the instruments and parameters, then the
		/// row limit when MaxCount is set), the order and the page.
		/// </summary>
		private async Task<(HttpResponseMessage responseMessage, string content)> GetContentAsync(HttpClient requester, int page, CancellationToken cancellationToken)
		{
			var filters = new List<JToken>();
			string parameters = ParametersToString();
			if (!string.IsNullOrEmpty(parameters))
				filters.Add(parameters);
			if (_maxCount > 0)
				filters.Add(TakeParamToString(_maxCount));

			var selectors = GetColumnsSelector().Concat(new[] { _pageSize.HasValue ? ApiHelper.Selector4Pages(_pageSize.Value) : ApiHelper.Selector4Pages() });
			JObject query = ApiHelper.Query(selectors, filters, _orderBySelector, ApiHelper.Page(page, _pageSize));
			string json = query.ToString(Newtonsoft.Json.Formatting.None);
			LogJson(json);

			HttpResponseMessage responseMessage = await requester.PostAsync(_baseUri, new StringContent(json, Encoding.UTF8, "application/json"), cancellationToken).ConfigureAwait(false);
			string content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
			return (responseMessage, content);
		}
	}
}
