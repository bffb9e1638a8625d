using System;
using System.Drawing;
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

        /// <summary>
        /// Tells whether the profile last refreshed is of a signed-in user.
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// The signed-in user's profile as last refreshed; null while nobody is signed in.
        /// </summary>
        IZendaRiaMyProfile MyProfile { get; }

        /// <summary>
        /// Loads the signed-in user's profile again (MyProfile, IsAuthenticated).
        /// </summary>
        Task RefreshMyProfile();

        /// <summary>
        /// Signs the user out of the service.
        /// </summary>
        Task SignOutAsync();

        /// <summary>
        /// Takes the profile as the user's own and reads it back from the service.
        /// </summary>
        Task UpdateMyProfile(IZendaRiaMyProfile profile);

        /// <summary>
        /// The picture of a profile, or null when it has none.
        /// </summary>
        Task<Image> GetAvatarImage(IZendaRiaMyProfile profile);

        /// <summary>
        /// Raised when a sign-in or sign-out has been answered.
        /// </summary>
        event EventHandler OnAuthenticationResponse;

        /// <summary>
        /// The connection status of the service's web client.
        /// </summary>
        IZendaRiaConnectionStatusSource BindIWebClientConnectionStatus { get; }

        /// <summary>
        /// The connection status of the service's socket channel.
        /// </summary>
        IZendaRiaConnectionStatusSource ZendaRiaSocketWrapper { get; }
    }

    /// <summary>
    /// A connection of the community service that tells when its status changes.
    /// </summary>
    public interface IZendaRiaConnectionStatusSource
    {
        event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;
    }
}
