namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Translates the English texts of the panels: a text is its own key in the part's resources,
    /// and stays as it is where no translation is there.
    /// </summary>
    internal static class Language
    {
        public static string T(string text)
        {
            return Properties.Resources.ResourceManager.GetString(text, Properties.Resources.Culture) ?? text;
        }
    }
}
