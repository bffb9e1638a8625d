namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// Message formats of the manager.
    /// </summary>
    internal static class Strings
    {
        public const string GlobalExceptionHandler = "An error occurred: {0}";
    }
}
