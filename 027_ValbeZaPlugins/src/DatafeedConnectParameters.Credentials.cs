namespace ValbeZa.Plugins
{
    public partial class DatafeedConnectParameters
    {
        public const string LoginKey = "Login";
        public const string PasswordKey = "Password";

        /// <summary>
        /// The account's login, kept under LoginKey; null when none is set.
        /// </summary>
        public string Login
        {
            get { return TryGetValue(LoginKey, out var value) ? value as string : null; }
            set { this[LoginKey] = value; }
        }

        /// <summary>
        /// The account's password, kept under PasswordKey; null when none is set.
        /// </summary>
        public string Password
        {
            get { return TryGetValue(PasswordKey, out var value) ? value as string : null; }
            set { this[PasswordKey] = value; }
        }
    }
}
