/*
 * Routes native bar-quote callbacks to a managed IReceiveBarQuotesCallback for the task bound by
 * setTask. Each private handler checks that the incoming native task pointer equals the bound
 * task's own pointer. It then forwards to the managed callback with the managed task object.
 * nextBarQuote passes one bar's bid and ask values unchanged and keeps the task registered.
 * Completion, cancellation and failure notify the callback and then unregister the task from the
 * task storage. setTask must be called before any handler fires.
 */
using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	sealed partial class ReceiveBarQuotesAdapter : IDisposable
	{
		IReceiveBarQuotesCallback mCallback = null;
		ReceiveBarQuotesTask mTask = null;

		/// <summary>
		/// Owns the native callback structure; Dispose releases it after destroy, even if destroy
		/// throws.
		/// </summary>
		private readonly ReceiveBarQuotesCallbackHandle mNativeCallback = new ReceiveBarQuotesCallbackHandle();

		/// <summary>
		/// A bar carries the bid and ask sides separately, each as open, high, low, close and
		/// volume in that order. The handler's parameter order must match exactly, or values land
		/// in the wrong fields.
		/// </summary>
		unsafe public delegate void nextBarQuote_delegate( 
			IReceiveBarQuotesTask* task, 
			DateTime date, 
			Double bidOpen, Double bidHigh,	Double bidLow, Double bidClose,	Double bidVolume, 
			Double askOpen, Double askHigh,	Double askLow, Double askClose,	Double askVolume );
		nextBarQuote_delegate mNextBarQuote = null;

		unsafe public delegate void onTaskFailed_delegate(IReceiveBarQuotesTask* task, IError* error);
		onTaskFailed_delegate mOnTaskFailed = null;

		unsafe public delegate void onTaskCompleted_delegate( IReceiveBarQuotesTask* task, DateTime lastMinute, Double lastMinuteVolume );
		onTaskCompleted_delegate mOnTaskCompleted = null;

		unsafe public delegate void onTaskCanceled_delegate( IReceiveBarQuotesTask* task );
		onTaskCanceled_delegate mOnTaskCanceled = null;

		TaskStorage mTaskStorage = null;

		// Public methods

		public IReceiveBarQuotesCallback getCallback()
		{
			this.checkNativeCallback();
			return mCallback;
		}

		public void setTask( ReceiveBarQuotesTask task )
		{
			this.checkNativeCallback();

			mTask = task;
		}

		unsafe public NativeReceiveBarQuotesCallback* getNativeCallback()
		{
			this.checkNativeCallback();
			return mNativeCallback.get();
		}

		// Native callbacks

		unsafe private void nextBarQuote( IReceiveBarQuotesTask* task, DateTime date,
											Double bidOpen, Double bidHigh, Double bidLow, Double bidClose, Double bidVolume,
											Double askOpen, Double askHigh, Double askLow, Double askClose, Double askVolume )
		{
			// Rejects a callback for any task other than the one bound by setTask.
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			// All eleven values pass straight through. The task stays registered here, unlike in
			// the three terminal handlers.
			this.mCallback.nextBarQuote(this.mTask, date, bidOpen, bidHigh, bidLow, bidClose, bidVolume, askOpen, askHigh, askLow, askClose, askVolume);

		}

		/// <summary>
		/// Forwards the last minute's timestamp and volume at completion. The managed callback runs
		/// before unregistration, so if it throws, the task stays in storage.
		/// </summary>
		unsafe private void onTaskCompleted( IReceiveBarQuotesTask* task, DateTime lastMinute, Double lastMinuteVolume )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			this.mCallback.onTaskCompleted(this.mTask, lastMinute, lastMinuteVolume);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskCanceled( IReceiveBarQuotesTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			this.mCallback.onTaskCanceled(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		/// <summary>
		/// Wraps the native error through QuotesManagerError.createError before forwarding, then
		/// unregisters the task.
		/// </summary>
		unsafe private void onTaskFailed( IReceiveBarQuotesTask* task, IError* error )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(error));
			this.mTaskStorage.unregisterTask(mTask);
		}

		#region IDisposable Members

		/// <summary>
		/// destroy runs first, and the finally releases the native callback handle regardless.
		/// </summary>
		protected void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					destroy();
				}
				finally
				{
					mNativeCallback.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}
