namespace ValbeZa.Resources
{
    /// <summary>
    /// A plug-in's localised strings, looked up by resource key in the current UI culture.
    /// </summary>
    public interface IValbeZaesourceManager
    {
        string GetString(string name);
    }
}
