using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Asks a time server for the current time over SNTP (RFC 4330).
    /// </summary>
    public static class NtpAccessor
    {
        private const int DefaultPort = 123;
        private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The time server as host or host:port: the "NtpServer" setting of the program's
        /// configuration, else this machine.
        /// </summary>
        public static string Server = ConfigurationManager.AppSettings["NtpServer"] ?? "127.0.0.1";

        /// <summary>
        /// Throws when the server cannot be resolved or does not answer within three seconds.
        /// </summary>
        public static NetworkTime GetNetworkTime()
        {
            var parts = Server.Split(':');
            var host = parts[0];
            var port = parts.Length > 1 ? int.Parse(parts[1]) : DefaultPort;

            var address = Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            if (address == null)
                throw new ApplicationException(string.Format("Could not resolve IP address for host {0}.", host));

            // Leap indicator 0, version 3, mode 3 (client); the rest of the request stays zero.
            var request = new byte[48];
            request[0] = 0x1B;

            using (var udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = 3000;
                udp.Connect(address, port);

                var roundTrip = Stopwatch.StartNew();
                udp.Send(request, request.Length);
                var remote = new IPEndPoint(IPAddress.Any, 0);
                var reply = udp.Receive(ref remote);
                roundTrip.Stop();

                // The server's transmit time: seconds since 1900 and a binary fraction, big-endian.
                var seconds = ReadUInt32(reply, 40);
                var fraction = ReadUInt32(reply, 44);
                var serverTime = NtpEpoch.AddTicks((long)seconds * TimeSpan.TicksPerSecond + (long)(fraction * TimeSpan.TicksPerSecond >> 32));

                // The reply took about half the round trip to arrive.
                return new NetworkTime(serverTime.AddTicks(roundTrip.Elapsed.Ticks / 2));
            }
        }

        private static ulong ReadUInt32(byte[] data, int offset)
        {
            return (ulong)data[offset] << 24 | (ulong)data[offset + 1] << 16 | (ulong)data[offset + 2] << 8 | data[offset + 3];
        }

        /// <summary>
        /// A network time received once, which goes on running with the local stopwatch.
        /// </summary>
        public sealed class NetworkTime
        {
            private readonly DateTime _utcAtReceipt;
            private readonly Stopwatch _sinceReceipt = Stopwatch.StartNew();

            public NetworkTime(DateTime utcAtReceipt)
            {
                _utcAtReceipt = utcAtReceipt;
            }

            public DateTime GetUtcNow()
            {
                return _utcAtReceipt + _sinceReceipt.Elapsed;
            }
        }
    }
}
