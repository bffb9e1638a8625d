using System;
using ValbeZa.OrderStream.Indicators;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream.BarBuilder
{
    /// <summary>
    /// Cuts an instrument's order-stream bars by time: a tick belongs to the bar of its time
    /// truncated to the time frame's length. It hands on the manager's history and update events
    /// of its instrument.
    /// </summary>
    public class TimeOrderStreamBarBuilder : IOrderStreamBarBuilder
    {
        public event EventHandler HistoryLoaded;
        public event EventHandler HistoryRequested;
        public event EventHandler<OrderStreamBarsUpdateEventArgs> BarsUpdate;

        public IInstrument Instrument { get; }
        public ITimeFrame TimeFrame { get; }
        public IBars HistoryBars { get; private set; }

        public TimeOrderStreamBarBuilder(IInstrument instrument, ITimeFrame timeFrame)
        {
            Instrument = instrument;
            TimeFrame = timeFrame;
            OrderStreamManager.Instance.BarsUpdate += OnManagerBarsUpdate;
        }

        public long Seconds => Math.Max(1, TimeFrame.GetSeconds());

        /// <summary>
        /// The start of the bar a tick at this time falls in.
        /// </summary>
        public DateTime BarTime(DateTime time)
        {
            return new DateTime(time.Ticks - time.Ticks % (Seconds * TimeSpan.TicksPerSecond), time.Kind);
        }

        public void SetHistoryBars(IBars bars)
        {
            HistoryBars = bars;
            HistoryRequested?.Invoke(this, EventArgs.Empty);
        }

        internal void OnHistoryLoaded() => HistoryLoaded?.Invoke(this, EventArgs.Empty);

        private void OnManagerBarsUpdate(object sender, OrderStreamBarsUpdateEventArgs e)
        {
            if (Equals(e.Instrument, Instrument))
                BarsUpdate?.Invoke(this, e);
        }

        public void TryDispose(OrderStreamIndicatorBase orderStreamIndicator)
        {
            OrderStreamManager.Instance.BarsUpdate -= OnManagerBarsUpdate;
        }
    }
}
