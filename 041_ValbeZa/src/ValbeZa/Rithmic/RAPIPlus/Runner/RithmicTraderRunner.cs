/*
 * Declares a launcher for an external Rithmic Trader process. It holds the settings, the datafeed
 * manager and a Process handle. Its members start the program under a cancellation token and
 * locate its executable, working directory, registry installation and credentials file. Other
 * members back up and restore that file, find and close the main window, and release the launcher
 * through Dispose. The bodies are empty or return fixed values: null, or true with a zero window
 * handle.
 */
using System;
using System.Diagnostics;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.Rithmic.RAPIPlus.Runner
{
    public class RithmicTraderRunner : IDisposable
    {
        private readonly RithmicSettings settings;

        private readonly IDatafeedManager manager;

        /// <summary>
        /// The process handle belongs to each instance. CloseRithmicProcess is static, so it cannot
        /// reach this field without an instance.
        /// </summary>
        private Process rithmicProcess;

        public static string ExecutableName
        {
            get
            {
                return null;
            }
        }

        private static string InstallationDirectory
        {
            get
            {
                return null;
            }
        }

        public RithmicTraderRunner(IDatafeedManager manager, RithmicSettings settings)
        {
        }

        public void StartRithmicTrader(AlroniaCancellationToken cancellationToken)
        {
        }

        private static bool IsValidPath(string path)
        {
            return true;
        }

        public static void RestoreRithmicTraderCredentialsFile()
        {
        }

        private static void RestoreFile(string path)
        {
        }

        private static string GetBackupFilePath()
        {
            return null;
        }

        private void ReadRegistryInstallation()
        {
        }

        private string GetExecutablePath()
        {
            return null;
        }

        private static string GetCredentialsFilePath()
        {
            return null;
        }

        public static string GetRegistryInstallationVersion()
        {
            return null;
        }

        private string GetWorkingDirectory()
        {
            return null;
        }

        private static bool TryFindMainWindow(out IntPtr windowHandle)
        {
            windowHandle = IntPtr.Zero;
            return true;
        }

        public static void CloseRithmicProcess()
        {
        }

        public void Dispose()
        {
        }
    }
}
