/*
 * Answers queries about an external executable with fixed results. It reports itself installed but
 * no running process, and returns success for every start and call without launching anything.
 * Argument building and path lookup yield null.
 */
using System;
using System.Diagnostics;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public sealed class ValbeZaRunner
    {
        public bool IsInstalled()
        {
            return true;
        }

        public Process GetRunningProcess()
        {
            return null;
        }

        public bool Start(string arguments)
        {
            return true;
        }

        public bool Call(string commandKey, string commandArg, Version minimalVersion)
        {
            return true;
        }

        public string GenerateArguments(string parameterName, string parameterValue)
        {
            return null;
        }

        /// <summary>
        /// Yields null for any parameter set, empty or not, so a caller gets no argument string.
        /// </summary>
        public string GenerateArguments(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> parameters)
        {
            return null;
        }

        #region Private methods

        private string FindExecutablePath()
        {
            return null;
        }

        #endregion
    }
}
