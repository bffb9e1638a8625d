/*
 * Result and connection-state codes; ResultEnum values arrive from native callbacks as raw
 * numbers, so they must match the native side.
 */
namespace raldaNo.InterfaceLib
{
    public enum ResultEnum
    {
        Success = 0,
        Error = 1,
        DllNotFound = 2,
        FunctionNotFoundInDll = 3,
        IPCCallFailed = 4,
        NotInitialized = 5,
        TokenSigningRequest = 6
    };

    public enum ServerConnectionStateEnum
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Reconnecting = 3
    };
}
