using System;
using System.IO;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Log
{
    public class LogTests
    {
        [Fact]
        public void LoggerWritesEntriesToItsFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "ValbeZaLogTest_" + Guid.NewGuid().ToString("N"), "test.log");

            var logger = new ValbeZa.Log.LogManager().CreateLogger("Test", path);
            logger.Info(InfoLogLevel.Warning, "Feed", "Reconnect {0} of {1}", 2, 5);
            logger.InfoException("Feed", new InvalidOperationException("socket closed"));
            (logger as IDisposable)?.Dispose();

            var text = File.ReadAllText(path);
            Assert.Contains("WARN Test Feed: Reconnect 2 of 5", text);
            Assert.Contains("ERROR Test Feed: socket closed", text);
            Assert.Contains("System.InvalidOperationException: socket closed", text);
        }
    }
}
