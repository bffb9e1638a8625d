/*
 * Defines three command priority levels; High, being zero, is the default value.
 */
using ValbeZa.XTB.Trading;
using xAPI.Codes;

namespace ValbeZa.XTB
{
    public enum CommandPriority
    {
        High = 0,
        Low = 1,
        Normal = 2,
    }
}
