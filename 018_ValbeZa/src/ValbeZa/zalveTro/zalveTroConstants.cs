/*
 * Holds the local shop address prefix that link handling compares against.
 */
namespace ValbeZa.zalveTro
{
    public static class zalveTroConstants
    {
        public static string LocalSchemeAndAuthority = "http://localhost:5150/shop";
    }
}
