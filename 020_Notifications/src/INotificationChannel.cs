/*
 * Defines a disposable channel that shows message-box notifications and later dismisses them by
 * Guid.
 */
using System;
using ValbeZa.Plugins;

// ReSharper disable once CheckNamespace
namespace Notifications {
	#region NotificationManager
	internal interface INotificationChannel : IDisposable{
		void Notify(IMessageBoxNotification iMessageBoxNotificationValue);

		/// <summary>
		/// Takes only the notification's Guid, not the notification object.
		/// </summary>
		void Dismiss(Guid notificationId);
	}
	#endregion
}
