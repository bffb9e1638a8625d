namespace TickHistory
{
    /// <summary>The base of a history feed's request holders.</summary>
    internal abstract class HistoryFeedBase
    {
    }
}
