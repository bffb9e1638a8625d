/*
 * Routes native instrument-update callbacks to a managed IUpdateInstrumentsCallback for one bound
 * UpdateInstrumentsTask. Each of the three handlers (completion, cancellation and failure) checks
 * the native task pointer against the bound task. It then forwards to the managed callback with
 * the managed task object and unregisters the task from the task storage. setTask must run before
 * any callback arrives, since every handler dereferences mTask.
 */
using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	sealed partial class UpdateInstrumentCatalogAdapter : IDisposable
	{
		IUpdateInstrumentsCallback mCallback = null;
		UpdateInstrumentsTask mTask = null;

		unsafe public delegate void onTaskFailed_delegate(IUpdateInstrumentsTask* task, IError* error);
		onTaskFailed_delegate mOnTaskFailed = null;

		unsafe public delegate void onTaskCompleted_delegate(IUpdateInstrumentsTask* task);
		onTaskCompleted_delegate mOnTaskCompleted = null;

		unsafe public delegate void onTaskCanceled_delegate(IUpdateInstrumentsTask* task);
		onTaskCanceled_delegate mOnTaskCanceled = null;

		TaskStorage mTaskStorage = null;

		/// <summary>
		/// Owns the native callback structure; Dispose releases it after destroy, even if destroy
		/// throws.
		/// </summary>
		private readonly UpdateInstrumentsCallbackHandle mNativeCallback = new UpdateInstrumentsCallbackHandle();

		public void setTask( UpdateInstrumentsTask task )
		{
			this.checkNativeCallback();

			mTask = task;
		}

		unsafe public NativeUpdateInstrumentsCallback* getNativeCallback()
		{
			this.checkNativeCallback();
			return mNativeCallback.get();
		}

		public IUpdateInstrumentsCallback getCallback()
		{
			this.checkNativeCallback();
			return mCallback;
		}

		// Native callbacks

		unsafe private void onTaskCompleted( IUpdateInstrumentsTask* task )
		{
			// A pointer that does not match the bound task's native pointer means the callback was
			// routed to the wrong adapter, so the handler throws before notifying anyone.
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			this.mCallback.onTaskCompleted(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskCanceled( IUpdateInstrumentsTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			this.mCallback.onTaskCanceled(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskFailed( IUpdateInstrumentsTask* task, IError* error )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			// Wraps the failure error into a QuotesManagerError before forwarding. The task is
			// unregistered only if the managed callback returns normally.
			this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(error));
			this.mTaskStorage.unregisterTask(mTask);
		}

		#region IDisposable Members

		/// <summary>
		/// With disposing false nothing happens. Otherwise destroy runs and the finally disposes
		/// the callback handle.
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
