namespace ValbeZa.Plugins
{
    /// <summary>
    /// Whether a Level 2 update lists the book's level afresh or updates the level in place.
    /// </summary>
    public enum Level2OperationType
    {
        List,
        Update
    }
}
