using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Class with event arguments for execution updates
	/// </summary>
	public class ExecutionHistoryEventArgs : EventArgs
	{
        /// <summary>
        /// Execution that has been changed
        /// </summary>
        public readonly ExecutionHistory Execution;

        /// <summary>
        /// The execution may be null; it is stored as given.
        /// </summary>
        public ExecutionHistoryEventArgs(ExecutionHistory execution)
        {
            Execution = execution;
        }
	}
}
