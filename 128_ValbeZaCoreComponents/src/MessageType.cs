namespace ValbeZa.CoreComponents
{
    /// <summary>
    /// The weight of a message the components give the core.
    /// </summary>
    internal enum MessageType
    {
        Info,
        Warning,
        Error
    }
}
