/*
 * Declares a server connection configured through write-only properties, which can request a
 * connect token, connect and disconnect, and report state changes through ConnectionStateChanged.
 */
using System;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public interface IServerConnection
    {
        event ServerConnectionTypes.ConnectionStateChangedEventHandler ConnectionStateChanged;

        String ServerUrl { set; }
        String Login { set; }
        String ClientId { set; }
        String Token { set; }
        String Password { set; }

        Task<ServerConnectionTypes.TokenSigningRequestResult> getServerConnectTokenAsync();

        ServerConnectionTypes.TokenSigningRequestResult getServerConnectTokenSync();

        void connect();

        void disconnect();
    }
}
