/*
 * Declares the realtime-session contract shared by Client and ClientImpl, plus the result structs
 * it uses. Each operation has an async form returning a Task and a Sync form returning the same
 * result directly.
 */
using System.Threading.Tasks;
using raldaNo.InterfaceLib;

namespace raldaNo.NorneTix.Client
{
    namespace ClientTypes
    {
        public struct RealtimeSessionResult
        { 
            public ResultEnum           eResult;
            /// <summary>
            /// Null unless eResult is Success, because ClientImpl builds a session only then.
            /// </summary>
            public IRealtimeSession     realtimeSession;
        }
        
        public struct DoesRealtimeSessionExistResult
        {
            public ResultEnum eResult;
            /// <summary>
            /// Left false unless eResult is Success.
            /// </summary>
            public bool bExist;
        }
    }
    
    internal interface IClient
    {
        Task<ClientTypes.RealtimeSessionResult>        createRealtimeSessionAsync(string strRoomId, string strSignature);
        ClientTypes.RealtimeSessionResult              createRealtimeSessioSync(string strRoomId, string strSignature);
        
        Task<ClientTypes.RealtimeSessionResult>        joinRealtimeSessionAsync(string strRoomId, string strSignature);
        ClientTypes.RealtimeSessionResult              joinRealtimeSessionSync(string strRoomId, string strSignature);
        
        Task<ResultEnum>            terminateRealtimeSessionAsync(string strRoomId, string strSignature);
        ResultEnum                  terminateRealtimeSessionSync(string strRoomId, string strSignature);
        
        Task<ClientTypes.DoesRealtimeSessionExistResult> doesRealtimeSessionExistAsync(string strRoomId, string strSignature);
        ClientTypes.DoesRealtimeSessionExistResult       doesRealtimeSessionExistSync(string strRoomId, string strSignature);
    }
}
