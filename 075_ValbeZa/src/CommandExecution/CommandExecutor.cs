/*
 * Runs a background thread that sends a "ping" command through the connector about every ten
 * seconds and raises the result event with each answer, or with the exception that ends the loop.
 * Start creates the thread, Stop sets a volatile flag that the loop checks between short sleeps,
 * and handlers are attached through the add and remove pair.
 */
using System;
using System.Threading;
using xAPI.Sync;

namespace CommandExecution
{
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
			// A second Start call is ignored while a thread exists; Stop does not clear
			// workerThread, so calling Start again does not restart a stopped executor.
			if (workerThread == null)
			{
				ThreadStart start = Run;
				workerThread = new Thread(start);
				workerThread.Start();
			}
		}

		/// <summary>
		/// Keeps the connection alive: pings the server every ten seconds and reports each answer,
		/// or the failure that ends the thread.
		/// </summary>
		private void Run()
		{
			while (!stopRequested)
			{
				// One hundred sleeps of 100 ms give the ten-second interval, and checking the flag
				// on each one lets Stop take effect within about 100 ms unless a ping is in
				// progress.
				for (int i = 0; i < 100 && !stopRequested; i++)
				{
					Thread.Sleep(100);
				}
				if (stopRequested)
				{
					break;
				}
				try
				{
					string result = connector.ExecuteToJSONAsync(new xAPI.Commands.BaseCommand("ping", null));
					resultReceived?.Invoke(this, new ValbeZa.XTB.ExecuteCommandResultEventArgs(null, result, null));
				}
				catch (Exception ex)
				{
					resultReceived?.Invoke(this, new ValbeZa.XTB.ExecuteCommandResultEventArgs(null, null, ex));
					// After the first failure the loop ends, so no further pings are sent by this
					// executor.
					break;
				}
			}
		}

		public void Stop()
		{
			stopRequested = true;
		}
	}
}
