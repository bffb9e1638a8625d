using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class ConnectControlsContainer
    {
        private const string ConfigureText = "Configure";
        private const string ConnectText = "Connect";
        private const string DisconnectText = "Disconnect";

        private FlexLayoutPanel statusBarLayout;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusBarLayout = new FlexLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, Margin = new Padding(0), BackColor = Color.Transparent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            Controls.Add(statusBarLayout);
            Name = "ConnectControlsContainer";
            Size = new Size(200, 22);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>
        /// Runs the action on the status bar's thread (at once when already on it or before the
        /// window exists).
        /// </summary>
        private void UiThreadSafe(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// Takes the connection's label and status icons off the status bar.
        /// </summary>
        private void RemoveConnectionControls(string connectionName, LabelPictureOut lpo)
        {
            UiThreadSafe(() =>
            {
                foreach (var picture in lpo.PictureBoxes)
                    picture.Parent?.Controls.Remove(picture);
                statusBarLayout.Controls.Remove(lpo.Label);
                toolTip.SetToolTip(lpo.Label, null);
            });
        }

        private void RefreshLayout()
        {
            UiThreadSafe(() => statusBarLayout.PerformLayout());
        }

        /// <summary>
        /// Unhooks and disposes a connection's label and icons.
        /// </summary>
        private void ReleaseConnectionControls(KeyValuePair<string, LabelPictureOut> entry)
        {
            entry.Value.Label.MouseClick -= Label_MouseClick;
            entry.Value.PictureBoxes.ForEach(picture => picture.Dispose());
            entry.Value.Label.Dispose();
        }

        /// <summary>
        /// A flow of the connections' labels and icons; a control with a flex grow above zero sizes
        /// itself to its content.
        /// </summary>
        private sealed class FlexLayoutPanel : FlowLayoutPanel
        {
            public void SetFlexGrow(Control control, int flexGrow)
            {
                control.AutoSize = flexGrow > 0;
            }
        }
    }
}
