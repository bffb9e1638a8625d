#region Using declarations



#endregion // using

#region namespaces


using System;

namespace ValbeZa.Plugins
{
    /// <summary>   Informationen einer Log-Message. </summary>
    public class InfoLogMessage
    {
        /// <summary>   The data time. </summary>
        public DateTime DataTime;
        /// <summary>   The log level. </summary>
        public InfoLogLevel LogLevel;
        /// <summary>   Source for the log. </summary>
        public string Source;
        /// <summary>   The message. </summary>
        public string Message;
        /// <summary>   The exception. </summary>
        public string Exception;

        /// <summary>   Initializes a new instance of the InfoLogMessage class. </summary>
        /// <param name="datetime"> The datetime. </param>
        /// <param name="logLevel"> The log level. </param>
        /// <param name="source">   Source for the. </param>
        /// <param name="message">  The message. </param>
        public InfoLogMessage(DateTime datetime, InfoLogLevel logLevel, string source, string message)
        {

        }

        /// <summary>   Initializes a new instance of the InfoLogMessage class. </summary>
        public InfoLogMessage()
        {
        }
    }
}
#endregion // namespaces
