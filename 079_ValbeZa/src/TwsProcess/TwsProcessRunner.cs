/*
 * Locates, launches and watches an external Tws client process. FindTwsDirectory picks the install
 * folder from candidate paths. LaunchTws uses IBConfig.WithJava to choose a C# client, a Java
 * client or the gateway, and first prunes that client's log file once its stamp is a week old.
 * CreateProcess builds the Process from the trading-config visibility setting and stores it in the
 * shared process field. When the process exits, HandleProcessExit either ends the application or
 * reports success with IBCUsername.
 */
using Alronia.Framework.NET35;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Controls.Classes;
using ValbeZa.Helper;
using ValbeZa.IBDatafeed.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker;
using ValbeZa.Properties;
using ValbeZa.UserInput;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using ScriptControls;
using ValbeZa.IBDatafeed;
using InteractiveBrokersDatafeed;

namespace TwsProcess
{
    internal sealed partial class TwsProcessRunner
    {
        private readonly string settingsKey;

        /// <summary>
        /// Holds the most recently created process; CreateProcess replaces it and attaches
        /// OnProcessExited to it.
        /// </summary>
        private Process process;

        private ICore Core { get; }

        private string JavaPath { get; }

        private string ControllerDirectory { get; }

        private string TwsDirectory { get; }

        private string TwsExecutablePath { get; }

        private string TwsArguments { get; }

        public bool IsRunning { get; }

        public TwsProcessRunner(TwsDatafeed datafeed)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Candidates are file paths, checked in order: the first existing file wins and its parent
        /// folder is returned as an absolute path, or null when none exists.
        /// </summary>
        private string FindTwsDirectory()
        {
            foreach (string text in this.GetTwsCandidatePaths())
            {
                if (File.Exists(text))
                {
                    return Path.GetFullPath(Path.GetDirectoryName(text));
                }
            }

            return null;
        }

        private void ShowDisclaimer()
        {
            string disclaimer = Resources.broker_disclaimer_ib;
            // Either answer leads to ExitApplication, so dismissing the box always terminates with
            // exit code 1.
            ScriptControl.ShowMessageBox(disclaimer, MsgBoxType.Yesno, Resources.IBDatafeed_ErrorMessage, delegate (DialogResult x)
            {
                bool flag = x == DialogResult.Yes;
                if (flag)
                {
                    this.ExitApplication();
                }
                else
                {
                    this.ExitApplication();
                }
            }, System.Windows.Forms.MessageBoxIcon.Asterisk, true);
        }


        private void ExitApplication()
        {
            Environment.Exit(1);
        }

        private void Cleanup()
        {
        }

        /// <summary>
        /// Nothing happens when the path is empty, the dictionary is null, or the stamp is missing
        /// or empty. Otherwise the stamp goes through DateTime.Parse, so a stamp that cannot be
        /// parsed throws out of this method.
        /// </summary>
        private static void DeleteOldLogFile(string logFilePath, Dictionary<string, string> logStamps)
        {
            // 604800000 ms is 604800 seconds, which is seven days. For example, a stamp of noon on
            // day 1 makes the file deletable from noon on day 8.
            long value = 604800000L;
            string stamp = null;
            bool flag = string.IsNullOrEmpty(logFilePath) || logStamps == null || !logStamps.TryGetValue(logFilePath, out stamp) || string.IsNullOrEmpty(stamp);
            if (!flag)
            {
                bool flag1 = DateTime.Now >= DateTime.Parse(stamp).AddMilliseconds((double)value);
                if (flag1)
                {
                    if (File.Exists(logFilePath))
                    {
                        File.Delete(logFilePath);
                    }
                    // The log entry is written once the stamp has expired, whether or not the file
                    // was still there to delete.
                    Logger.SystemLogger.Log($"Delete old Tws logfile > &apos;{logFilePath}&apos; because it older than {value:hh\\:mm} (Ticks = {value}, ms = {value / (decimal)10000000}, sec = {value / (decimal)10000000}.", (IComponent)null);
                }
            }
        }

