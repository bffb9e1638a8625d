/*
 * Event payload pairing the handle of the expert that reported an order change with the MqlOrder
 * involved. Both properties are plain settable values with no checks.
 */
namespace MtApi5
{
    using System;

    public class Mt5OrderChangedEventArgs : EventArgs
    {
        #region Fields

        private int _expertHandle;

        private MqlOrder _order;

        #endregion Fields

        /// <summary>
        /// The handle of the placed script.
        /// </summary>
        public int ExpertHandle
        {
            get { return _expertHandle; }
            set { _expertHandle = value; }
        }

        public MqlOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
