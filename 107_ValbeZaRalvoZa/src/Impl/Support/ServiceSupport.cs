using System;

namespace ValbeZa.RalvoZa.DependencyInjection
{
    /// <summary>The services' exceptions.</summary>
    internal static class Exceptions
    {
        /// <summary>An application exception naming the service and its call, with the cause inside.</summary>
        public static ApplicationException AsApp(Exception inner, Type service, string message)
        {
            return new ApplicationException($"{service?.Name}: {message}", inner);
        }
    }
}

namespace ValbeZa.RalvoZa.Interfaces
{
    internal static class ValueExtensions
    {
        /// <summary>The value's text, null for none.</summary>
        public static string ToStringOrDefault(this object value)
        {
            return value?.ToString();
        }
    }
}
