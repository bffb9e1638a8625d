/*
 * Exception type with no data of its own; the public constructors forward an optional message and
 * inner exception to Exception, and the type is marked Serializable.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Exceptions
{
	[Serializable]
	public class UserInputException : Exception
	{
		public UserInputException()
		{
		}

		public UserInputException(string message)
			: base(message)
		{
		}

		public UserInputException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected UserInputException(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
