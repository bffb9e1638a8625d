/*
 * Builds xAPI synchronous connectors: the Try method picks the demo or real server from a flag and
 * hands it to the locked factory method, turning a communication failure into null.
 */
using xAPI.Codes;
using xAPI.Commands;
using xAPI.Sync;
using xAPI.Errors;
using xAPI.Responses;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Net.Sockets;

namespace App.Connectors
{
	internal static class SyncConnectorFactory
	{
		private static readonly object SyncRoot = new object();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SyncAPIConnector CreateSyncConnector(xAPI.Sync.Server server)
		{
			// Connectors are constructed one at a time across threads.
			lock (SyncRoot)
			{
				return new SyncAPIConnector(server);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SyncAPIConnector TryCreateSyncConnector(bool isDemo, out xAPI.Sync.Server server)
		{
			server = isDemo ? Servers.DEMO : Servers.REAL;
			try
			{
				return CreateSyncConnector(server);
			}
			catch (APICommunicationException)
			{
				// The server out value stays set even on failure, and exception types other than
				// this one still propagate.
				return null;
			}
		}
	}
}
