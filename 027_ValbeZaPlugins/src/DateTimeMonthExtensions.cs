
/*
 * Declares a public static class for extension methods that holds no members.
 */
namespace ValbeZa.Plugins
{
    public static class DateTimeMonthExtensions
    {
    }
}
