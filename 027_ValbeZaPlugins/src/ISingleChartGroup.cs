/*
 * A chart group that is also a disposable control, exposing one chart.
 */
using System;

namespace ValbeZa.Plugins {
    public interface ISingleChartGroup : IChartGroup, IControl, IDisposable {
        IChart Chart {
            get;
        }
    }
}
