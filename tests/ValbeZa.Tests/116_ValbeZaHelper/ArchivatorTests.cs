using System.IO;
using System.Linq;
using System.Text;
using ValbeZa.Plugins.Archivators;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class ArchivatorTests
    {
        [Fact]
        public void CoreArchivatorWritesAndReadsBackAPasswordedZip()
        {
            var archivator = new ValbeZa.Core.Factory().CreateArchivator();
            var zip = new MemoryStream();
            var entries = new[]
            {
                new ArchiveEntry("logs/", null),
                new ArchiveEntry("logs/core.log", new MemoryStream(Encoding.UTF8.GetBytes("started"))),
            };
            archivator.Save(new ArchiveDefinition(zip, "support", "secret", entries));

            using (var archive = archivator.Open(new MemoryStream(zip.ToArray()), "secret"))
            {
                var read = archive.ToList();
                Assert.Equal(new[] { "logs/", "logs/core.log" }, read.Select(e => e.Name));
                Assert.True(read[0].IsDirectory);
                Assert.Equal("started", Encoding.UTF8.GetString(read[1].Data));
            }
        }
    }
}
