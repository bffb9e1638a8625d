/*
 * Records one imported package file together with how it was written (created, replaced or
 * patched), and undoes it by deleting the installed copy. Remove picks the target from the file
 * extension. Workspace templates go to the core's workspace service with the item's stream.
 * Indicators, conditions and strategies are deleted from their module directories through
 * DeleteInDirectory. Files with any other extension are left alone.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages
{
    internal class ImporterPackageItem : PackageItem
    {
        public enum FileAction
        {
            Created,
            Replaced,
            Patched
        }

        private FileAction _action;

        public FileAction Action
        {
            get => _action;
            set => _action = value;
        }

        private static readonly Regex TemplateAuthTokenRegex =
            new Regex(@"(Session.|\s*\>)(.*)(\<\/Value)",
                RegexOptions.CultureInvariant | RegexOptions.Compiled | RegexOptions.Multiline);

        public ImporterPackageItem()
        {
        }

        public ImporterPackageItem(string packageEntry, string fileSystemEntry, string fullFilePath) : base(packageEntry,
            fileSystemEntry, fullFilePath)
        {
        }

        public ImporterPackageItem(string entry, string fullFilePath) : base(entry, fullFilePath)
        {
        }

        public void Remove(ICore core)
        {
            // The extension is lowercased so that .NT and .nt take the same case.
            switch (Path.GetExtension(FileSystemFile).ToLower())
            {
                case ".aws":
                    core.Workspaces.DeleteWorkspaceTemplateFile(GetStream());
                    break;
                case ".sampleworkspacetemplate":
                    core.Workspaces.DeleteWorkspaceTemplateFile(GetStream());
                    break;
                case ".nt":
                    DeleteInDirectory(core.Indicators.IndicatorDirectory, FileSystemFile);
                    break;
                case ".atcn":
                    DeleteInDirectory(core.Conditions.ConditionDirectory, FileSystemFile);
                    break;
                case ".ats":
                    DeleteInDirectory(core.Strategies.StrategyDirectory, FileSystemFile);
                    break;
            }
        }

        /// <summary>
        /// Deletes baseDir/relativePath only if the resolved path stays under baseDir; an empty
        /// baseDir means the current directory. The added trailing separator stops a sibling such
        /// as C:\Ind2 from passing as part of C:\Ind, and ..\x.nt under C:\Ind resolves to C:\x.nt,
        /// which is refused.
        /// </summary>
        private static void DeleteInDirectory(string baseDir, string relativePath)
        {
            var combined = Path.Combine(baseDir, relativePath);
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(combined);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("Path is outside of the target directory: " + relativePath);
            File.Delete(fullPath);
        }
    }
}
