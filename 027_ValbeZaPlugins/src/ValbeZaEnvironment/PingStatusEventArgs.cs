/*
 * Reports one ping result for an event: either a round-trip time or an exception. Each constructor
 * fills one field and leaves the other at its default. Two instances are equal only when both
 * fields match.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    // ReSharper disable LocalizableElement
    // ReSharper disable InconsistentNaming

    public sealed class PingStatusEventArgs : EventArgs
    {
        private readonly TimeSpan _roundtripTime;
        private readonly Exception _error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PingStatusEventArgs(TimeSpan roundtripTime)
        {
            _roundtripTime = roundtripTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PingStatusEventArgs(Exception ex)
        {
            _error = ex;
        }

        public TimeSpan RoundtripTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _roundtripTime; }
        }

        public Exception Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _error; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            var other = obj as PingStatusEventArgs;
            // Errors are compared with object.Equals, which compares by reference unless the
            // exception type overrides Equals.
            return other != null && _roundtripTime == other._roundtripTime && Equals(_error, other._error);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Summing the two hashes keeps equal objects' hash codes equal, and a null error adds
            // 0.
            return _roundtripTime.GetHashCode() + (_error == null ? 0 : _error.GetHashCode());
        }
    }
}
