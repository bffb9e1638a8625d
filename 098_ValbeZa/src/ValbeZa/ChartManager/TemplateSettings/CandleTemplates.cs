using System;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The candle colours of each bar period as a chart template carries them. The full class (CandleTemplates.cs,
    /// with CandleTemplate.cs) stays out of the build: it is written against BarPeriodType and a 3D candle style that
    /// stand nowhere, and the chart in the build paints its candles in 135's own colours; a template holds none and
    /// this keeps the template's element.
    /// </summary>
    [Serializable]
    public class CandleTemplates
    {
    }
}
