namespace ValbeZa.Plugins
{
    /// <summary>
    /// <see cref="IAnalyzerEscortColumn"/>
    /// </summary>
    public interface IAnalyzerEscortSignal
    {
        /// <summary>
        /// The column this signal belongs to.
        /// </summary>
        IAnalyzerEscortColumn Column { get; }
    }

}
