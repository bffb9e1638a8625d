using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.TrayNotifications
{
    /// <summary>
    /// Public entry point for tray notifications, backed by a single canvas created for this
    /// instance.
    /// </summary>
    public sealed class TrayNotificationsManager : IInitable, ITrayNotificationsManager
    {
        private readonly ICore core;
        private readonly NotificationsCanvas notificationsCanvas;

        public TrayNotificationsManager(ICore core)
        {
        }

        public string Caption
        {
            get { return null; }
            set { }
        }

        public void Init()
        {
        }

        /// <summary>
        /// Forwards to the canvas, so notifications appear in one shared window.
        /// </summary>
        public void ShowNotification(ITrayNotification notification)
        {
        }

        public void DismissNotification(string notificationId)
        {
        }

        /// <summary>
        /// Sets the same text that the Caption property exposes.
        /// </summary>
        public void SetCaption(string caption)
        {
        }
    }
}
