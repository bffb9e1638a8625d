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
            return !datafeed.ToSupportedRequest(request).TimeFrame.Equals(request.TimeFrame);
        }

        /// <summary>
        /// The request as the datafeed serves it (e.g. minutes for an hourly request, the source bars
        /// of a Renko one); that is what the database keeps, and the requested bars are built from it.
        /// </summary>
        public static DatafeedHistoryRequest ToSupportedRequest(this IDatafeedHistory datafeed, DatafeedHistoryRequest request)
        {
            var regular = request.TimeFrame.BarTypeDescriptor.ConvertToRegularRequest(request.Clone());
            return datafeed.ConvertToSupportedRequest(regular) ?? regular;
        }
        #endregion
    }
}
