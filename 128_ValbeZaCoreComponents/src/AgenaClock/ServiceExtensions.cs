using System;

namespace ValbeZa.CoreComponents.AgenaClock
{
    internal static class ServiceExtensions
    {
        /// <summary>
        /// Runs the action on the service when there is one.
        /// </summary>
        public static void Do<T>(this T service, Action<T> action) where T : class
        {
            if (service != null)
                action(service);
        }
    }
}
