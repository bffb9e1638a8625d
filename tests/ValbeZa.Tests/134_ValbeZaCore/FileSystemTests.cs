using System;
using System.IO;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class FileSystemTests
    {
        /// <summary>
        /// The core's file system copies a directory tree by pattern, overwriting only the files the
        /// predicate names, and gives paths relative to a root.
        /// </summary>
        [Fact]
        public void DirectoryIsCopiedByPatternAndPredicate()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-files-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var files = core.FileSystem;
            var source = Path.Combine(root, "Source");
            var target = Path.Combine(root, "Target");
            Directory.CreateDirectory(Path.Combine(source, "Sub"));
            File.WriteAllText(Path.Combine(source, "a.xml"), "new a");
            File.WriteAllText(Path.Combine(source, "b.xml"), "new b");
            File.WriteAllText(Path.Combine(source, "c.txt"), "c");
            File.WriteAllText(Path.Combine(source, "Sub", "d.xml"), "d");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "a.xml"), "old a");
            File.WriteAllText(Path.Combine(target, "b.xml"), "old b");

            files.CopyDirectory(source, target, "*.xml", (from, to) => Path.GetFileName(to) == "b.xml", true);

            Assert.Equal("old a", File.ReadAllText(Path.Combine(target, "a.xml")));
            Assert.Equal("new b", File.ReadAllText(Path.Combine(target, "b.xml")));
            Assert.False(File.Exists(Path.Combine(target, "c.txt")));
            Assert.Equal("d", File.ReadAllText(Path.Combine(target, "Sub", "d.xml")));
            Assert.Equal(Path.Combine("Sub", "d.xml"), files.GetRelatedPath(Path.Combine(target, "Sub", "d.xml"), target));
        }
    }
}
