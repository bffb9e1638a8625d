using System.Collections.Generic;
using Alronia.Framework.NET35;
using ValbeZa.Helper;
using ValbeZa.IBDatafeed;
using ValbeZa.IBDatafeed.Properties;

namespace TwsProcess
{
    /// <summary>
    /// The members the launcher's first half calls. Nothing creates the launcher (its constructor, Start and
    /// Stop are emptied).
    /// </summary>
    partial class TwsProcessRunner
    {
        /// <summary>The user name the IB controller logs in with; no setting gives one.</summary>
        private string IBCUsername => null;

        /// <summary>The executables the gateway may be started from: the configured one.</summary>
        private IEnumerable<string> GetTwsCandidatePaths()
        {
            if (!string.IsNullOrEmpty(this.TwsExecutablePath))
                yield return this.TwsExecutablePath;
        }

        /// <summary>Starts the configured executable with its arguments, as CreateProcess describes it.</summary>
        private void StartGateway()
        {
            this.CreateProcess().Start();
        }

        private void StartJavaClient()
        {
            this.StartGateway();
        }

        private void StartCSharpClient()
        {
            this.StartGateway();
        }

        private void OnControllerSucceeded(string userName)
        {
            Log($"IB controller finished for user '{userName}'", false);
        }

        /// <summary>The display type's message (the given text when there is one), as a stop dialog.</summary>
        private void ShowMessage(string caption, string message, DisplayType displayType)
        {
            if (string.IsNullOrEmpty(message) && displayType == DisplayType.IbControllerExitcodeMessage)
                message = Resources.Str_IBDatafeed_IBControllerClosed;
            GUIHelper.ShowStopDialog(null, message);
        }

        private static void Log(string message, bool isError)
        {
            Logger.SystemLogger.Log(message, isError ? LoggerEventType.Error : LoggerEventType.Info, Logger.SystemLogger, null);
        }
    }

    /// <summary>The launcher's settings, under the names the trading configuration keeps them.</summary>
    internal static class Options
    {
        public static IBGatewayWindowVisibility IBRunnerVisibilityMode { get; set; }
    }
}
