using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DatafeedEvents
{
	/// <summary>
	/// The quote server's line connection: one message a line each way. Received lines come through
	/// MessageReceived on the client's reading thread; Closed is raised once the server ends the connection.
	/// </summary>
	internal sealed class TcpMessageClient
	{
		private TcpClient _client;
		private StreamWriter _writer;

		public event Action<string> MessageReceived;
		public event EventHandler Closed;

		/// <summary>UTC ticks of the last heartbeat the handler saw.</summary>
		public long LastHeartBeatTicks { get; set; }

		public bool IsConnected => _client != null && _client.Connected;

		public void Connect(string host, int port)
		{
			_client = new TcpClient(host, port);
			_writer = new StreamWriter(_client.GetStream(), Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
			var reader = new StreamReader(_client.GetStream(), Encoding.ASCII);
			new Thread(() => Read(reader)) { IsBackground = true, Name = "Dukascopy messages" }.Start();
		}

		public void Send(string message)
		{
			lock (_writer)
				_writer.WriteLine(message);
		}

		public void Disconnect()
		{
			_client?.Close();
		}

		private void Read(StreamReader reader)
		{
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
					MessageReceived?.Invoke(line);
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			Closed?.Invoke(this, EventArgs.Empty);
		}
	}
}
