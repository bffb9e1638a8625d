using System;

namespace velroria.Net
{
    /// <summary>
    /// Arguments that accompany receive data event.
    /// </summary>
    class ReceiveEventArgs : EventArgs
    {
        /// <summary>
        /// Various data stream variables
        /// </summary>
        protected Parser.Stream _data;

        #region Constructors
        /// <summary>
        /// Sole constructor used internally to create receive event arguments.
        /// </summary>
        /// <param name="data">Data stream.</param>
        internal ReceiveEventArgs(Parser.Stream data)
        {
            // Holds the given stream reference as is, without copying it.
            _data = data;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the data.
        /// </summary>
        public Parser.Stream Data
        {
            get
            {
                return _data;
            }
        }
        #endregion
    }
}
