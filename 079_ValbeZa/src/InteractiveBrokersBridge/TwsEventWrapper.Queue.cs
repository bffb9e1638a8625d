using System;
using System.Threading;
using ValbeZa.IBDatafeed.TwsApi;

namespace InteractiveBrokersBridge
{
    /// <summary>
    /// The wrapper's queue: socket calls and raised events run on the synchronizing object's thread.
    /// </summary>
    internal sealed partial class TwsEventWrapper
    {
        private EventHandler<RequestCompletedEventArgs> requestCompletedHandler;

        /// <summary>Raised when a request's answers have all come (history bars, executions).</summary>
        public event EventHandler<RequestCompletedEventArgs> RequestCompleted
        {
            add { this.requestCompletedHandler += value; }
            remove { this.requestCompletedHandler -= value; }
        }

        /// <summary>
        /// Runs the action at once on the synchronizing object's thread, or when there is none;
        /// from another thread it becomes a pending invoker that DispatchQueuedInvokers hands to
        /// that thread.
        /// </summary>
        private void QueueClientAction(Action action)
        {
            if (this.syncInvoker == null || !this.syncInvoker.InvokeRequired)
            {
                action();
                return;
            }
            lock (this.pendingInvokers)
            {
                this.pendingInvokers.Add(new ActionInvoker(action));
            }
            ThreadPool.QueueUserWorkItem(state => this.DispatchQueuedInvokers());
        }

        private void CompleteRequest(int reqId)
        {
            this.RaiseEvent<RequestCompletedEventArgs>(this.requestCompletedHandler, new RequestCompletedEventArgs(reqId));
        }

        private static string FormatErrorMessage(int errorCode, string errorMsg)
        {
            return string.Format("Error {0}: {1}", errorCode, errorMsg);
        }

        private sealed class ActionInvoker : TwsEventWrapper.EventInvokerBase
        {
            private readonly Action action;

            public ActionInvoker(Action action)
            {
                this.action = action;
            }

            public override void Invoke()
            {
                this.action();
            }
        }
    }
}
