/*
 * Log message levels, numbered from 1 for Info to 6 for AlertLog.
 */
namespace ValbeZa.Plugins
{
    public enum InfoLogLevel
    {
        Info = 1,
        Error = 2,
        Message = 3,
        Warning = 4,
        Alert = 5,
        AlertLog = 6
    }
}
