namespace ValbeZa.Servers
{
    /// <summary>
    /// Application tokens sent with the service calls.
    /// </summary>
    public static class Tokens
    {
        public const string Single = "ValbeZa";
    }
}
