namespace ValbeZa.ZendaRia.ChoopChat
{
    /// <summary>
    /// The kind of a screen source that the meeting's screen sharing offers (the picker's entries keep it).
    /// </summary>
    public enum SourceKind
    {
    }
}
