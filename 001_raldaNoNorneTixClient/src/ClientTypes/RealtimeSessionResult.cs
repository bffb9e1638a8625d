/*
 * Pairs a native result code with the session created on success.
 */
using raldaNo.InterfaceLib;

namespace raldaNo.NorneTix.Client.ClientTypes
{
    public struct RealtimeSessionResult
    {
        public ResultEnum eResult;
        public IRealtimeSession realtimeSession;
    }
}
