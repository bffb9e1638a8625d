using System;
using System.Net;
using System.Text;

namespace velroria.Net
{
	/// <summary>
	/// Receives the feed's datagrams on a port (joining a multicast group when one is given) and hands each
	/// on as received data.
	/// </summary>
	class UdpListener : Connector
	{
		protected string _server;
		protected ushort _port;
		protected string _multicast;
		protected System.Net.Sockets.UdpClient _client;

		public UdpListener(string server, ushort port, string multicast)
		{
			if (port == 0)
				throw new Exception("Invalid port number (must be non-zero)");
			_server = server;
			_port = port;
			_multicast = multicast;
		}

		public override void Connect()
		{
			if (_status != Status.Disconnected)
				Disconnect();
			try
			{
				SetStatus(Status.Connecting);
				IPAddress local;
				_client = new System.Net.Sockets.UdpClient(new IPEndPoint(IPAddress.TryParse(_server, out local) ? local : IPAddress.Any, _port));
				if (_receiveBufferSize > 0)
					_client.Client.ReceiveBufferSize = _receiveBufferSize;
				if (!string.IsNullOrEmpty(_multicast))
					_client.JoinMulticastGroup(IPAddress.Parse(_multicast));
				SetStatus(Status.Connected);
				_client.BeginReceive(OnReceive, _client);
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors)
					System.Diagnostics.Trace.TraceError("Error opening UDP listener on port {0}: {1}", _port, e.Message);
				_client = null;
				SetStatus(Status.Error);
				SetStatus(Status.Disconnected);
			}
		}

		public override void Disconnect()
		{
			if (_status == Status.Disconnected)
				return;
			SetStatus(Status.Disconnecting);
			if (_client != null)
				_client.Close();
			_client = null;
			SetStatus(Status.Disconnected);
		}

		protected void OnReceive(IAsyncResult ar)
		{
			System.Net.Sockets.UdpClient client = (System.Net.Sockets.UdpClient)ar.AsyncState;
			try
			{
				IPEndPoint from = null;
				byte[] data = client.EndReceive(ar, ref from);
				if (data.Length > 0)
					OnReceive(new ReceiveEventArgs(new velroria.Parser.Stream(data, (ushort)data.Length)));
				if (client == _client)
					client.BeginReceive(OnReceive, client);
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors)
					System.Diagnostics.Trace.TraceError("Error receiving UDP data: {0}", e.Message);
			}
		}
	}

	/// <summary>
	/// Sends the login and the symbols to the feed's server as datagrams and receives the feed from it.
	/// </summary>
	class UdpClient : UdpListener
	{
		public UdpClient(string server, ushort port) : base(null, port, null)
		{
			_server = server;
		}

		public override string Symbols
		{
			get { return _symbols; }
			set
			{
				_symbols = value;
				if (_status == Status.Connected)
					Send("stream listen " + _symbols + "\n");
				else
					Connect();
			}
		}

		public override void Connect()
		{
			if (_status != Status.Disconnected)
				Disconnect();
			try
			{
				SetStatus(Status.Connecting);
				_client = new System.Net.Sockets.UdpClient();
				_client.Connect(_server, _port);
				SetStatus(Status.Connected);
				Send("login " + Connection.Username + ":" + Connection.Password + " version=" + Connection.StreamingVersion + "\n");
				Send("stream listen " + _symbols + "\n");
				_client.BeginReceive(OnReceive, _client);
			}
			catch (Exception e)
			{
				if (Connection.TraceErrors)
					System.Diagnostics.Trace.TraceError("Error connecting UDP client to {0} on port {1}: {2}", _server, _port, e.Message);
				_client = null;
				SetStatus(Status.Error);
				SetStatus(Status.Disconnected);
			}
		}

		protected void Send(string text)
		{
			byte[] data = Encoding.ASCII.GetBytes(text);
			_client.Send(data, data.Length);
		}
	}

	/// <summary>
	/// The HTTP refresh mode: the HTTP stream's query, whose answer is the server's refresh of the symbols' quotes;
	/// the data timeout asks again.
	/// </summary>
	class HttpRefresh : HttpStream
	{
		public HttpRefresh(string server, ushort port) : base(server, port)
		{
		}
	}
}
