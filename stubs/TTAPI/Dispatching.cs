// Stand-in for the trading vendor's .NET API (TradingTechnologies.TTAPI), not served by any package
// registry: its dispatcher, a worker thread that runs the actions posted to it in order.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace TradingTechnologies.TTAPI
{
    public class Dispatcher : IDisposable
    {
        [ThreadStatic]
        private static Dispatcher _current;

        private readonly BlockingCollection<Action> _actions = new BlockingCollection<Action>();
        private Thread _thread;

        /// <summary>The dispatcher attached to the calling thread, if any.</summary>
        public static Dispatcher Current => _current;

        /// <summary>Attaches a dispatcher to the calling thread; Run then works off its queue there.</summary>
        public static WorkerDispatcher AttachWorkerDispatcher()
        {
            var dispatcher = new WorkerDispatcher { _thread = Thread.CurrentThread };
            _current = dispatcher;
            return dispatcher;
        }

        public bool CheckAccess() => Thread.CurrentThread == _thread;

        public void BeginInvoke(Action action)
        {
            if (!_actions.IsAddingCompleted)
                _actions.Add(action);
        }

        public void BeginInvoke<T>(Action<T> action, T arg)
        {
            BeginInvoke(() => action(arg));
        }

        /// <summary>Runs the posted actions until the dispatcher is shut down.</summary>
        public void Run()
        {
            foreach (var action in _actions.GetConsumingEnumerable())
                action();
        }

        public void BeginInvokeShutdown()
        {
            _actions.CompleteAdding();
        }

        public void Dispose()
        {
            BeginInvokeShutdown();
        }
    }

    public class WorkerDispatcher : Dispatcher
    {
    }

    /// <summary>Posts the continuations of awaited tasks to a dispatcher.</summary>
    public class SynchronizationContext : System.Threading.SynchronizationContext
    {
        private readonly Dispatcher _dispatcher;

        public SynchronizationContext(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _dispatcher.BeginInvoke(() => d(state));
        }
    }
}
