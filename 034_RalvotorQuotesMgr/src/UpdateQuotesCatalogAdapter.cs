/*
 * Routes native quotes-catalog update callbacks to a managed IUpdateQuotesCatalogCallback for the
 * task bound by setTask. Completion, cancellation and failure each verify that the native task
 * pointer matches the bound task's pointer. Each then forwards the managed task to the callback
 * and unregisters it from the task storage. Because every handler dereferences mTask, setTask must
 * come before any native callback.
 */
using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	sealed partial class UpdateQuotesCatalogAdapter : IDisposable
	{
		IUpdateQuotesCatalogCallback mCallback = null;
		UpdateQuotesCatalogTask mTask = null;

		unsafe public delegate void onTaskFailed_delegate(IUpdateQuotesCatalogTask* task, IError* error);
		onTaskFailed_delegate mOnTaskFailed = null;

		unsafe public delegate void onTaskCompleted_delegate(IUpdateQuotesCatalogTask* task);
		onTaskCompleted_delegate mOnTaskCompleted = null;

		unsafe public delegate void onTaskCanceled_delegate(IUpdateQuotesCatalogTask* task);
		onTaskCanceled_delegate mOnTaskCanceled = null;

		TaskStorage mTaskStorage = null;

		/// <summary>
		/// Owns the native callback structure; Dispose releases it after destroy, even when destroy
		/// throws.
		/// </summary>
		private readonly UpdateQuotesCallbackHandle mNativeCallback = new UpdateQuotesCallbackHandle();

		public IUpdateQuotesCatalogCallback getCallback()
		{
			this.checkNativeCallback();
			return mCallback;
		}

		public void setTask( UpdateQuotesCatalogTask task )
		{
			this.checkNativeCallback();

			mTask = task;
		}

		unsafe public NativeUpdateQuotesCatalogCallback* getNativeCallback()
		{
			this.checkNativeCallback();
			return mNativeCallback.get();
		}

		// Native callbacks

		unsafe private void onTaskCompleted( IUpdateQuotesCatalogTask* task )
		{
			// Throws when the native pointer belongs to a different task, so a misrouted callback
			// never reaches the managed side.
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			this.mCallback.onTaskCompleted(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskCanceled( IUpdateQuotesCatalogTask* task )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			this.mCallback.onTaskCanceled(this.mTask);
			this.mTaskStorage.unregisterTask(mTask);
		}

		unsafe private void onTaskFailed( IUpdateQuotesCatalogTask* task, IError* error )
		{
			if (mTask.getNative() != task)
			{
				throw new InvalidOperationException("Callback received incorrect task pointer");
			}

			// Wraps the native error via QuotesManagerError.createError; the task is unregistered
			// only after the callback returns normally.
			this.mCallback.onTaskFailed(this.mTask, QuotesManagerError.createError(error));
			this.mTaskStorage.unregisterTask(mTask);
		}

		#region IDisposable Members

		/// <summary>
		/// Nothing is released when disposing is false. Otherwise destroy runs and the finally
		/// still disposes the handle.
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
