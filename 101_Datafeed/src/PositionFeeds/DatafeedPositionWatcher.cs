/*
 * Passes position-change notifications from the inherited listener to a delegate that can be
 * swapped, and drops them while no delegate is set.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace PositionFeeds
{
	internal sealed class DatafeedPositionWatcher : PositionListeners.DatafeedPositionListener
	{
		public Action<List<DatafeedPosition>> PositionsCallback;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnPositionsChanged(List<DatafeedPosition> positions)
		{
			// Reading the field once keeps the null check and the call on the same delegate, even
			// if the field is changed in between.
			Action<List<DatafeedPosition>> callback = this.PositionsCallback;
			if (callback != null)
			{
				callback(positions);
			}
		}
	}
}
