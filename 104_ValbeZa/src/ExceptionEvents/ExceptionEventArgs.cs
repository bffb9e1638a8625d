/*
 * Carries one Exception to event handlers; the setter stores any value, including null, without
 * checks.
 */
using System;

namespace ExceptionEvents
{
	internal class ExceptionEventArgs : EventArgs
    {
        private Exception exception;

        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }
	}
}
