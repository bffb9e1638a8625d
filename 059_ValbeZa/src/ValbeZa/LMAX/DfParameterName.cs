namespace ValbeZa.LMAX
{
    /// <summary>The keys of the connection's parameters, as the connect panel saves them.</summary>
    internal static class DfParameterName
    {
        public const string Account = "Account";
        public const string Password = "Password";
        public const string ApiType = "ApiType";
        public const string Transport = "Transport";
        public const string IsDemo = "IsDemo";
    }
}
