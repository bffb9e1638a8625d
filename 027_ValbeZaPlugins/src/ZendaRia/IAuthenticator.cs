using System.Threading.Tasks;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents an authentication procedure.
    /// </summary>
    public interface IAuthenticator
    {
        /// <summary>
        /// Start an asynchronous operation to get a ZendaRia authentication token.
        /// </summary>
        /// <returns>The task with result of type <see cref="ZendaRiaTokenDescription"/> with ZendaRia authentication token.</returns>
        Task<ZendaRiaTokenDescription> GetZendaRiaApiTokenAsync();
    }
}
