/*
 * Event payload pairing the handle of the expert that reported an account change with its
 * MqlAccount snapshot. Both are plain settable properties with no checks.
 */
namespace MtApi5
{
    using System;

    public class Mt5AccountChangedEventArgs : EventArgs
    {
        private int _expertHandle;

        private MqlAccount _account;

        /// <summary>
        /// The handle of the placed script.
        /// </summary>
        public int ExpertHandle
        {
            get { return _expertHandle; }
            set { _expertHandle = value; }
        }

        public MqlAccount Account
        {
            get { return _account; }
            set { _account = value; }
        }
    }
}
