/*
 * Looks up an IHttpRequestDispatcher by host name or by URI.
 */
using System;

namespace ValbeZa.Plugins.Dispatchers
{
    public interface IHttpRequestDispatchers
    {
        IHttpRequestDispatcher GetDispatcher(string host);

        IHttpRequestDispatcher GetDispatcher(Uri uri);
    }
}
