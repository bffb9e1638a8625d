/*
 * Defines an exception type with the standard constructor set, including the protected
 * serialization constructor that restores its state through the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Core
{
	[Serializable]
	public class FileLockedException : Exception
	{
		public FileLockedException()
		{
		}

		public FileLockedException(string message)
			: base(message)
		{
		}

		public FileLockedException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected FileLockedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
	}
}
