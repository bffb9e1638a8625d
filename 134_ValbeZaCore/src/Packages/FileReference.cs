/*
 * Holds a file path and shows it through ToString, relative to an optional base directory.
 */
using System;
using System.IO;

namespace ValbeZa.Core.Packages
{
    internal class FileReference
    {
        private readonly string _fullFilePath;
        private readonly string _baseDir;

        public string FullFilePath => _fullFilePath;

        /// <summary>
        /// With no base directory, or with a path that doesn't start with the base (compared
        /// case-insensitively), the full path is shown; otherwise the rest after the base is shown,
        /// with leading separators trimmed.
        /// </summary>
        private string DisplayName => string.IsNullOrEmpty(_baseDir) ? _fullFilePath :
                _fullFilePath.StartsWith(_baseDir, StringComparison.OrdinalIgnoreCase)
                    ? _fullFilePath.Substring(_baseDir.Length).TrimStart(Path.DirectorySeparatorChar.AsAr())
                    : _fullFilePath;

        /// <param name="baseDir">Base directory, entries are relative to it</param>
        public FileReference(string fullFilePath, string baseDir = null)
        {
            _fullFilePath = fullFilePath;
            _baseDir = baseDir;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
