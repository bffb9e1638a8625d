/*
 * Carries an error message and an optional exception to error subscribers; a null or empty message
 * leaves the message null, and only the message can change after construction.
 */
using System;

namespace FeedEvents
{
    internal class FeedErrorEventArgs : EventArgs
    {
        private string message;
        private readonly Exception error;

        public string GetMessage() => message;

        public void SetMessage( string value ) => message = value;

        public Exception GetError() => error;

        public FeedErrorEventArgs()
        {
        }

        public FeedErrorEventArgs( string errorMessage, Exception exception = null )
        {
	        error = exception;
            if ( !string.IsNullOrEmpty( errorMessage ) )
	            message = errorMessage;
        }
    }
}
