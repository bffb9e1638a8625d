namespace ValbeZa.Plugins.User
{
    /// <summary>
    /// The category, counter and instance that name a performance counter.
    /// </summary>
    public sealed class PerformanceCounterName
    {
        public string CategoryName { get; set; }

        public string CounterName { get; set; }

        public string InstanceName { get; set; }
    }
}
