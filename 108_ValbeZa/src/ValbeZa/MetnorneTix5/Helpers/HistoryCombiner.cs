using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5.Helpers
{
    /// <summary>
    /// Builds a requested time frame from the ones a feed serves: bars of a served frame of the same kind whose size
    /// divides the requested size are combined into the requested bars.
    /// </summary>
    internal static class HistoryCombiner
    {
        /// <summary>
        /// The largest served frame of the requested frame's kind whose size divides the requested size; null if none.
        /// </summary>
        public static ITimeFrame GetSupportedTimeFrame(ITimeFrame requested, IEnumerable<ITimeFrame> supported)
        {
            return supported
                .Where(tf => tf.RootTimeFrame.Equals(requested.RootTimeFrame) && requested.Value % tf.Value == 0)
                .OrderByDescending(tf => tf.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// A copy of the request, over the same dates, that asks for the base frame.
        /// </summary>
        public static DatafeedHistoryRequest ConvertToBaseTimeFrameRequest(this DatafeedHistoryRequest request, ITimeFrame baseTimeFrame)
        {
            DatafeedHistoryRequest baseRequest = request.Clone();
            baseRequest.TimeFrame = baseTimeFrame;
            return baseRequest;
        }
    }
}
