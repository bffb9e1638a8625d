/*
 * Result codes shared with native calls; the explicit numbers keep each value fixed across that
 * boundary.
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
        TokenSigningRequest = 6,
        InvalidParameter = 7,
    }
}
