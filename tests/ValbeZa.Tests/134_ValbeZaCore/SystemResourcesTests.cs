using System;
using System.Collections.Concurrent;
using System.IO;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class SystemResourcesTests
    {
        /// <summary>
        /// Memory use past the limit raises the resource warning; the handler of a core started over a
        /// minute ago shows it after its delay (with the prompts off, in the log) and then that it is
        /// postponed; the handler of a core just started ignores it.
        /// </summary>
        [Fact]
        public void MemoryWarningIsShownOnceTheStartIsPast()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-resources-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var logged = new BlockingCollection<InfoLogMessage>();
            core.Log.InfoRecordAdded += (sender, e) =>
            {
                if (e.Message.Source.Contains("System resources") || e.Message.Source.Contains("Memory warning"))
                    logged.Add(e.Message);
            };

            var started = new Mock<ICore>();
            started.Setup(c => c.StartTime).Returns(DateTime.UtcNow.AddMinutes(-2));
            started.Setup(c => c.GetUsedMemory()).Returns(SystemResourcesManager.MemoryWarningLimit + (5L << 20));
            var starting = new Mock<ICore>();
            starting.Setup(c => c.StartTime).Returns(DateTime.UtcNow);
            using (var handler = new SystemResourcesWarningHandler(started.Object, 20))
            using (var ignoring = new SystemResourcesWarningHandler(starting.Object, 20))
            {
                handler.Init();
                ignoring.Init();
                SystemResourcesManager.CheckMemory(core);
                SystemResourcesManager.CheckMemory(started.Object);

                InfoLogMessage warning, postponed, more;
                Assert.True(logged.TryTake(out warning, 5000));
                Assert.Contains((SystemResourcesManager.MemoryWarningLimit >> 20) + 5 + " MB", warning.Message);
                Assert.True(logged.TryTake(out postponed, 5000));
                Assert.Equal("Memory warning postponed", postponed.Source);
                Assert.False(logged.TryTake(out more, 300));
            }
        }
    }
}
