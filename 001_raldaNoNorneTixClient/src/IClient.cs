/*
 * Declares the realtime session operations, each as an awaitable Async form and a blocking Sync
 * form; Client exposes them publicly and ClientImpl implements them through native calls.
 */
using raldaNo.InterfaceLib;
using System.Threading.Tasks;
using raldaNo.NorneTix.Client.ClientTypes;

namespace raldaNo.NorneTix.Client
{
    internal interface IClient
    {
        Task<RealtimeSessionResult> createRealtimeSessionAsync();
        RealtimeSessionResult createRealtimeSessioSync();

        Task<RealtimeSessionResult> joinRealtimeSessionAsync(string strSessionID);
        RealtimeSessionResult joinRealtimeSessionSync(string strSessionID);

        Task<ResultEnum> terminateRealtimeSessionAsync(string strSessionID);
        ResultEnum terminateRealtimeSessionSync(string strSessionID);
    }
}
