/*
 * Event payload pairing the handle of the reporting expert with one MqlExecution record. Both are
 * plain settable properties, and nothing validates them.
 */
namespace MtApi5
{
    using System;

    public class Mt5ExecutionEventArgs : EventArgs
    {
        #region Fields

        private int _expertHandle;

        private MqlExecution _execution;

        #endregion Fields

        /// <summary>
        /// The handle of the placed script.
        /// </summary>
        public int ExpertHandle
        {
            get { return _expertHandle; }
            set { _expertHandle = value; }
        }

        public MqlExecution Execution
        {
            get { return _execution; }
            set { _execution = value; }
        }
    }
}
