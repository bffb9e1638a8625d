/*
 * A feed connector that always connects as a TCP client to Connection.RecoveryStreamServer,
 * because BeforeConnect overwrites the server and port given to the constructors, setting the port
 * to 0, on every connect.
 */
using velroria.Parser;
using velroria.Net;

namespace velroria.Net
{
	class RecoveryClient : FeedConnector
	{
		public RecoveryClient(string server) 
		{
			_server = server;
			InitializeClient();
		}

		public RecoveryClient(string server, ushort port)
		{
			_server = server;
			_port = port;
			InitializeClient();
		}

		private void InitializeClient()
		{
			_connectionMode = ConnectionMode.TCPClient;
		}

		protected override void BeforeConnect(ref bool cancel)
		{
			base.BeforeConnect(ref cancel);
			_connectionMode = ConnectionMode.TCPClient;
			_port = 0;
			_server = Connection.RecoveryStreamServer;
		}
    }
}
