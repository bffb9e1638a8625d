using System;

namespace FeedEvents
{
    internal class FeedErrorEventArgs : EventArgs
    {
        private string message;
        private readonly Exception error;

        public string GetMessage() => message;

        public void SetMessage( string a ) => message = a;

        public Exception GetError() => error;

        public FeedErrorEventArgs()
        {
        }

        /// <summary>
        /// A null or empty message leaves the message field null.
        /// </summary>
        public FeedErrorEventArgs( string a, Exception b = null )
        {
	        error = b;
            if ( !string.IsNullOrEmpty( a ) )
	            message = a;
        }
    }
}
