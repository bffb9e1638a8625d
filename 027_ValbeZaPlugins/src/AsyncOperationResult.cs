using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Describes the outcome of an asynchronous operation.
    /// </summary>
    public class AsyncOperationResult
    {
        /// <summary>
        /// Stays false when built from the exception-only or parameterless constructor.
        /// </summary>
        readonly bool canceled = false;
        readonly Exception exception;

        /// <param name="canceled">Whether the operation was canceled.</param>
        /// <param name="exception">Any exception that occurred during the operation.</param>
        public AsyncOperationResult(bool canceled, Exception exception)
        {
            this.canceled = canceled;
            this.exception = exception;
        }

        /// <param name="exception">Any exception that occurred during the operation.</param>
        public AsyncOperationResult(Exception exception)
        {
            this.exception = exception;
        }

        /// <summary>
        /// Creates an operation that completed successfully.
        /// </summary>
        public AsyncOperationResult()
        {
        }

        /// <summary>
        /// True if the operation is no longer running.
        /// </summary>
        public bool IsDone
        {
            // Always true, because this type only describes an operation that has already
            // finished.
            get { return true; }
        }

        /// <summary>
        /// True if the operation was canceled.
        /// </summary>
        public bool Canceled
        {
            get { return canceled; }
        }

        /// <summary>
        /// Exception that was thrown during the operation, if any.
        /// </summary>
        public Exception Exception
        {
            // Null means no error was reported. A canceled result may carry no exception.
            get { return exception; }
        }

        /// <summary>
        /// Neither cancelled nor failed.
        /// </summary>
        public bool IsSuccessful
        {
            get { return !canceled && exception == null; }
        }
    }

    /// <summary>
    /// Describes the outcome of an asynchronous operation that has a return value.
    /// </summary>
    /// <typeparam name="TResult">The type of the result of the asynchronous operation.</typeparam>
    public sealed class AsyncOperationResult<TResult> : AsyncOperationResult
    {
        /// <summary>
        /// Holds default(TResult) when the result came from a failure or cancellation constructor.
        /// </summary>
        TResult result;

        public AsyncOperationResult()
        {
        }

        /// <param name="result">The result of the asynchronous operation.</param>
        /// <param name="canceled">Whether the operation was canceled.</param>
        /// <param name="exception">Any exception that occurred during the operation.</param>
        public AsyncOperationResult(TResult result, bool canceled, Exception exception) : base(canceled, exception)
        {
            this.result = result;
        }

        /// <summary>
        /// Creates a result for an operation that completed successfully.
        /// </summary>
        /// <param name="result">The result of the asynchronous operation.</param>
        public AsyncOperationResult(TResult result)
        {
            // Uses the base parameterless constructor, so Canceled is false and Exception is null.
            this.result = result;
        }

        /// <param name="exception">Any exception that occurred during the operation.</param>
        public AsyncOperationResult(Exception exception) : base(exception)
        {
        }

        /// <param name="canceled">
        /// Whether the operation was canceled.
        /// </param>
        /// <param name="exception">Any exception that occurred during the operation.</param>
        public AsyncOperationResult(bool canceled, Exception exception) : base(canceled, exception)
        {
        }

        /// <summary>
        /// The result of the asynchronous operation.
        /// </summary>
        public TResult Result
        {
            get { return result; }
        }

        /// <summary>
        /// The result, under the name the configuration's callers read and set it.
        /// </summary>
        public TResult Value
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// The value came from a local cache rather than from the server.
        /// </summary>
        public bool IsCachedValue { get; set; }

        /// <summary>
        /// A failure reported to a handler of any result type.
        /// </summary>
        public static implicit operator AsyncOperationResult<TResult>(FaultedOperationResult faulted)
        {
            return new AsyncOperationResult<TResult>(faulted.Exception);
        }
    }

    /// <summary>
    /// The outcome of an operation that failed, with the text the caller shows for it.
    /// </summary>
    public sealed class FaultedOperationResult : AsyncOperationResult
    {
        public FaultedOperationResult(Exception exception) : base(exception)
        {
        }

        public string MessageValue { get; set; }
    }
}
