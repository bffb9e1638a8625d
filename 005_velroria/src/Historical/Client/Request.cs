using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace velroria.Historical.Client
{
	public enum RequestStatus
	{
		Created = 0,
		Pending,
		Receiving,
		Successful,
		Canceled,
		Error
	}

	public enum DownloadFormat
	{
		Csv = 0,
		Xml
	}

	/// <summary>
	/// A history request to the historical service over HTTP: the query is
	/// server/service/page?username=…&amp;password=…&amp;symbol=…[&amp;start=yyyyMMddHHmm&amp;end=…]. GetResponse
	/// downloads it at once; Start downloads it on a worker and hands the records on through NewRecord.
	/// </summary>
	public abstract class Request
	{
		protected string _server = "";
		protected string _username = "";
		protected string _password = "";
		protected string _symbol = "";
		protected DateTime _start = DateTime.MinValue;
		protected DateTime _end = DateTime.MaxValue;
		protected DownloadFormat _downloadFormat = DownloadFormat.Csv;
		protected RequestStatus _status = RequestStatus.Created;
		protected string _error;
		protected List<IRecord> _pending = new List<IRecord>();

		public event EventHandler<NewRecordEventArgs> NewRecord;
		public event EventHandler<StatusChangeEventArgs> StatusChange;

		/// <summary>The service's address, e.g. http://localhost:8005 (the connection's server when empty).</summary>
		public string Server { get { return _server; } set { _server = value ?? ""; } }
		public string Username { get { return _username; } set { _username = value ?? ""; } }
		public string Password { get { return _password; } set { _password = value ?? ""; } }
		public string Symbol { get { return _symbol; } set { _symbol = value ?? ""; } }
		public DateTime Start { get { return _start; } set { _start = value; } }
		public DateTime End { get { return _end; } set { _end = value; } }
		public DownloadFormat DownloadFormat { get { return _downloadFormat; } set { _downloadFormat = value; } }
		public RequestStatus Status { get { return _status; } }
		public string ErrorMessage { get { return _error; } }

		public abstract List<IRecord> GetResponse();
		protected abstract string GetQueryString();
		protected abstract void ProcessAsyncResponse(byte[] buf, int size);

		/// <summary>The page's URL under the server; a URL that already names a page is kept.</summary>
		protected string ResolveServer(string server, string service, string page)
		{
			if (string.IsNullOrEmpty(server))
				server = "http://" + Connection.Server;
			if (server.EndsWith(".ashx", StringComparison.OrdinalIgnoreCase))
				return server;
			if (!server.Contains("://"))
				server = "http://" + server;
			return server.TrimEnd('/') + "/" + service + "/" + page;
		}

		protected virtual string ValidateParameters(string server)
		{
			if (string.IsNullOrEmpty(_symbol))
				throw new ArgumentException("No symbol given");
			string username = _username.Length > 0 ? _username : Connection.Username;
			string password = _password.Length > 0 ? _password : Connection.Password;
			StringBuilder url = new StringBuilder(server);
			url.Append("?username=").Append(Uri.EscapeDataString(username ?? ""));
			url.Append("&password=").Append(Uri.EscapeDataString(password ?? ""));
			url.Append("&symbol=").Append(Uri.EscapeDataString(_symbol));
			if (_start != DateTime.MinValue)
				url.Append("&start=").Append(_start.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
			if (_end != DateTime.MaxValue)
				url.Append("&end=").Append(_end.ToString("yyyyMMddHHmm", CultureInfo.InvariantCulture));
			if (_downloadFormat == DownloadFormat.Xml)
				url.Append("&data=xml");
			return url.ToString();
		}

		protected string GetWebResponse(string url)
		{
			using (WebClient client = new WebClient())
				return client.DownloadString(url);
		}

		/// <summary>
		/// Whether a record's exchange time is taken an hour back, as the feed processor takes exchange times of
		/// equities when the timestamp correction is off.
		/// </summary>
		protected bool AdjustSymbolTimestamps(string symbol)
		{
			return !Connection.TimestampCorrectionEnabled && new velroria.Symbol(symbol).IsEquity;
		}

		/// <summary>Downloads the query on a worker thread (Begin); its records come through NewRecord.</summary>
		public void Begin()
		{
			string url = GetQueryString();
			SetStatus(RequestStatus.Pending);
			new Thread(() =>
			{
				try
				{
					byte[] data;
					using (WebClient client = new WebClient())
						data = client.DownloadData(url);
					SetStatus(RequestStatus.Receiving);
					ProcessAsyncResponse(data, data.Length);
					ProcessAsyncResponse(null, 0);
				}
				catch (Exception e)
				{
					if (Connection.TraceErrors) Trace.TraceError("Error downloading historical data: {0}", e.Message);
					SetErrorStatus(e.Message);
				}
			}) { IsBackground = true }.Start();
		}

		public void Cancel()
		{
			SetStatus(RequestStatus.Canceled);
		}

		protected void SetErrorStatus(string message)
		{
			_error = message;
			SetStatus(RequestStatus.Error);
		}

		protected void SetStatus(RequestStatus status)
		{
			if (_status == status)
				return;
			StatusChangeEventArgs args = new StatusChangeEventArgs(_status, status);
			if (StatusChange != null)
				StatusChange(this, args);
			if (!args.Cancel)
				_status = status;
		}

		/// <summary>Collects a record; null hands the collected ones to NewRecord.</summary>
		protected void ProcessNewRecord(IRecord record)
		{
			if (record != null)
			{
				_pending.Add(record);
				return;
			}
			List<IRecord> records = _pending;
			_pending = new List<IRecord>();
			NewRecordEventArgs args = new NewRecordEventArgs(records);
			if (NewRecord != null)
				NewRecord(this, args);
			if (args.Cancel)
				SetStatus(RequestStatus.Canceled);
		}
	}
}
