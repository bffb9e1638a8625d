/*
 * Server connection contract: the URL and credentials are write-only, a connect token can be
 * requested, and state changes arrive through an event.
 */
using raldaNo.InterfaceLib.ServerConnectionTypes;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public interface IServerConnection
    {
        event ConnectionStateChangedEventHandler ConnectionStateChanged;
        string ServerUrl { set; }
        string Login { set; }
        string ClientId { set; }
        string Token { set; }
        string Password { set; }

        Task<TokenSigningRequestResult> getServerConnectTokenAsync();

        TokenSigningRequestResult getServerConnectTokenSync();

        void connect();

        void disconnect();
    }
}
