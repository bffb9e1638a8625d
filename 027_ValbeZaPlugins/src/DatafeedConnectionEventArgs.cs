/*
 * Event data for datafeed events. An abstract base keeps the datafeed, the instruments the event
 * concerns and an optional reload reason. Subclasses add what a connect, a disconnect, a closed
 * bar or a replay needs. Handlers call IsValid4Instrument to tell whether an event touches their
 * instrument. The base constructor does not set Change or Data; callers or a subclass set them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Basic EventArgs for Datafeed-Events
    /// </summary>
    public abstract class DatafeedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Built from the constructor's sequence, so duplicates collapse to one entry; lookups use
        /// the instruments' own Equals and GetHashCode.
        /// </summary>
        private readonly HashSet<IInstrument> _instruments;

        private readonly IDatafeed _datafeed;

        private readonly ReloadReason? _connectionReason;

        #endregion

        #region Constructors

        protected DatafeedEventArgs(IDatafeed datafeed, IEnumerable<IInstrument> instruments, ReloadReason? connectionReason = null)
        {
            // The set is a copy, so later changes to the caller's sequence don't reach the event;
            // a null sequence makes the HashSet constructor throw ArgumentNullException.
            _instruments = new HashSet<IInstrument>(instruments);
            _datafeed = datafeed;
            _connectionReason = connectionReason;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Datafeed related to the connection-event
        /// </summary>
        /// <value>
        /// The datafeed.
        /// </value>
        // ReSharper disable once UnusedMember.Global
        public IDatafeed Datafeed { get { return _datafeed; } }

        // ReSharper disable once UnusedMember.Global
        public ISet<IInstrument> Instruments { get { return _instruments; } }

        /// <summary>
        /// Null when the constructor got no reason; the disconnect and replay-connect subclasses
        /// never pass one.
        /// </summary>
        public ReloadReason? ConnectionReason { get { return _connectionReason; } }

        /// <summary>
        /// What happened to the datafeed's configuration, for events that report one.
        /// </summary>
        public OperationCode Change { get; set; }

        /// <summary>
        /// The bars the event reports, for events that report bars (the realtime manager's BarClosed).
        /// </summary>
        public IBarStore Data { get; protected set; }
        #endregion

        #region Methods

        /// <summary>
        /// Answers from the same set that the Instruments property hands out, so a handler that
        /// changes that set changes this answer too.
        /// </summary>
        public bool IsValid4Instrument(IInstrument instrument)
        {
            return this._instruments.Contains(instrument);
        }

        #endregion
    }

    /// <summary>
    /// Kind of change reported in Change; Update is the value of a new event that never set it.
    /// </summary>
    public enum OperationCode
    {
        Update,
        Add,
        Del,
        Import
    }

    public class DatafeedConnectedEventArgs : DatafeedEventArgs
    {
        #region Constructors

        public DatafeedConnectedEventArgs(IDatafeed datafeed, IEnumerable<IInstrument> instruments, ReloadReason? connectionReason = null)
            : base(datafeed, instruments, connectionReason)
        {
        }

        #endregion
    }

    public class DatafeedDisconnectedEventArgs : DatafeedEventArgs
    {
        #region Fields

        private readonly bool _isManuallyDisconnected;
        private readonly bool _hasBeenConnected;

        #endregion

        public DatafeedDisconnectedEventArgs(IDatafeed datafeed, IEnumerable<IInstrument> instruments, bool isManuallyDisconnected, bool hasBeenConnected)
            : base(datafeed, instruments)
        {
            _isManuallyDisconnected = isManuallyDisconnected;
            _hasBeenConnected = hasBeenConnected;
        }

        #region Properties
        // ReSharper disable once UnusedMember.Global
        public bool IsManuallyDisconnected { get { return _isManuallyDisconnected; } }

        public bool HasBeenConnected {get { return _hasBeenConnected; } }

        #endregion
    }

    /// <summary>
    /// A bar of the instrument closed: Data holds the instrument's closed bars, the last one just closed.
    /// </summary>
    public class DatafeedBarClosedEventArgs : DatafeedEventArgs
    {
        /// <summary>
        /// The instrument set holds only the instrument of the bars; a null bars argument throws
        /// before the base constructor runs.
        /// </summary>
        public DatafeedBarClosedEventArgs(IDatafeed datafeed, IBarStore bars)
            : base(datafeed, new[] { bars.Instrument })
        {
            Data = bars;
        }
    }

    public class ReplayDatafeedConnectedEventArgs : DatafeedConnectedEventArgs
    {
        /// <summary>
        /// Replay item the datafeed was connected for; ConnectionReason stays null for these
        /// events.
        /// </summary>
        public readonly IReplayDataItem ReplayDataItem;

        public ReplayDatafeedConnectedEventArgs(IReplayDataItem replayDataItem, IDatafeed datafeed, IEnumerable<IInstrument> instruments)
            : base(datafeed, instruments)
        {
            ReplayDataItem = replayDataItem;
        }
    }

    public class ReplayDatafeedDisconnectedEventArgs : DatafeedDisconnectedEventArgs
    {
        public readonly IReplayDataItem ReplayDataItem;

        public ReplayDatafeedDisconnectedEventArgs(IReplayDataItem replayDataItem, IDatafeed datafeed, IEnumerable<IInstrument> instruments, bool isManuallyDisconnected, bool hasBeenConnected)
            : base(datafeed, instruments, isManuallyDisconnected, hasBeenConnected)
        {
            ReplayDataItem = replayDataItem;
        }
    }
}
