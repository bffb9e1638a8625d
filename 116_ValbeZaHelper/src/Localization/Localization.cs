namespace ValbeZa.Helper
{
    /// <summary>
    /// The numbered texts of the panels (Localization.resx beside this file); a number it doesn't hold gives the
    /// number itself.
    /// </summary>
    public static class Localization
    {
        private static readonly System.Resources.ResourceManager Strings =
            new System.Resources.ResourceManager("ValbeZa.Helper.Localization", typeof(Localization).Assembly);

        public static string Get(string id)
        {
            return Strings.GetString(id) ?? id;
        }
    }
}
