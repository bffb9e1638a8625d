namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Token description
    /// </summary>
    public class ZendaRiaTokenDescription
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="headerName"></param>
        /// <param name="token"></param>
        public ZendaRiaTokenDescription(string headerName, string token)
        {
            // Both values are fixed at construction; only AuthCookie may be changed later.
            AccessToken = token;
            HeaderName = headerName;
        }

        /// <summary>
        /// Access token
        /// </summary>
        public string AccessToken { get; }

        /// <summary>
        /// Header name
        /// </summary>
        public string HeaderName { get; }

        /// <summary>
        /// Gets or sets authentication cookie
        /// </summary>
        public string AuthCookie { get; set; }
    }
}
