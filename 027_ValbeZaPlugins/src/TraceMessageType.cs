namespace ValbeZa.Plugins
{
    /// <summary>
    /// Level of a trace message a part hands to the core.
    /// </summary>
    public enum TraceMessageType
    {
        Info,
        Warning,
        Error
    }
}
