using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace ValbeZa.Tests.CorrectLocalTimeSetter
{
    public class CorrectLocalTimeSetterTests
    {
        [Fact]
        public async Task AsksTheTimeServerThenFailsAtTheWindowsClockCall()
        {
            var before = DateTime.UtcNow;
            using (var timeServer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                timeServer.Client.ReceiveTimeout = 5000;
                // Time-server stand-in: answers one request with a time a year ahead.
                var answered = Task.Run(() =>
                {
                    var client = new IPEndPoint(IPAddress.Any, 0);
                    var request = timeServer.Receive(ref client);
                    var reply = new byte[48];
                    reply[0] = 0x1C;
                    var seconds = (uint)(before.AddYears(1) - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                    reply[40] = (byte)(seconds >> 24);
                    reply[41] = (byte)(seconds >> 16);
                    reply[42] = (byte)(seconds >> 8);
                    reply[43] = (byte)seconds;
                    timeServer.Send(reply, reply.Length, client);
                    return request[0];
                });

                var config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
                File.WriteAllText(config, "<configuration><appSettings><add key=\"NtpServer\" value=\"127.0.0.1:"
                                          + ((IPEndPoint)timeServer.Client.LocalEndPoint).Port + "\" /></appSettings></configuration>");
                var domain = AppDomain.CreateDomain("CorrectLocalTimeSetter", null,
                    new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                try
                {
                    var exitCode = domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.AT.CorrectLocalTimeSetter.exe"));

                    Assert.Equal(1, exitCode);
                    Assert.Equal(0x1B, await answered);
                    Assert.True(DateTime.UtcNow < before.AddDays(1));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
        }
    }
}
