using System;

namespace ValbeZa.XTB
{
	public partial class ExecuteCommandResultEventArgs
	{
		public ExecuteCommandResultEventArgs(CommandItem commandItem, string result, Exception exception)
			: base(commandItem, exception)
		{
			this.result = result;
		}
	}
}
