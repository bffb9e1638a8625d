/*
 * Stores one tick-history callback on a HistoryFeedBase-derived feed, read and replaced only
 * through GetTickCallback and SetTickCallback.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace TickHistory
{
	internal class TickHistoryFeed : HistoryFeedBase
	{
		/// <summary>
		/// Null until SetTickCallback runs; the setter overwrites any earlier value without checks.
		/// </summary>
		private DatafeedHistoryTicksCallback tickCallback;

		#region Properties

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DatafeedHistoryTicksCallback GetTickCallback()
		{
			return tickCallback;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTickCallback(DatafeedHistoryTicksCallback callback)
		{
			tickCallback = callback;
		}

		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TickHistoryFeed()
		{
		}

		#endregion
	}
}
