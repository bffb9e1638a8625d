using System;
using System.IO;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class LicenceTests
    {
        /// <summary>
        /// The start logs in to the main service named by "-p App=" (the refusing stand-in on 127.0.0.1);
        /// the refused licence leaves the core Free and the start goes on to its end.
        /// </summary>
        [Fact]
        public void RefusedLicenceLeavesTheCoreFree()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-licence-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });

                Assert.Equal(1, server.RefusedLogins);
                Assert.Equal(CoreType.Free, core.CoreType);
                Assert.True(core.IsLoaded);
            }
        }
    }
}
