using System;
using System.Threading;
using xAPI.Sync;

namespace CommandExecution
{
	/// <summary>
	/// Runs commands on one dedicated background thread.
	/// </summary>
	internal class CommandExecutor
	{
		private readonly SyncAPIConnector connector;

		private Thread workerThread;

		private volatile bool stopRequested;

		private EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> resultReceived;

		public void AddResultReceivedHandler(EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> handler)
		{
			resultReceived += handler;
		}

		public void RemoveResultReceivedHandler(EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> handler)
		{
			resultReceived -= handler;
		}

		public CommandExecutor(SyncAPIConnector connector)
		{
			this.connector = connector;
		}

		public void Start()
		{
			// A second Start call is ignored while a thread exists; Stop does not clear the
			// thread.
			if (workerThread == null)
			{
				ThreadStart start = Run;
				workerThread = new Thread(start);
				workerThread.Start();
			}
		}

		private void Run()
		{
		}

		public void Stop()
		{
			// Only sets a flag; it neither waits for the thread nor resets it.
			stopRequested = true;
		}
	}
}
