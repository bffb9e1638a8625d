using System;

namespace ValbeZa.XTB
{
	public partial class CommandItemErrorEventArgs
	{
		public CommandItemErrorEventArgs(CommandItem commandItem, Exception exception)
			: base(commandItem)
		{
			this.exception = exception;
		}
	}
}
