/*
 * Pairs an execution-details event with an order snapshot as public fields.
 */
using ValbeZa.IBDatafeed.TwsApi;
using OrderSnapshots;

namespace ExecutionDetails
{
    internal sealed class ExecutionReport
    {
        public ExecDetailsEventArgs ExecutionArgs;

        public OrderSnapshot Context;
    }
}
