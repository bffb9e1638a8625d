using System;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// Thrown when a message type id has no registered class.
	/// </summary>
	[Serializable]
	public class MessageParseException : ApplicationException
	{
		#region Constructors and Destructor

		public MessageParseException()
		{
		}

		public MessageParseException(string message) : base(message)
		{
		}

		public MessageParseException(string message, Exception inner) : base(message, inner)
		{
		}

		protected MessageParseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#endregion Constructors and Destructor
	}
}
