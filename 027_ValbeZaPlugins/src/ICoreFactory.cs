namespace ValbeZa.Plugins
{
    #region Using Directives

    using ValbeZa.Plugins.Archivators;

    #endregion

    /// <summary>
    /// Creates new helper instances; each call returns a separate object.
    /// </summary>
    public interface ICoreFactory
    {
        /// <summary>
        /// Creates an archivator instance. To get detail for it refer it's documentation.
        /// </summary>
        /// <returns></returns>
        IArchivator CreateArchivator();
    }
}