        private void LaunchTws()
        {
            // The "csharp" branch returns, so it does not fall into the else below and start the
            // gateway.
            bool flag = IBConfig.WithJava == "csharp";
            if (flag)
            {
                TwsProcessRunner.DeleteOldLogFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sharp", "diag.txt"), IBConfig.TwsLogStampMessage);
                this.StartCSharpClient();
                return;
            }
            // Any other WithJava value, including null, starts the gateway without pruning any
            // log.
            bool flag2 = IBConfig.WithJava == "java";
            if (flag2)
            {
                TwsProcessRunner.DeleteOldLogFile(Path.Combine(this.TwsDirectory, "log", "log.0.txt"), IBConfig.TwsLogStampMessage);
                this.StartJavaClient();
            }
            else
            {
                this.StartGateway();
            }
        }

        private Process CreateProcess()
        {
            // A previous process that is still running is disposed before the field is
            // overwritten.
            if (process != null && !process.HasExited)
            {
                process.Dispose();
                process = null;
            }

            // "Show" gives a normal window and is the only value that allows one to be created.
            // "AutoMinimize" gives a minimized style and any other value a hidden one. The
            // comparisons are ordinal, so case must match exactly.
            string configFieldValue = ScriptControl.GetTradingConfigFieldValue(nameof(Options.IBRunnerVisibilityMode));

            process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = TwsExecutablePath,
                    Arguments = TwsArguments,
                    CreateNoWindow = !configFieldValue.Equals($"{nameof(IBGatewayWindowVisibility.Show)}", StringComparison.Ordinal),
                    UseShellExecute = true,
                    WorkingDirectory = Path.GetDirectoryName(TwsExecutablePath),
                    WindowStyle = (configFieldValue.Equals($"{nameof(IBGatewayWindowVisibility.AutoMinimize)}", StringComparison.Ordinal) ? ProcessWindowStyle.Minimized :
                    (configFieldValue.Equals($"{nameof(IBGatewayWindowVisibility.Show)}", StringComparison.Ordinal) ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden))
                },
                EnableRaisingEvents = true
            };

            // Exited fires only because EnableRaisingEvents is set above.
            process.Exited += new EventHandler(OnProcessExited);
            return process;
        }

        /// <summary>
        /// A nonzero exit code with WithStandardCredentials at 0 or 1 shows a message, logs the
        /// code and terminates. An exit code of 0 calls OnControllerSucceeded.
        /// </summary>
        private void HandleProcessExit(Process exitedProcess)
        {
            try
            {
                bool flag = exitedProcess.ExitCode != 0;
                if (flag)
                {
                    int standardCredentials = IBConfig.WithStandardCredentials;
                    if (standardCredentials != 0)
                    {
                        bool flag2 = standardCredentials == 1;
                        if (flag2)
                        {
                            this.ShowMessage("", "", DisplayType.IbControllerExitcodeMessage);
                            Logger.SystemLogger.Log($"IB controller terminated with code: {exitedProcess.ExitCode}", LoggerEventType.Error, Logger.SystemLogger, null);
                            this.ExitApplication();
                        }
                    }
                    else
                    {
                        this.ShowMessage("", "", DisplayType.IbControllerExitcodeMessage);
                        Logger.SystemLogger.Log($"IB controller terminated with code: {exitedProcess.ExitCode}", LoggerEventType.Error, Logger.SystemLogger, null);
                        this.ExitApplication();
                    }
                }
                // After a nonzero exit this is reached only when WithStandardCredentials is
                // neither 0 nor 1, because ExitApplication does not return.
                bool flag3 = exitedProcess.ExitCode == 0;
                if (flag3)
                {
                    this.OnControllerSucceeded(this.IBCUsername);
                }
            }
            catch (Exception ex)
            {
                // Exceptions here, such as from a null process or from reading ExitCode, are
                // logged and not rethrown, so they never escape the Exited event.
                TwsProcessRunner.Log("Error during process termination because of reason: " + ex.Message, true);
            }
        }

        private void OnProcessExited(object sender, EventArgs e)
        {
            // The as cast gives null for a sender that is not a Process; the catch in
            // HandleProcessExit absorbs the resulting failure.
            Process exitedProcess = sender as Process;
            this.HandleProcessExit(exitedProcess);
        }

        /// <summary>
        /// Returns false for null, for an exited process, or when querying the process throws.
        /// </summary>
        private bool IsProcessAlive(Process candidate)
        {
            try
            {
                if (candidate == null || candidate.HasExited)
                {
                    return false;
                }

                // 259 is the Windows STILL_ACTIVE code; ExitCode is only read once the process has
                // exited, and a running process counts as STILL_ACTIVE.
                uint exitCode = candidate.HasExited ? (uint)candidate.ExitCode : 259U;
                return exitCode == 259U || exitCode == 0U;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
