/*
 * Payload actions are numbered from 1, so the default value 0 matches no member.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public enum MessagePayloadActionType
    {
        SendSupportData = 1,
        UpdateIndicator = 2,
        UpdateStrategy = 3
    }
}
