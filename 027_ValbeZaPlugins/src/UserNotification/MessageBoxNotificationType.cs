/*
 * Notification kinds, with display names supplied through EnumDisplayName attributes.
 */
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Plugins.UserNotification
{
    public enum MessageBoxNotificationType
    {
        [EnumDisplayName("Message")]
        Message = 0,
        [EnumDisplayName("Warning")]
        Warning = 1,
    }
}
