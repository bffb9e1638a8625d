using System;
using System.Configuration;
using ForexConnectSessionStatus;
using fxcore2;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.ForexConnect;

/// <summary>
/// The ForexConnect connection: Connect opens a session with the ForexConnect library and logs in through
/// SessionStatusListener with the connection's login and password, on the Demo or Real connection, at the
/// server address of the exe's appSettings key <c>ForexConnect.Url</c>.
/// </summary>
internal sealed class ForexConnectDatafeed : DatafeedBase, IO2GSessionStatus
{
	public const string LoginKey = "Login";
	public const string PasswordKey = "Password";
	public const string IsDemoKey = "IsDemo";
	public const string DefaultUrl = "http://localhost:8043/Hosts.jsp";

	private O2GSession session;
	private string loginError;

	public ForexConnectDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
		: base(manager, accountConnection)
	{
		ConnectionStatus = DatafeedConnectionStatus.Disconnected;
	}

	public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

	public override event EventHandler<EventArgs> ConnectionStatusChanged;
	public override event EventHandler<EventArgs> ReconnectRequested;
	public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

	public override void Initialize(DatafeedConnectParameters connectParams)
	{
		ConnectParameters = connectParams ?? new DatafeedConnectParameters();
	}

	/// <summary>
	/// Logs in and waits for the session's answer; a refused login throws with the server's reason and the
	/// feed stays disconnected.
	/// </summary>
	public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
	{
		SetConnectionStatus(DatafeedConnectionStatus.Connecting);
		loginError = null;
		session = O2GTransport.createSession();
		session.subscribeSessionStatus(this);
		var connection = Convert.ToBoolean(ConnectParameters.GetAsString(IsDemoKey) ?? "true") ? "Demo" : "Real";
		new SessionStatusListener(session, this).Login(ConnectParameters.GetAsString(LoginKey), ConnectParameters.GetAsString(PasswordKey),
			ConfigurationManager.AppSettings["ForexConnect.Url"] ?? DefaultUrl, connection);
		if (loginError != null)
		{
			Disconnect(false);
			throw new InvalidOperationException(loginError);
		}
	}

	public override void Disconnect(bool isManualDisconnect)
	{
		var current = session;
		session = null;
		if (current != null && ConnectionStatus == DatafeedConnectionStatus.Connected)
			current.logout();
		SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
	}

	public void onLoginFailed(string error)
	{
		loginError = "ForexConnect login failed: " + error;
	}

	public void onSessionStatusChanged(O2GSessionStatusCode status)
	{
		if (status == O2GSessionStatusCode.Connected)
			SetConnectionStatus(DatafeedConnectionStatus.Connected);
		else if (status == O2GSessionStatusCode.SessionLost)
			SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
	}

	private void SetConnectionStatus(DatafeedConnectionStatus status)
	{
		if (ConnectionStatus == status)
			return;
		ConnectionStatus = status;
		ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
	}
}
