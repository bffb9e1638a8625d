/*
 * Downloads a Request's data page by page through one shared HttpClient. DownloadDataAsync first
 * works out the page count from the request's page-1 reply, then fetches each page and passes it
 * to ParseContent. The loop stops early when ParseContent reports false, and the last result is
 * returned. Headers are applied only when the client is created, so the authentication and key
 * settings must be set before a download starts. StopDownloadingData discards the client, and the
 * next download builds a new one with the current settings.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.DataProcessing
{
	public sealed partial class Requester
	{
		private readonly ICore _core;
		private readonly RequestDataHandler _requestDataHandler;
		private readonly RequestProgressChanged _requestProgressChanged;
		private HttpClient _requester;
		private bool _authenticationEnabled;
		private string _authenticationHeader;
		private string _userKeyHeader;

		public bool AuthenticationEnabled
		{
			get => _authenticationEnabled;
			set => _authenticationEnabled = value;
		}

		public string AuthenticationHeader
		{
			get => _authenticationHeader;
			set => _authenticationHeader = value;
		}

		public string UserKeyHeader
		{
			get => _userKeyHeader;
			set => _userKeyHeader = value;
		}

		public Requester(ICore core, RequestDataHandler requestDataHandler = null, RequestProgressChanged requestProgressChanged = null)
		{
			if (core == null)
			{
				throw new ArgumentNullException("core");
			}
			this._core = core;
			this._requestDataHandler = requestDataHandler;
			this._requestProgressChanged = requestProgressChanged;
		}

		public async Task<DownloadDataResult> DownloadDataAsync(Request request, CancellationToken cancellationToken = default)
		{
			if (request == null)
			{
				throw new ArgumentNullException(nameof(request));
			}

			int pagesCount = await GetPagesCountAsync(request, cancellationToken).ConfigureAwait(false);
			return await DownloadAsync(request, pagesCount, cancellationToken).ConfigureAwait(false);
		}

		private async Task<int> GetPagesCountAsync(Request request, CancellationToken cancellationToken)
		{
			// The client is created lazily, and DownloadAsync later reuses this same instance.
			if (_requester == null)
			{
				_requester = new HttpClient();
				InitializeHttpClient();
			}

			string content = await request.RequestPagesAsync(_requester, cancellationToken).ConfigureAwait(false);

			cancellationToken.ThrowIfCancellationRequested();

			// A failed first reply counts as one page, so the loop still sends one request and its
			// status reaches ParseContent.
			if (content == null)
			{
				return 1;
			}

			JObject result = JsonConvert.DeserializeObject<JObject>(content);
			// With count [250, 100] and no PageSize, integer division gives 250/100+1 = 3 pages; a
			// set PageSize replaces the server's second value.
			return (int) result["count"][0] / (request.PageSize ?? (int) result["count"][1]) + 1;
		}

		private async Task<DownloadDataResult> DownloadAsync(Request request, int pagesCount, CancellationToken cancellationToken)
		{
			HttpClient requester = _requester;
			DownloadDataResult downloadDataResult = null;

			for (int currentPage = 1; currentPage <= pagesCount; currentPage++)
			{
				cancellationToken.ThrowIfCancellationRequested();

				// The continuation runs only if the page task completes normally; otherwise it is
				// canceled, and awaiting it throws TaskCanceledException.
				Tuple<DownloadDataResult, bool> resultTuple = await request.RequestAsync(requester, currentPage, cancellationToken)
					.ContinueWith(t => ParseContent(request, t.Result),
						TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.NotOnFaulted).ConfigureAwait(false);

				downloadDataResult = resultTuple.Item1;
				// A false flag ends the download; downloadDataResult keeps the result of the last
				// page that was parsed.
				if (!resultTuple.Item2)
				{
					break;
				}
			}

			return downloadDataResult;
		}

		public void StopDownloadingData()
		{
			try
			{
				if (_requester != null)
				{
					// Pending requests are cancelled before disposal, and any error here is only
					// traced as a warning.
					_requester.CancelPendingRequests();
					_requester.Dispose();
					_requester = null;
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.TraceWarning(ex.Message);
			}
		}

		private void InitializeHttpClient()
		{
			// Each request may take up to two minutes.
			_requester.Timeout = new TimeSpan(0, 2, 0);
			if (_authenticationEnabled)
				_requester.DefaultRequestHeaders.Authorization = AuthenticationHeaderValue.Parse(_authenticationHeader);

			// The usr-key header is always added, even when authentication is disabled.
			_requester.DefaultRequestHeaders.Add("usr-key", _userKeyHeader);
		}
	}
}
