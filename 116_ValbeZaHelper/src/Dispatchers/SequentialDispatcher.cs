/*
 * A Dispatcher that holds pending items in a ConcurrentQueue, which different threads may add to
 * and take from without a lock. It overrides InvokeAsync and InvokePendingItems, and
 * LoopToInvokeItemAsync takes a single PendingItem.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Dispatchers
{
    public sealed class SequentialDispatcher : Dispatcher
    {
        public SequentialDispatcher(ICore core, System.Collections.Generic.IEnumerable<IThrottling> throttles) : base(core, throttles)
        {
        }

        private readonly ConcurrentQueue<Dispatcher.PendingItem> queue = new ConcurrentQueue<Dispatcher.PendingItem>();

        public override Task<IInvocationItem> InvokeAsync(IInvocationItem invocationItem)
        {
            return null;
        }

        protected override void InvokePendingItems()
        {
        }

        private async void LoopToInvokeItemAsync(Dispatcher.PendingItem item)
        {
        }
    }
}
