using Newtonsoft.Json;
using System;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// User login data
    /// </summary>
    public class YardsLoginData
    {
        /// <summary>
        /// User predefined password, which was generated for this particular user
        /// </summary>
        public string PredefinedPassword { get; }

        /// <summary>
        /// User email
        /// </summary>
        public string Email { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        public YardsLoginData(string email, string password)
        {
            Email = email;
            PredefinedPassword = password;
        }

        /// <summary>
        /// The sign-in form's fields by name, with the values to fill in: the names ToString gives them.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string> FormFillProperties =>
            new System.Collections.Generic.Dictionary<string, string> { { "email", Email }, { "password", PredefinedPassword } };

        /// <summary>
        /// Serializes login data, sends password
        /// </summary>
        /// <returns>serialized object with user login details</returns>
        public override string ToString()
        {
            // Builds a JSON object by hand; JsonConvert.ToString adds quotes and escapes, so a
            // password holding a quote still yields valid JSON. The returned text carries the
            // plain password.
            var str =
                @"
                    {
                        ""email"": " + JsonConvert.ToString(Email) + @",
                        ""password"": " + JsonConvert.ToString(PredefinedPassword) + @"
                    }
                ".TrimStart();

            // Leading whitespace is trimmed, but the trailing newline and indentation stay.
            return str;
        }
    }
}
