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

        /// <summary>   An event named by <paramref name="eventName"/> about the list, carrying <paramref name="value"/>. </summary>
        public InstrumentsListEventArgs(IInstrumentsList list, string eventName, object value) : this(list)
        {
            EventName = eventName;
            Value = value;
        }

        /// <summary>   The name of the event; null for a change of the list. </summary>
        public string EventName { get; }

        /// <summary>   What the event carries (the instrument a named event is about). </summary>
        public object Value { get; }

        /// <summary>   Gets the list. </summary>
        /// <value> The list. </value>
        public IInstrumentsList List
        {
            get { return list; }
        }
    }
}
#endregion // namespaces
