using System;

namespace ValbeZa.Helper.RestClient
{
#pragma warning disable CA1032 // Добавьте конструкторы исключения
    /// <summary>
    /// REST HTTP request failed.
    /// </summary>
    [Serializable]
    public class RestException : Exception
    {
        /// <inheritdoc />
        public RestException()
        {
        }

        /// <inheritdoc />
        public RestException(string message) : base(message)
        {
        }

        /// <inheritdoc />
        public RestException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
#pragma warning restore CA1032 // Добавьте конструкторы исключения
}
