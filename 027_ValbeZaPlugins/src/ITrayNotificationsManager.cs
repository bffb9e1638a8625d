using System;
using System.Windows;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A tray notification; Id is the key DismissNotification uses.
    /// </summary>
    public interface ITrayNotification
    {
        string Id { get; }
        string Content { get; }
        ISoundSettings Sound { get; }
        /// <summary>
        /// Expiry triggers if the time to show has come and the time to check is greater than the time to show minus auto time to close in time span
        /// </summary>
        /// <param name="showTime">The time to show the notification</param>
        /// <param name="checkTime">The time to check for is the notification is expired</param>
        /// <returns></returns>
        bool Expiry(DateTime showTime, DateTime checkTime);
        
        /// <summary>
        /// Invokes when user double click on the notification.
        /// </summary>
        /// <returns>True - if you need to remove your notification.
        /// False - if you don't want remove notification.</returns>
        bool Click();
    }

    /// <summary>
    /// Shows and dismisses tray notifications by Id and sets the tray caption.
    /// </summary>
    public interface ITrayNotificationsManager
    {
        void ShowNotification(ITrayNotification notification);
        void DismissNotification(string notificationId);
        void SetCaption(string caption);
    }
}
