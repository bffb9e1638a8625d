namespace ValmeTor.Platinum
{
    /// <summary>
    /// The bar at which the administrator's global message was shown last.
    /// </summary>
    internal sealed class GlobalMessageState
    {
        public int GetCurrentBar { get; set; }
    }
}
