using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.GuiManager.CaptionButtons;
using CaptionButton = ValbeZa.GuiManager.CaptionButtons.CaptionButton;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The container's caption buttons, its state and the closing rule that the floating documents
    /// window lays out and reads.
    /// </summary>
    public partial class FrmWorkspaceItemsContainer
    {
        protected const int btnWidth = 20;
        protected const int btnHeight = 18;
        protected const int btnTop = 2;

        protected internal CaptionButton _btnClose;
        protected CaptionButton _btnMinimize;
        protected CaptionButton _btnMaximize;
        protected CaptionButton _btnPageSearch;
        protected Rectangle _iconBounds = new Rectangle(0, 0, 16, 16);

        public FrmWorkspaceItemsContainer()
        {
            _btnMaximize = new CaptionButton(CaptionButton.Kind.Maximize, Captions.MAXIMIZE);
            _btnMaximize.Click += (sender, e) => WindowState = FormWindowState.Maximized;
            // The container offers no page search.
            _btnPageSearch = new CaptionButton(CaptionButton.Kind.Custom, null) { Enabled = false, Visible = false };
        }

        /// <summary>
        /// The state the window was restored from.
        /// </summary>
        internal WorkspaceItemState State { get; set; }

        /// <summary>
        /// Set by the program when it closes the window itself; a user's close only minimizes it.
        /// </summary>
        internal bool IsManualControlClosing { get; set; }

        /// <summary>
        /// Another window is in front of this one.
        /// </summary>
        protected bool IsCovered
        {
            get { return Form.ActiveForm != this; }
        }

        protected bool IsMaximized()
        {
            return WindowState == FormWindowState.Maximized;
        }

        /// <summary>
        /// The window's placement; the holder adds its items.
        /// </summary>
        public virtual WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new FreeFlyingDocumentItemState { Location = Location, Size = Size, Text = Text };
        }

        /// <summary>
        /// The caption buttons stand over the window's top right corner.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            foreach (var button in new[] { _btnPageSearch, _btnMinimize, _btnMaximize, _btnClose })
                if (button != null && !Controls.Contains(button))
                {
                    Controls.Add(button);
                    button.BringToFront();
                }
        }
    }
}
