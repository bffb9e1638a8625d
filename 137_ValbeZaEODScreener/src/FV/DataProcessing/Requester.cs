/*
 * Downloads screener export data page by page and caches finished results per Request. The public
 * DownloadDataAsync stores a fresh parsing state in a field, so StopDownloadingData can flag it,
 * then calls the private recursive method. That method serves a cached result younger than
 * CacheDurationInMinutes. Otherwise it fetches a page through HtmlParser, appends the rows and
 * recurses with an &r= offset until a stop condition holds. It then hands the raw rows as strings
 * to requestDataHandler, collapses rows sharing a ticker, and caches the result unless the request
 * was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.UserSettings;

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    internal sealed class Requester
    {
        private readonly ICore core;
        private RequestDataParsingData requestDataParsingData;
        private readonly RequestDataHandler requestDataHandler;
        private readonly RequestProgressChanged requestProgressChanged;
        /// <summary>
        /// Keyed by Request value equality, so an identical new request hits the same entry.
        /// Entries expire only by the age check on read.
        /// </summary>
        private readonly Dictionary<Request, RequestData> loadedRequests;
        private HtmlParser htmlParser;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Requester(ICore core, RequestDataHandler requestDataHandler, RequestProgressChanged requestProgressChanged)
        {
            if (core == null) throw new ArgumentNullException(nameof(core));
            if (requestDataHandler == null) throw new ArgumentNullException(nameof(requestDataHandler));
            if (requestProgressChanged == null) throw new ArgumentNullException(nameof(requestProgressChanged));

            this.core = core;
            this.requestDataHandler = requestDataHandler;
            this.requestProgressChanged = requestProgressChanged;
            loadedRequests = new Dictionary<Request, RequestData>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<IList<IList<object>>> DownloadDataAsync(Request request)
        {
            #region Exceptions
            if (request == null) throw new ArgumentNullException(nameof(request));
            #endregion

            // A new call replaces the stored state, so StopDownloadingData cancels only the most
            // recent request.
            requestDataParsingData = new RequestDataParsingData(request);

            return DownloadDataAsync(request.Uri, requestDataParsingData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopDownloadingData()
        {
            if (requestDataParsingData != null)
                requestDataParsingData.Request.Canceled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Exception ThrowExceptionWithMessage(Exception ex)
        {
            return ex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<IList<IList<object>>> DownloadDataAsync(Uri uri, RequestDataParsingData parsingData) 
        {
	        #region Exceptions

	            if (uri == null) throw new ArgumentNullException(nameof(uri));
	            if (parsingData == null) throw new ArgumentNullException(nameof(parsingData));

	        #endregion

	            // With the default of 120 minutes, a result saved 90 minutes ago is returned
	            // without any download; one saved 130 minutes ago is fetched again.
	            if (loadedRequests.TryGetValue(parsingData.Request, out var saved) &&
	                SettingsUtil.GetValue(SettingCategory.Misc, "FinViz", "CacheDurationInMinutes", 120) > (DateTime.Now - saved.Retrieved).TotalMinutes)
	                return saved.Record;

	            parsingData.Uri = uri;

	            // Created on first use and reused for every later page and request.
	            if (htmlParser == null)
	                htmlParser = new HtmlParser(core);

	            var parseResult = await htmlParser.ParseHtmlCsvAsync(parsingData.Uri);
	            foreach (var parsedRow in parseResult.Data)
	                parsingData.Record.Add(parsedRow);

	            // Iteration is the running offset used for the next page's r. With 20 rows per
	            // page it is 20 after the first page, so the second page is requested with &r=20.
	            parsingData.Iteration += parseResult.MaxDataCount;
	            parsingData.PageCount++;

	            // Paging stops when a page reports no maximum, when ReceivedCount plus ParsedCount
	            // equals Iteration, when the request is cancelled, or after MaximumRequestPages
	            // pages (default 10).
	            if (parseResult.MaxDataCount >= 1
	                && parseResult.ReceivedCount + parseResult.ParsedCount != parsingData.Iteration
	                && parsingData.Request.Canceled == false
	                && parsingData.PageCount < SettingsUtil.GetValue(SettingCategory.Misc, "FinViz", "MaximumRequestPages", 10))
	            {
		            // Each page URL is built from the request's original URL, not the previous
		            // page's, so only one r offset is added.
		            return await DownloadDataAsync(new Uri(parsingData.Request.Uri.OriginalString + @"&r=" + parsingData.Iteration), parsingData);
	            }

	        var record = parsingData.Record;

            // The handler receives every page's rows, before grouping and with each cell converted
            // by ToString.
            requestDataHandler(record.Select(row => row.Select(item => item.ToString()).ToArray()).ToArray()); 

	        // Rows are read at these positions, so the parsed cell order must follow the request's
	        // column list.
	        int ownerIndex = parsingData.Request.Columns.IndexOfBy(col => col.Column, ScreenerField.Ticker);
	        int exchangeIndex = parsingData.Request.Columns.IndexOfBy(col => col.Column, ScreenerField.Exchange);
	        // Rows with the same ticker text form one group, and LINQ keeps the groups in order of
	        // first appearance.
	        var groupByOwnerRecord = record.GroupBy(row => row[ownerIndex].ToString());
	        var recordWithExchage = new List<IList<object>>();

	        foreach (var row in groupByOwnerRecord)
	        {
		        // With GetAllExchanges on, the row holds the first row's columns before
		        // exchangeIndex, then every listing's exchange, then the
		        // first row's remaining columns. The row therefore grows by one cell per extra
		        // listing.
		        if (SettingsUtil.GetValue(SettingCategory.Misc, "FinViz", "GetAllExchanges", false))
		        {
			        // For columns [Ticker, Exchange, Price] and a ticker listed twice, the row
			        // becomes [Ticker, ex1, ex2, Price].
			        var allExchageRow = new List<object>();

			        for (int i = 0; i < exchangeIndex; i++)
			        {
				        var currentValue = row.First()[i];

				        allExchageRow.Add(currentValue);
			        }
			        // after owner's columns must be exchanges
			        allExchageRow.AddRange(row.Select(r => r[exchangeIndex]));

			        // after exchanges must be other columns
			        for (int i = exchangeIndex + 1; i < row.First().Count; i++)
			        {
				        allExchageRow.Add(row.First()[i]);
			        }

			        recordWithExchage.Add(allExchageRow);
		        }
		        else
		        {
			        // Without the setting, only the first row of each ticker is kept and the
			        // others are dropped.
			        recordWithExchage.Add(row.First());
		        }
			}

	        // Each row is copied into an array, so the cached result does not share row lists with
	        // the parsing state.
	        var result = new List<IList<object>>(recordWithExchage.Select(row => row.ToArray()).ToArray());

	        // Cancelled results are not cached; results cut off at the page limit are cached under the same key.
	        if (!parsingData.Request.Canceled)
		        loadedRequests.Save(parsingData.Request, new RequestData(result, DateTime.Now));

            return result;
        }

        /// <summary>
        /// The value and retrieval time of one finished download; DownloadDataAsync compares its
        /// age against CacheDurationInMinutes.
        /// </summary>
        private class RequestData
        {
            private readonly IList<IList<object>> record;
            private readonly DateTime retrieved;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RequestData(IList<IList<object>> record, DateTime retrieved)
            {
                this.record = record;
                this.retrieved = retrieved;
            }

            public IList<IList<object>> Record
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return record; }
            }

            public DateTime Retrieved
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return retrieved; }
            }
        }

        /// <summary>
        /// Mutable state carried through the recursion: the rows gathered so far, the next offset,
        /// and the number of pages fetched.
        /// </summary>
        private class RequestDataParsingData
        {
            private readonly Request request;
            private Uri uri;
            private int iteration;
            private int pageCount;
            private readonly IList<IList<object>> record;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RequestDataParsingData(Request request)
            {
                if (request == null) throw new ArgumentNullException(nameof(request));

                this.request = request;
                uri = request.Uri;
                record = new List<IList<object>>();
            }

            public Request Request
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return request; }
            }

            public Uri Uri
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return uri; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { uri = value; }
            }

            public int Iteration
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return iteration; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { iteration = value; }
            }

            public int PageCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return pageCount; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { pageCount = value; }
            }

            public IList<IList<object>> Record
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return record; }
            }
        }
    }
}
