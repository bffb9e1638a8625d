/*
 * Event data for challenge account notifications: a byte-sized EventType code and a message text,
 * both readonly and so fixed once constructed.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    public class ChallengeEventArgs
    {
        /// <summary>
        /// Stored as a byte, so a new field's default value of 0 reads as None.
        /// </summary>
        public enum EventType : byte
        {
            None = 0,
            AccountDisabled = 1,
            FlattenAll = 2,
            AccountReset = 3,
            AccountEnabled = 4,
        }
		
	    public readonly EventType Type;
		
		public readonly string Message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChallengeEventArgs(string message)
        {
        }
    }
}
