/*
 * A tabbed chart group whose synchronization calls each take the initiating chart, for changes to
 * instrument, time frame, action bar, history request, strategy or options; it also adds charts
 * and instrument tabs and maximizes charts.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ITabChartGroup : IChartGroup, IChartGroupSynchronizer
    {
        event System.EventHandler<IInstrument> ChartAdded;
        IEnumerable<IInstrument> Instruments { get; }
        void SetInstrument(Instrument instrument, IChart initiator);
        void ChangeTimeFrame(TimeFrame newTimeFrame, IChart initiator);
        /// <summary>
        /// senderChart defaults to null.
        /// </summary>
        void AddNewChart(DatafeedHistoryRequest request, IChart senderChart = null);
        void MaximizeChart(IChart initiator, bool bMaximize);
        IEnumerable<IChart> GetChartsByInstrument(Instrument instrument);
        void SynchronizeActionBar(object actionBarSettings, IChart initiator);
        void SynchronizeHistoryRequest(DatafeedHistoryRequest request, IChart initiator);
        /// <summary>
        /// strategyCreator defaults to null.
        /// </summary>
        void SetStrategy(IStrategy strategy, IChart initiator, System.Func<IStrategy> strategyCreator = null);
        void SetAtPlusPlusOptions(AtPlusPlusOptions options, IChart initiator);
        void AddInstrumentTab(Instrument instrument);
        void RemoveInstrumentTab(Instrument instrument);
    }
}
