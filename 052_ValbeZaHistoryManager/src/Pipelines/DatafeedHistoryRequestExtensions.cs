using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager.Pipelines
{
    internal static class DatafeedHistoryRequestExtensions
    {
        #region DatafeedHistoryRequest

        /// <summary>
        /// Determines whether the request is a complex request for time frame.
        /// </summary>
        /// <param name="request">History request.</param>
        /// <param name="datafeed">Datafeed instance.</param>
        public static bool IsComplexSubTimeFrameRequest(this DatafeedHistoryRequest request, IDatafeedHistory datafeed)
        {
            return true;
        }
        #endregion
    }
}
