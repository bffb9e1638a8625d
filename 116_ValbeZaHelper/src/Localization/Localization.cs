namespace ValbeZa.Helper
{
    /// <summary>
    /// The numbered texts of the panels. The numbered table stands nowhere and its texts are not put in by hand, so a
    /// number gives the number itself.
    /// </summary>
    public static class Localization
    {
        public static string Get(string id)
        {
            return id;
        }
    }
}
