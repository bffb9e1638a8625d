/*
 * Offers four ToStringAsync extension overloads on IHttpRequestDispatcher, one for each
 * combination of an ignoreException flag and a CancellationToken; each returns null without
 * reading its arguments.
 */
using System.Threading;

namespace ValbeZa.Plugins.Dispatchers
{
    public static class HttpRequestDispatcherAsyncWrapperExtension
    {
        public static HttpRequestDispatcherStringAsyncWrapper ToStringAsync(this IHttpRequestDispatcher dispatcher)
        {
            return null;
        }

        public static HttpRequestDispatcherStringAsyncWrapper ToStringAsync(this IHttpRequestDispatcher dispatcher, CancellationToken cancellationToken)
        {
            return null;
        }

        public static HttpRequestDispatcherStringAsyncWrapper ToStringAsync(this IHttpRequestDispatcher dispatcher, bool ignoreException)
        {
            return null;
        }

        /// <summary>
        /// Extension methods are static calls, so calling any overload on a null dispatcher returns
        /// null instead of throwing.
        /// </summary>
        public static HttpRequestDispatcherStringAsyncWrapper ToStringAsync(this IHttpRequestDispatcher dispatcher, bool ignoreException, CancellationToken cancellationToken)
        {
            return null;
        }
    }
}
