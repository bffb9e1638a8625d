using System;
using System.Net.Sockets;
using System.Text;

namespace SocketTransport
{
    /// <summary>
    /// The socket of one channel: a TCP connection to one of the local client's ports and the
    /// buffer its receives read into. Lines go out in ASCII, ended with CR LF.
    /// </summary>
    internal sealed class SocketClient : IDisposable
    {
        private readonly byte[] buffer;
        private TcpClient client;

        public SocketClient(byte[] buffer)
        {
            this.buffer = buffer;
        }

        public void Connect(string host, int port)
        {
            client = new TcpClient(host, port);
        }

        /// <summary>
        /// Receives into the buffer; false when the receive completed at once (the completed
        /// handler of e is then not raised).
        /// </summary>
        public bool ReceiveAsync(SocketAsyncEventArgs e)
        {
            if (e.Buffer == null)
                e.SetBuffer(buffer, 0, buffer.Length);
            return client.Client.ReceiveAsync(e);
        }

        public void Send(string line)
        {
            var bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            client?.Close();
        }
    }
}
