using System;

using quotesmgr;

namespace Ralvotor.QuotesMgr
{
	// The other half of each adapter: it ties the managed callback and the task storage to the native entry points,
	// checks that it is not yet destroyed, and destroys its entry points.

	sealed partial class UpdateInstrumentCatalogAdapter
	{
		unsafe internal UpdateInstrumentCatalogAdapter( IUpdateInstrumentsCallback callback, TaskStorage taskStorage )
		{
			mCallback = callback ?? throw new ArgumentNullException( "callback" );
			mTaskStorage = taskStorage;
			mOnTaskFailed = onTaskFailed;
			mOnTaskCompleted = onTaskCompleted;
			mOnTaskCanceled = onTaskCanceled;
			mNativeCallback.set( new NativeUpdateInstrumentsCallback { onTaskFailed = NativeMemory.entry( mOnTaskFailed ),
				onTaskCompleted = NativeMemory.entry( mOnTaskCompleted ), onTaskCanceled = NativeMemory.entry( mOnTaskCanceled ) } );
		}

		unsafe private void checkNativeCallback() { NativeMemory.check( mNativeCallback.get(), this ); }

		private void destroy()
		{
			mNativeCallback.clear();
			mOnTaskFailed = null; mOnTaskCompleted = null; mOnTaskCanceled = null;
		}
	}

	sealed partial class UpdateQuotesCatalogAdapter
	{
		unsafe internal UpdateQuotesCatalogAdapter( IUpdateQuotesCatalogCallback callback, TaskStorage taskStorage )
		{
			mCallback = callback ?? throw new ArgumentNullException( "callback" );
			mTaskStorage = taskStorage;
			mOnTaskFailed = onTaskFailed;
			mOnTaskCompleted = onTaskCompleted;
			mOnTaskCanceled = onTaskCanceled;
			mNativeCallback.set( new NativeUpdateQuotesCatalogCallback { onTaskFailed = NativeMemory.entry( mOnTaskFailed ),
				onTaskCompleted = NativeMemory.entry( mOnTaskCompleted ), onTaskCanceled = NativeMemory.entry( mOnTaskCanceled ) } );
		}

		unsafe private void checkNativeCallback() { NativeMemory.check( mNativeCallback.get(), this ); }

		private void destroy()
		{
			mNativeCallback.clear();
			mOnTaskFailed = null; mOnTaskCompleted = null; mOnTaskCanceled = null;
		}
	}

	sealed partial class PrepareQuotesAdapter
	{
		unsafe internal PrepareQuotesAdapter( IPrepareQuotesCallback callback, TaskStorage taskStorage )
		{
			mCallback = callback ?? throw new ArgumentNullException( "callback" );
			mTaskStorage = taskStorage;
			mUpdate = update;
			mOnTaskCompleted = onTaskCompleted;
			mOnTaskCanceled = onTaskCanceled;
			mNativeCallback.set( new NativePrepareQuotesCallback { update = NativeMemory.entry( mUpdate ),
				onTaskCompleted = NativeMemory.entry( mOnTaskCompleted ), onTaskCanceled = NativeMemory.entry( mOnTaskCanceled ) } );
		}

		unsafe private void checkNativeCallback() { NativeMemory.check( mNativeCallback.get(), this ); }

		private void destroy()
		{
			mNativeCallback.clear();
			mUpdate = null; mOnTaskCompleted = null; mOnTaskCanceled = null;
		}
	}

	sealed partial class RemoveQuotesAdapter
	{
		unsafe internal RemoveQuotesAdapter( IRemoveQuotesCallback callback, TaskStorage taskStorage )
		{
			mCallback = callback ?? throw new ArgumentNullException( "callback" );
			mTaskStorage = taskStorage;
			mUpdate = update;
			mOnTaskCompleted = onTaskCompleted;
			mOnTaskCanceled = onTaskCanceled;
			mNativeCallback.set( new NativeRemoveQuotesCallback { update = NativeMemory.entry( mUpdate ),
				onTaskCompleted = NativeMemory.entry( mOnTaskCompleted ), onTaskCanceled = NativeMemory.entry( mOnTaskCanceled ) } );
		}

		unsafe private void checkNativeCallback() { NativeMemory.check( mNativeCallback.get(), this ); }

		private void destroy()
		{
			mNativeCallback.clear();
			mUpdate = null; mOnTaskCompleted = null; mOnTaskCanceled = null;
		}
	}

	sealed partial class ReceiveBarQuotesAdapter
	{
		unsafe internal ReceiveBarQuotesAdapter( IReceiveBarQuotesCallback callback, TaskStorage taskStorage )
		{
			mCallback = callback ?? throw new ArgumentNullException( "callback" );
			mTaskStorage = taskStorage;
			mNextBarQuote = nextBarQuote;
			mOnTaskFailed = onTaskFailed;
			mOnTaskCompleted = onTaskCompleted;
			mOnTaskCanceled = onTaskCanceled;
			mNativeCallback.set( new NativeReceiveBarQuotesCallback { nextBarQuote = NativeMemory.entry( mNextBarQuote ),
				onTaskFailed = NativeMemory.entry( mOnTaskFailed ), onTaskCompleted = NativeMemory.entry( mOnTaskCompleted ),
				onTaskCanceled = NativeMemory.entry( mOnTaskCanceled ) } );
		}

		unsafe private void checkNativeCallback() { NativeMemory.check( mNativeCallback.get(), this ); }

		private void destroy()
		{
			mNativeCallback.clear();
			mNextBarQuote = null; mOnTaskFailed = null; mOnTaskCompleted = null; mOnTaskCanceled = null;
		}
	}
}
