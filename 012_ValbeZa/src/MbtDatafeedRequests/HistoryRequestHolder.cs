/*
 * Declares an internal holder with a read-only request id, built from an int and a datafeed
 * history request.
 */
namespace MbtDatafeedRequests
{
	internal class HistoryRequestHolder
	{
		public readonly int RequestId;

        /// <summary>
        /// NoInlining makes the runtime keep this constructor as a separate call rather than inline
        /// it into callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HistoryRequestHolder(int @int, ValbeZa.Plugins.DatafeedHistoryRequest
            datafeedHistoryRequest)
        {
        }
	}
}
