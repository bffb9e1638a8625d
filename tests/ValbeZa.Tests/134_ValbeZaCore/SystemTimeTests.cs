using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class SystemTimeTests
    {
        /// <summary>
        /// The start's system-time step asks the time server the NtpServer setting names (a stand-in on
        /// 127.0.0.1 whose clock runs five minutes ahead) and finds this clock five minutes behind.
        /// </summary>
        [Fact]
        public void StartMeasuresTheClockAgainstTheTimeServer()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-time-" + Guid.NewGuid().ToString("N"));
            var server = NtpAccessor.Server;
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // The stand-in answers one request with its clock in the reply's transmit time.
                var answer = Task.Run(() =>
                {
                    var client = new IPEndPoint(IPAddress.Any, 0);
                    udp.Receive(ref client);
                    var reply = new byte[48];
                    var time = DateTime.UtcNow.AddMinutes(5) - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    var seconds = (uint)time.TotalSeconds;
                    var fraction = (uint)((time.Ticks % TimeSpan.TicksPerSecond) * 0x100000000L / TimeSpan.TicksPerSecond);
                    for (var i = 0; i < 4; i++)
                    {
                        reply[40 + i] = (byte)(seconds >> (24 - 8 * i));
                        reply[44 + i] = (byte)(fraction >> (24 - 8 * i));
                    }
                    udp.Send(reply, reply.Length, client);
                });
                try
                {
                    NtpAccessor.Server = "127.0.0.1:" + ((IPEndPoint)udp.Client.LocalEndPoint).Port;
                    var core = new ACore();
                    core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

                    Assert.True(answer.Wait(TimeSpan.FromSeconds(5)));
                    Assert.InRange(core.SystemTimeBias.Value.TotalSeconds, -302, -298);
                }
                finally
                {
                    NtpAccessor.Server = server;
                }
            }
        }
    }
}
