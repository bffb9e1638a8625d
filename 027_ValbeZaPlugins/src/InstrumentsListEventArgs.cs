#region namespaces

using System;

namespace ValbeZa.Plugins
{
    /// <summary>   Instruments list (change) event arguments. </summary>
    public sealed class InstrumentsListEventArgs : EventArgs
    {
        /// <summary>   The list. </summary>
        private readonly IInstrumentsList list;

        /// <summary>   Initializes a new instance of the InstrumentsListEventArgs class. </summary>
        /// <param name="list"> The list. </param>
        public InstrumentsListEventArgs(IInstrumentsList list)
        {
            this.list = list;
        }

        /// <summary>   Gets the list. </summary>
        /// <value> The list. </value>
        public IInstrumentsList List
        {
            get { return list; }
        }
    }
}
#endregion // namespaces
