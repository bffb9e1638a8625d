/*
 * Defines two exception types, one for a failed login and one for a missing connection. Each only
 * passes a message and an inner exception to its base.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins.TelteNor
{
	[Serializable]
	public class LoginFailedException : Exception
	{
		public LoginFailedException() { }

		public LoginFailedException(string message) : base(message) { }

		public LoginFailedException(string message, Exception inner) : base(message, inner) { }

		/// <summary>
		/// Serialization constructor, used when a serialized instance is read back.
		/// </summary>
		protected LoginFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class NotConnectedException : Exception
	{
		public NotConnectedException() { }

		public NotConnectedException(string message) : base(message) { }

		public NotConnectedException(string message, Exception inner) : base(message, inner) { }

		protected NotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
