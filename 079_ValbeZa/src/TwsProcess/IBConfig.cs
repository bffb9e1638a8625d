using System.Collections.Generic;

namespace ValbeZa.IBDatafeed
{
    /// <summary>
    /// How the gateway is started: WithJava "csharp" or "java" starts that client, anything else the gateway;
    /// WithStandardCredentials 0 or 1 makes a failing controller end the program; TwsLogStampMessage holds, by
    /// log file, when it was stamped (a log older than seven days is deleted).
    /// </summary>
    internal static class IBConfig
    {
        public static string WithJava { get; set; }

        public static int WithStandardCredentials { get; set; }

        public static Dictionary<string, string> TwsLogStampMessage { get; } = new Dictionary<string, string>();
    }

    /// <summary>How the gateway's window is shown; any other setting hides it.</summary>
    internal enum IBGatewayWindowVisibility
    {
        Show,
        AutoMinimize
    }

    /// <summary>The messages the launcher shows.</summary>
    internal enum DisplayType
    {
        IbControllerExitcodeMessage
    }
}
