using System.Threading.Tasks;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents an interface for a definition of the ZendaRia api token authenticator.
    /// </summary>
    public interface IZendaRiaApiAuthenticator
    {
        /// <summary>
        /// Extends the ZendaRia token.
        /// </summary>
        /// <param name="token">The token for the extending.</param>
        /// <returns>Extended token.</returns>
        Task<ZendaRiaTokenDescription> VerifyTokenAsync(ZendaRiaTokenDescription token);

        /// <summary>
        /// Logouts the specified token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>
        /// Nothing.
        /// </returns>
        Task LogoutAsync(ZendaRiaTokenDescription token);
    }
}
