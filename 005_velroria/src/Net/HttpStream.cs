/*
 * Keeps a live data feed open over one long-running HTTP GET and passes each received chunk to
 * OnReceive. ExecuteQuery builds the query URL from the credentials and symbols and starts an
 * async request. OnQueryCallback opens the response stream, and OnReadCallback keeps reading it in
 * 1024-byte chunks. Every chunk restarts the data timer, and when the timer expires while
 * connected, OnDataTimeout reconnects. The shared _state object holds the request, stream, buffer
 * and Cancel flag, and both CancelQuery and the read callback lock it.
 */
using System;
using System.Net;
using velroria.Historical.Client;
using System.Text;
using System.Timers;
using velroria.Parser;

namespace velroria.Net
{
	/// <summary>Client side http stream.</summary>
	class HttpStream : Connector
	{
		protected string _server;
		protected ushort _port;
		/// <summary>
		/// The credentials are read again from Connection on each ExecuteQuery, so a change only
		/// takes effect on the next query.
		/// </summary>
		protected string _username = "";
		protected string _password = "";

		/// <summary>
		/// Each ExecuteQuery replaces this object, Disconnect sets it to null, and it also serves
		/// as the lock for that query's callbacks.
		/// </summary>
		protected HttpState _state;

		public HttpStream(string server)
		{
			_port = 80;
			_server = server;
			_dataTimeout = 30; // seconds
			InitializeDataTimer();
		}

		public HttpStream(string server, ushort port)
		{
			// A port of 0 is treated as 80.
			_port = port != 0 ? port : (ushort)80;
			_server = server;
			_dataTimeout = 30; // seconds
			InitializeDataTimer();
		}

		public override string Symbols
		{
			get { return base.Symbols; }
			set { SetSymbols(value); }
		}

		/// <summary>
		/// SetSymbols will stop current data (if any) and start new data on the new symbols.
		/// </summary>
		/// <param name="symbols"></param>
		protected void SetSymbols(string symbols)
		{
			// Setting the same symbols again does nothing; otherwise a connected stream cancels
			// its query and starts a new one, and any other status goes through Connect.
			if (symbols != _symbols)
			{
				_symbols = symbols;
				if (velroria.Net.Status.Connected == _status)
				{
					try { CancelQuery(); }
					catch { }
					ExecuteQuery();
				}
				else
				{
					Connect();
				}
			}

		}

		public override void Connect()
		{
			// Any existing session is torn down first, so calling Connect while connected restarts
			// the query.
			if (Status.Disconnected != _status)
			{
				Disconnect();
			}

			SetStatus(Status.Connecting);
			if (Connection.TraceInfo) System.Diagnostics.Trace.TraceInformation("HTTP Stream client connecting to server '{0}'...", _server);
			ExecuteQuery();
		}

		public override void Disconnect()
		{
			if (Status.Disconnected != _status)
			{
				StopDataTimer();
				SetStatus(Status.Disconnecting);
				try
				{
					CancelQuery();
				}
				catch (Exception e)
				{
					if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error disconnecting HttpStream: {0}", e.Message);
				}
				SetStatus(Status.Disconnected);
				// Once _state is null, a later CancelQuery does nothing until ExecuteQuery creates
				// new state.
				_state = null;
			}
		}

		protected void CancelQuery()
		{
			if (null != _state)
			{
				try
				{
					StopDataTimer();

					lock (_state)
					{
						if (null != _state.Request)
						{
							// Cancel is set under the lock, so a pending OnReadCallback sees it
							// and neither ends the read nor issues another one.
							_state.Cancel = true;
							_state.Request.Abort();
						}
					}
				}
				catch (Exception e)
				{
					if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error canceling HttpStream: {0}", e.Message);
				}
			}
		}

		protected void ExecuteQuery()
		{
			_username = Connection.Username;
			_password = Connection.Password;
			// EscapeDataString encodes the values, so symbols "A,B" are sent as "A%2CB"; a null
			// value is sent as empty.
			string querystring = "http://" + _server + "/stream/apstream.jsx?username=" + Uri.EscapeDataString(_username ?? "") + "&password=" + Uri.EscapeDataString(_password ?? "") + "&version=2" + "&symbols=" + Uri.EscapeDataString(_symbols ?? "");

			_state = new HttpState((HttpWebRequest)WebRequest.Create(querystring));

			// The timer starts before the request is sent, but OnDataTimeout only reconnects once
			// the status is Connected.
			lock (_state)
			{
				StartDataTimer();
				_state.Request.BeginGetResponse(OnQueryCallback, _state);
			}
		}

		protected void OnQueryCallback(IAsyncResult ar)
		{
			try
			{
				// The first response moves Connecting to Connected; if the status has become
				// anything else, such as Disconnected, the response is ignored.
				if (velroria.Net.Status.Connecting == _status)
				{
					SetStatus(velroria.Net.Status.Connected);
				}

				if (velroria.Net.Status.Connected == _status)
				{
					StartDataTimer();
					HttpState state = (HttpState)ar.AsyncState;

					state.Response = (HttpWebResponse)state.Request.EndGetResponse(ar);
					state.Stream = state.Response.GetResponseStream();
					// This one buffer is reused by every later read on this response.
					state.Buffer = new byte[1024];
					state.Stream.BeginRead(state.Buffer, 0, state.Buffer.Length, OnReadCallback, state);
				}
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error getting response from web query to server {0}: {1}", _server, e.Message);
			}
		}

		protected void OnReadCallback(IAsyncResult ar)
		{
			try
			{
				if (velroria.Net.Status.Connected == _status)
				{
					HttpState state = (HttpState)ar.AsyncState;
					int received;

					lock (state)
					{
						if (!state.Cancel)
						{
							received = state.Stream.EndRead(ar);
							// A read of 0 bytes starts no further read, so the stream goes quiet
							// and the data timer later triggers a reconnect.
							if (received > 0)
							{
								StartDataTimer();

								bool disconnected = false;

								// Check server feed buffer. If it is /*CLockout*/, this feed account is already
								// in use by another client. Disconnect.
								if (received <= 12)
								{
									string text = Encoding.ASCII.GetString(state.Buffer, 0, (ushort)received);
									if (text.Contains("CLockout"))
									{
										if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Server disconnecting due to another client using the same account");
										_lockout = true;
										SetStatus(Status.Error);
										Disconnect();
										disconnected = true;
									}
								}

								if (!disconnected)
								{
									OnReceive(new ReceiveEventArgs(new velroria.Parser.Stream(state.Buffer, (ushort)received)));
								}
								// Each callback chains the next read itself, so only one read is
								// outstanding at a time.
								state.Stream.BeginRead(state.Buffer, 0, state.Buffer.Length, OnReadCallback, state);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors) System.Diagnostics.Trace.TraceError("Error getting response from web query to server {0}: {1}", _server, e.Message);
			}
			return;
		}

		/// <summary>
		/// OnDataTimeout
		/// The data timer will fire an event when no data is received in the interval. This timer
		/// is started after a successful connection to the streaming server. When this event fires
		/// we attempt a connection. Connecting will cancel the current query
		/// and create a new one thus resetting the data timer.
		/// </summary>
		/// <param name="sender"></param>
		protected override void OnDataTimeout(object sender, ElapsedEventArgs e)
		{
			// A timeout in any other status, including Connecting, does nothing.
			if (velroria.Net.Status.Connected == _status)
			{
				Connect();
			}
        }
	}
}
