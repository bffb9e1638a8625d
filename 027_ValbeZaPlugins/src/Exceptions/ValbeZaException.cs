/*
 * Exception that can carry a Reason code alongside the usual message and inner exception. Each
 * constructor that takes a reason stores it in a readonly field that ExReason exposes; the others
 * leave the field at its default.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Exceptions
{
	[Serializable]
	public class ValbeZaException : Exception
	{
		public enum Reason
		{
			/// <summary>
			/// Zero is the enum default, so constructors given no reason report Unknown through
			/// ExReason.
			/// </summary>
			Unknown = 0,
			SocialTradingLoginFailur
		}

		readonly Reason _reason;
		public Reason ExReason
		{
			
			get { return _reason; }
		}

		public ValbeZaException()
		{
		}

		public ValbeZaException(Reason reason)
		{
			_reason = reason;
		}

		public ValbeZaException(string message)
			: base(message)
		{
		}

		public ValbeZaException(string message, Reason reason)
			: base(message)
		{
			_reason = reason;
		}

		public ValbeZaException(string message, Exception inner)
			: base(message, inner)
		{
		}

		public ValbeZaException(string message, Exception inner, Reason reason)
			: base(message, inner)
		{
			_reason = reason;
		}

		protected ValbeZaException(SerializationInfo info,
			StreamingContext context, Reason reason)
			: base(info, context)
		{
			_reason = reason;
		}
	}
}
