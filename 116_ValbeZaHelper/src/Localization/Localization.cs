namespace ValbeZa.Helper
{
    /// <summary>
    /// The numbered texts of the panels (Localization.resx beside this file). The numbered table stands nowhere and
    /// its texts are not put in by hand, so a number gives the number itself.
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
