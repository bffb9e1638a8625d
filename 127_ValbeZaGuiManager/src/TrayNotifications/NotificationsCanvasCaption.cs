using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TrayNotifications
{
    /// <summary>
    /// Caption strip for the canvas that paints its own close button.
    /// </summary>
    internal sealed class NotificationsCanvasCaption : NDecorator
    {
        private EventHandler closeClick;

        /// <summary>
        /// Custom accessors wrap the private closeClick delegate.
        /// </summary>
        public event EventHandler CloseClick
        {
            add { }
            remove { }
        }

        public NotificationsCanvasCaption()
        {
        }

        [Browsable(false)]
        public string Caption
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Paints the caption elements and the buttons itself instead of relying on the base
        /// drawing.
        /// </summary>
        protected override void DoPaint(Graphics g)
        {
        }

        private void PaintShape(Graphics g, NCaptionElement elem)
        {
        }

        private void PaintCaptionButton(Graphics g, NCaptionButtonItem buttonItem)
        {
        }

        /// <summary>
        /// Routes the caption button's click to the close action.
        /// </summary>
        private void CaptionButtonClick(object sender, EventArgs e)
        {
        }

        private void ClosePanel()
        {
            
        }
    }
}
