/*
 * Server connection types: a token request's result code and token, and a state change carrying
 * the new state and a result.
 */
namespace raldaNo.InterfaceLib.ServerConnectionTypes
{
    public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionStateChangedArgs args);
    public struct TokenSigningRequestResult
    {
        public ResultEnum eResult;
        public string strToken;
    }


    public class ConnectionStateChangedArgs
    {
        public ServerConnectionStateEnum eNewState;
        public ResultEnum eResult;

    }


}
