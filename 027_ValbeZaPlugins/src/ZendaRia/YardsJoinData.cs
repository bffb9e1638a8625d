using System;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// User signup data
    /// </summary>
    public class YardsJoinData : YardsLoginData
    {
        private readonly Action<YardsJoinData, string> _sendEmailCallback;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="sendEmailCallback"></param>
        public YardsJoinData(string email, string password, string firstName, string lastName,
            Action<YardsJoinData, string> sendEmailCallback = null)
            : base(email, password)
        {
            FirstName = firstName;
            LastName = lastName;
            // Optional; when null, SendEmailWithPass does nothing.
            _sendEmailCallback = sendEmailCallback;
        }

        /// <summary>
        /// First name
        /// </summary>
        public string FirstName { get; }

        /// <summary>
        /// Last name
        /// </summary>
        public string LastName { get; }

        /// <summary>
        /// Jwt Token
        /// </summary>
        public string JwtToken { get; set; }

        /// <summary>
        /// Sends an e-mail with the password
        /// </summary>
        /// <param name="password"></param>
        public void SendEmailWithPass(string password)
        {
            // Passes this instance so the callback can read the e-mail and names.
            _sendEmailCallback?.Invoke(this, password);
        }

        /// <summary>
        /// To string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Splices the base JSON object into this one: the base output is trimmed of whitespace
            // and outer braces, leaving its email and password members after the names.
            // JsonConvert.ToString quotes and escapes each value, and null becomes null.
            return "{" + $" \"firstName\":{JsonConvert.ToString(FirstName)},\"lastName\":{JsonConvert.ToString(LastName)},{base.ToString().Trim().Trim('{','}')}" + "}\n";
        }
    }
}
