/*
 * Bridges four realtime-session operations to a native library. loadDelegates binds exported
 * functions by name into typed Cdecl delegates, and each IClient method turns one native call plus
 * its callback into a Task. Each async method creates a TaskCompletionSource and allocates a
 * GCHandle on the callback delegate, passing it as the opaque pData argument; the callback fills
 * in the result, completes the task and frees that handle. The Sync variants call the async one
 * and block on Wait. Successful create and join results are wrapped into session objects by the
 * RealtimeSessionManager given to the constructor.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using raldaNo.Utils;
using raldaNo.InterfaceLib;

namespace raldaNo.NorneTix.Client
{
    /// <summary>
    /// loadDelegates must succeed before any IClient method runs. Until then, and after
    /// unloadDelegates, the delegate fields are null, and invoking one throws
    /// NullReferenceException.
    /// </summary>
    internal class ClientImpl : IApplicationComponent, IClient
    {
        #pragma warning disable format // @formatter:off
        #pragma warning disable CS0649  // Declare as avoid not being unassigned warnings
        #pragma warning disable 0169    // The field is never used
        
        // DLL Delegates
        private DelCreateRealtimeSession m_delCreateRealtimeSession;
        /// <summary>
        /// Filled only by loadDelegates and cleared by unloadDelegates. Each is typed by the
        /// matching private delegate declared at the bottom, which fixes how arguments are
        /// marshalled.
        /// </summary>
        private DelJoinRealtimeSession m_delJoinRealtimeSession;
        private DelTerminateRealtimeSession m_delTerminateRealtimeSession;
        private DelDoesRealtimeSessionExist m_delDoesRealtimeSessionExist;

        #pragma warning restore 0169
        #pragma warning restore CS0649
        #pragma warning restore format // @formatter:on
        
        // IApplicationComponent
        //
        public bool loadDelegates(DllLoader dllLoader)
        {
            #pragma warning disable format // @formatter:off
            // The string is the exported function name, and the delegate type given must match
            // that function's native signature.
            m_delCreateRealtimeSession          = (DelCreateRealtimeSession)       dllLoader.loadDelegate(typeof(DelCreateRealtimeSession      ), "createRealtimeSession");
            m_delJoinRealtimeSession            = (DelJoinRealtimeSession)         dllLoader.loadDelegate(typeof(DelJoinRealtimeSession        ), "joinRealtimeSession");
            m_delTerminateRealtimeSession       = (DelTerminateRealtimeSession)    dllLoader.loadDelegate(typeof(DelTerminateRealtimeSession   ), "terminateRealtimeSession");
            m_delDoesRealtimeSessionExist       = (DelDoesRealtimeSessionExist)    dllLoader.loadDelegate(typeof(DelDoesRealtimeSessionExist   ), "doesRealtimeSessionExist");
            #pragma warning restore format // @formatter:on
            
            // Success requires all four; a partial load returns false, yet the delegates that were
            // found stay assigned.
            if( m_delCreateRealtimeSession != null &&
                m_delJoinRealtimeSession != null &&
                m_delTerminateRealtimeSession != null &&
                m_delDoesRealtimeSessionExist != null )
            {
                return true;
            }
            else
            {
                // Breaks only when a debugger is attached; otherwise the failure shows only in the
                // return value.
                if( Debugger.IsAttached ) Debugger.Break();
                return false;
            }
        }
                
        /// <summary>
        /// There is nothing to register here, because callbacks are supplied per call as arguments.
        /// </summary>
        public bool setupCallbacks()
        {
            return true;
        }
                
        /// <summary>
        /// Dropping the references makes every later IClient call fail until loadDelegates runs
        /// again.
        /// </summary>
        public void unloadDelegates()
        {
            #pragma warning disable format // @formatter:off
            m_delCreateRealtimeSession          = null;
            m_delJoinRealtimeSession            = null;
            m_delTerminateRealtimeSession       = null;
            m_delDoesRealtimeSessionExist      = null;
            #pragma warning restore format // @formatter:on
        }         
        //
        // IApplicationComponent
        
        
        // IClient
        //
        public ClientImpl(RealtimeSessionManager manager)
        {
            // This is the same manager instance that Client registers as a component, so sessions
            // built here belong to it.
            m_realtimeSessionManager = manager;
        }
        
        RealtimeSessionManager m_realtimeSessionManager;
        
        public Task<ClientTypes.RealtimeSessionResult> createRealtimeSessionAsync(string strRoomId, string strSignature)
        {
            // The task is completed from the native callback rather than when the native call
            // returns.
            TaskCompletionSource<ClientTypes.RealtimeSessionResult> taskSource = new TaskCompletionSource<ClientTypes.RealtimeSessionResult>();
            
            // Receives back the pData passed below, plus the result, native session pointer and
            // session id. It must be invoked exactly once, since a second call would complete the
            // task twice and free the handle again.
            DelRealtimeSessionCallbackFunction cbFunc = (pData, eResult, pSession, strSessionId) => {
                ClientTypes.RealtimeSessionResult result = new ClientTypes.RealtimeSessionResult();
                result.eResult = eResult;
                if( eResult == ResultEnum.Success )
                {
                    // A session object is built from pSession and strSessionId only on success; on
                    // failure realtimeSession stays null.
                    result.realtimeSession = m_realtimeSessionManager.createRealtimeSession(pSession, strSessionId);
                }
                // Continuations waiting on the task may run inline here, before the handle is
                // freed.
                taskSource.SetResult(result);
                
                // Releases the handle allocated below, which kept cbFunc reachable while native
                // code held a pointer to it.
                GCHandle.FromIntPtr(pData).Free();
            };
            // The GCHandle keeps the delegate from being collected while native code holds its
            // pointer. Its IntPtr travels as pData and comes back to the callback, which frees it.
            m_delCreateRealtimeSession(cbFunc, GCHandle.ToIntPtr(GCHandle.Alloc(cbFunc)), strRoomId, strSignature);
            
            return taskSource.Task;
        }
        
        public ClientTypes.RealtimeSessionResult createRealtimeSessioSync(string strRoomId, string strSignature)
        {
            Task<ClientTypes.RealtimeSessionResult> task = createRealtimeSessionAsync(strRoomId, strSignature);
            // Blocks the calling thread until the native callback completes the task; an exception
            // would surface wrapped in an AggregateException.
            task.Wait();
            return task.Result;
        }

        public Task<ClientTypes.RealtimeSessionResult> joinRealtimeSessionAsync(string strRoomId, string strSignature)
        {
            TaskCompletionSource<ClientTypes.RealtimeSessionResult> taskSource = new TaskCompletionSource<ClientTypes.RealtimeSessionResult>();
            
            // Uses the same callback pattern and result handling as createRealtimeSessionAsync;
            // only the native function differs.
            DelRealtimeSessionCallbackFunction cbFunc = (pData, eResult, pSession, strSessionId) => {
                ClientTypes.RealtimeSessionResult result = new ClientTypes.RealtimeSessionResult();
                result.eResult = eResult;
                if( eResult == ResultEnum.Success )
                {
                    result.realtimeSession = m_realtimeSessionManager.createRealtimeSession(pSession, strSessionId);
                }
                taskSource.SetResult(result);
                
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delJoinRealtimeSession(cbFunc, GCHandle.ToIntPtr(GCHandle.Alloc(cbFunc)), strRoomId, strSignature);
            
            return taskSource.Task;
        }
        
        public ClientTypes.RealtimeSessionResult joinRealtimeSessionSync(string strRoomId, string strSignature)
        {
            Task<ClientTypes.RealtimeSessionResult> task = joinRealtimeSessionAsync(strRoomId, strSignature);
            task.Wait();
            return task.Result;
        }
        
        public Task<ResultEnum> terminateRealtimeSessionAsync(string strRoomId, string strSignature)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            
            // Terminate reports just a ResultEnum, so the callback completes the task with it
            // directly.
            DelTerminateRealtimeSessionCallbackFunction cbTerm = (pData, eResult) => {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delTerminateRealtimeSession(cbTerm, GCHandle.ToIntPtr(GCHandle.Alloc(cbTerm)), strRoomId, strSignature);
            
            return taskSource.Task;
        }
        
        public ResultEnum terminateRealtimeSessionSync(string strRoomId, string strSignature)
        {
            Task<ResultEnum> task = terminateRealtimeSessionAsync(strRoomId, strSignature);
            task.Wait();
            return task.Result;
        }
        
        public Task<ClientTypes.DoesRealtimeSessionExistResult> doesRealtimeSessionExistAsync(string strRoomId, string strSignature)
        {
            TaskCompletionSource<ClientTypes.DoesRealtimeSessionExistResult> taskSource = new TaskCompletionSource<ClientTypes.DoesRealtimeSessionExistResult>();
            
            DelDoesRealtimeSessionExistCallbackFunction cbTerm = (pData, eResult, bExist) => {
                ClientTypes.DoesRealtimeSessionExistResult result = new ClientTypes.DoesRealtimeSessionExistResult();
                result.eResult = eResult;
                if( eResult == ResultEnum.Success )
                {
                    // bExist is copied only on success; otherwise it keeps the default false.
                    result.bExist = bExist;
                }
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            // Same handle pattern: pData carries the handle that keeps cbTerm alive until the
            // callback frees it.
            m_delDoesRealtimeSessionExist(cbTerm, GCHandle.ToIntPtr(GCHandle.Alloc(cbTerm)), strRoomId, strSignature);
            
            return taskSource.Task;
        }
        
        public ClientTypes.DoesRealtimeSessionExistResult doesRealtimeSessionExistSync(string strRoomId, string strSignature)
        {
            Task<ClientTypes.DoesRealtimeSessionExistResult> task = doesRealtimeSessionExistAsync(strRoomId, strSignature);
            task.Wait();
            return task.Result;
        }
        //
        // IClient
        
        
        // Delegates DLL
        //
        #pragma warning disable 0169    // The field is never used
            
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelCreateRealtimeSession(
            DelRealtimeSessionCallbackFunction fpCallback, IntPtr pData
            , [MarshalAs(UnmanagedType.LPWStr)] string strRoomId
            , [MarshalAs(UnmanagedType.LPWStr)] string strSignature);
            
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelJoinRealtimeSession(
            DelRealtimeSessionCallbackFunction fpCallback, IntPtr pData
            , [MarshalAs(UnmanagedType.LPWStr)] string strRoomId
            , [MarshalAs(UnmanagedType.LPWStr)] string strSignature);
        
        /// <summary>
        /// Native code uses this signature to report create and join results. pData comes back
        /// unchanged, pSession is an opaque native pointer, and the session id arrives as a UTF-16
        /// string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionCallbackFunction(IntPtr pData , ResultEnum eResult
            , IntPtr pSession , [MarshalAs(UnmanagedType.LPWStr)]string strSessionId );
            
        /// <summary>
        /// Every native entry point uses Cdecl and marshals room id and signature as
        /// null-terminated UTF-16 strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelTerminateRealtimeSession(
            DelTerminateRealtimeSessionCallbackFunction fpCallback, IntPtr pData
            , [MarshalAs(UnmanagedType.LPWStr)] string strRoomId
            , [MarshalAs(UnmanagedType.LPWStr)] string strSignature);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelTerminateRealtimeSessionCallbackFunction(IntPtr pData , ResultEnum eResult );
            
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelDoesRealtimeSessionExist(
            DelDoesRealtimeSessionExistCallbackFunction fpCallback, IntPtr pData
            , [MarshalAs(UnmanagedType.LPWStr)] string strRoomId
            , [MarshalAs(UnmanagedType.LPWStr)] string strSignature);
        
        /// <summary>
        /// U1 marshals bExist as a single byte, so the native side must pass a one-byte boolean.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelDoesRealtimeSessionExistCallbackFunction(IntPtr pData , ResultEnum eResult , 
             [MarshalAs(UnmanagedType.U1)] bool bExist);

        #pragma warning restore 0169
        //
        // Delegates DLL
    }
}
