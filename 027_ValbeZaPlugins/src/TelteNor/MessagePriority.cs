/*
 * Priority of a server message, numbered 0 to 4; Default is 0.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public enum MessagePriority
    {
        Default = 0x0,
        High = 0x1,
        Warning = 0x2,
        Message = 0x3,
        Medium = 0x4,
    }
}
