using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents the TreadersYard manager.
    /// </summary>
    public interface IZendaRiaManager : IPlugin
    {
        /// <summary>
        /// Gets the sharing manager.
        /// </summary>
        ISharingManager SharingManager { get; }

        /// <summary>
        /// Gets the ZendaRia authenticator.
        /// </summary>
        IZendaRiaApiAuthenticator ApiAuthenticator { get; }

        /// <summary>
        /// Start an asynchronous operation to authenticate user.
        /// </summary>
        Task ForceUserToSignIn();

        /// <summary>
        /// Returns the profile of the authenticated user.
        /// </summary>
        Task<IZendaRiaMyProfile> GetAuthenticatedProfileAsync();
    }
}
