/*
 * Turns operation results into exceptions and wraps remote service calls in a Caller built from a
 * provider of the service, its lock object and its connection state. The result form of
 * EvaluateAndThrowFault throws only when the result carries an exception. Caller methods return at
 * once without using their delegates, and forms that return a value yield null.
 */
using System;
using System.Runtime.Remoting;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class ValbeZaServicesHelper
    {
        public static readonly TimeSpan HeartbeetTimeout = TimeSpan.FromSeconds(40);

        /// <summary>
        /// Throws the failure an operation's result carries, naming the operation.
        /// </summary>
        public static void EvaluateAndThrowFault(AsyncOperationResult result, string operation)
        {
            // If the operation is Connect and the exception message is refused, this throws
            // InvalidOperationException "Connect failed: refused" with the original as inner
            // exception. A null Exception returns quietly, and a null result throws
            // NullReferenceException here.
            if (result.Exception != null)
                throw new InvalidOperationException(operation + " failed: " + result.Exception.Message, result.Exception);
        }

        /// <summary>
        /// A synchronous call throws its fault itself: nothing is left to evaluate after it.
        /// </summary>
        public static void EvaluateAndThrowFault(string operation)
        {
        }

        #region Structures

        /// <summary>
        /// Supplies what a Caller would need: the service object, a lock to guard it, active state
        /// in both senses and a way to reconnect.
        /// </summary>
        public interface ICallerServiceProvider
        {
            #region Properties

            object Locker { get; }
            object Service { get; }
            bool IsActive { get; }
            bool IsNotActive { get; }
            void Reconnect();

            #endregion
        }

        /// <summary>
        /// No method invokes the delegates it is given, so begin actions, end actions and callbacks
        /// never run and no exception reaches onException or callback.
        /// </summary>
        public class Caller
        {
            private readonly ICallerServiceProvider provider;

            public Caller(ICallerServiceProvider provider)
            {
            }

            public void RemoteCall(Action beginAction)
            {
            }

            public TResult RemoteCall<TResult>(Func<TResult> beginAction) where TResult : class
            {
                return null;
            }

            public void RemoteCallAsync(Action blockedAction,
                Action<Exception> onException = null)
            {
            }

            public void RemoteCallAsync(
                Action<AsyncCallback, object> beginAction,
                Action<IAsyncResult> endAction,
                Action<Exception> callback)
            {
            }

            public void RemoteCallAsync<TResult>(
                Action<AsyncCallback, object> beginAction,
                Func<IAsyncResult, TResult> endAction,
                Action<TResult, Exception> callback)
                where TResult : class
            {
            }

            private void OnAsyncCompleted<TResult>(IAsyncResult asyncResult)
                where TResult : class
            {
            }

            public System.Threading.Tasks.Task<TResult> RemoteCallAsync<TResult>(Func<TResult> call)
                where TResult : class
            {
                return null;
            }

            public System.Threading.Tasks.Task RemoteCallAsync(Action call)
            {
                return null;
            }
        }

        #endregion
    }
}
