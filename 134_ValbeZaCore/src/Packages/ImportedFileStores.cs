using System.IO;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// Where the core keeps the files a package imports (its workspace templates, indicators, conditions and
    /// strategies): the package manager writes them into the data directory, under their paths in the package.
    /// </summary>
    internal static class ImportedFileStores
    {
        extension(ICore core)
        {
            public ImportedFileStore Workspaces => new ImportedFileStore(core.GetDataDirectory());

            public ImportedFileStore Indicators => new ImportedFileStore(core.GetDataDirectory());

            public ImportedFileStore Conditions => new ImportedFileStore(core.GetDataDirectory());

            public ImportedFileStore Strategies => new ImportedFileStore(core.GetDataDirectory());
        }
    }

    internal sealed class ImportedFileStore
    {
        private readonly string _directory;

        public ImportedFileStore(string directory)
        {
            _directory = directory;
        }

        public string IndicatorDirectory => _directory;

        public string ConditionDirectory => _directory;

        public string StrategyDirectory => _directory;

        /// <summary>
        /// Deletes the workspace template files (.aws, .sampleworkspacetemplate) that hold the template the
        /// stream holds.
        /// </summary>
        public void DeleteWorkspaceTemplateFile(Stream template)
        {
            byte[] bytes;
            using (template)
            using (var copy = new MemoryStream())
            {
                template.CopyTo(copy);
                bytes = copy.ToArray();
            }

            if (!Directory.Exists(_directory))
                return;

            foreach (var file in Directory.EnumerateFiles(_directory, "*.*", SearchOption.AllDirectories)
                         .Where(f => f.EndsWith(".aws", System.StringComparison.OrdinalIgnoreCase) || f.EndsWith(".sampleworkspacetemplate", System.StringComparison.OrdinalIgnoreCase))
                         .ToList())
            {
                if (new FileInfo(file).Length == bytes.Length && File.ReadAllBytes(file).SequenceEqual(bytes))
                    File.Delete(file);
            }
        }
    }
}
