namespace ZalveTroClient
{
    /// <summary>
    /// The form of a token request: a user's e-mail and password for the password grant.
    /// </summary>
    internal sealed class AuthCredentials
    {
        public string GrantType { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
