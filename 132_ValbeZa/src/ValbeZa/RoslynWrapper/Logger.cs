/*
 * Writes log entries to the trace listeners, optionally to the console with a timestamp, and
 * appends them to a file once SetTarget has given a non-blank path. Each call buffers its entry,
 * writes it out and clears the buffer, so entries logged before a file is set go only to trace and
 * console and are not written to the file later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;


namespace ValbeZa.RoslynWrapper
{
    public class Logger
    {
        private string _file;
        private readonly List<string> _lines = new List<string>();
        private bool _logToConsole = true;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Logger()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LogException(object e)
        {
            // Error entries carry a marker and an invariant-culture timestamp in the file and
            // trace output, while the console prints the timestamp separately.
            string result = $"  *** ERROR *** {DateTime.Now.ToString(CultureInfo.InvariantCulture)} {e}";
            Trace.WriteLine(result);
            this._lines.Add(result);
            if (this._logToConsole)
            {
                DateTime now = DateTime.Now;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write(now.ToString(CultureInfo.InvariantCulture) + " ");

                Console.ForegroundColor = ConsoleColor.DarkYellow;
                Console.WriteLine(e);
                Console.ResetColor();
            }
            if (!string.IsNullOrWhiteSpace(this._file))
            {
                // The buffer is cleared after every call, so each entry is appended once.
                File.AppendAllLines(this._file, this._lines);
            }
            this._lines.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DebugLog(object message)
        {
            Trace.WriteLine(message);
            // Unlike errors, debug entries reach the file and trace without a timestamp, and
            // message must not be null.
            string result = message.ToString();
            this._lines.Add(result);
            if (this._logToConsole)
            {
                DateTime now = DateTime.Now;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write(now.ToString(CultureInfo.InvariantCulture) + " ");

                Console.ForegroundColor = ConsoleColor.Gray;
                Console.WriteLine(result);
                Console.ResetColor();
            }
            if (!string.IsNullOrWhiteSpace(this._file))
            {
                File.AppendAllLines(this._file, this._lines);
            }
            this._lines.Clear();
        }

        /// <summary>
        /// A null or blank logFile turns file output off, and console output stays on unless
        /// logToConsole is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTarget(string logFile, bool logToConsole = true)
        {
            this._file = logFile;
            this._logToConsole = logToConsole;
        }
    }
}
