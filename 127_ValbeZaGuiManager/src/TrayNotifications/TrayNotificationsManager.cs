/*
 * Public front for the notifications canvas: it creates the canvas with the core and passes show,
 * dismiss and caption requests to it through RunOnCanvas.
 */
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.TrayNotifications
{
    public sealed class TrayNotificationsManager : IInitable, ITrayNotificationsManager
    {
        private readonly ICore core;
        private readonly NotificationsCanvas notificationsCanvas;

        public TrayNotificationsManager(ICore core)
        {
            this.core = core;
            notificationsCanvas = new NotificationsCanvas(core);
        }

        public string Caption
        {
            get { return notificationsCanvas.Caption; }
            set { SetCaption(value); }
        }

        public void Init()
        {
            // Init sets the caption directly rather than through RunOnCanvas.
            notificationsCanvas.Caption = core.Description;
        }

        public void ShowNotification(ITrayNotification notification)
        {
            RunOnCanvas(() => notificationsCanvas.ShowNotification(notification));
        }

        public void DismissNotification(string notificationId)
        {
            RunOnCanvas(() => notificationsCanvas.DismissNotification(notificationId));
        }

        public void SetCaption(string caption)
        {
            RunOnCanvas(() => notificationsCanvas.Caption = caption);
        }

        private void RunOnCanvas(System.Action action)
        {
            // The canvas lives on the GUI thread.
            if (core.GuiManager != null && core.GuiManager.InvokeRequired)
                core.GuiManager.BeginInvoke(action);
            else
                action();
        }
    }
}
