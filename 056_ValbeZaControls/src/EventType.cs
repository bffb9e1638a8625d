namespace ValbeZa.Controls
{
    /// <summary>
    /// How a toolbar command reports its use: a standard command executes; an event command hosts a list,
    /// and a click on one of its items raises the command's ItemChanged with ListItemClicked as its data.
    /// </summary>
    public enum EventType
    {
        Standard,
        Event,
        ListItemClicked
    }
}
