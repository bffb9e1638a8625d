/*
 * Routes native remove-quotes callbacks to a managed IRemoveQuotesCallback for the task bound by
 * setTask. Each handler compares the incoming native pointer with the bound task's pointer before
 * forwarding the managed task object. update wraps the native error and keeps the task registered.
 * Completion and cancellation notify the managed callback and then unregister the task from the
 * task storage.
 */
using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	sealed partial class RemoveQuotesAdapter : IDisposable
	{
		IRemoveQuotesCallback mCallback = null;
		RemoveQuotesTask mTask = null;

		/// <summary>
		/// Native callback structure owned by this adapter, released in Dispose after destroy.
		/// </summary>
		private readonly RemoveQuotesCallbackHandle mNativeCallback = new RemoveQuotesCallbackHandle();

		unsafe public delegate void update_delegate(IRemoveQuotesTask* task, IError* error);
		update_delegate mUpdate = null;

		unsafe public delegate void onTaskCompleted_delegate(IRemoveQuotesTask* task);
		onTaskCompleted_delegate mOnTaskCompleted = null;

		unsafe public delegate void onTaskCanceled_delegate(IRemoveQuotesTask* task);
		onTaskCanceled_delegate mOnTaskCanceled = null;

		TaskStorage mTaskStorage = null;

		// Public methods

		public IRemoveQuotesCallback getCallback()
		{
			this.checkNativeCallback();
			return mCallback;
		}

		public void setTask( RemoveQuotesTask task )
		{
			this.checkNativeCallback();

			mTask = task;
		}

		unsafe public NativeRemoveQuotesCallback* getNativeCallback()
		{
			this.checkNativeCallback();
			return mNativeCallback.get();
		}

		// Native callbacks

		unsafe private void update(IRemoveQuotesTask* task, IError* error)
		{
			// Throws for a callback meant for a different native task, before the managed callback
			// is touched.
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			// Converts the native error first, so the managed callback receives a
			// QuotesManagerError.
			QuotesManagerError error2 = QuotesManagerError.createError(error);
			this.mCallback.update(this.mTask, error2);
		}

		unsafe private void onTaskCompleted( IRemoveQuotesTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			// Notifies first, then unregisters; an exception from the callback leaves the task in
			// storage.
			this.mCallback.onTaskCompleted(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskCanceled( IRemoveQuotesTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}
			this.mCallback.onTaskCanceled(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		#region IDisposable Members

		/// <summary>
		/// Only explicit disposal releases anything. The finally makes sure the handle is disposed
		/// when destroy throws.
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
