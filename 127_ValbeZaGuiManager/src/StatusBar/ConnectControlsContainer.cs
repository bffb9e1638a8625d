/*
 * Shows one label per datafeed connection in the status bar, with coloured status icons placed
 * before it, and opens a per-connection popup menu to configure, connect or disconnect.
 * CreateConnectionLabel registers each label in a dictionary keyed by connection name, and the
 * label's Name holds the same key so the click handler can find its entry. UpdateState applies a
 * status and subscription count through UiThreadSafe, replacing the icons and storing the status
 * that the menus and GetConnections read. Menu commands carry the entry's ConnectionData as
 * parameter and hand it to the core's account or realtime manager; RemoveConnectionStatusControl
 * and Dispose take entries out again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class ConnectControlsContainer : StatusBarControlBase
    {
		/// <summary>
		/// Carries what a label's menu commands need: the core whose managers they call, the
		/// datafeed whose account connection is connected or disconnected, the name used as key and
		/// label text, and the brands that MenuItem_Popup requires before enabling Configure.
		/// </summary>
		public class ConnectionData
		{
			public ICore Core;
			public IDatafeed Datafeed;
			public string ConnectionName;
			public IEnumerable<ValbeZa.Plugins.Datafeeds.ConnectionBrandDescription> Brands;
		}

        #region inner class
        /// <summary>
        /// Ties one connection's label to the status icons drawn before it, its ConnectionData and
        /// the status last applied; the status stays null until the first UpdateConnectionState.
        /// </summary>
        private class LabelPictureOut
        {
            private readonly Label label;
            private readonly List<PictureBox> imageList;
            private readonly ConnectionData connectionData;

            private DatafeedConnectionStatus? datafeedConnectionStatus;
	    
            #region constructor
            public LabelPictureOut(Label labelControl, ConnectionData connectionData)
            {
                label = labelControl;
                imageList = new List<PictureBox>();
                this.connectionData = connectionData;
            }
            #endregion
	    
            #region properties
            public DatafeedConnectionStatus? DatafeedConnectionStatus
            {
                get { return datafeedConnectionStatus; }
                set { datafeedConnectionStatus = value; }
            }

            public Label Label
            {
                get { return label; }
            }

            public List<PictureBox> PictureBoxes
            {
                get { return imageList; }
            }

            public ConnectionData ConnectionData
            {
                get { return connectionData; }
            }
            #endregion
        }
        #endregion

        private readonly ToolTip toolTip;
        private readonly AlroniaStatusBar statusBar; // ValbeZa's AlroniaStatusBar. Not an NStatusBar !!
        private readonly Dictionary<string, LabelPictureOut> labelPictureOuts;	// Key = Connection.Name, LabelPictureOut

        private ConnectionData _currentConnectionData;
        private System.ComponentModel.IContainer components;


        #region constructor
        public ConnectControlsContainer(AlroniaStatusBar statusBar)
        {
            this.statusBar = statusBar;

            BackColor = Color.Transparent;

            InitializeComponent();

            labelPictureOuts = new Dictionary<string, LabelPictureOut>();

            toolTip = new ToolTip();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Each shown connection with the status last applied (the enum default before the first).
        /// </summary>
        public IEnumerable<StatusBarDatafeedConnection> GetConnections()
        {
            // Select is evaluated lazily, so each enumeration reads the dictionary and the
            // statuses as they are at that moment.
            return labelPictureOuts.Select(p => new StatusBarDatafeedConnection(p.Key,
                p.Value.DatafeedConnectionStatus ?? default(DatafeedConnectionStatus)));
        }

        /// <summary>
        /// Create a label with Datafeed Name and add it to the ConnectStatusPanel
        /// </summary>
        public void CreateConnectionLabel(ConnectionData connectionData)
        {
            // A name already shown is ignored, so calling this twice for the same connection still
            // gives one label.
            if (labelPictureOuts.ContainsKey(connectionData.ConnectionName))
            {
                return;
            }

            Label labelName = new Label();

            statusBarLayout.Controls.Add(labelName);
			statusBarLayout.SetFlexGrow(labelName, 1);

            labelName.MouseClick += Label_MouseClick;


            labelName.BackColor = Color.Transparent;
            labelName.Margin = new Padding(5, 0, 0, 0);
            // The label's Name carries the dictionary key; Label_MouseClick reads it back from the
            // sender to find this entry.
            labelName.Name = connectionData.ConnectionName;
            labelName.Text = connectionData.ConnectionName + ":";

			// key is connectionData.ConnectionName not connectionData.Datafeed.TypeName. Otherwise the key accessors are not working
			labelPictureOuts.Add(connectionData.ConnectionName, new LabelPictureOut(labelName, connectionData));
        }
        #endregion

		#region new
		/// <summary>
		/// Builds the popup for a clicked connection label from the entry found through the label's
		/// Name; a name that is not registered, or an entry or ConnectionData that is null, opens
		/// nothing.
		/// </summary>
		private void Label_MouseClick(object sender, MouseEventArgs e)
		{
			var key = ((Label)sender).Name;
			if (sender == null || !labelPictureOuts.ContainsKey(key))
				return; // ignore other than Label !?!

			if (labelPictureOuts[key] == null)
				return;

			var status = labelPictureOuts[key];
			if (status.ConnectionData == null)
				return;

			var menu = new NMenuItemCollection();
			var mi = menu.Add(key);
			// Both the command's Tag and the item's parameter carry the connection name;
			// MenuItem_Popup turns the parameter back into the dictionary key with ToString.
			mi.Command.Tag = mi.CommandParameter = key;

			// Connection names containing "Interactive" get the shared context menu built from the
			// main window's menu strip instead of the Configure/Connect/Disconnect items; it is
			// created on the first such click and reused afterwards.
			if (key.Contains("Interactive"))
			{ 
				if (connectionMenu == null)
				{
					connectionMenu = NToolStripGuiFactory.CreateContextMenu(statusBar.Core.GuiManager.MainWindow.MainMenuStrip);
				}
				// The clicked item goes into the menu's Tag, where MenuItem_Popup looks for it.
				connectionMenu.Tag = mi;
				var pos = ((Label) sender).PointToScreen(Point.Empty);
				pos.Offset(0, 34);
				connectionMenu.TrackPopup(pos);
				return;
			}


			// Only logging follows: whether or not an account connection has this name, the menu
			// is built the same way.
			if (!statusBar.Core.AccountManager.AccountConnections.Any(_ => _.ConnectionName == key))
			{
				Log.Debug("ConnectControlsContainer MouseUp statusBarAccount == null, connection(key)" + key);
			}
			else
			{
				foreach (var c in statusBar.Core.AccountManager.AccountConnections)
				{
					Log.Debug("ConnectControlsContainer MouseUp: Account=" + c.ConnectionName + ", key=" + key);
				}
			}
			
			// These three fields are replaced on every click of a non-Interactive label, and each
			// command gets the entry's ConnectionData as parameter.
			config = mi.ChildItems.Add(new NCommandMenuItem(Configure_Click) { CommandParameter = status.ConnectionData, Text = ConfigureText });
			connect = mi.ChildItems.Add(new NCommandMenuItem(Connect_Click) { CommandParameter = status.ConnectionData, Text = ConnectText });
			disconnect = mi.ChildItems.Add(new NCommandMenuItem(Disconnect_Click) { CommandParameter = status.ConnectionData, Text = DisconnectText });
			
			// A null status, before any update, falls to the default branch, so a fresh connection
			// offers Connect and hides Disconnect.
			switch (status.DatafeedConnectionStatus)
			{
				case DatafeedConnectionStatus.Connected:
					disconnect.Visibility = ElementVisibility.Visible;
					connect.Visibility =ElementVisibility.Hidden;
					break;
				default:
					disconnect.Visibility = ElementVisibility.Hidden;
					connect.Visibility =ElementVisibility.Visible;
					break;
			}

			// configure
			var ci = status.ConnectionData;
			// Configure is offered only when the datafeed exists.
			if (ci.Datafeed != null)
				config.Visibility =ElementVisibility.Visible;
			else
				config.Visibility =ElementVisibility.Hidden;
			config.CommandParameter = ci;

			// The connection's item, with its commands below it, pops up at the label.
			var popup = new NContextMenu();
			popup.Items.Add(mi);
			popup.TrackPopup(((Label)sender).PointToScreen(System.Drawing.Point.Empty));
		}
		#endregion new

	    /// <summary>
	    /// Task.Yield lets the click handling return first; the rest resumes later through the UI
	    /// synchronization context and opens the account connections window of the connection's
	    /// core, if that core has an account manager.
	    /// </summary>
	    private async void Configure_Click(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
	    {
			var cmd = sender as Nevron.UI.WinForm.Controls.NCommand;
		    // The parameter must be a ConnectionData; other parameters are ignored. The account
		    // connections window edits the connection.
		    if (cmd.CommandParameter is ConnectionData)
		    {
			    var cd = ((ConnectionData)cmd.CommandParameter);
			    await System.Threading.Tasks.Task.Yield();
			    cd.Core.AccountManager?.ShowAccountConnectionsWindow();
		    }
	    }

	    /// <summary>
	    /// Starts connecting the datafeed's account connection through the realtime manager without
	    /// awaiting the returned task; a null core or realtime manager skips the call, and a null
	    /// datafeed passes a null account connection.
	    /// </summary>
	    private void Connect_Click(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
	    {
			var cmd = sender as Nevron.UI.WinForm.Controls.NCommand;
		    if (cmd.CommandParameter is ConnectionData)
		    {
			    Log.Info("Connecting datafeed...");
			    var cd = (ConnectionData)cmd.CommandParameter;
			    cd.Core?.RealtimeManager?.ConnectDatafeedAsync(cd.Datafeed?.AccountConnection, true, false);
		    }
	    }

		/// <summary>
		/// Disconnects the datafeed's account connection through the realtime manager; null values
		/// are handled as in Connect_Click.
		/// </summary>
		private void Disconnect_Click(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
	    {
			var cmd = sender as Nevron.UI.WinForm.Controls.NCommand;
		    if (cmd.CommandParameter is ConnectionData)
		    {
			    Log.Info("Disconnecting datafeed...");
			    var cd = (ConnectionData)cmd.CommandParameter;
			    cd.Core?.RealtimeManager?.DisconnectDatafeed(cd.Datafeed?.AccountConnection, true);
		    }
		}

		/// <summary>
		/// Rebuilds the children of the menu item held in the sender's Tag, where Label_MouseClick
		/// stores it for the Interactive menu: Configure, Connect and Disconnect with empty text,
		/// plus a subscriptions line for a known connection.
		/// </summary>
		private void MenuItem_Popup(object sender, EventArgs e)
		{
			var mi = ((NContextMenu)sender).Tag as NMenuItem;
			if (mi == null)
				return;

			mi.ChildItems.Clear();
			var configure = mi.ChildItems.Add("", "", "", new NCommand(Configure_Click));
			var connect = mi.ChildItems.Add("", "", "", new NCommand(Connect_Click));
			var disconnect = mi.ChildItems.Add("", "", "", new NCommand(Disconnect_Click));
			
			// subscriptions
			if (labelPictureOuts.ContainsKey(mi.CommandParameter.ToString()))
				mi.ChildItems.Add("Subscriptions: " + labelPictureOuts[mi.CommandParameter.ToString()].PictureBoxes.FirstOrDefault()?.Tag);
			
			// Every child gets the connection name as parameter; command items also get the
			// entry's ConnectionData as their command's parameter, which the click handlers
			// require.
			foreach (NMenuItem mim in mi.ChildItems)
			{
				mim.CommandParameter = mi.CommandParameter;
				var commandItem = mim as NCommandMenuItem;
				if (commandItem == null)
					continue;
				commandItem.Command.CommandParameter = labelPictureOuts[mim.CommandParameter.ToString()].ConnectionData;
			}
			
			// Exactly one of Connect and Disconnect ends up enabled: Disconnect only when the last
			// status is Connected, Connect for every other status, null included.
			connect.Enabled = false;
			disconnect.Enabled = false;
			
			switch (labelPictureOuts[mi.CommandParameter.ToString()].DatafeedConnectionStatus)
			{
				case DatafeedConnectionStatus.Connected:
					disconnect.Enabled = true;
					break;
				default:
					connect.Enabled = true;
					break;
			}

			// configure
			var ci = labelPictureOuts[mi.CommandParameter.ToString()].ConnectionData;
			// Configure here needs a datafeed and at least one brand, more than the
			// Label_MouseClick path, which needs only the datafeed.
			if (ci?.Datafeed != null && ci.Brands != null && ci.Brands.Any())
				configure.Enabled = true;
			else
				configure.Enabled = false;
		}
		#region internal methods

	    private NCommand config;
	    private NCommand connect;
	    private NCommand disconnect;
	    private NContextMenu connectionMenu;

        /// <summary>
        /// Sets a label's tooltip directly, without switching threads; an unknown connection name
        /// changes nothing.
        /// </summary>
        internal void UpdateConnectionTooltip(
            string connectionName, 
            string tooltip)
        {
            LabelPictureOut _lpo;
            if (labelPictureOuts.TryGetValue(connectionName, out _lpo))
            {
                toolTip.SetToolTip(
                    _lpo.Label,
                    tooltip);
            }
        }

		/// <summary>
		/// Updates the state of the datafeed connection.
		/// </summary>
		/// <param name="connectionName">Name of the connection.</param>
		/// <param name="connectionStatus">The connection status.</param>
		/// <param name="subscriptions">The subscriptions count</param>
		public void UpdateState(string connectionName, DatafeedConnectionStatus connectionStatus, int subscriptions)
        {
		    LabelPictureOut lpo;
		    if (labelPictureOuts.TryGetValue(connectionName, out lpo))
		    {
			    // The tooltip shows the datafeed's connection status; the icons are redrawn on the UI
			    // thread.
			    UiThreadSafe(() => toolTip.SetToolTip(lpo.Label, connectionStatus.ToString()));
		    }
			// When the name is unknown, lpo is still null here and the queued update returns at
			// once.
			UiThreadSafe(() => UpdateConnectionState(connectionName, connectionStatus, subscriptions, lpo));
			
		}

	    /// <summary>
	    /// Reapplies the last status with a new subscription count; nothing happens for an unknown
	    /// name or before a first status has been applied.
	    /// </summary>
	    public void UpdateState(string connectionName, int subscriptions)
	    {
		    LabelPictureOut lpo;
		    if (labelPictureOuts.TryGetValue(connectionName, out lpo))
		    {
			    if (lpo.DatafeedConnectionStatus != null)
			    {
				    UpdateState(connectionName, (DatafeedConnectionStatus) lpo.DatafeedConnectionStatus, subscriptions);
			    }
		    }
	    }

		/// <summary>
		/// Updates the status of the selected datafeed.
		/// </summary>
		/// <param name="datafeedName">Name of the datafeed.</param>
		/// <param name="connectionStatus">The connection status.</param>
		/// <param name="subscriptions"></param>
		/// <param name="lpo"></param>
		private void UpdateConnectionState(string datafeedName, DatafeedConnectionStatus connectionStatus, int subscriptions, LabelPictureOut lpo)
		{
			try
			{
				if (lpo == null)
					return;

				// Delete PictureBox
				foreach (PictureBox pb in lpo.PictureBoxes)
				{
					// The old icons leave the layout before the list is cleared, so a status
					// change replaces the icons instead of adding to them.
					statusBarLayout.Controls.Remove(pb);
				}

				lpo.PictureBoxes.Clear();
				lpo.DatafeedConnectionStatus = connectionStatus;

				// Get and draw new Pictures
				switch (connectionStatus)
				{
					case DatafeedConnectionStatus.Connected:
						AddStatusPictures(lpo, Color.Green);
						break;
					// A lost connection draws red, one on its way up blue.
					case DatafeedConnectionStatus.ConnectionLost:
						AddStatusPictures(lpo, Color.Red);
						break;
					case DatafeedConnectionStatus.Connecting:
					case DatafeedConnectionStatus.Reconnecting:
						AddStatusPictures(lpo, Color.Blue);
						break;
					case DatafeedConnectionStatus.Disconnected:
						AddStatusPictures(lpo, Color.Gray);
						break;
					default:
						AddStatusPictures(lpo, Color.Black);
						break;
				}

				// Every icon of this connection carries the subscription count, which
				// MenuItem_Popup reads back from the first one.
				foreach (var picOut in lpo.PictureBoxes)
				{
					picOut.Tag = subscriptions;
				}
			}
			catch (Exception ex)
			{
				// Any failure while redrawing is logged and not rethrown.
				Log.Error(ex.Message, ex);
			}
		}

		/// <summary>If the datafeed has been deleted sor somewhere this removes the label and picture out again</summary>
		/// <param name="connectionName">Datafeed Name</param>
		public void RemoveConnectionStatusControl(string connectionName)
		{
			try
			{
				LabelPictureOut lo;
				// Unknown names are ignored; the dictionary entry is removed before its controls,
				// and any exception from the removal or the relayout is caught and dropped.
				if (!labelPictureOuts.TryGetValue(connectionName, out lo))
					return;
				labelPictureOuts.Remove(connectionName);

                RemoveConnectionControls(connectionName, lo);

                RefreshLayout();
			}
			catch (Exception)
			{
			}
		}
		#endregion internal methods

		#region OnClosing
		protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // ToList runs the release over a snapshot of the entries before the dictionary is
                // emptied.
                labelPictureOuts.ToList().ForEach(ReleaseConnectionControls);
                // Status changes that come after (the disconnects at the close) find no released label.
                labelPictureOuts.Clear();

                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion OnClosing

		#region private methods
		/// <summary>
		/// Create a PictureBox dependent on connection status of the datafeed
		/// </summary>
		/// <param name="lpo">LabelPictureOut with specified Datafeed</param>
		/// <param name="mapColor"></param>
		private static void AddStatusPictures(LabelPictureOut lpo, Color mapColor)
        {
            // Each bitmap that ConnectionStatusControl.getImages returns for the colour becomes a
            // PictureBox of the bitmap's size, recorded in the entry and added to the label's
            // parent.
            List<Bitmap> images = ConnectionStatusControl.getImages(mapColor);

            // Inserting each icon at the label's current index keeps the bitmaps' order: after
            // each insert the label sits one place further right, so two bitmaps end as icon1,
            // icon2, label.
            foreach (var image in images)
            {
                PictureBox test = new PictureBox();

                test.Image = image;
                test.Size = image.Size;
                test.Margin = new Padding(0, 1, 0, 0);

                lpo.PictureBoxes.Add(test);
                lpo.Label.Parent.Controls.Add(test);
                // Each icon is inserted at the label's index, just before the label.
                lpo.Label.Parent.Controls.SetChildIndex(test, lpo.Label.Parent.Controls.IndexOf(lpo.Label));
            }
        }
        #endregion private methods
    }
}
