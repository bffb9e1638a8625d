/*
 * Holds fields for a core, a GuiManager, a trade and a snapshot text, but each member returns a
 * fixed value. The constructor stores nothing, and Trade returns null. AsyncStartSnapshot and
 * IsHistoryRequestFromIndicator return true, GetTimeFrameDescription returns null, and Dispose
 * does nothing.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Runtime.Remoting.Messaging;

namespace ValbeZa.GuiManager
{
	internal sealed class SnapshotMaker : IDisposable
	{
		private readonly ICore _core;
		private readonly GuiManager _guiManager;
		private readonly ITradingTrade _trade;
		private string _snapshotInfo;
		public ITradingTrade Trade => null;

		public SnapshotMaker(ICore core, GuiManager guiManager, ITradingTrade trade)
		{
		}

		public bool AsyncStartSnapshot()
		{
			return true;
		}

		private string GetTimeFrameDescription(ITimeFrame val)
		{
			return default(string);
		}


		private bool IsHistoryRequestFromIndicator(DatafeedHistoryRequest args)
		{
			return true;
		}

		private void HaveAnySnapShotCDSOneLoaded(object sender, EventArgs e)
		{
		}

		void TickerIdTableInizilize()
		{
		}

		#region IDisposable Member
		public void Dispose()
		{
		}
		#endregion
	}
}
