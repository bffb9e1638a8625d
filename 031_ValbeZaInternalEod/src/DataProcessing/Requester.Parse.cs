using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using EodDataDownload;
using ValbeZa.Plugins;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.DataProcessing
{
	public sealed partial class Requester
	{
		/// <summary>
		/// Adds the rows of one page ({"count":[total, page size], "csv":"..."}) to the request's data,
		/// the header row (the columns' ids) first; the second item tells whether to go on paging.
		/// </summary>
		private Tuple<DownloadDataResult, bool> ParseContent(Request request, (string pageResult, HttpStatusCode statusCode) page)
		{
			var result = new DownloadDataResult { StatusCode = page.statusCode, RawResponse = page.pageResult, Data = request.Data };
			if (!result.IsSuccessful || request.Canceled)
				return Tuple.Create(result, false);

			JObject content = JObject.Parse(page.pageResult);
			IList<IInstrument> instruments = request.AddInstrumentToHeaders ? request.Instruments : null;
			IList<IList<object>> rows = new EodDataDownloader(_core).ParseCsv((string)content["csv"], request.Columns, instruments, out int errorCount);
			if (errorCount > 0)
				System.Diagnostics.Trace.TraceWarning($"EOD screener: {errorCount} rows could not be read");

			if (request.Data.Count == 0)
			{
				List<object> header = request.Columns.Select(c => (object)c.Id).ToList();
				if (instruments != null)
					header.Add(nameof(IInstrument));
				request.Data.Add(header);
			}
			foreach (IList<object> row in rows.Take(request.MaxCount > 0 ? request.MaxCount - (request.Data.Count - 1) : rows.Count))
				request.Data.Add(row);

			int total = (int)content["count"][0];
			int downloaded = request.Data.Count - 1;
			_requestDataHandler?.Invoke(request, rows);
			_requestProgressChanged?.Invoke(request, downloaded, total);

			return Tuple.Create(result, rows.Count > 0 && downloaded < total && (request.MaxCount <= 0 || downloaded < request.MaxCount));
		}
	}
}
