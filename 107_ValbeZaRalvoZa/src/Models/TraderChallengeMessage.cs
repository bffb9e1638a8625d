/*
 * Describes one challenge log message: its level, its source, its text and whether it counts as
 * trace output.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Models
{
    public class TraderChallengeMessage
    { 
        private InfoLogLevel logLevel;

        public InfoLogLevel LogLevel { get => logLevel; set { } }
        public string Source { get => null; set { } }
        public string Message { get => null; set { } }
        public bool IsTrace { get => true; set { } }
    }
}
