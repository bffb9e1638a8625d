using System;
using System.IO;
using System.Net.Sockets;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class UnhandledExceptionTests
    {
        private static Exception Thrown(Exception exception)
        {
            try
            {
                throw exception;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// The core's exception handler tells the program's own faults from network failures (ignored)
        /// and from plug-ins built against another version (the plug-in's fault).
        /// </summary>
        [Fact]
        public void OnlyTheProgramsOwnFaultsAreUnexpected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-exceptions-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.True(core.IsUnexpectedException(Thrown(new InvalidOperationException("fault"))));
            Assert.False(core.IsUnexpectedException(Thrown(new SocketException())));
            Assert.False(core.IsUnexpectedException(Thrown(new MissingMethodException("Plugin", "Removed"))));
        }
    }
}
