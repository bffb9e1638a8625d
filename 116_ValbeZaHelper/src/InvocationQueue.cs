/*
 * Collects delegate calls with their arguments and runs them later, in the order they were added.
 * Add wraps each delegate and argument array in an InvocationItem and enqueues it, and InvokeAll
 * drains the queue by calling InvocationItem.Invoke on each item in turn. An exception from one
 * call does not stop the rest: it goes to OnInvocationError, which raises InvocationError with the
 * failed item and the exception. With no handler attached, such errors are dropped.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Holds a method invocation that can be stored in an <see cref="InvocationQueue"/>.
    /// </summary>
    public class InvocationItem
    {
        #region Instance members

        /// <summary>
        /// Gets or sets the method to invoke
        /// </summary>
        public Delegate Method { get; set; }

        /// <summary>
        /// Gets or sets the arguments of the method to invoke
        /// </summary>
        public object[] Arguments { get; set; }
        #endregion

        #region Construction

        /// <summary>
        /// Constructs a invocation item
        /// </summary>
        /// <param name="method">The method to invoke</param>
        /// <param name="args">The arguments for the method to invoke</param>
        public InvocationItem(Delegate method, object[] args)
        {
            this.Method = method;
            this.Arguments = args;
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Invokes the method.
        /// </summary>
        /// <returns>Returns the return value of the method.</returns>
        public object Invoke()
        {
            // DynamicInvoke binds late, so a wrong argument count or type fails only here, at run
            // time; exceptions thrown inside the target arrive wrapped in
            // TargetInvocationException, and a void method returns null.
            return Method.DynamicInvoke(Arguments);
        }
        #endregion
    }

    /// <summary>
    /// Event arguments for classes of type <see cref="InvocationQueue"/>
    /// </summary>
    public class InvocationErrorEventArgs : EventArgs
    {
        #region C# properties

        /// <summary>
        /// Gets the invocation item that is responsible for the error.
        /// </summary>
        public InvocationItem Invocation { get; protected set; }

        /// <summary>
        /// Gets the error that occurred
        /// </summary>
        public Exception Error { get; protected set; }
        #endregion

        #region Construction

        /// <summary>
        /// Constructs a new instance of the event arguments.
        /// </summary>
        /// <param name="invocation">The invocation that failed.</param>
        /// <param name="error">The error that occurred.</param>
        public InvocationErrorEventArgs(InvocationItem invocation, Exception error)
        {
            this.Invocation = invocation;
            this.Error = error;
        }
        #endregion
    }

    /// <summary>
    /// Implements a queue that can be fed with method invocations.
    /// </summary>
    public class InvocationQueue
    {
        #region Instance members

        /// <summary>
        /// Gets the internal list that stores the method invocations.
        /// </summary>
        readonly Queue<InvocationItem> Queue = new Queue<InvocationItem>();
        #endregion

        #region Events

        /// <summary>
        /// Event indicating that an error occurred during the invokation of a method.
        /// </summary>
        public event EventHandler<InvocationErrorEventArgs> InvocationError;
        #endregion

        #region Add, remove
        /// <summary>
        /// Adds a method invocation to the queue.
        /// </summary>
        /// <param name="method">The method to invoke.</param>
        /// <param name="args">The arguments for the method to call.</param>
        public void Add(Delegate method, params object[] args)
        {
            // Because args is a params array, Add(method) stores an empty array and Add(method, a,
            // b) stores both values in order.
            Queue.Enqueue(new InvocationItem(method, args));
        }
        #endregion

        #region Invocation

        /// <summary>
        /// Executes all of the method invocations.
        /// </summary>
        public void InvokeAll()
        {
            // Count is checked on every pass, so items that an invoked method adds to this queue
            // run in the same InvokeAll call.
            while (Queue.Count > 0)
            {
                // The item leaves the queue before it runs, so a failing item is not retried by a
                // later InvokeAll.
                var entry = Queue.Dequeue();
                try
                {
                    entry.Invoke();
                }
                catch (Exception ex)
                {
                    // Every exception type is caught, so the loop moves on to the next item; for a
                    // failure inside the target, ex is a TargetInvocationException whose
                    // InnerException holds the original error.
                    OnInvocationError(entry, ex);
                }

            }
        }
        #endregion

        #region Event raising

        /// <summary>
        /// Raises the <see cref="InvocationQueue.InvocationError"/> event.
        /// </summary>
        /// <param name="invocation">The invocation that failed.</param>
        /// <param name="error">The error that occurred.</param>
        protected virtual void OnInvocationError(InvocationItem invocation, Exception error)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            EventHandler<InvocationErrorEventArgs> invocationErrorEvent = this.InvocationError;
            if (invocationErrorEvent != null) invocationErrorEvent(this, new InvocationErrorEventArgs(invocation, error));
        }

        #endregion
    }
}
