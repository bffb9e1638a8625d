/*
 * Logging contract with Debug, Trace and Fatal overloads for plain text, format arguments or an
 * exception; Info and InfoException calls keyed by level and source; an event for each added info
 * record; and queries that read back or clear info messages by date and level.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ILogger
    {
        event EventHandler<InfoLogEventArgs> InfoRecordAdded;

        void Debug(string message);
        void Debug(string message, params object[] args);
        /// <summary>
        /// A call with one Exception argument binds here, not to the params overload, because C#
        /// prefers the more specific non-expanded form.
        /// </summary>
        void Debug(string message, Exception exception);

        void Trace(string message);
        void Trace(string message, params object[] args);
        void Trace(string message, Exception exception);
        /// <summary>
        /// Only this Trace overload takes a level and a source, like the Info calls.
        /// </summary>
        void Trace(InfoLogLevel logLevel, string source, string messageFormat, params object[] args);

        /// <summary>
        /// Info(level, source, text) with no extra arguments binds to this overload rather than the
        /// params one.
        /// </summary>
        void Info(
            InfoLogLevel level,
            string source,
            string messageFormat);

        void Info(
            InfoLogLevel level,
            string source,
            string messageFormat,
            params object[] args);

        void InfoException(
            string source,
            Exception ex);

        /// <summary>
        /// These overloads add a traceSource to the source and exception of the shorter ones.
        /// </summary>
        void InfoException(
            string source,
            Exception ex,
            string traceSource);

        void InfoException(
            string source,
            string message,
            Exception ex);

        void InfoException(
            string source, 
            string message, 
            Exception ex,
            string traceSource);

        void Fatal(string message);
        void Fatal(string message, params object[] args);
        void Fatal(string message, Exception exception);

        /// <summary>
        /// Without levels2View the query has no level filter argument; the next overload narrows by
        /// levels.
        /// </summary>
        List<InfoLogMessage> GetMessages(
            DateTime startDate,
            DateTime endDate);


        List<InfoLogMessage> GetMessages(
            DateTime startDate,
            DateTime endDate,
            IEnumerable<InfoLogLevel> levels2View);

        /// <summary>
        /// The top queries take a count and a start date but no end date.
        /// </summary>
        List<InfoLogMessage> GetTopMessages(
            int count,
            DateTime startDate,
            IEnumerable<InfoLogLevel> levels2View);

        List<InfoLogMessage> GetTopLogMessages(
            int count,
            DateTime startDate);

        /// <summary>
        /// Clears only the messages of the listed levels.
        /// </summary>
        void Clear(IEnumerable<InfoLogLevel> levels);
    }
}
