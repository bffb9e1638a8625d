namespace ValbeZa.API
{
    /// <summary>
    /// Method that TriggerCustomEvent calls with the given state.
    /// </summary>
    public delegate void CustomEvent(object state);
}
