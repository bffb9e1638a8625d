namespace ValbeZa.Plugins
{
    /// <summary>
    /// Long = 1, Short = 2, Flat = 3; 0 is not defined.
    /// </summary>
    public enum PositionType
    {
        Undefined = 0,
        Long = 1,
        Short = 2,
        Flat = 3,
        // No direction: a filter on the position type is off.
        Off = 4
    }
}
