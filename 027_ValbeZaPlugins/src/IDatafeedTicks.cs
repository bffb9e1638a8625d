/*
 * Fetches an instrument's ticks between two times asynchronously through a callback;
 * StopAsyncGetTicks stops a fetch by its request id.
 */
namespace ValbeZa.Plugins
{
    using System;

    public interface IDatafeedTicks : IDatafeed
    {
        void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback);

        void StopAsyncGetTicks(int requestId);
    }
}
