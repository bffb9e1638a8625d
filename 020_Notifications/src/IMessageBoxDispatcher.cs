/*
 * Declares a disposable contract for delivering message box notifications and dismissing them by
 * Guid id.
 */
namespace Notifications
{
  #pragma warning disable

  using System;
  using ValbeZa.Plugins;

  internal interface IMessageBoxDispatcher : IDisposable
  {
    void Deliver(IMessageBoxNotification notification);

    void Dismiss(Guid notificationId);
  }
}
