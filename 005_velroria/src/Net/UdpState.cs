/*
 * Holds a UdpClient and an EndPoint, both set once in the constructor and exposed read-only
 * through Client and EndPoint.
 */
using System.Net;
using System.Net.Sockets;

namespace velroria.Net
{
    class UdpState
    {
        protected UdpClient _client;
        protected EndPoint  _endPoint;

        public UdpState(UdpClient client, EndPoint endPoint)
        {
            _client = client;
            _endPoint = endPoint;
        }

        public UdpClient Client
        {
            get { return _client; }
        }

        public EndPoint EndPoint
        {
            get { return _endPoint; }
        }
    }
}
