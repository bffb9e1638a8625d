/*
 * Windows Forms control that keeps a ZendaRiaConnectionStatus and a ChoopChatConnectionStatus in
 * private fields and reads them back through two properties hidden from the designer. It derives
 * from Control and overrides handle creation, painting, the two back-color change notifications
 * and Dispose. Each status type has its own color, text and priority overloads, so the one
 * matching the argument's type is picked at compile time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;

namespace ConnectionStatusControls
{

    internal sealed class ConnectionStatusControl : Control
    {
        /// <summary>
        /// Readonly, so only a constructor can assign the tool tip the control holds.
        /// </summary>
        private readonly ToolTip toolTip;
        private ZendaRiaConnectionStatus connectionStatus;
        private ChoopChatConnectionStatus choopChatStatus;

        /// <summary>
        /// Browsable(false) keeps the status out of the property grid, and Hidden keeps the
        /// designer from writing it into generated form code, so its value comes from code at run
        /// time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ZendaRiaConnectionStatus ConnectionStatus
        {
            get
            {
                return this.connectionStatus;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the designer in the same way as ConnectionStatus.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChoopChatConnectionStatus ChoopChatStatus
        {
            get
            {
                return this.choopChatStatus;
            }
            set
            {
            }
        }

        public ConnectionStatusControl()
        {
        }

        protected override CreateParams CreateParams => base.CreateParams;

        protected override void OnHandleCreated(EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Base Dispose releases the window handle and raises Disposed, so any cleanup added to
            // this override must still end with this call.
            base.Dispose(disposing);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {

        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {

        }

        private Color GetStatusColor()
        {
            return default;
        }

        private string GetToolTipText()
        {
            return null;
        }

        private static Color GetColor(ZendaRiaConnectionStatus status)
        {
            return default;
        }

        private static Color GetColor(ChoopChatConnectionStatus status)
        {
            return default;
        }

        private static string GetText(ZendaRiaConnectionStatus status)
        {
            return null;
        }

        private static string GetText(ChoopChatConnectionStatus status)
        {
            return null;
        }

        private static int GetPriority(ZendaRiaConnectionStatus status)
        {
            return 0;
        }

        private static int GetPriority(ChoopChatConnectionStatus status)
        {
            return 0;
        }
    }
}
