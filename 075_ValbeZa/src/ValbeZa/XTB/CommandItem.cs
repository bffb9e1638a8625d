/*
 * Wraps one command to send, optional caller data and a priority that decides which queue list it
 * waits in. HandleExecuted raises Executed with the command's outcome and returns true only when a
 * handler was attached.
 */
using System;
using xAPI.Commands;
using xAPI.Sync;

namespace ValbeZa.XTB
{
	public class CommandItem
	{
		private CommandPriority priority;

		public BaseCommand Command { get; set; }

		public object UserData { get; set; }

		public CommandPriority Priority
		{
			get
			{
				return priority;
			}
			set
			{
				priority = value;
			}
		}

		public xAPI.Sync.Server NewServer { get; set; }

		public event EventHandler<ExecuteCommandResultEventArgs> Executed;

		public CommandItem()
		{
		}

		public CommandItem(BaseCommand command)
		{
			Command = command;
		}

		public CommandItem(BaseCommand command, object userData)
		{
			Command = command;
			UserData = userData;
		}

		internal bool HandleExecuted(ExecuteCommandResultEventArgs args)
		{
			// Copying the delegate to a local keeps a handler removed on another thread between
			// the check and the call from causing a null invocation.
			EventHandler<ExecuteCommandResultEventArgs> handler = Executed;
			if (handler != null)
			{
				handler(this, args);
				return true;
			}
			return false;
		}
	}
}
