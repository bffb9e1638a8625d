using System;
using ValbeZa.Plugins;

namespace ValbeZa.AccountManager
{
    /// <summary>
    /// The account manager's log: errors go to the core's log.
    /// </summary>
    internal static class AT
    {
        public static void Error(Exception e)
        {
            CoreInstanse.Current?.Log?.InfoException("AccountManager", e);
        }
    }
}
