/*
 * Exception that keeps the caller's error text in a read-only field and exposes it through
 * ErrorText; the constructor does not pass that text to the base Exception.
 */
using System;
using System.Diagnostics;

namespace ValbeZa.QUAREVIA.Errors
{
	internal sealed class ConnectorException : Exception
	{
		public string ErrorText
		{
			[DebuggerNonUserCode]
			get
			{
				return this.errorText;
			}
		}

		[DebuggerNonUserCode]
		public ConnectorException(string errorText)
		{
			this.errorText = errorText;
		}

		private readonly string errorText;
	}
}
