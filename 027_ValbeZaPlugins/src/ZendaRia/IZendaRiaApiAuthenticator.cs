using System;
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

        /// <summary>
        /// True when the last check found the user signed in.
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// Checks the held token with the service; false when there is none or the service refuses it.
        /// </summary>
        Task<bool> IsAuthenticatedAsync();

        /// <summary>
        /// Signs the user in; false when the sign-in is refused or abandoned.
        /// </summary>
        Task<bool> AuthenticateAsync();

        /// <summary>
        /// The connection status that the sign-in state gives.
        /// </summary>
        ZendaRiaConnectionStatus GetZendaRiaConnectionStatus();

        /// <summary>
        /// Raised when the sign-in state changes.
        /// </summary>
        event EventHandler StatusChanged;
    }
}
