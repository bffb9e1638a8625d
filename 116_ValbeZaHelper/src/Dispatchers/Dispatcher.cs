/*
 * Abstract base for dispatchers that take IInvocationItem objects through InvokeAsync and give
 * back a task of the item. It keeps the ICore and the IThrottling rules passed to its constructor.
 * It has protected methods to start and stop ticking, and a handler whose parameters (timer
 * service, count, state) fit a timer-service tick. InvokePendingItems is the virtual step
 * subclasses override. PendingItem pairs an item with a TaskCompletionSource, which gives a caller
 * a task that is completed later.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Dispatchers
{
    public abstract class Dispatcher : IDispatcher
    {
        protected readonly ICore Core;

        private int objectId = 0;
        private readonly IEnumerable<IThrottling> throttles;

        protected Dispatcher(ICore core, IEnumerable<IThrottling> throttles)
        {
        }

        public abstract Task<IInvocationItem> InvokeAsync(IInvocationItem item);

        public IEnumerable<IThrottling> Throttles
        {
            get { return null; }
        }

        protected virtual void InvokePendingItems()
        {
        }

        protected void StartTicking()
        {
        }

        protected void StopTicking()
        {
        }

        private void Core_SecondTick(ITimerService timerService, int count, object state)
        {
        }

        private void CreateTimerService()
        {
        }

        private void StopTickingAndDisposeTimerService()
        {
        }

        protected struct PendingItem
        {
            private readonly IInvocationItem invocationItem;
            private readonly TaskCompletionSource<IInvocationItem> taskCompletionSource;

            public readonly IInvocationItem InvocationItem { get { return null; } }
            public readonly TaskCompletionSource<IInvocationItem> CompletionSource { get { return null; } }

            public PendingItem(IInvocationItem invocationItem)
            {
                // Assigning default sets both fields to null, so every field of the struct is
                // assigned before the constructor ends, as C# requires.
                this = default(PendingItem);
            }
        }
    }
}
