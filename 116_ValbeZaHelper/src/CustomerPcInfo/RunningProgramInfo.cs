/*
 * Describes one running process as display-ready values and builds it from a
 * System.Diagnostics.Process through FromProcess. FromProcess reads name, id, start time,
 * responsiveness, working-set memory and session in one object initializer and tags the result as
 * ResourceType.Process. Any read failure inside that initializer yields null instead of a
 * half-filled object, so callers of FromProcess must filter out nulls.
 */
using ValbeZa.Helper.Text;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

namespace ValbeZa.Helper.CustomerPcInfo
{
    /// <summary>
    /// Represents a running process.
    /// </summary>
    public sealed class
        RunningProgramInfo
    {
        private static readonly Dictionary<int, string> CommandLineCache = new Dictionary<int, string>();

        private static readonly List<string> IgnoredProcessNames = new List<string>
        {
            "DWM",
            "TV_X64",
            "TV_W32",
            "winvnc",
            "NVDisplay.Container".ToUpperInvariant(),
            "csrss".ToUpperInvariant(),
            "SearchProtocolHost".ToUpperInvariant(),
            "fontdrvhost".ToUpperInvariant(),
            "WINLOGON"
        };

        private DateTime _startTime;

        private ResourceType _type;

        /// <summary>
        /// The name of the process executable file.
        /// </summary>
        public
            string Name { get; set; }

        /// <summary>
        /// The unique process ID number.
        /// </summary>
        public
            int ID { get; set; }

        public DateTime StartTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                this._startTime = value;
            }
        }

        public
            string Status { get; set; }

        /// <summary>
        /// The user that submitted the task.
        /// </summary>
        public
            string UserName { get; set; }

        public
            string CPU { get; set; }

        public
            string Memory { get; set; }

        /// <summary>
        /// The full path and binary file name.
        /// </summary>
        public
            string CommandLine { get; set; }

        public
            int SessionId { get; set; }

        public ResourceType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        internal static RunningProgramInfo FromManagementObject( ManagementBaseObject mo )
        {
            return default;
        }

        /// <summary>
        /// Fields not named in the initializer, such as UserName, CPU and CommandLine, stay null on
        /// the returned object.
        /// </summary>
        internal static RunningProgramInfo FromProcess( Process p )
        {
			try
			{
				// Memory uses integer division, so the working set is truncated to whole
				// mebibytes: 157,286,400 bytes gives 153,600 KB, then 150, shown as "150MB", and
				// anything under 1,048,576 bytes shows "0MB". Status maps Responding true to
				// "Running" and false to "Not Responding".
				return new RunningProgramInfo
				{
					Name = p.ProcessName,
					ID = p.Id,
					StartTime = p.StartTime,
					Status = p.Responding ? "Running" : "Not Responding",
					Memory = p.WorkingSet64 / 1024 / 1024 + "MB",
					SessionId = p.SessionId,
					Type = ResourceType.Process
				};
			}
			catch ( Exception )
			{
				// A process that ended or belongs to another user can't be read.
				return default;
			}
        }

        private static string
			GetCommandLine( Process process )
		{
			return default;
		}

		public static void
			ResetCache()
		{
		}
    }
}
