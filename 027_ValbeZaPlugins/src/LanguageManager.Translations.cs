namespace ValbeZa.Plugins
{
    public static partial class LanguageManager
    {
        /// <summary>
        /// Texts by key (LanguageManager.T["Key"]); a key with no text in the resources gives the key itself.
        /// </summary>
        public static Translations T { get; } = new Translations();

        /// <summary>
        /// The same texts, for captions and log sources.
        /// </summary>
        public static Translations TranslationSource
        {
            get { return T; }
        }
    }

    public sealed class Translations
    {
        public string this[string key]
        {
            get { return LanguageManager.TranslateExt(key, key); }
        }
    }
}
