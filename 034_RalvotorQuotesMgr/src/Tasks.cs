using System;

namespace Ralvotor.QuotesMgr
{
	// .NET containers for the other native tasks. Each keeps its native task and its adapter, which it hands itself to;
	// disposing releases the adapter first.

	unsafe public partial class UpdateInstrumentsTask
	{
		internal UpdateInstrumentsTask( quotesmgr.IUpdateInstrumentsTask* native, UpdateInstrumentCatalogAdapter adapter )
		{
			mNative.set( native );
			mAdapter = adapter;
			mAdapter.setTask( this );
		}

		private void checkNativeTask()
		{
			if( mNative.get() == null ) throw new ObjectDisposedException( GetType().Name );
		}
	}

	unsafe public class UpdateQuotesCatalogTask : Task
	{
		private readonly UpdateQuotesTaskHandle mNative = new UpdateQuotesTaskHandle();
		private UpdateQuotesCatalogAdapter mAdapter;

		internal UpdateQuotesCatalogTask( quotesmgr.IUpdateQuotesCatalogTask* native, UpdateQuotesCatalogAdapter adapter )
		{
			mNative.set( native );
			mAdapter = adapter;
			mAdapter.setTask( this );
		}

		public override TaskType Type { get { getNative(); return TaskType.UpdateQuotesCatalogTask; } }

		public IUpdateQuotesCatalogCallback getCallback() { getNative(); return mAdapter.getCallback(); }

		internal override quotesmgr.Task* getNative()
		{
			if( mNative.get() == null ) throw new ObjectDisposedException( GetType().Name );
			return (quotesmgr.Task*)mNative.get();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				mAdapter?.Dispose();
				mAdapter = null;
				mNative.Dispose();
			}
			base.Dispose( disposing );
		}
	}

	/// <summary>
	/// A task that holds its native task and its adapter directly.
	/// </summary>
	unsafe public abstract class AdaptedTask : Task
	{
		private void* mNative;
		private IDisposable mAdapter;

		internal AdaptedTask( void* native, IDisposable adapter )
		{
			mNative = native;
			mAdapter = adapter;
		}

		internal override quotesmgr.Task* getNative()
		{
			if( mNative == null ) throw new ObjectDisposedException( GetType().Name );
			return (quotesmgr.Task*)mNative;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				mAdapter?.Dispose();
				mAdapter = null;
				mNative = null;
			}
			base.Dispose( disposing );
		}
	}

	unsafe public class PrepareQuotesTask : AdaptedTask
	{
		private readonly PrepareQuotesAdapter mAdapter;

		internal PrepareQuotesTask( quotesmgr.IPrepareQuotesTask* native, PrepareQuotesAdapter adapter ) : base( native, adapter )
		{
			( mAdapter = adapter ).setTask( this );
		}

		public override TaskType Type { get { getNative(); return TaskType.PrepareQuotesTask; } }

		public IPrepareQuotesCallback getCallback() { getNative(); return mAdapter.getCallback(); }
	}

	unsafe public class RemoveQuotesTask : AdaptedTask
	{
		private readonly RemoveQuotesAdapter mAdapter;

		internal RemoveQuotesTask( quotesmgr.IRemoveQuotesTask* native, RemoveQuotesAdapter adapter ) : base( native, adapter )
		{
			( mAdapter = adapter ).setTask( this );
		}

		public override TaskType Type { get { getNative(); return TaskType.RemoveQuotesTask; } }

		public IRemoveQuotesCallback getCallback() { getNative(); return mAdapter.getCallback(); }
	}

	unsafe public class ReceiveBarQuotesTask : AdaptedTask
	{
		private readonly ReceiveBarQuotesAdapter mAdapter;

		internal ReceiveBarQuotesTask( quotesmgr.IReceiveBarQuotesTask* native, ReceiveBarQuotesAdapter adapter ) : base( native, adapter )
		{
			( mAdapter = adapter ).setTask( this );
		}

		public override TaskType Type { get { getNative(); return TaskType.ReceiveBarQuotesTask; } }

		public IReceiveBarQuotesCallback getCallback() { getNative(); return mAdapter.getCallback(); }
	}
}
