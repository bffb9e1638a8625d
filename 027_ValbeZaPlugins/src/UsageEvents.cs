/*
 * Defines event names as lowercase, hyphen-separated string constants. Being const, each value is
 * copied into referencing assemblies at compile time, so changing one means rebuilding them.
 */
namespace ValbeZa.Plugins
{
    public static class UsageEvents
    {
        public const string Click = "click";
        public const string Popup = "popup";
        public const string Activated = "activated";

        public const string Loaded = "loaded";
        public const string Loading = "loading";

        public const string LoadRequest = "load-request";
        public const string LoadClick = "load-click";
        public const string Close = "close";

        public const string StateChanged = "state-changed";

        public const string Sent = "sent";
        public const string Sharing = "sharing";

    }
}
