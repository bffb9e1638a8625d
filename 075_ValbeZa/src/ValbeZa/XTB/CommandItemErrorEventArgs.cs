/*
 * Extends the item event args with a read-only exception for a failed command.
 */
using System;

namespace ValbeZa.XTB
{
	public partial class CommandItemErrorEventArgs : CommandItemEventArgs
	{
		private readonly Exception exception;

		public Exception Exception
		{
			get
			{
				return exception;
			}
		}
	}
}
