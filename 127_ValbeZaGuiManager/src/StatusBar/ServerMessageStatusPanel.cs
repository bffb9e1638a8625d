using ValbeZa.Plugins;
using System;
using System.Linq;
using ValbeZa.GuiManager.Properties;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{

    
   
    /// <summary>
    /// Panel for server messages with a green light icon. AutoRemoveMode.Never keeps it on the
    /// status bar.
    /// </summary>
    internal sealed class ServerMessageStatusPanel : NStatusBarPanel
    {
        #region Private variables
        private System.Action _updateAction;
        private EventHandler _notificationStoped;
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Public events
        internal event EventHandler NotificationStoped
        {
            add
            {
                this._notificationStoped = (EventHandler) Delegate.Combine(this._notificationStoped, value);
            }
            remove
            {
                this._notificationStoped = (EventHandler) Delegate.Remove(this._notificationStoped, value);
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        public ServerMessageStatusPanel()
        {
            InitializeComponent();
            // This control is replaced by a new one on every StartNotify call.
            var controlContainer = new ServerMessageStatusControl();
            base.Alignment = TextAlign.Left;
            base.Icon = Resources.Img_ValbeZa_Status_OK;
            base.Width = 350;
            base.ToolTipText = (string) null;
            base.AutoRemoveMode = AutoRemoveMode.Never;


            controlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            base.Layouts.Add(controlContainer);


        }


        #endregion

        #region Public methods
        /// <summary>
        /// Method that should be called when notifications need to be started by the stats panel
        /// </summary>
        public void StartNotify(StatusBarStartNotifyParams p)
        {
            // A new control per call. Layouts.Clear below drops the previous one.
            ServerMessageStatusControl control = new ServerMessageStatusControl()
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            
            _updateAction = new Action(ShowNextMessage);
            
            
            Layouts.Clear();
            Layouts.Add(control);
            PerformLayout();
            control.SetMessage(p.Caption);

            // Records the panel height at the moment the message starts.
            control.OriginalHeight = this.Height;
            // Shows the message once. A non-null _updateAction marks the panel as notifying.
            _updateAction();
        }

        /// <summary>
        /// Stops notifications on the panel
        /// </summary>
        public void StopNotify()
        {
            // After this the panel hosts no control, so ShowNextMessage finds nothing to refresh.
            _updateAction = null;
            Layouts.Clear();
            base.Icon = Resources.Img_ValbeZa_Status_OK;
        }
        #endregion

        #region Events
        /// <summary>
        /// Processes mouse double click
        /// </summary>
        public void ProcessMouseDoubleClick()
        {
            // Only raises NotificationStoped. StopNotify is not called here.
            if (_notificationStoped != null)
            {
                this._notificationStoped(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Refreshes the shown message
        /// </summary>
        private void ShowNextMessage()
        {
            Layouts.OfType<ServerMessageStatusControl>().FirstOrDefault()?.Refresh();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the objects that were used to paint the status panel
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clears the hosted message control and restores the icon before the components
                // are disposed.
                this.StopNotify();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
