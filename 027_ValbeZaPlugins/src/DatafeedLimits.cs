/*
 * Holds one datafeed limit, the maximum number of concurrent requests, which stays zero until set.
 */
namespace ValbeZa.Plugins
{
    /// <summary>
    /// DatafeedLimits
    /// </summary>
    public class DatafeedLimits
    {
        private int _maxConcurrentRequests;

        public int MaxConcurrentRequests
        {
            get { return _maxConcurrentRequests; }
            set { _maxConcurrentRequests = value; }
        }

        public DatafeedLimits()
        {
        }
    }
}
