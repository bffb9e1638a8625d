/*
 * Event arguments carrying the command item an event concerns; the item can be replaced after
 * construction through its setter.
 */
using System;

namespace ValbeZa.XTB
{
	public class CommandItemEventArgs : EventArgs
	{
		private CommandItem commandItem;

		public CommandItem CommandItem
		{
			get
			{
				return commandItem;
			}
			set
			{
				commandItem = value;
			}
		}

		public CommandItemEventArgs(CommandItem commandItem)
		{
			this.commandItem = commandItem;
		}
	}
}
