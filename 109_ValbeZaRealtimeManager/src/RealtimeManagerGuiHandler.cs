using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager
{
	internal sealed partial class RealtimeManagerGuiHandler
	{
		/// <summary>
		/// Pending highlight targets per account connection; Highlight only reads the values and
		/// starts one blink task per entry.
		/// </summary>
		private readonly RealtimeManager manager;
		private readonly System.Collections.Generic.Dictionary<AccountConnection, IToolbarItem> btexecometerReportsHighlight;
		private readonly System.Collections.Generic.Dictionary<AccountConnection, IToolbarItem> disconnectButtonPanelHighlight;

		public RealtimeManagerGuiHandler (RealtimeManager manager)
		{
			this.manager = manager;

			btexecometerReportsHighlight = new System.Collections.Generic.Dictionary<AccountConnection, IToolbarItem>();
			disconnectButtonPanelHighlight = new System.Collections.Generic.Dictionary<AccountConnection, IToolbarItem>();
		}

		public void Highlight ()
		{
			// The blink waits 3000 ms, then toggles every 100 ms for another 3000 ms, about 30
			// colour changes per entry.
			var msStartHighlighting = 3000;
			var msStepHighlighting = 100;
			foreach (var toolBarItem in btexecometerReportsHighlight.Values)
			{
				// The wait and blink run on a thread-pool thread so the sleeps do not block the
				// caller.
				Task.Factory.StartNew(a =>
				{
					Thread.Sleep((int)a);

					var msLeftHighlighting = (int)a;
					while (msLeftHighlighting > 0)
					{
						// The colour follows the parity of the remaining steps: 3000/100 = 30 is
						// even, so Yellow; 2900/100 = 29 is odd, so Black.
						manager.Gui.btexecometerReports.ItemHighlightColor = (msLeftHighlighting / msStepHighlighting) % 2 == 0 ? Color.Yellow : Color.Black;
						Thread.Sleep(msStepHighlighting);
						msLeftHighlighting -= msStepHighlighting;
					}
				}, msStartHighlighting).ContinueWith(a =>
				{
					manager.Gui.btexecometerReports.ItemHighlightColor = Color.Black;
					toolBarItem.UpdateUIIfCreated();
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}
		
			foreach (var toolBarItem in disconnectButtonPanelHighlight.Values)
			{
				Task.Factory.StartNew(a =>
				{
					Thread.Sleep((int)a);

					var msLeftHighlighting = (int)a;
					while (msLeftHighlighting > 0)
					{
						// The same blink as the reports button, but it alternates with Transparent
						// so the panel goes back to no background.
						var panelColor = (msLeftHighlighting / msStepHighlighting) % 2 == 0 ? Color.Yellow : Color.Transparent;
						ExecFromUiThread(() => { manager.Gui.btnDisconnectPanel.BackColor = panelColor; });
						Thread.Sleep(msStepHighlighting);
						msLeftHighlighting -= msStepHighlighting;
					}
				}, msStartHighlighting).ContinueWith(a =>
				{
					manager.Gui.btnDisconnectPanel.BackColor = Color.Transparent;
					toolBarItem.UpdateUIIfCreated();
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}
		}

		/// <summary>
		/// A datafeed that lost its connection is told in the status bar (a red blinking warning) and the log, and
		/// the toolbar's Reconnect item counts it.
		/// </summary>
		public void ShowDatafeedConnectionLostWarning (IDatafeed datafeed)
		{
			var message = string.Format("Datafeed '{0}' connection lost.", datafeed.AccountConnection?.ConnectionName ?? datafeed.Name);
			Log.Warn(message);
			manager.Core?.GuiManager?.StatusBarManager?.StartNotify(new StatusBarStartNotifyParams
			{
				Caption = message,
				Description = message,
				BackColor = Color.Red,
				BlinkPeriod = TimeSpan.FromSeconds(30),
			});
			UpdateMainMenu();
		}

		public void ShowExceptionDgv (Exception ex)
		{
			string name = Localization.Get("Error");
			Gui.GuiUtilities.ShowExceptionDialog(ex, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void UpdateMainMenu ()
		{
			ExecFromUiThread(() =>
			{
			    if (manager.Gui.tsbReconnect.Available) {
			        toolStripManager.ExecOverAllItems(item => {
			            if (item.Text.StartsWith("Reconnect")) item.Text = GetReconnectLabelText();
			        });
			    }
			});
		}

		public void SetGui2ConnectStatus (IDatafeed df, DatafeedConnectionStatus status)
		{
			// The status bar's datafeed panel already shows each connection's status images (127's
			// StatusBarManager follows ConnectionStatusChanged); the old image controller, its main form
			// and IAccountDependency stand nowhere.
#if UNRESOLVED_API
			// The cast throws InvalidCastException if the datafeed does not implement
			// IAccountDependency.
			long dfId = ((IAccountDependency)df).AccountId;

			ConnectionStatusImages.ConnectionController controller = ConnectionStatusImages
				.GetConnectionController(dfId, frmMain.Instance.stConnect);

			// Methods2Items throws KeyNotFoundException on the UI thread if the status has no
			// entry.
			ExecFromUiThread(() => controller.Methods2Items[status]());
#endif
		}

		public void DisableDisconnect (AccountConnection accConn)
		{
			// Disable inactive connection buttons in frmMain
			ExecFromUiThread(() =>
			{
                toolStripManager.ExecOverAllItems(item => {
                    // Only coloured buttons bound to an AccountConnection are touched; each is
                    // enabled exactly when its datafeed is connected.
                    if (item is ValbeZa.Controls.ToolStripButtonColored && ((ToolStripButtonColored)item).Object is AccountConnection) {
                        ((ToolStripItem)item).Enabled = manager.IsAccountConnectionConnected((AccountConnection)((ToolStripButtonColored)item).Object);
                    }
                });
            });
		}

		public void SetMenuItems2DisconnectState (IDatafeed df)
		{
		}

		private async void UpdateToolStripMenuItemsState(object a)
		{
			var accConn = (AccountConnection)a;

			// The button states are reset three seconds after the call, not at once.
			await Task.Delay(TimeSpan.FromSeconds(3));

			accConn
				.Enumerate<ToolStripButtonColored>()
				.ToList()
				.ForEach(btn => btn.StateMain = ToolStripMenuItemsState.Default);
		}

		// Nothing calls it; the old main form's account-button controller stands nowhere.
#if UNRESOLVED_API
		private void ReloadMenuAndStatusPanel(object o)
		{
			Task.Factory.StartNew(() =>
				{
					AccountController.UpdateAccountButtons();
				});

		}
#endif

		public void UpdateReplayStatus(IReplayDatafeed datafeed)
		{

			Log.Info("UpdateReplayStatus... ", Util.WhoAmI(), manager.LOG_LEVEL_INFO);
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateConnectionStatus(IDatafeed datafeed, DatafeedConnectionStatus status)
		{
			Log.Info("UpdateConnectionStatus... " + status.ToString(), Util.WhoAmI(), manager.LOG_LEVEL_INFO);

			// Every status is logged. A datafeed's status is its own (IDatafeed has no setter; the
			// manager raises Disconnecting itself), so the write-back stays out.
#if UNRESOLVED_API
			if (status == DatafeedConnectionStatus.DISCONNECTING)
				datafeed.DatafeedConnectionStatus = DatafeedConnectionStatus.DISCONNECTING;
#endif
		}

		public void ShowLimitsOverflow(IDatafeed datafeed, DatafeedLimitTypes types, string details)
		{
			var msg = GetLimitsOverflowMessage(datafeed, types, details);
			Log.WarnFormatted ("Limits overflow for Datafeed '{0}'. Types {1}, details '{2}'", datafeed.Name, types, details);
			Log.Warn(msg);
		}

		private string GetLimitsOverflowMessage(IDatafeed datafeed, DatafeedLimitTypes types, string details)
		{
            // The base text has no trailing separator, so the historical-limit text is appended
            // directly after the final period.
            var resultMessage = "Datafeed connection lost. Connection speed reduced. Disconnect unneeded instruments.";
            if(types.HasFlag(DatafeedLimitTypes.HistoricalDataRequests))
            {
                resultMessage += "Historical Data Requests Limit exceeded";
            }

            if(types.HasFlag(DatafeedLimitTypes.SimultaneousRequestsCount))
            {
                // The base text is never empty, so ". " and a newline always go before the
                // simultaneous-limit text.
                if(resultMessage != "") resultMessage += ". ";
                resultMessage += Environment.NewLine;
                resultMessage += "Simultaneous Requests Count Limit exceeded";
            }

            if(!details.Equals(""))
            {
                // With the historical flag set, details follow a colon; otherwise the
                // simultaneous-limit sentence is added a second time before the colon and details.
                if(types.HasFlag(DatafeedLimitTypes.HistoricalDataRequests))
                {
                    resultMessage += ": ";
                }
                else
                {
                    if(resultMessage != "") resultMessage += ". ";
                    resultMessage += Environment.NewLine;
                    resultMessage += "Simultaneous Requests Count Limit exceeded";
                    resultMessage += ": ";
                }
                 
                resultMessage += details;
            }

            return resultMessage;
		}
	}
}
