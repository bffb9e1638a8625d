namespace ValbeZa.Plugins
{
	#region Namespaces

	#endregion


    /// <summary>
    /// This interface manages the chart synchronization
    /// </summary>
    public interface IChartGroupSynchronizer
    {
        /// <summary>
        /// determine if the chart should automatically adjusts the content to its end
        /// </summary>
        bool AutoSynchronize { get; }
    }
}
