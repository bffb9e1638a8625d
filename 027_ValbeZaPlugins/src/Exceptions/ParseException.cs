/*
 * Exception that can also carry a piece of the text being parsed. Only the constructors that take
 * a textPeace argument set it, and TextPeace reads it back; the other constructors leave it null.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins.Exceptions
{
	[Serializable]
	public class ParseException : Exception
	{
		private readonly string _textPeace;

		public ParseException()
		{
		}

		public ParseException(string message)
			: base(message)
		{
		}

		public ParseException(string textPeace, string message)
			: base(message)
		{
			_textPeace = textPeace;
		}

		public ParseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		public ParseException(string textPeace, string message, Exception inner)
			: base(message, inner)
		{
			_textPeace = textPeace;
		}

		protected ParseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public string TextPeace
		{
			get { return _textPeace; }
		}

		/// <summary>
		/// Defers wholly to Exception.ToString, so TextPeace does not appear in the string this
		/// returns.
		/// </summary>
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
