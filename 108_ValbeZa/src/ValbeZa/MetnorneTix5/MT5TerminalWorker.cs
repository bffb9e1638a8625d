/*
 * Prepares a desktop trading terminal and its API bridge for a connection. The bridge's Windows
 * Installer package is detected through the registry and then installed, replaced or verified with
 * msiexec. Its library, expert, service and template files are copied into each terminal data
 * folder, and its connector service is enabled in services.ini. Running terminals are found by a
 * WMI process query matched against executables in installed programs' folders. They are closed
 * before changes, and the others are restarted afterwards with their original arguments.
 * StartTerminal writes login, server and chart settings into a per-server common.ini and
 * relaunches the attached terminal only when needed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Plugins;
using ICore = ValbeZa.Plugins.ICore;
using ValbeZa.MetnorneTix5.Properties;

namespace ValbeZa.MetnorneTix5
{
    internal class MT5TerminalWorker
    {
        /// <summary>
        /// Subfolder name a terminal data folder must contain. LoadData builds its target paths
        /// under it, and GetDataFolders uses it both as a search pattern and as the marker for
        /// terminal folders.
        /// </summary>
        private const string MQL5_FOLDER_NAME = "MQL5";

        internal const int DefaultMT5ConnectorPort = 8228;
        internal const int DefaultMTAlroniaConnectorPort = 8222;
        internal const string DefaultMT5ConnectorHost = "127.0.0.1";
        /// <summary>
        /// Program Files subfolder of the installed package (see GetMtApi5Path). It is also the
        /// prefix that uninstall entries' display names must start with, compared ignoring case.
        /// </summary>
        private const string Mt5ProductName = "MtApi5";
        /// <summary>
        /// Display-name fragment GetMt5TerminalLocations uses to pick terminal installs from the
        /// installed-programs list.
        /// </summary>
        private const string MetnorneTix5ProductName = "MetnorneTix 5";
        /// <summary>
        /// Run for both installs and uninstalls. It is also stripped from uninstall strings in
        /// GetProductInstallations to derive a product code.
        /// </summary>
        private const string MsiExe = "msiexec.exe";
        /// <summary>
        /// Exact executable path of the attached terminal. Every lookup of the attached process
        /// compares running executable paths against it with plain string equality, so casing and
        /// path form must match what WMI reports.
        /// </summary>
        private string _terminalPath;
        /// <summary>
        /// File name of _terminalPath without its extension. WaitForRespond only uses it to tell
        /// whether a terminal path was set at all.
        /// </summary>
        private string _processName;

        /// <summary>
        /// Bundled installer, chosen once in the constructor from the process platform. Its product
        /// code decides whether the installed package must be replaced.
        /// </summary>
        private readonly string _installerPath;

        private readonly ICore _core;
        /// <summary>
        /// Optional data folder of a running terminal. When it exists, GetDataFolders returns it
        /// alone and skips the search.
        /// </summary>
        private readonly string _dataFolder;

        #region External methods

        /// <summary>
        /// Win32 SendMessageTimeout, used by IsResponding to probe whether the terminal's UI thread
        /// still processes messages.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageTimeout", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessageTimeout(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam,
            int flags, int timeout, out IntPtr pdwResult);
        /// <summary>
        /// With this flag the call returns without waiting out the timeout when the target window's
        /// thread is considered hung.
        /// </summary>
        private const int SMTO_ABORTIFHUNG = 0x2;

        #endregion

        /// <summary>
        /// Porvides work with MetnorneTix5 terminal 
        /// </summary>
        /// <param name="core"></param>
        /// <param name="terminalPath">Path to MetnorneTix5 terminal (terminal.exe or terminal64.exe)</param>
        /// <param name="dataFolder">Data folder of running terminal</param>
        public MT5TerminalWorker(ICore core, string terminalPath, string dataFolder)
        {
            _core = core;
            _dataFolder = dataFolder;
            SetTerminalPath(terminalPath);

            // A null EnvDesc or any platform other than X64 selects the x86 installer. X64, for
            // example, gives Mt5Installers\MtApi5Installer_x64.msi under the install directory.
            string languageSuffix = _core.EnvDesc?.Platform == Platform.X64
                ? "x64"
                : "x86";

            // Getting the build in install, it must be the same
            _installerPath = Path.Combine(_core.InstallDir, "Mt5Installers", "MtApi5Installer_" + languageSuffix + ".msi");
        }

        /// <summary>
        /// Assigned by the owner after construction. EnsureMtApi5Installation and StartTerminal
        /// trace through it directly, so it must be set before either is called.
        /// </summary>
        public ApiLog Logger { get; internal set; }

        /// <summary>
        /// Sets the path and the derived process name together so the two never disagree. A null
        /// path leaves both null, which WaitForRespond and the process lookups treat as no attached
        /// terminal.
        /// </summary>
        public void SetTerminalPath(string terminalPath)

        {
            _terminalPath = terminalPath;
            _processName = Path.GetFileNameWithoutExtension(_terminalPath);
        }

        /// <summary>
        /// Ensures MtApi5 installation
        /// </summary>
        /// <returns></returns>
        public void EnsureMtApi5Installation()
        {
            // Try to install included installer
            InstallOrUpdateMt5Api(_installerPath);
        }

        /// <summary>
        /// Install or update MtApi5 
        /// </summary>
        /// <param name="installerPath">Neccesary version installer path</param>
        /// <returns></returns>
        private void InstallOrUpdateMt5Api(string installerPath)
        {
            // Set when this call installed or replaced the package. At the end it triggers the
            // offer to restart the host application.
            var updated = false;

            // Process snapshot taken only on first use, before any terminal is closed. The same
            // list later drives the multi-instance warning and decides which terminals are
            // restarted, so all branches must share this one Lazy instance.
            var runningTerminals = new Lazy<(string path, string args, int id)[]>(GetRunningTerminalProcesses);

            // Empty means the registry holds no version for the package, which includes the case
            // where the registry read failed.
            var installedVersion = GetInstalledVersion();
            // Need to install it first.
            if (string.IsNullOrWhiteSpace(installedVersion))
            {
                Logger.Trace("MtApi5 is not found on the system.");

                Logger.Trace("Checking if any MT5 terminal is running...");
                // Forces the snapshot here, while the terminals are still running.
                var runningMt5Processes = runningTerminals.Value.Select(t => t.id).ToArray();
                if (runningMt5Processes.Length == 0)
                    Logger.Trace("No MT5 terminal is running.");
                else
                    Logger.Trace("MT5 terminals running - {0}.", runningMt5Processes.Length);

                // Throws unless every terminal ends up closed, so the installation below never
                // runs with a terminal open.
                if (EnsureAllTerminalsAreClosed(runningMt5Processes))
                {
                    Logger.Trace("All running MT5 terminals were closed.");
                }

                Logger.Trace("Installing MtApi5 [installerPath={0}]...", installerPath);
                // Interactive install with the installer's full UI, used when nothing is installed
                // yet.
                Install(installerPath);
                updated = true;
            }
            else
            {
                Logger.Trace("MtApi5 installation is found [installedVersion={0}].", installedVersion);

                // Uninstall entries whose display name starts with the package name, ignoring
                // case. Their ProductId values are derived from the uninstall string.
                var productInstallations = GetProductInstallations().Where(pi =>
                    pi.DisplayName.StartsWith(Mt5ProductName, StringComparison.InvariantCultureIgnoreCase)).ToArray();

                Logger.Trace("Found {0} MtApi5 installations.", productInstallations.Length);

                // Checking if this installation is found.
                var msiProductCode = GetMsiProductCode(installerPath);
                // The bundled installer's ProductCode is compared with each entry's derived
                // ProductId, ignoring case. A match means the bundled build is present and nothing
                // is reinstalled. Example: bundled code {AB12} matches an entry whose uninstall
                // string MsiExec.exe /I{AB12} was reduced to {ab12}.
                if (productInstallations.Any(pi => string.Equals(pi.ProductId, msiProductCode, StringComparison.OrdinalIgnoreCase)) == false)
                {
                    Logger.Trace("Required product installation of MtApi5 is not found.");

                    Logger.Trace("Checking if any MT5 terminal is running...");
                    var runningMt5Processes = runningTerminals.Value.Select(t => t.id).ToArray();
                    if (runningMt5Processes.Length == 0)
                        Logger.Trace("No MT5 terminal is running.");
                    else
                        Logger.Trace("MT5 terminals running - {0}.", runningMt5Processes.Length);

                    if (EnsureAllTerminalsAreClosed(runningMt5Processes))
                    {
                        Logger.Trace("All running MT5 terminals were closed.");
                    }

                    Logger.Trace("Uninstalling existing MtApi5...");
                    // Every matching entry is removed silently before installing, so only the
                    // bundled build remains afterwards.
                    foreach (var mt5ApiInstallation in productInstallations)
                    {
                        UnInstall(mt5ApiInstallation.ProductId);
                    }

                    Logger.Trace("Uninstalling of existing MtApi5 finished.");

                    Logger.Trace("Installing MtApi5 [installerPath={0}] without user interactions...", installerPath);
                    var msiVersion = GetMsiVersion(installerPath);
                    
                    // Silent, elevated install (/qn with runas), unlike the interactive first
                    // install.
                    Install(installerPath, false);
                    
                    updated = true;
                }
            }

            Logger.Trace("Checking MtApi5 installation is present at machine...");
            // Re-reads the registry after either install path. A cancelled or failed msiexec run
            // is caught here, because Install does not read an exit code.
            if (!CheckMt5ApiInstallation())
            { 
                Logger.Trace("MtApi5 was not installed correctly.");
                throw new ConnectionSystemFailureException("MtApi5 was not installed");
            }

            Logger.Trace("Loading needed files into MT5 data folders...");
            var isRestartNeeded = false;
            // Every data folder is processed. The |= keeps a true result even when later folders
            // need no change.
            foreach (var dataFolder in GetDataFolders())
            {
                isRestartNeeded |= LoadData(dataFolder);
            }

            // Files were refreshed while running terminals may still hold the old ones loaded, so
            // those terminals are closed. A fresh process query skips this step when none runs.
            if (isRestartNeeded && IsAnyTerminalRunning())
            { 
                Logger.Trace("Restart of MT5 terminals is required.");

                Logger.Trace("Checking if any MT5 terminal is running...");
                // If neither earlier branch listed the terminals, the snapshot is first taken
                // here, still before closing.
                var runningMt5Processes = runningTerminals.Value.Select(t => t.id).ToArray();
                if (runningMt5Processes.Length == 0)
                    Logger.Trace("No MT5 terminal is running.");
                else
                    Logger.Trace("MT5 terminals running - {0}.", runningMt5Processes.Length);

                if (EnsureAllTerminalsAreClosed(runningMt5Processes))
                {
                    Logger.Trace("All running MT5 terminals were closed.");
                }
            }

            // Read before the length check below forces the Lazy. It is true only when a branch
            // above took the snapshot, which means terminals may have been closed and should now
            // be restarted.
            var hadTerminalsBeforeCheck = runningTerminals.IsValueCreated;
            // Counts terminals from the snapshot, which may predate their closing. Two or more
            // triggers a warning, and answering No aborts with ConnectionFailureException.
            if (runningTerminals.Value.Length > 1)
            {
                Logger.Trace("More than one MT5 terminal is running. In order to work with ValbeZa correctly you need to keep single instance of MetnorneTix5 running.");
                var proceed = ControlsHelper.InvokeOnUiIfRequired(_core, () =>
                      GUIHelper.ShowWarningDialog(_core.GuiManager.MainWindow,
                          string.Format(Resources.Str_Too_many_MetnorneTix5_terminals_are_running, Environment.NewLine),
                          MessageBoxButtons.YesNo));

                if (proceed == DialogResult.No)
                {
                    Logger.Trace("User cancelled connection.");
                    throw new ConnectionFailureException("In order to work with ValbeZa correctly you need to keep single instance of MetnorneTix5 running.");
                }
            }

            if (hadTerminalsBeforeCheck)
            {
                Logger.Trace("Restoring MT5 terminals...");
                // Restore terminals
                foreach (var runningTerminal in runningTerminals.Value)
                {
                    var filename = runningTerminal.path;
                    
                    // The attached terminal is skipped here. StartTerminal is what launches it,
                    // with its /config argument.
                    if (filename == _terminalPath)
                        continue;
                    
                    var args = runningTerminal.args;
                    // Relaunches each terminal with the arguments recovered from its old command
                    // line. WaitForInputIdle gives it up to one second to reach its message loop
                    // before the next one starts.
                    var process = Process.Start(new ProcessStartInfo()
                    { FileName = filename, Arguments = args });
                    process.WaitForInputIdle(1000);
                }
                Logger.Trace("Restore MT5 terminals completed.");
            }
            
            // If updated then need to restart the ValbeZa.
            if (updated)
            {
                Logger.Trace("New MT5Api is installed, a restart of ValbeZa is required.");
                var restartResult =
                    _core.GuiManager.InvokeOnUiIfRequired(gm =>
                        GUIHelper.ShowConfirmationDialog(gm.MainWindow, string.Format(Resources.Str_New_version_of_MT5_api_installed, Environment.NewLine, Environment.NewLine), MessageBoxButtons.YesNo)
                        );
                // Yes restarts the host through the core on the UI thread. Any other answer only
                // logs.
                switch (restartResult)
                {
                    case DialogResult.Yes:
                        {
                            Logger.Trace("Restarting ValbeZa...");
                            ControlsHelper.InvokeOnUiIfRequired(_core, () => _core.Restart(false));
                        }
                        break;
                    default:
                        Logger.Trace("ValbeZa restart cancelled.");
                        break;
                }
            }
        }

        /// <summary>
        /// The installed-terminal executables are computed once. Each running process's executable
        /// path is matched against them with exact, case-sensitive comparison through array
        /// Contains.
        /// </summary>
        private (string path, string args, int id)[] GetRunningTerminalProcesses()
        {
            var possibleFiles = GetMt5TerminalLocations();
            return GetRunningProcesses().Where(p => possibleFiles.Contains(p.path)).ToArray();
        }

        /// <summary>
        /// Returns true when a close was attempted, and false when nothing ran or the user
        /// declined. Either way it throws ConnectionFailureException if any installed terminal
        /// still runs afterwards, so a normal return means none are running.
        /// </summary>
        private bool EnsureAllTerminalsAreClosed(int[] processes)
        {
            var result = false;
            // closing running terminals if any
            if (processes.Length > 0)
            {
                Logger.Trace("Closing MT5 terminals...");
                // With exactly one terminal listed and the attached one running, that terminal is
                // closed without asking. This closes the attached terminal, found by path, rather
                // than the listed id.
                if (processes.Length == 1 && IsTerminalRunning())
                {
                    CloseTerminal();
                    result = true;
                }
                else
                {
                    // Fetches a Process object per id. The join pairs each id with its window
                    // title for the confirmation text, one "[pid:N] title" line per terminal.
                    var processSet = processes.Select(pId => Process.GetProcessById(pId)).ToArray();
                    var dialogsTitles = string.Join(Environment.NewLine,
                        processes.Join(processSet, pId => pId, p => p.Id,
                            (r, rr) => new { Id = r, Title = rr.MainWindowTitle })
                            .Select(p => $"[pid:{p.Id}] {p.Title}"));

                    var mt5TerminalsToClose =
                        ControlsHelper.InvokeOnUiIfRequired(_core, () =>
                            GUIHelper.ShowConfirmationDialog(_core.GuiManager.MainWindow,
                                string.Format(Resources.Str_EnsureAllTerminalsAreClosed, Environment.NewLine,
                                    Environment.NewLine, dialogsTitles, Environment.NewLine, Environment.NewLine),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question));

                    if (mt5TerminalsToClose == DialogResult.Yes)
                    {
                        // Terminals that already exited are skipped. EndMT5Process throws if one
                        // cannot be stopped within its waits.
                        foreach (var t in processSet)
                        {
                            if (!t.HasExited)
                                EndMT5Process(t);
                        }

                        result = true;
                    }
                }

            }

            // Check again if any terminal is running.
            if (IsAnyTerminalRunning())
            {
                Logger.Trace("Not all MT5 terminals were closed.");
                throw new ConnectionFailureException("Please close all instances of MetnorneTix5 before continue.");
            }
            return result;
        }
        
        /// <summary>
        /// Runs installation of specified MtApi5 installer
        /// </summary>
        /// <param name="installerPath">MtApi5 installer</param>
        /// <param name="requireUserInteractions">If need to show properties to user</param>
        private void Install(string installerPath, bool requireUserInteractions = true)
        {
            // /qf shows the installer's full UI, and /qn runs it with no UI. Only silent mode
            // requests elevation through the runas verb. The path is quoted so spaces survive. The
            // call blocks until msiexec exits, and success is judged later through the registry.
            string arguments = requireUserInteractions
                ? "/i \"" + installerPath + "\" /qf"
                : "/i \"" + installerPath + "\" /qn";

            var psi = new ProcessStartInfo(MsiExe, arguments);
            if (!requireUserInteractions)
                psi.Verb = "runas";

            var respondInstall = Process.Start(psi);
            
            respondInstall.WaitForExit();
        }

        /// <summary>
        /// Uninstalls MtApi5 package
        /// </summary>
        /// <param name="productCode">Unique product ID</param>
        private static void UnInstall(string productCode)
        {
            // /x removes the product by its code with no UI, elevated through runas, and blocks
            // until done. The code comes from GetProductInstallations.
            var respondInstall = Process.Start(new ProcessStartInfo(MsiExe, "/x " + productCode + " /qn")
            {
                Verb = "runas"
            });
            respondInstall.WaitForExit();
        }

        /// <summary>
        /// Check if MtApi5 install is success
        /// </summary>
        /// <returns></returns>
        private static bool CheckMt5ApiInstallation()
        {
            // Counts as installed when the registry holds a non-blank ProductVersion.
            return !string.IsNullOrWhiteSpace(GetInstalledVersion());
        }

        /// <summary>
        /// Takes version from installer
        /// </summary>
        /// <param name="installerPath">Path to installer</param>
        /// <returns></returns>
        private static string GetMsiVersion(string installerPath)
        {
            // Opens the package read-only through the Windows Installer COM automation object and
            // queries its Property table. Record fields are numbered from 1 with field 1 holding
            // the property name, so field 2 is the value.
            var type = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            
            var installer = (WindowsInstaller.Installer)Activator.CreateInstance(type);

            const string sql = "SELECT * FROM Property WHERE Property = 'ProductVersion'";
            var database = installer.OpenDatabase(installerPath,
                WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);

            var view = database.OpenView(sql);
            view.Execute();
            var record = view.Fetch();
            var productVersion = record[2];
            view.Close();
            
            return productVersion;
        }

        /// <summary>
        /// Returns product code from MSI installer
        /// </summary>
        /// <param name="installerPath">Path to installer</param>
        /// <returns></returns>
        private static string GetMsiProductCode(string installerPath)
        {
            // Same read as GetMsiVersion, but for ProductCode, the identifier matched against
            // installed entries in InstallOrUpdateMt5Api.
            var type = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            var installer = (WindowsInstaller.Installer)Activator.CreateInstance(type);

            const string sql = "SELECT * FROM Property WHERE Property = 'ProductCode'";
            var database = installer.OpenDatabase(installerPath,
                WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);

            var view = database.OpenView(sql);
            view.Execute();
            var record = view.Fetch();
            var productCode = record[2];
            view.Close();

            return productCode;
        }

        /// <summary>
        /// Returns TRUE is files were loaded
        /// </summary>
        /// <param name="dataFolder"></param>
        /// <returns></returns>
        private static bool LoadData(string dataFolder)
        {
            // Target folders follow the data folder's MQL5 layout, and sources follow the package
            // folder under Program Files. Returns true when any file or the service config
            // changed, which means running terminals need a restart.
            var mql5Folder = Path.Combine(dataFolder, MQL5_FOLDER_NAME);
            var folderTargetMql5Libs = Path.Combine(mql5Folder, "Libraries");
            var folderTargetMql5Expert = Path.Combine(mql5Folder, "Experts");
            var folderTargetMql5Service = Path.Combine(mql5Folder, "Services");
            var folderTargetProfileTemplates = Path.Combine(mql5Folder, "Profiles", "Templates");

            // Copy deps from MtApi5 folder
            var mtApi5Path = GetMtApi5Path();
            // The single | operators evaluate every copy, so all four files are refreshed even
            // after one reports a change. Only the library copy tolerates a missing source; the
            // others throw FileNotFoundException.
            var folderMtApi5Libs = Path.Combine(mtApi5Path, "Libraries");
            var folderMtApi5Expert = Path.Combine(mtApi5Path, "Experts");
            var folderMtApi5Service = Path.Combine(mtApi5Path, "Services");
            var folderMtApi5Templates = Path.Combine(mtApi5Path, "Templates");

            // Copy files 
            var filesCopied =
                CopyIfNewer(folderMtApi5Libs, folderTargetMql5Libs, "MT5Connector.dll", false)
                | CopyIfNewer(folderMtApi5Expert, folderTargetMql5Expert, "MtApi5.ex5")
                | CopyIfNewer(folderMtApi5Service, folderTargetMql5Service, "Mt5ConnectorService.ex5")
                | CopyIfNewer(folderMtApi5Templates, folderTargetProfileTemplates, "ApplyEAs.tpl");

            // Services if not exist will be copied 
            var homeServicesFile = Path.Combine(dataFolder, "config", "services.ini");
            // The services.ini in the data folder's config subfolder is merged with the package's
            // template. A change there also counts as needing a terminal restart.
            var mtApi5ServicesFile = Path.Combine(GetConfigsPath(), "services.ini");
            var serviceConfigChanged = InitService(mtApi5ServicesFile, homeServicesFile);

            return filesCopied || serviceConfigChanged;
        }

        /// <summary>
        /// Get's MtApi5 version
        /// </summary>
        /// <returns>Installed MtApi5 version or empty string</returns>
        private static string GetInstalledVersion()
        {
            // Any exception maps to an empty string, which callers read as not installed.
            try
            {
                return CoreInstanse.Current.SystemRegistry.GetValue<string>(
                    @"HKEY_LOCAL_MACHINE\Software\Microsoft\.NetFramework\v4.0.30319\AssemblyFoldersEx\MtApi5",
                    "ProductVersion", string.Empty);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Folder that holds the package's common.ini and services.ini templates.
        /// </summary>
        private static string GetConfigsPath()
        {
            return Path.Combine(GetMtApi5Path(), "Configs");
        }

        /// <summary>
        /// Return folder of MT API
        /// </summary>
        public static string GetMtApi5Path()
        {
            // In a 32-bit process on 64-bit Windows, SpecialFolder.ProgramFiles resolves to the
            // x86 Program Files folder, so this path follows the process bitness.
            var programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            return Path.Combine(programFilesFolder, Mt5ProductName);
        }

        /// <summary>
        /// Checks if specified file is really an executable of MetnorneTix5
        /// </summary>
        /// <returns></returns>
        public bool CheckTerminalInstallation()
        {
            // Requires both an existing file and a terminal or terminal64 .exe name.
            // IsMt5TerminalFileName sets the exact casing rule.
            return File.Exists(_terminalPath) && IsMt5TerminalFileName(_terminalPath);
        }

        /// <summary>
        /// Starts MT5 terminal process
        /// </summary>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="serverUrl"></param>
        /// <returns>True if needed to restart</returns>
        public bool StartTerminal(string login, string password, string serverUrl)
        {
            // Returns false only when the attached terminal already runs with this config file and
            // no setting changed. Otherwise it stops any running instance and starts a new one.
            Logger.Trace("Creating config file for running MT5...");

            // Compiling config file
            var configsFolderPath = GetConfigsPath();
            var configsFolder = string.Empty;
            if (!string.IsNullOrWhiteSpace(serverUrl))
            {
                // Each run of non-alphanumeric characters becomes one underscore, giving one
                // config folder per server. For example, "Demo-Server 01" becomes Demo_Server_01.
                // Path errors fall back to the shared configs folder below.
                var replaceRegex = new Regex("[^A-Za-z0-9]+");
                try
                {
                    configsFolder = Path.Combine(_core.Settings.DataDirectory, "MetnorneTix5", replaceRegex.Replace(serverUrl, "_"), "configs");
                }
                catch
                { // ignored
                }
            }
            if (string.IsNullOrWhiteSpace(configsFolder))
            {
                configsFolder = Path.Combine(_core.Settings.DataDirectory, "MetnorneTix5", "configs");
            }

            if (!Directory.Exists(configsFolder))
                Directory.CreateDirectory(configsFolder);

            // Refreshes the working copy from the template whenever their write times differ. This
            // method rewrites the copy every time, so the next call normally starts again from the
            // template and reapplies the edits.
            CopyIfNewer(configsFolderPath, configsFolder, "common.ini");


            // Set by any edited setting, including Server and MaxBars. Any change forces a
            // terminal restart.
            bool loginPasswordChanged = false;
            // Working with config
            var cfgFilePath = Path.Combine(configsFolder, "common.ini");

            var cfgFileLines = File.ReadAllLines(cfgFilePath);
            for (var i = 0; i < cfgFileLines.Length; i++)
            {
                string t = cfgFileLines[i];
                if (string.IsNullOrWhiteSpace(t))
                    continue;
                // On a [Common] header, the inner loop advances i until a line starts with '['. t
                // keeps that header, so the [Charts] check right after still catches a section
                // that directly follows. Example: [Common], Login=1, [Charts], MaxBars=500 edits
                // Login at i=1, stops at i=2, then handles MaxBars at i=3.
                if (t.Contains("[Common]"))
                {
                    t = cfgFileLines[i + 1];
                    while (!t.StartsWith("[", StringComparison.InvariantCulture) && ++i < cfgFileLines.Length)
                    {
                        t = cfgFileLines[i];
                        if (t.StartsWith("Login=", StringComparison.InvariantCulture))
                        {
                            // A blank login, password or server leaves the file's existing line
                            // untouched.
                            if (!string.IsNullOrWhiteSpace(login))
                            {
                                var newLogin = $"Login={login}";
                                if (!string.Equals(t.Trim(), newLogin, StringComparison.InvariantCulture))
                                {
                                    cfgFileLines[i] = newLogin;
                                    loginPasswordChanged = true;
                                }
                            }
                        }
                        else
                        if (t.StartsWith("Password=", StringComparison.InvariantCulture))
                        {
                            if (!string.IsNullOrWhiteSpace(password))
                            {
                                var newPassword = $"Password={password}";
                                if (!string.Equals(t.Trim(), newPassword, StringComparison.InvariantCulture))
                                {
                                    cfgFileLines[i] = newPassword;
                                    loginPasswordChanged = true;
                                }
                            }
                        }
                        else
                        if (t.StartsWith("Server=", StringComparison.InvariantCulture) && !string.IsNullOrWhiteSpace(serverUrl))
                        {
                            var newServer = $"Server={serverUrl}";
                            if (!string.Equals(t.Trim(), newServer, StringComparison.InvariantCulture))
                            {
                                cfgFileLines[i] = newServer;
                                loginPasswordChanged = true;
                            }
                        }
                    }
                }
                if (t.Contains("[Charts]"))
                {
                    t = cfgFileLines[i + 1];
                    while (!t.StartsWith("[", StringComparison.InvariantCulture) && ++i < cfgFileLines.Length)
                    {
                        t = cfgFileLines[i];
                        if (t.StartsWith("MaxBars=", StringComparison.InvariantCulture))
                        {
                            // The chart bar limit comes from the host's history preference and is
                            // rewritten only when it differs.
                            int maxBars = _core.PreferenceManager.HistMaxBarsInChart;
                            var maxBarsParam = string.Format("MaxBars={0}", maxBars);
                            if (!string.Equals(t.Trim(), maxBarsParam, StringComparison.InvariantCulture))
                            {
                                cfgFileLines[i] = maxBarsParam;
                                loginPasswordChanged = true;
                            }
                        }
                    }
                }
            }

            // Always written back, even when nothing changed.
            File.WriteAllLines(cfgFilePath, cfgFileLines);
            // This exact /config argument is also searched in the running terminal's arguments, to
            // tell whether it was started with this file.
            var cfgFilePathParam = "/config:\"" + cfgFilePath + "\"";

            var terminalProcessInfo = GetTerminalProcessInfo();
            if (terminalProcessInfo.HasValue)
            {
                var processById = GetTerminalProcess();
                // Reuse requires the process to be alive, no edits, and the same config argument.
                // Anything else ends the process, and EndMT5Process ignores a null one.
                if (processById != null && !processById.HasExited && !loginPasswordChanged &&
                    terminalProcessInfo.Value.args.IndexOf(cfgFilePathParam, StringComparison.InvariantCulture) >= 0)
                {
                    return false;
                }

                EndMT5Process(processById);
            }
            // Started without waiting for the terminal to load.
            Process.Start(new ProcessStartInfo() { FileName = _terminalPath, Arguments = cfgFilePathParam });

            return true;
        }

        /// <summary>
        /// Asks the main window to close and allows two seconds. If there is no window to close or
        /// the process does not exit in time, it is killed and given two more seconds before
        /// ConnectionSystemFailureException is thrown.
        /// </summary>
        private void EndMT5Process(Process proc)
        {
            if (proc == null) return;
            Logger.Trace("Closing MT5 terminal [pid={0}]...", proc.Id);
            
            if (!proc.CloseMainWindow() || !proc.WaitForExit(2000))
            {
                proc.Kill();
            }

            if (!proc.WaitForExit(2000))
            {
                throw new ConnectionSystemFailureException(
                    Resources.Str_Close_MetnorneTix_Required);
            }
        }

        /// <summary>
        /// The first running process with this exact path wins. When none match, FirstOrDefault on
        /// the tuple yields a default with a null path, which is mapped to null.
        /// </summary>
        private (string path, string args, int id)? GetTerminalProcessInfo()
        {
            if (string.IsNullOrWhiteSpace(_terminalPath))
                return null;

            var process = GetRunningProcesses().FirstOrDefault(i => i.path == _terminalPath);
            if (string.IsNullOrWhiteSpace(process.path))
                return null;

            return process;
        }

        /// <summary>
        /// A default tuple has id 0, so no match returns null. Otherwise a Process is fetched by
        /// that id.
        /// </summary>
        private Process GetTerminalProcess()
        {
            if (string.IsNullOrWhiteSpace(_terminalPath))
                return null;

            var processId = GetRunningProcesses().FirstOrDefault(i => i.path == _terminalPath).id;

            if (processId > 0)
                return Process.GetProcessById(processId);

            return null;
        }

        /// <summary>
        /// Waits for terminal until it responds
        /// </summary>
        public void WaitForRespond()
        {
            // IF processName is empty, it means that setting the working folder 
            // was not determined by AgefenneTia and the terminal is not running
            if (string.IsNullOrWhiteSpace(_processName))
                return;

            // Throws a plain Exception when the attached terminal is not running.
            var terminalProcess = GetTerminalProcess();
            if (terminalProcess == null || terminalProcess.HasExited)
                throw new Exception("Terminal exited");

            // Waits up to ten seconds for input idle. Refresh then discards cached process data so
            // MainWindowHandle is current for the probe. An unresponsive window only logs a
            // warning.
            terminalProcess.WaitForInputIdle(10000);
            terminalProcess.Refresh();
            if (!IsResponding(terminalProcess))
            {
                _core.Log.Info(InfoLogLevel.Warning, "MT 5", "Not Responding");
            }
        }

        public void CloseTerminal()
        {
            var terminalProcess = GetTerminalProcess();
            if (terminalProcess != null && !terminalProcess.HasExited)
            {
                // Looks the process up again by id to get a fresh Process object before ending it.
                terminalProcess = Process.GetProcessById(terminalProcess.Id);
                EndMT5Process(terminalProcess);
            }
        }

        /// <summary>
        /// Returns TRUE id attached terminal is running
        /// </summary>
        /// <returns></returns>
        public bool IsTerminalRunning()
        {
            // True whenever any running process has exactly _terminalPath as its executable path.
            return GetTerminalProcess() != null;
        }

        /// <summary>
        /// Is any instance of MT5 terminal running
        /// </summary>
        /// <returns></returns>
        public bool IsAnyTerminalRunning()
        {
            // Uses the same path matching as GetRunningTerminalProcesses, but Any stops at the
            // first match.
            var runningProcesses = GetRunningProcesses();
            var possibleFiles = GetMt5TerminalLocations();
            var result = runningProcesses.Any(p => possibleFiles.Contains(p.path));
            return result;
        }

        /// <summary>
        /// Returns array of installed terminal paths
        /// </summary>
        public static string[] GetMt5TerminalLocations()
        {
            // Install folders come from the installed-programs list, and an empty InstallLocation
            // fails Directory.Exists and is skipped. Only top-level executables that pass
            // IsMt5TerminalFileName are kept. The list is not deduplicated, so entries sharing a
            // folder repeat paths.
            var locations = new List<string>();
            try
            {
                // Matching the display name is case-sensitive, so any program whose name contains
                // "MetnorneTix 5" or "MT5" is searched. Errors are logged and leave the list
                // partial.
                var installationsDirectories = GetProductInstallations()
                    .Where(pi => pi.DisplayName.Contains(MetnorneTix5ProductName) || pi.DisplayName.Contains("MT5"))
                    .ToArray()
                    .Select(pi => pi.InstallLocation);

                foreach (var installationDir in installationsDirectories)
                {
                    if (!Directory.Exists(installationDir)) continue;
                    
                    try
                    {
                        var possibleFiles = Directory.EnumerateFiles(installationDir, "*.exe", SearchOption.TopDirectoryOnly)
                            .Where(IsMt5TerminalFileName)
                            .ToArray();

                        locations.AddRange(possibleFiles);
                    }
                    catch (Exception ex)
                    {
                        CoreInstanse.Current.Log.Info(InfoLogLevel.Info, nameof(MT5TerminalWorker), ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                CoreInstanse.Current.Log.InfoException(nameof(MT5TerminalWorker), ex);
            }

            return locations.ToArray();
        }

        /// <summary>
        /// Checks if specified file name is a name of MT5 terminal executable file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsMt5TerminalFileName(string fileName)
        {
            // Comparison is exact and case-sensitive: terminal64.exe passes, while Terminal.exe or
            // terminal.EXE fail.
            var name = Path.GetFileNameWithoutExtension(fileName);
            if (name != "terminal" && name != "terminal64")
                return false;
            return Path.GetExtension(fileName) == ".exe";
        }

        #region Private methods

        /// <summary>
        /// Get's all data folders
        /// </summary>
        private string[] GetDataFolders()
        {
            // Lookup order: first, the given data folder alone. Otherwise, every directory under
            // the roaming application-data Terminal folder that contains an MQL5 subfolder and
            // passes IsTerminalDir. If that folder is absent, the folders of installed terminal
            // executables that hold MQL5 directly.
            if (!string.IsNullOrWhiteSpace(_dataFolder) && Directory.Exists(_dataFolder))
                return new[] { _dataFolder };

            var terminalFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaQuotes", "Terminal");

            if (!Directory.Exists(terminalFolderPath))
                return GetMt5TerminalLocations()
                    .Select(f => Path.GetDirectoryName(f))
                    .Where(d => Directory.Exists(Path.Combine(d, MQL5_FOLDER_NAME)))
                    .ToArray();

            return Directory.GetDirectories(terminalFolderPath, MQL5_FOLDER_NAME, SearchOption.AllDirectories)
                .Select(d => Path.GetDirectoryName(d))
                .Where(IsTerminalDir)
                .ToArray();
        }

        /// <summary>
        /// Checks if specified path is a metnornetix 5 terminal folder
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static bool IsTerminalDir(string dir)
        {
            // Must be MD5 hash
            return Path.GetFileNameWithoutExtension(dir).Length == 32; 
        }

        /// <summary>
        /// Initializes service config
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="targetFileName"></param>
        /// <returns></returns>
        private static bool InitService(string sourceFileName, string targetFileName)
        {
            // Returns true when it wrote services.ini: the target was missing or blank and the
            // template was written, had no connector entry and the template was appended, or had
            // the entry disabled and it was switched on. An existing enabled entry returns false.
            const string serviceAnchor = "<service>name=Mt5ConnectorService";
            var newConnector = File.ReadAllText(sourceFileName);
            var existConnectors = File.Exists(targetFileName) ? File.ReadAllText(targetFileName) : string.Empty;

            if (!string.IsNullOrWhiteSpace(existConnectors))
            {
                // Newlines and spaces are removed only for searching, so the anchor matches even
                // when written with spaces. For example, "<service>" then newline then "name =
                // Mt5ConnectorService" flattens to the anchor form.
                string flatConnectors = existConnectors.Replace(Environment.NewLine, "").Replace(" ", "");
                var serviceConnectorLineStart = flatConnectors.IndexOf(serviceAnchor, StringComparison.OrdinalIgnoreCase);
                if (serviceConnectorLineStart >= 0)
                {
                    var serviceConnectorLineCloser =
                        flatConnectors.IndexOf("</service>",
                            serviceConnectorLineStart + serviceAnchor.Length, StringComparison.OrdinalIgnoreCase);
                    // enabled=0 counts only if it lies between the anchor and the next </service>.
                    // If no closer exists, the index is -1 and the entry is treated as enabled.
                    var disabledStatementIndex =
                        flatConnectors.IndexOf("enabled=0", serviceConnectorLineStart, StringComparison.OrdinalIgnoreCase);
                    
                    var disabled = disabledStatementIndex >= serviceConnectorLineStart &&
                        disabledStatementIndex <= serviceConnectorLineCloser;

                    // The rewrite works on the original text, so every "enabled=0" in the file
                    // becomes "enabled=1", matched case-sensitively.
                    if (disabled)
                    {
                        // just replacing
                        File.WriteAllText(targetFileName, existConnectors.Replace("enabled=0", "enabled=1"));
                        return true;
                    }
                }
                else
                {
                    File.WriteAllText(targetFileName, existConnectors + Environment.NewLine + newConnector);
                    return true;
                }
            }
            else
            {
                // Simple write into the file
                File.WriteAllText(targetFileName, newConnector);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies and checks newer file
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="destinationDir"></param>
        /// <param name="fileName"></param>
        /// <param name="throwException"></param>
        /// <returns>Returns true if file was copied</returns>
        private static bool CopyIfNewer(string sourceDir, string destinationDir, string fileName, bool throwException = true)
        {
            // Only equal last-write times count as up to date, so a destination that differs
            // either way, older or newer, is overwritten. The destination folder must already
            // exist, because File.Copy does not create it.
            var sourceFile = Path.Combine(sourceDir, fileName);
            var destinationFile = Path.Combine(destinationDir, fileName);

            if (!File.Exists(sourceFile))
            {
                if (!throwException)
                    return false;
                throw new FileNotFoundException("File not found.", sourceFile);
            }

            if (File.Exists(destinationFile) && File.GetLastWriteTime(destinationFile) == File.GetLastWriteTime(sourceFile))
            {
                return false;
            }
            File.Copy(sourceFile, destinationFile, true);
            return true;
        }
        /// <summary>
        /// Returns all running processes
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<(string path, string args, int id)> GetRunningProcesses()
        {
            // Queries all processes through WMI. The method is an iterator, so it runs only when
            // enumerated, and the searcher and results are disposed when enumeration ends or stops
            // early.
            var query = "SELECT ProcessId, ExecutablePath, CommandLine FROM Win32_Process";
            using (var searcher = new ManagementObjectSearcher(query))
            using (var results = searcher.Get())
            {
                // ProcessId arrives as an unsigned 32-bit value, so it is unboxed as uint before
                // the conversion to int.
                var qq = results.Cast<ManagementObject>().Select(mo => new
                {
                    Id = (int)(uint)mo["ProcessId"],
                    Path = (string)mo["ExecutablePath"],
                    CommandLine = (string)mo["CommandLine"]
                });

                foreach (var p in qq)
                {
                    // Processes whose path or command line WMI does not return are skipped, so
                    // they never count as running terminals.
                    if (string.IsNullOrWhiteSpace(p.CommandLine) || string.IsNullOrWhiteSpace(p.Path))
                        continue;

                    // Arguments are the command line with the executable path removed, the quoted
                    // form first. For example, "D:\T\terminal64.exe" /portable leaves /portable.
                    var args = p.CommandLine.Replace("\"" + p.Path + "\"", "")
                        .Replace(p.Path, "")
                        .Trim();

                    yield return (p.Path, args, p.Id);
                }
            }
        }

        private static IEnumerable<ProductInstallationInfo> GetProductInstallations()
        {
            return CoreInstanse.Current.SystemRegistry.GetInstalledPrograms(key =>
            {
                var displayName = key("DisplayName")?.ToString() ?? string.Empty;
                var displayVersion = key("DisplayVersion")?.ToString() ?? string.Empty;
                var installLocation = key("InstallLocation")?.ToString() ?? string.Empty;
                var uninstallString = key("UninstallString")?.ToString() ?? string.Empty;
                // ProductId is the uninstall string lowercased with "msiexec.exe /i" removed, so
                // "MsiExec.exe /I{AB12}" becomes "{ab12}". Entries without that prefix keep their
                // whole lowercased uninstall string.
                return new ProductInstallationInfo(
                    uninstallString?.ToLower().Replace(MsiExe + " /i", string.Empty),
                    displayName,
                    displayVersion,
                    installLocation,
                    uninstallString);
            });
        }

        /// <summary>
        /// Sends message 0, which does nothing, to the main window. A zero return means the call
        /// timed out or failed.
        /// </summary>
        private static bool IsResponding(Process process, int timeout = 2000)
        {
            IntPtr lRes;
            return SendMessageTimeout(new HandleRef(process, process.MainWindowHandle), 0, IntPtr.Zero, IntPtr.Zero, SMTO_ABORTIFHUNG, timeout, out lRes) != IntPtr.Zero;
        }
        #endregion

        /// <summary>
        /// Immutable snapshot of one installed-program entry, as read in GetProductInstallations.
        /// </summary>
        private class ProductInstallationInfo
        {
            public string ProductId { get; }
            public string DisplayName { get; }
            public string DisplayVersion { get; }
            public string InstallLocation { get; }
            public string UninstallString { get; }

            public ProductInstallationInfo(string productId, string displayName, string displayVersion, string installLocation, string uninstallString)
            {
                ProductId = productId;
                DisplayName = displayName;
                DisplayVersion = displayVersion;
                InstallLocation = installLocation;
                UninstallString = uninstallString;
            }
        }
    }
}
