namespace ValbeZa.InstrumentManager
{
    /// <summary>
    /// How serious a message the instrument manager writes to the log is.
    /// </summary>
    public enum ELogLevel
    {
        Info,
        Warn,
        Error
    }
}
