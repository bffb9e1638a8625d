/*
 * Declares an internal static class that has no members.
 */
namespace Bootstrap
{
    internal static class BootstrapHelpers
    {
    }
}
