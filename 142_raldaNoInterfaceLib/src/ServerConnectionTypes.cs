/*
 * Types for server connection reporting: a state-change handler whose args carry the new state
 * with a result code, and a token request result pairing a ResultEnum with the token string.
 */
using System;

namespace raldaNo.InterfaceLib
{
    namespace ServerConnectionTypes
    {
        public delegate void ConnectionStateChangedEventHandler(object sender, ConnectionStateChangedArgs args);

        public struct TokenSigningRequestResult
        {
            public ResultEnum eResult;
            public String strToken;
        }
    }

    namespace ServerConnectionTypes
    {
        public class ConnectionStateChangedArgs
        {
            public ServerConnectionStateEnum eNewState;
            public ResultEnum eResult;
        }
    }
};
