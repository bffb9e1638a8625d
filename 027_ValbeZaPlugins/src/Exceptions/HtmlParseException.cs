/*
 * Exception type with no fields of its own; its public constructors pass an optional message and
 * inner exception straight to Exception, and it is marked Serializable.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Exceptions
{
	[Serializable]
	public class HtmlParseException : Exception
	{
		public HtmlParseException()
		{
		}

		public HtmlParseException(string message)
			: base(message)
		{
		}

		public HtmlParseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected HtmlParseException(SerializationInfo info,
			StreamingContext context)
		{
		}
	}
}
