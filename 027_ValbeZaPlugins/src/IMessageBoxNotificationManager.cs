using System;
using System.Collections.Generic;
using ValbeZa.Plugins.UserNotification;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// It will help us to show notifications in the Messagebox dropdown.
    /// </summary>
    public interface IMessageBoxNotificationManager : IPlugin
    {
        /// <summary>
        /// Core the manager works with.
        /// </summary>
        ICore Core { get; }

        /// <summary>
        /// Shows the notification inside of Messagebox in the Help area.
        /// </summary>
        /// <param name="notificationType"></param>
        /// <param name="message"></param>
        /// <param name="source">If it's empty (eq. Guid.empty) it'll be replaced with GUID_WORKSPACE by default</param>
        void ShowNotification(MessageBoxNotificationType notificationType, String message, Guid source = default(Guid));

        /// <summary>
        /// Shows the message inside of Messagebox in the Help area.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source">If it's empty (eq. Guid.empty) it'll be replaced with GUID_WORKSPACE by default</param>
        void ShowMessage(String message, Guid source = default(Guid));

        /// <summary>
        /// Shows the message like warning inside of Messagebox in the Help area which has yellow state.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source">If it's empty (eq. Guid.empty) it'll be replaced with GUID_WORKSPACE by default</param>
        void ShowWarning(String message, Guid source = default(Guid));

        /// <summary>
        /// Removes the notification from the Messagebox.
        /// </summary>
        /// <param name="messageBoxNotification"></param>
        void RemoveNotification(IMessageBoxNotification messageBoxNotification);

        /// <summary>
        /// Removes all messages for the regarded notificationSource
        /// </summary>
        /// <param name="notificationSource"></param>
        void RemoveAllNotifications(Guid notificationSource);

        /// <summary>
        /// Returns list of all <see cref="IMessageBoxNotification"/> for the regarded <paramref name="notificationSource"/>
        /// </summary>
        IList<IMessageBoxNotification> GetNotificationsForSource(Guid notificationSource);
    }
}
