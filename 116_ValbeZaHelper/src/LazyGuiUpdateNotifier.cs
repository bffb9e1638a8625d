/*
 * A designer component exposing a notification timeout, a Notification event, and calls to notify,
 * notify at once or stop. In the shown bodies every method does nothing, Timeout reads 0 and
 * ignores writes, and event handlers are not kept.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Makes Timeout the property that the designer's property grid selects first.
    /// </summary>
    [DefaultProperty("Timeout")]
    public sealed class LazyGuiUpdateNotifier : Component
    {
        private readonly System.Threading.Timer timer;
        private readonly SynchronizationContext synchronizationContext;

        private bool isNotificationPending;
        private EventHandler notification;
        private int timeout;

        /// <summary>
        /// Shown and serialized by the designer under the label Notification Timeout, with 2000 as
        /// the value it treats as the default.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Notification Timeout")]
        [DefaultValue(2000)]
        public int Timeout
        {
            get { return default(int); }
            set
            {
            }
        }

        public event EventHandler Notification
        {
            add
            {
            }

            remove
            {
            }
        }

        public LazyGuiUpdateNotifier()
        {
        }

        public LazyGuiUpdateNotifier(IContainer container)
        {
        }

        public void Notify()
        {
        }

        public void NotifyNow()
        {
        }

        public void StopNotifycation()
        {
        }

        private void OnTimerCallback(object state)
        {
        }

        private void PostNotification(object state)
        {
        }

        private void RaiseNotification()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
