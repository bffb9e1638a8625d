using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// A writable double series (DataSeries): a data series that can also be set per bar.
    /// </summary>
    public interface IDataSeriesEx : IDataSeries, ISeriesEx<double>
    {
    }
}
