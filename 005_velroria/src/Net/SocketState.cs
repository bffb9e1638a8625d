using System;

using System.Net.Sockets;

namespace velroria.Net
{
    /// <summary>
    /// This class is the state object used in asynchronous socket connections.
    /// </summary>
    class SocketState
    {
        /// <summary>
        /// Associated socket.
        /// </summary>
        protected Socket _socket;

        /// <summary>
        /// Buffer used in receiving asynchronous data from the socket. Defaults
        /// to 1500 bytes when no size is given.
        /// </summary>
        protected byte[] _buffer;

        /// <summary>
        /// Whether or not to cancel receiving from the socket.
        /// </summary>
        protected bool _cancel;

        #region Constructors
        public SocketState(Socket socket, int bufferSize)
        {
            _cancel = false;
            _socket = socket;
            // A zero or negative size falls back to 1500 bytes, so the buffer is never empty after
            // construction.
            _buffer = new byte[bufferSize > 0 ? bufferSize : 1500];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the socket.
        /// </summary>
        public Socket Socket
        {
            get
            {
                return _socket;
            }
        }

        /// <summary>
        /// Retrieves a reference to the current buffer.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return _buffer;
            }
        }

        /// <summary>
        /// Retrieves the size of the receive buffer.
        /// </summary>
        public int BufferSize
        {
            get
            {
                // After DettachBuffer the buffer is null, so the size reads 0 instead of throwing.
                if (_buffer == null)
                {
                    return 0;
                }
                return _buffer.Length;
            }
        }

        /// <summary>
        /// Hands the buffer to the caller and leaves this state without one; Buffer then returns
        /// null and BufferSize 0.
        /// </summary>
        public byte[] DettachBuffer()
        {
            byte[] detachedBuffer = _buffer;
            _buffer = null;

            return detachedBuffer;
        }

        /// <summary>
        /// Gets or sets whether or not to cancel receiving from the socket.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }

            set
            {
                _cancel = value;
            }
        }
        #endregion
    }
}
