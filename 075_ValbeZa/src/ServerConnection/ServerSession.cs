/*
 * Owns one connection to the trading server and two workers built on it: a queue processor that
 * sends queued command items and an executor that pings to keep the link alive. Connect creates
 * the connector, the processor and the executor, so it must succeed before HandleCommand,
 * HandleResponse or SerializeCommand are called; until then those fields are null. The processor's
 * completed and failed items are both forwarded through the item-completed event and ping results
 * through the result event, with the session as sender. Disconnect stops the pinger, detaches from
 * the processor and drops the connector, after which Connect builds a fresh set.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XtbFeed;
using xAPI.Commands;
using xAPI.Responses;
using xAPI.Sync;

namespace ServerConnection
{
	internal class ServerSession
	{
		private readonly object syncRoot;

		private readonly Dictionary<string, ValbeZa.XTB.CommandItem> pendingItems;

		private SyncAPIConnector connector;

		private CommandQueue.CommandQueueProcessor queueProcessor;

		private CommandExecution.CommandExecutor executor;

		private readonly bool demoMode;

		private readonly XtbDatafeed datafeed;

		private Server server;

		private long lastRequestTicks;

		private EventHandler<ValbeZa.XTB.CommandItemEventArgs> itemCompleted;

		private EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> resultReceived;

		public void AddItemCompletedHandler(EventHandler<ValbeZa.XTB.CommandItemEventArgs> handler)
		{
			itemCompleted += handler;
		}

		public void RemoveItemCompletedHandler(EventHandler<ValbeZa.XTB.CommandItemEventArgs> handler)
		{
			itemCompleted -= handler;
		}

		public void AddResultReceivedHandler(EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> handler)
		{
			resultReceived += handler;
		}

		public void RemoveResultReceivedHandler(EventHandler<ValbeZa.XTB.ExecuteCommandResultEventArgs> handler)
		{
			resultReceived -= handler;
		}

		public SyncAPIConnector GetConnector()
		{
			return connector;
		}

		public Server GetServer()
		{
			return server;
		}

		public ServerSession(XtbDatafeed datafeed, bool demoMode)
		{
			syncRoot = new object();
			pendingItems = new Dictionary<string, ValbeZa.XTB.CommandItem>();
			this.demoMode = demoMode;
			this.datafeed = datafeed;
		}

		public void Connect()
		{
			ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			// Building all three objects under syncRoot keeps two concurrent Connect calls from
			// interleaving.
			lock (syncRoot)
			{
				// A null connector counts as failure; the server returned through the out
				// parameter supplies the address and port shown in the message.
				connector = App.Connectors.SyncConnectorFactory.TryCreateSyncConnector(demoMode, out server);
				if (connector == null)
				{
					throw new InvalidOperationException("Connection fail: " + server.Address + ":" + server.MainPort);
				}
				queueProcessor = new CommandQueue.CommandQueueProcessor(datafeed, connector);
				queueProcessor.AddCommandProcessedHandler(OnCommandProcessed);
				queueProcessor.AddCommandFailedHandler(OnCommandFailed);
				executor = new CommandExecution.CommandExecutor(connector);
				executor.AddResultReceivedHandler(OnResultReceived);
				executor.Start();
			}
		}

		/// <summary>
		/// Uses a new connector for the given server rather than the session's, so it does not
		/// depend on Connect having run.
		/// </summary>
		public LoginResponse Login(LoginCommand command, Server loginServer)
		{
			SyncAPIConnector syncAPIConnector = new SyncAPIConnector(loginServer);
			ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
			return syncAPIConnector.Execute(command);
		}

		/// <summary>
		/// Sends the command on the session's connector and returns the answer text; throws if
		/// Connect has not succeeded or Disconnect has cleared the connector.
		/// </summary>
		public string SerializeCommand(BaseCommand command)
		{
			if (connector == null)
			{
				throw new InvalidOperationException("Connection fail");
			}
			return connector.ExecuteToJSONAsync(command);
		}

		/// <summary>
		/// Only queues the item; it is sent on a later timer tick of the processor.
		/// </summary>
		public void HandleCommand(ValbeZa.XTB.CommandItem item)
		{
			queueProcessor.Enqueue(item);
		}

		/// <summary>
		/// Removes the item only if it is still waiting; one already sent is unaffected.
		/// </summary>
		public void HandleResponse(ValbeZa.XTB.CommandItem item)
		{
			queueProcessor.Cancel(item);
		}

		private void OnCommandProcessed(object sender, ValbeZa.XTB.CommandItemEventArgs e)
		{
			itemCompleted?.Invoke(this, e);
		}

		/// <summary>
		/// Failures reach subscribers through the same event as successes; the args carry the
		/// exception, which a handler can check to tell them apart.
		/// </summary>
		private void OnCommandFailed(object sender, ValbeZa.XTB.CommandItemErrorEventArgs e)
		{
			itemCompleted?.Invoke(this, e);
		}

		private void OnResultReceived(object sender, ValbeZa.XTB.ExecuteCommandResultEventArgs e)
		{
			resultReceived?.Invoke(this, e);
		}

		public void Disconnect()
		{
			if (executor != null)
			{
				// Only sets the stop flag; the pinging thread ends on its next check of it.
				executor.Stop();
				executor = null;
			}
			if (queueProcessor != null)
			{
				queueProcessor.RemoveCommandProcessedHandler(OnCommandProcessed);
				queueProcessor.RemoveCommandFailedHandler(OnCommandFailed);
				queueProcessor = null;
			}
			connector = null;
		}
	}
}
