using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Traces exceptions that a service handles itself, with the context they came from.
    /// </summary>
    public interface ITracer
    {
        void TraceException(Exception exception, string context = null);
    }
}
