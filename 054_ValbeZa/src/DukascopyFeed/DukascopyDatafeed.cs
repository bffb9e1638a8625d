using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DatafeedEvents;
using QuoteProtocol;
using MarketData.Connectivity;
using ValbeZa.Controls;
using ValbeZa.Dukascopy;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace DukascopyFeed
{
	/// <summary>
	/// The Dukascopy datafeed: logs in to the quote server ("LOGIN user password", answered "OK" or "ERROR text")
	/// and hands the connection to the protocol handler, which subscribes the instruments and turns the
	/// server's ticks into Level 1 quotes.
	/// </summary>
	internal sealed class DukascopyDatafeed : DatafeedBase, IDatafeedLevel1
	{
		public const string HostParameter = "Host";
		public const string PortParameter = "Port";
		public const string UserParameter = "User";
		public const string PasswordParameter = "Password";
		public const string DefaultHost = "localhost";
		public const int DefaultPort = 8054;
		private static readonly TimeSpan LoginTimeout = TimeSpan.FromSeconds(10);
		private readonly object _sync = new object();
		private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
		private TcpMessageClient _client;
		private IQuoteStreamer _streamer;

		public DukascopyDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
			: base(manager, accountConnection)
		{
		}

		public override string Name => "Dukascopy";

		public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

		public override event EventHandler<EventArgs> ConnectionStatusChanged;
		public override event EventHandler<EventArgs> ReconnectRequested;
		public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
		public event EventHandler<Level1QuoteEventArgs> NewQuote;
		public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
		public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

		public override void Initialize(DatafeedConnectParameters connectParams)
		{
			ConnectParameters = connectParams ?? new DatafeedConnectParameters();
		}

		private ConnectionOptions Options()
		{
			object value;
			var options = new ConnectionOptions { Host = DefaultHost, Port = DefaultPort };
			if (ConnectParameters.TryGetValue(HostParameter, out value) && !string.IsNullOrEmpty(value as string))
				options.Host = (string)value;
			if (ConnectParameters.TryGetValue(PortParameter, out value) && int.TryParse(value as string, out var port))
				options.Port = port;
			if (ConnectParameters.TryGetValue(UserParameter, out value))
				options.User = value as string ?? string.Empty;
			if (ConnectParameters.TryGetValue(PasswordParameter, out value))
				options.Password = value as string ?? string.Empty;
			return options;
		}

		/// <summary>Logs in; a refused login or a server that can't be reached leaves the datafeed disconnected.</summary>
		public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
		{
			SetConnectionStatus(DatafeedConnectionStatus.Connecting);
			var options = Options();
			var client = new TcpMessageClient();
			string answer = null;
			var answered = new ManualResetEventSlim();
			Action<string> login = line => { if (!answered.IsSet) { answer = line; answered.Set(); } };
			try
			{
				client.MessageReceived += login;
				client.Connect(options.Host, options.Port);
				client.Send("LOGIN " + options.User + " " + options.Password);
				if (!answered.Wait(LoginTimeout))
					throw new IOException("the quote server at " + options.Host + ":" + options.Port + " did not answer the login");
				client.MessageReceived -= login;
				if (!answer.StartsWith("OK", StringComparison.OrdinalIgnoreCase))
					throw new IOException(answer.StartsWith("ERROR ") ? answer.Substring(6) : answer);
			}
			catch (Exception ex)
			{
				client.Disconnect();
				Log("Dukascopy login of " + options.User + " at " + options.Host + ":" + options.Port + " failed: " + ex.Message, eLoggingLevel.Error);
				SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
				return;
			}
			var connection = new DukascopyConnection(this);
			connection.Connect(client);
			client.Closed += (s, e) => { if (_client == client) SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost); };
			lock (_sync)
			{
				_client = client;
				_streamer = connection;
				foreach (var instrument in _subscribed.Values)
					connection.Subscribe(instrument);
			}
			SetConnectionStatus(DatafeedConnectionStatus.Connected);
		}

		public override void Disconnect(bool isManualDisconnect)
		{
			IQuoteStreamer streamer;
			lock (_sync)
			{
				streamer = _streamer;
				_streamer = null;
				_client = null;
			}
			streamer?.Disconnect();
			SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
		}

		private void SetConnectionStatus(DatafeedConnectionStatus status)
		{
			ConnectionStatus = status;
			ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
		}

		public void Subscribe(Instrument instrument)
		{
			lock (_sync)
			{
				_subscribed[InstrumentParser.GetInstrumentName(InstrumentParser.GetInstrumentCode(instrument.Symbol))] = instrument;
				_streamer?.Subscribe(instrument);
			}
		}

		public SubscribeType UnSubscribe(Instrument instrument)
		{
			lock (_sync)
			{
				_subscribed.Remove(InstrumentParser.GetInstrumentName(InstrumentParser.GetInstrumentCode(instrument.Symbol)));
				_streamer?.Unsubscribe(instrument);
			}
			return SubscribeType.Level1;
		}

		internal Instrument FindSubscribed(string instrumentName)
		{
			lock (_sync)
				return _subscribed.TryGetValue(instrumentName, out var instrument) ? instrument : null;
		}

		/// <summary>Debug messages go to the trace, the others to the log at their level.</summary>
		internal void Log(string message, eLoggingLevel level)
		{
			switch (level)
			{
				case eLoggingLevel.Error:
					LogError("{0}", message);
					break;
				case eLoggingLevel.Warning:
					LogWarning("{0}", message);
					break;
				case eLoggingLevel.Info:
					LogInfo("{0}", message);
					break;
				default:
					Trace("{0}", message);
					break;
			}
		}

		internal void RaiseQuote(PersistentLevel1Quote quote)
		{
			NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
		}
	}

	/// <summary>The Dukascopy plug-in: creates the datafeed and its connect panel.</summary>
	public sealed class DukascopyDatafeedManager : DatafeedManagerBase
	{
		/// <summary>DatafeedsHelper's Dukascopy id.</summary>
		private static readonly Guid ManagerId = new Guid("18C22AE2-2B2C-405a-8126-D79A66FFC18D");

		public override Guid Id => ManagerId;

		public override string Name => "Dukascopy";

		public override string Description => "Dukascopy: quotes from the quote server";

		public override bool IsDatafeedProvider => true;

		public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
		{
			return new DukascopyDatafeed(this, accountConnection);
		}

		public override IDatafeedConnectParamsControl CreateConnectParamsControl()
		{
			return new DukascopyConnectParamsControl();
		}
	}

	/// <summary>The connect panel: the quote server's host and port, user and password.</summary>
	public sealed class DukascopyConnectParamsControl : DatafeedConnectParamsControlBase
	{
		private readonly AlroniaTextBox textBoxHost = new AlroniaTextBox { Text = DukascopyDatafeed.DefaultHost };
		private readonly AlroniaTextBox textBoxPort = new AlroniaTextBox { Text = DukascopyDatafeed.DefaultPort.ToString() };
		private readonly AlroniaTextBox textBoxUser = new AlroniaTextBox();
		private readonly AlroniaTextBox textBoxPassword = new AlroniaTextBox { PasswordChar = '*' };

		public DukascopyConnectParamsControl()
		{
			int top = 14;
			foreach (var row in new Tuple<string, Control>[] {
				Tuple.Create("Host", (Control)textBoxHost), Tuple.Create("Port", (Control)textBoxPort),
				Tuple.Create("User", (Control)textBoxUser), Tuple.Create("Password", (Control)textBoxPassword) })
			{
				Controls.Add(new Label { Text = row.Item1, Location = new Point(16, top), Size = new Size(169, 23), TextAlign = ContentAlignment.MiddleLeft });
				row.Item2.Location = new Point(190, top);
				row.Item2.Size = new Size(224, 23);
				Controls.Add(row.Item2);
				top += 34;
			}
			Size = new Size(430, top + 10);
		}

		public override DatafeedConnectParameters ConnectParameters
		{
			get
			{
				return new DatafeedConnectParameters
				{
					{ DukascopyDatafeed.HostParameter, textBoxHost.Text.Trim() },
					{ DukascopyDatafeed.PortParameter, textBoxPort.Text.Trim() },
					{ DukascopyDatafeed.UserParameter, textBoxUser.Text.Trim() },
					{ DukascopyDatafeed.PasswordParameter, textBoxPassword.Text },
				};
			}
			set
			{
				if (value == null)
					return;
				object entry;
				if (value.TryGetValue(DukascopyDatafeed.HostParameter, out entry) && !string.IsNullOrEmpty(entry as string))
					textBoxHost.Text = (string)entry;
				if (value.TryGetValue(DukascopyDatafeed.PortParameter, out entry) && !string.IsNullOrEmpty(entry as string))
					textBoxPort.Text = (string)entry;
				if (value.TryGetValue(DukascopyDatafeed.UserParameter, out entry))
					textBoxUser.Text = entry as string ?? string.Empty;
				if (value.TryGetValue(DukascopyDatafeed.PasswordParameter, out entry))
					textBoxPassword.Text = entry as string ?? string.Empty;
			}
		}

		public override void SetUpDefaults(AccountConnection connection)
		{
			ConnectParameters = connection?.DatafeedParameters;
		}

		public override bool CheckIsValid()
		{
			return textBoxHost.Text.Trim().Length > 0 && int.TryParse(textBoxPort.Text.Trim(), out _) && textBoxUser.Text.Trim().Length > 0;
		}
	}
}
