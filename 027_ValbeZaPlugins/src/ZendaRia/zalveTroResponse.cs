using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Response from server
    /// </summary>
    public class zalveTroResponse
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isSuccess">Success or not</param>
        /// <param name="errors">Errors</param>
        /// <param name="isUnique">Email is unique or not</param>
        public zalveTroResponse(bool isSuccess, IEnumerable<string> errors = null, bool isUnique = true)
        {
            // With the defaults, IsEmailUnique is true and ErrorMessage is null.
            Success = isSuccess;
            _errorMessages = errors;
            IsEmailUnique = isUnique;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isSuccess"></param>
        /// <param name="token"></param>
        public zalveTroResponse(bool isSuccess, string token)
        {
            // This overload leaves IsEmailUnique false and ErrorMessage null.
            Success = isSuccess;
            _token = token;
        }

        private readonly IEnumerable<string> _errorMessages;

        private readonly bool _noRegistration;

        private readonly string _token;

        /// <summary>
        /// If email is unique
        /// </summary>
        public readonly bool IsEmailUnique;


        /// <summary>
        /// Success or not
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// Token
        /// </summary>
        public string Token
        {
            get => _token;
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get => _errorMessages != null ? string.Join(Environment.NewLine, _errorMessages) : null;}

        /// <summary>
        /// To string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // String values are escaped before they are inserted.
            // Booleans appear as quoted True or False.
            return "{" +$" \"success\":\"{Success}\",\"token\":{JsonConvert.ToString(_token ?? string.Empty)},\"msg\":{JsonConvert.ToString(ErrorMessage ?? string.Empty)},\"mail\":\"{IsEmailUnique}\"" + "}\n";
        }
    }
}
