using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    /// <summary>
    /// Through this interface only Value can be replaced; Name and Expires stay read-only, and
    /// Expires may be null.
    /// </summary>
    public interface IAuthTokenValue
    {
        /// <summary>
        /// Name of the Auth Token
        /// </summary>
        string Name { get; }

        /// <summary>
        ///  Value of the Auth Token
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Expiration of the Auth Token Value
        /// </summary>
        DateTime? Expires { get; }
    }
}
