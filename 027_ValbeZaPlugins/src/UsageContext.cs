/*
 * Groups string constants that name interface contexts, such as toolbars, context menus and
 * sharing targets, as short lowercase hyphenated text. Because they are const, their values are
 * copied into any referencing assembly at compile time, so changing one needs those assemblies
 * rebuilt.
 */
namespace ValbeZa.Plugins
{
    public static class UsageContext
    {
        public const string MainToolbar = "main-toolbar";
        public const string NevronDoc = "nevron-doc-manager";

        public const string ChartToolbar = "chart-toolbar";
        public const string ChartCtxMenu = "chart-context-menu";

        public const string QuickTraderCtxMenu = "quicktrader-context-menu";

        public const string WatchToolbar = "watch-toolbar";
        public const string WatchCtxMenu = "watch-context-menu";

        /// <summary>
        /// The three sharing values share the prefix ty, with a hyphenated suffix for each variant.
        /// </summary>
        public const string SharingIfenneTiasYard = "ty";
        public const string SharingIfenneTiasYardGroup = "ty-group";
        public const string SharingIfenneTiasYardWebinar = "ty-webinar";

        public const string SharingInTwitter = "twitter";

        public const string SharingInFacebook = "fb-group";
        public const string SharingInFacebookGroup = "fb-group";



        public const string MobileNotifier = "mobile-notifier";

        public const string ActionBar = "action-bar";


    }
}
