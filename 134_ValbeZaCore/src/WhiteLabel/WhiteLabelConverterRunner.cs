using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.WhiteLabel
{
    /// <summary>
    /// Moves user data into a branded edition's folder, skipping folders and files that are tied to
    /// the machine or rebuilt at runtime.
    /// </summary>
    class WhiteLabelConverterRunner
    {
        /// <summary>
        /// Matched by name; the trailing asterisk in the backup entry matches every backup folder
        /// regardless of suffix.
        /// </summary>
        private static readonly string[] filteredFolderNames =
        {
            "AddOns",
            "Icons",
            "ImportedPackages",
            "LicenseEmailTemplates",
            "TA",
            "Sounds",
            "Files",
            "Bin",
            "TempBin",
            "Backup*",
        };

        /// <summary>
        /// These files are machine-dependent, caches or locks, so carrying them across could clash
        /// with the new installation.
        /// </summary>
        private static readonly string[] filteredFileNames =
        {
            "ValbeZa_Currencies_Cache.csv",
            "ServerMessages.sqlite3",
            "Setting (Machine-Dependent).xml",
            "Sync.lock",
            "Version.xml",
            "Recording-Settings.json"
        };

        private readonly ICore core;
        internal WhiteLabelConverterRunner(ICore core)
        {
        }

        internal void ConvertUserDirectory()
        {
        }

        private string EnsureTempDirectory()
        {
            return null;
        }

        private IEnumerable<string> CopyFiles(string directory)
        {
            return null;
        }

        private IEnumerable<string> CopyFiles(string directory, IWin32Window window)
        {
            return null;
        }

        private string GetTempDirectory()
        {
            return null;
        }

        /// <summary>
        /// The rename runs only after the copy into the temp directory has finished, so an
        /// interrupted copy leaves the old folder untouched.
        /// </summary>
        private void PerformUserDirectoryRename(string tempOldUserDir, IEnumerable<string> files)
        {
        }
    }
}
