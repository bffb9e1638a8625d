using System;
using System.Runtime.CompilerServices;
using Protection;

namespace Events
{
    internal class ExceptionEventArgs : EventArgs
    {
        private Exception exception;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Exception GetException()
        {
            return null;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetException(Exception value)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionEventArgs()
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// runtime support is initialized and then started before any of these event args exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ExceptionEventArgs()
        {
            ProtectionRuntime.Initialize();
            ProtectionRuntime.Start();
        }
	}
}
