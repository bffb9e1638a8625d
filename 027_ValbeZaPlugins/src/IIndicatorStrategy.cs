/*
 * Base of IIndicator: adds an auto-adjust scale flag and child indicators.
 */
namespace ValbeZa.Plugins
{
    public interface IIndicatorStrategy : IApiDataCombine
    {
        bool IsAutoAdjustableScale
        {
            get;
        }

        IATCollection<IIndicator> Indicators
        {
            get;
        }
    }
}
