namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion    

    /// <summary>
    /// Per-column settings. Only sound alerting is exposed.
    /// </summary>
    public interface IColumnSettings 
    {
        /// <summary>
        /// Gets a value defining whether a SoundAlert is played for this column in alerting mode.
        /// </summary>
        bool EnableSoundAlerts { get; }
    }
}
