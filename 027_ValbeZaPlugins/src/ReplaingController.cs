using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Event args for the IsConnected event
    /// </summary>
    public class ReplayDataConnectedEventArgs : EventArgs
    {
        public readonly bool Connected;
        public readonly IReplayDataItem ReplayDataItem;
        /// <summary>
        /// The set is held by reference, so later changes made by the sender show up in these args.
        /// </summary>
        public readonly HashSet<IInstrument> Instruments;
        public ReplayDataConnectedEventArgs(IReplayDataItem replayDataItem, 
            HashSet<IInstrument> instruments,
            bool bConnected)
        {
            ReplayDataItem = replayDataItem;
            Instruments = instruments;
            // True when the replay item has just connected, false when it has disconnected.
            Connected = bConnected;
        }
    }

    /// <summary>
    /// Replaying datafeed interface for Ticks
    /// </summary>
    public class DatafeedTicks
    {
        /// <summary>
        /// applied InstrumenType 
        /// </summary>
        public readonly InstrumentType InstrumentType;
        /// <summary>
        /// the datafeed for ticks for the appliedInstrumentType
        /// </summary>
        public readonly IDatafeedTicks Datafeed;
        /// <summary>
        /// ctor init all values
        /// </summary>
        public DatafeedTicks( InstrumentType instrumentTypes, IDatafeedTicks datafeed)
        {
            // One feed is held per instrument type; the collection looks it up by this type.
            InstrumentType = instrumentTypes;
            Datafeed = datafeed;
        }
    }

    /// <summary>
    /// A list of IDatafeedTicks connected to a InstrumenType
    /// </summary>
    public class DatafeedTicksCollections : List<DatafeedTicks>
    {
        /// <summary>
        /// Returns {null} or  the IDatafeedTicks (live-replaying datafeed) for an instrument.
        /// </summary>
        public IDatafeedTicks Get4Instrument(Instrument instrument)
        {
            // Throws NullReferenceException when the instrument is null.
            return Get4InstrumentType(instrument.InstrumentType);
        }

        /// <summary>
        /// Returns {null} or the IDatafeedTicks (live-replaying datafeed) for an instrumenttype.
        /// </summary>
        /// <param name="instType"></param>
        /// <returns></returns>
        public IDatafeedTicks Get4InstrumentType(InstrumentType instType)
        {
            // When several entries share a type, the first one added wins; with none it returns
            // null.
            return this.Where(item => item.InstrumentType == instType).Select(item => item.Datafeed).FirstOrDefault();
        }
    }

    /// <summary>
    ///  event args for the ReplaingItemChanged event
    /// </summary>
    public class ReplaingItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// the replaing item is changed
        /// </summary>
        public readonly IReplayDataItem ReplayDataItem;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="replayDataItem"></param>
        public ReplaingItemChangedEventArgs(IReplayDataItem replayDataItem)
        {
            // Holds the item now being replayed as passed in, with no copy and no check.
            ReplayDataItem = replayDataItem;
        }
    }
}
