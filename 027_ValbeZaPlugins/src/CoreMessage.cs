namespace ValbeZa.Plugins
{
    /// <summary>
    /// A message for the core (ICore.Message): its text and the level it is logged at.
    /// </summary>
    public sealed class CoreMessage
    {
        public CoreMessage(string text, InfoLogLevel level)
        {
            Text = text;
            Level = level;
        }

        public string Text { get; }

        public InfoLogLevel Level { get; }
    }
}
