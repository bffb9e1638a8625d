/*
 * Reports a ping outcome, either a round-trip time or an error.
 */
using System;

namespace ValbeZa.Plugins
{
	public sealed class PingStatusEventArgs : EventArgs
	{
		public PingStatusEventArgs(TimeSpan roundtripTime)
		{
			this.RoundtripTime = roundtripTime;
			this.Error = null;
		}

		public PingStatusEventArgs(Exception ex)
		{
			// MaxValue marks the failed case, and Error holds the cause.
			this.RoundtripTime = TimeSpan.MaxValue;
			this.Error = ex;
		}

		public TimeSpan RoundtripTime { get; }

	    public Exception Error { get; }

		public override bool Equals(object obj)
		{
			var other = obj as PingStatusEventArgs;
			// Errors match by reference, not by content, so two failures with equal but distinct
			// exceptions are unequal.
			return other != null &&
				other.RoundtripTime == this.RoundtripTime &&
				object.ReferenceEquals(other.Error, this.Error);
		}

		public override int GetHashCode()
		{
			// A null Error contributes 1 to the XOR.
			return this.RoundtripTime.GetHashCode() ^
				(this.Error == null ? 1 : this.Error.GetHashCode());
		}
	}
}
