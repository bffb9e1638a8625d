/*
 * Resolves a base URL to a string and reports or awaits whether the DNS service is ready.
 */
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    public interface IValbeZaDnsResolver
    {
        string Resolve(string baseUrl, bool force = false);
        
        bool IsDnsServiceAvailable();

        Task WaitServiceReadyAsync();
    }
}
