namespace ValbeZa.CoreComponents.SoundsComponents
{
    /// <summary>
    /// Platform events that have a sound; each plays the built-in sound of its name.
    /// </summary>
    internal enum SoundType
    {
        OrderCancelled,
        Disconnect
    }
}
