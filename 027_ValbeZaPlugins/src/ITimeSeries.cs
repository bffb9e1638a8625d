using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The bar times of a series, indexed by bars ago.
    /// </summary>
    public interface ITimeSeries : ISeries<DateTime>
    {
    }
}
