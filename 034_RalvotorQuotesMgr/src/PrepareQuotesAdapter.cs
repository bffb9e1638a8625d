/*
 * Routes native prepare-quotes callbacks to a managed IPrepareQuotesCallback for the one task
 * bound by setTask. Each private handler receives a raw native task pointer, checks it against the
 * bound task's own pointer, and forwards to the managed callback with the managed task object.
 * Completion and cancellation also unregister the task from the task storage; update forwards a
 * wrapped error and leaves the task registered. setTask must run before any handler fires, since
 * every handler dereferences mTask.
 */
using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	sealed partial class PrepareQuotesAdapter : IDisposable
	{
		IPrepareQuotesCallback mCallback = null;
		PrepareQuotesTask mTask = null;

		/// <summary>
		/// Owns the native callback structure; Dispose releases it after destroy, even if destroy
		/// throws.
		/// </summary>
		private readonly PrepareQuotesCallbackHandle mNativeCallback = new PrepareQuotesCallbackHandle();

		unsafe public delegate void update_delegate(IPrepareQuotesTask* task, IError* error);
		update_delegate mUpdate = null;

		unsafe public delegate void onTaskCompleted_delegate(IPrepareQuotesTask* task);
		onTaskCompleted_delegate mOnTaskCompleted = null;

		unsafe public delegate void onTaskCanceled_delegate(IPrepareQuotesTask* task);
		onTaskCanceled_delegate mOnTaskCanceled = null;

		TaskStorage mTaskStorage = null;

		// Public methods

		public IPrepareQuotesCallback getCallback()
		{
			this.checkNativeCallback();
			return mCallback;
		}

		public void setTask( PrepareQuotesTask task )
		{
			this.checkNativeCallback();

			mTask = task;
		}

		unsafe public NativePrepareQuotesCallback* getNativeCallback()
		{
			this.checkNativeCallback();
			return mNativeCallback.get();
		}

		// Native callbacks

		unsafe private void onTaskCompleted( IPrepareQuotesTask* task )
		{
			// Rejects a callback aimed at any task other than the bound one: the native pointer
			// must equal the one the bound task wraps.
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			// The managed callback is notified before the task is unregistered; if the callback
			// throws, unregistration is skipped.
			this.mCallback.onTaskCompleted(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskCanceled( IPrepareQuotesTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			this.mCallback.onTaskCanceled(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void update( IPrepareQuotesTask* task, IError* error )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			// Unlike completion and cancellation, update leaves the task registered in the
			// storage.
			this.mCallback.update(this.mTask, QuotesManagerError.createError(error));
		}

		#region IDisposable Members

		/// <summary>
		/// With disposing false nothing is released. Otherwise the finally ensures the native
		/// callback handle is disposed even when destroy throws.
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
