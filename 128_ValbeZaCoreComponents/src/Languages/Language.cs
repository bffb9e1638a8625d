namespace ValbeZa.CoreComponents.Languages
{
    /// <summary>
    /// Model for holding the language culture values.
    /// </summary>
    public sealed class Language
    {
        /// <summary>
        /// Culture value like en-EN or de-DE.
        /// </summary>
        public string Culture { get; set; }
        /// <summary>
        /// Languge name like English or German ...
        /// </summary>
        public string Name { get; set; }

        public System.Globalization.CultureInfo GetCultureInfo()
        {
            return System.Globalization.CultureInfo.GetCultureInfo(Culture);
        }
    }
}
