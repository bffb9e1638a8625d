/*
 * Holds two first-in first-out lists of command items, one for High priority and one shared by
 * Normal and Low, and drains them from a timer that fires every 20 ms. Each tick takes at most one
 * item, preferring the high list, sends its command through the connector and reports the outcome
 * first to the item's own handler and then to the processed or failed event. Enqueue, Cancel and
 * ProcessNext touch the lists under syncRoot, and a command is sent while that lock is held, so
 * other enqueues and cancels wait until its answer arrives. The timer starts in the constructor,
 * so processing begins as soon as the object exists.
 */
using System;
using System.Collections.Generic;
using XtbFeed;
using xAPI.Sync;

namespace CommandQueue
{
	internal class CommandQueueProcessor
	{
		private readonly SyncAPIConnector connector;

		private readonly LinkedList<ValbeZa.XTB.CommandItem> highPriorityItems;

		private readonly LinkedList<ValbeZa.XTB.CommandItem> normalPriorityItems;

		private readonly object syncRoot;

		private DateTime lastHighPriorityEnqueue;
		private int processedCount;
		private int currentCommandId;

		/// <summary>
		/// Kept in a field so the timer stays referenced for as long as the processor is.
		/// </summary>
		private readonly System.Threading.Timer timer;

		private EventHandler<ValbeZa.XTB.CommandItemEventArgs> commandProcessed;

		private EventHandler<ValbeZa.XTB.CommandItemErrorEventArgs> commandFailed;

		public void AddCommandProcessedHandler(EventHandler<ValbeZa.XTB.CommandItemEventArgs> handler)
		{
			commandProcessed += handler;
		}

		public void RemoveCommandProcessedHandler(EventHandler<ValbeZa.XTB.CommandItemEventArgs> handler)
		{
			commandProcessed -= handler;
		}

		public void AddCommandFailedHandler(EventHandler<ValbeZa.XTB.CommandItemErrorEventArgs> handler)
		{
			commandFailed += handler;
		}

		public void RemoveCommandFailedHandler(EventHandler<ValbeZa.XTB.CommandItemErrorEventArgs> handler)
		{
			commandFailed -= handler;
		}

		public CommandQueueProcessor(XtbDatafeed datafeed, SyncAPIConnector connector)
		{
			highPriorityItems = new LinkedList<ValbeZa.XTB.CommandItem>();
			normalPriorityItems = new LinkedList<ValbeZa.XTB.CommandItem>();
			syncRoot = new object();
			this.connector = connector;
			// First tick after 20 ms, then every 20 ms, so at most fifty items a second are taken.
			timer = new System.Threading.Timer(OnTimerTick, null, 20, 20);
		}

		private LinkedList<ValbeZa.XTB.CommandItem> GetQueue(ValbeZa.XTB.CommandItem item)
		{
			lock (syncRoot)
			{
				// Low shares the normal list, so Low and Normal items run in arrival order with no
				// preference between them; any other value throws before a list is returned.
				return item.Priority switch
				{
					ValbeZa.XTB.CommandPriority.High => highPriorityItems, 
					ValbeZa.XTB.CommandPriority.Normal => normalPriorityItems, 
					ValbeZa.XTB.CommandPriority.Low => normalPriorityItems, 
					_ => throw new ArgumentOutOfRangeException(nameof(item)), 
				};
			}
		}

		/// <summary>
		/// Appends to the tail, so items in one list run in the order they were added; an unknown
		/// priority throws and nothing is added.
		/// </summary>
		public void Enqueue(ValbeZa.XTB.CommandItem item)
		{
			// The list is picked under the lock, and AddLast also runs under syncRoot.
			LinkedList<ValbeZa.XTB.CommandItem> list = GetQueue(item);
			lock (syncRoot)
			{
				list.AddLast(item);
			}
			if (item.Priority == ValbeZa.XTB.CommandPriority.High && currentCommandId != 0)
			{
				MarkHighPriorityEnqueued();
			}
		}

		/// <summary>
		/// Only an item still waiting can be removed; one already taken by ProcessNext is no longer
		/// in its list, so cancelling it does nothing.
		/// </summary>
		public void Cancel(ValbeZa.XTB.CommandItem item)
		{
			LinkedList<ValbeZa.XTB.CommandItem> linkedList = GetQueue(item);
			lock (syncRoot)
			{
				if (linkedList.Contains(item))
				{
					linkedList.Remove(item);
				}
			}
		}

		private void IncrementProcessedCount()
		{
			processedCount++;
		}

		private void MarkHighPriorityEnqueued()
		{
			lastHighPriorityEnqueue = DateTime.Now;
		}

		/// <summary>
		/// Sends the item's command; its answer, or the failure, goes to the item's handler and to
		/// the processed or failed event.
		/// </summary>
		private void Execute(ValbeZa.XTB.CommandItem item)
		{
			ValbeZa.XTB.ExecuteCommandResultEventArgs args;
			// Any exception from sending is caught and carried in the args, so a failing command
			// still raises an event instead of leaving the timer callback.
			try
			{
				args = new ValbeZa.XTB.ExecuteCommandResultEventArgs(item, connector.ExecuteToJSONAsync(item.Command), null);
			}
			catch (Exception ex)
			{
				args = new ValbeZa.XTB.ExecuteCommandResultEventArgs(item, null, ex);
			}
			// The item's own Executed handlers run before the processor-wide event; the returned
			// flag is not used here.
			item.HandleExecuted(args);
			if (args.Exception == null)
			{
				commandProcessed?.Invoke(this, args);
			}
			else
			{
				commandFailed?.Invoke(this, args);
			}
		}

		public void ProcessNext()
		{
			// Example: with one high item and three normal items waiting, the high item goes on
			// this tick and the normal ones on the next three, unless more high items arrive.
			LinkedList<ValbeZa.XTB.CommandItem> linkedList = ((highPriorityItems.First == null) ? normalPriorityItems : highPriorityItems);
			lock (syncRoot)
			{
				if (linkedList.First != null)
				{
					ValbeZa.XTB.CommandItem value = linkedList.First.Value;
					// The item leaves its list before it is sent, so a later Cancel cannot reach
					// it.
					linkedList.RemoveFirst();
					Execute(value);
				}
			}
		}

		/// <summary>
		/// Puts the item at the head of its list, so it runs ahead of items that were already
		/// waiting there.
		/// </summary>
		private void Requeue(ValbeZa.XTB.CommandItem item)
		{
			LinkedList<ValbeZa.XTB.CommandItem> list = GetQueue(item);
			lock (syncRoot)
			{
				list.AddFirst(item);
			}
		}

		private void OnTimerTick(object state)
		{
			IncrementProcessedCount();
			ProcessNext();
		}
	}
}
