/*
 * Managed task for a native instrument update. It owns a handle to the native task and the adapter
 * that routes native callbacks, and the public accessors and getNative first run checkNativeTask.
 */
using System;

namespace Ralvotor.QuotesMgr
{
	// .NET container for native Update instruments Task

	unsafe public partial class UpdateInstrumentsTask : Task
	{
		private readonly UpdateInstrumentsTaskHandle mNative = new UpdateInstrumentsTaskHandle();
		private UpdateInstrumentCatalogAdapter mAdapter = null;

		#region Public methods

		public override TaskType Type { get { checkNativeTask(); return TaskType.UpdateInstrumentsTask; } }

		public IUpdateInstrumentsCallback getCallback()
		{
			checkNativeTask();
			return mAdapter.getCallback();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Disposes the adapter first, then the base, then the native task handle. Each step is
		/// nested in a finally, so a throw in one step still runs the later ones. With disposing
		/// false only the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if( mAdapter != null )
					{
						mAdapter.Dispose();
						mAdapter = null;
					}
				}
				finally
				{
					try
					{
						base.Dispose( true );
					}
					finally
					{
						mNative.Dispose();
					}
				}
			} 
			else 
			{
				base.Dispose( false );
			}
		}

		#endregion


		// native pointer access
		internal override unsafe quotesmgr.Task* getNative()
		{
			checkNativeTask();

			// Casts the instrument-update task pointer to the common quotesmgr.Task pointer type
			// the base class declares.
			return (quotesmgr.Task*)mNative.get();
		}
	}
}
