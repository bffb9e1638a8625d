namespace ValbeZa.Custom
{
    /// <summary>
    /// An indicator of channel lines (upper, middle, lower), each given by its index among the outputs.
    /// </summary>
    public interface IChannel
    {
        /// <summary>
        /// Give the mid line to the channel lines by index, also for XML serialization of UserPlot objects
        /// </summary>
        int LowerIndex { get; }

        /// <summary>
        /// Each index selects one entry of Plots, so the three values must stay distinct and within
        /// the number of plots the subclass adds.
        /// </summary>
        int MiddleIndex { get; }

        int UpperIndex { get; }
    }
}
