using System;

namespace ValbeZa.Plugins
{
    //
    // Summary:
    //     Specifies Http cookie options.
    public class CookieOptions
    {
        /// <summary>
        /// All options default to false or null. Expiration null means no expiration date is set.
        /// </summary>
        public CookieOptions()
        {
        }

        //
        // Summary:
        //     Specifies whether the cookie is accessible to Javascript.
        public bool HttpOnly { get; set; }
        //
        // Summary:
        //     The URL path of the cookie. Setting this to null will remove the path parameter.
        public string Path { get; set; }
        //
        // Summary:
        //     The domain of the cookie.
        public string Domain { get; set; }
        //
        // Summary:
        //     Specifies whether the cookie is only transmitted over sessions that use SSL.
        public bool IsSecure { get; set; }
        //
        // Summary:
        //     The expiration date/time of cookie.
        public DateTime? Expiration { get; set; }
        //
        // Summary:
        //     The name of the cookie.
        public string Name { get; set; }
        //
        // Summary:
        //     The value of the cookie.
        public string Value { get; set; }
    }
}
