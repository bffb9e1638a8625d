/*
 * Connects a native realtime-session library to managed code in three steps: loadDelegates binds
 * the library's exported functions by name through a DllLoader, setupCallbacks registers managed
 * lambdas as handlers for native events, and unloadDelegates unregisters those handlers and drops
 * every binding. createRealtimeSession wraps each native session pointer in a private session
 * object and stores it in a concurrent map keyed by that pointer. Every incoming native event is
 * routed through the map to the matching session wrapper. The wrapper raises managed events itself
 * or forwards stream events to stream wrappers, which it keeps in per-kind maps keyed by stream
 * identifier. Commands take the opposite path, from stream wrapper to session to the manager's
 * private methods to the native functions, and asynchronous commands complete through a one-shot
 * native result callback. Call loadDelegates first, then setupCallbacks, then create sessions, and
 * call unloadDelegates at shutdown.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using raldaNo.RenderControlLibrary;
using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    /// <summary>
    /// Holds every native function binding and the session map. The nested session and stream types
    /// keep a reference back to this instance and call its private wrappers, so one manager serves
    /// all the sessions created through it, and only the manager ever invokes the native delegates.
    /// </summary>
    public class RealtimeSessionManager : IApplicationComponent
    {
        /// <summary>
        /// Binds nothing. Every delegate field stays null until loadDelegates runs, so no other
        /// member of the class works before that.
        /// </summary>
        public RealtimeSessionManager()
        {
        }

        /// <summary>
        /// Wraps an existing native session pointer; the manager does not create the native
        /// session. The wrapper is stored under pSession because native callbacks identify a
        /// session only by that pointer. Register the session before native events for it can
        /// arrive, or the routing lambdas find no entry and break into the debugger instead of
        /// delivering the event.
        /// </summary>
        public IRealtimeSession createRealtimeSession(IntPtr pSession, string strSessionId)
        {
            RealtimeSessionImpl session = new RealtimeSessionImpl(this, pSession, strSessionId);
            // Indexer assignment adds the entry or overwrites it and never throws on a duplicate
            // key. A second call with the same pointer therefore replaces the earlier wrapper, and
            // later events reach only the newest one.
            m_dictSessions[pSession] = session;
            return session;
        }

        /// <summary>
        /// Resolves each native export by its exact name string and casts the result to the
        /// matching Cdecl delegate type. Every lookup is attempted even after an earlier one fails,
        /// and each field keeps whatever was found. Returns true only when every bound field is
        /// non-null. On false, do not call setupCallbacks: it invokes the setter delegates without
        /// null checks and would throw a NullReferenceException at the first missing one.
        /// </summary>
        public bool loadDelegates(DllLoader dllLoader)
        {
            // The cast assumes loadDelegate returns either null or an instance of the requested
            // delegate type. The combined null check below relies on a missing export coming back
            // as null rather than throwing.
            m_delSetRealtimeSessionStartedCallback = (DelSetRealtimeSessionStartedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStartedCallback), "setRealtimeSessionStartedCallback");
            m_delSetRealtimeSessionReconnectingCallback = (DelSetRealtimeSessionReconnectingCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionReconnectingCallback), "setRealtimeSessionReconnectingCallback");
            m_delSetRealtimeSessionReconnectedCallback = (DelSetRealtimeSessionReconnectedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionReconnectedCallback), "setRealtimeSessionReconnectedCallback");
            m_delSetRealtimeSessionStoppedCallback = (DelSetRealtimeSessionStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStoppedCallback), "setRealtimeSessionStoppedCallback");
            m_delSetRealtimeSessionClientsJoinedCallback = (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionClientsJoinedCallback");
            m_delSetRealtimeSessionClientsLeftCallback = (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionClientsLeftCallback");
            m_delSetRealtimeSessionActiveSpeakerChangedCallback = (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionActiveSpeakerChangedCallback");
            m_delSetRealtimeSessionNewVideoStreamCallback = (DelSetRealtimeSessionStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamCallback), "setRealtimeSessionNewVideoStreamCallback");
            m_delSetRealtimeSessionNewAudioStreamCallback = (DelSetRealtimeSessionAudioStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionAudioStreamCallback), "setRealtimeSessionNewAudioStreamCallback");
            m_delSetRealtimeSessionNewScreenStreamCallback = (DelSetRealtimeSessionStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamCallback), "setRealtimeSessionNewScreenStreamCallback");
            m_delSetRealtimeSessionVideoStreamReconnectingCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionVideoStreamReconnectingCallback");
            m_delSetRealtimeSessionAudioStreamReconnectingCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionAudioStreamReconnectingCallback");
            m_delSetRealtimeSessionScreenStreamReconnectingCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionScreenStreamReconnectingCallback");
            m_delSetRealtimeSessionVideoStreamReconnectedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionVideoStreamReconnectedCallback");
            m_delSetRealtimeSessionAudioStreamReconnectedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionAudioStreamReconnectedCallback");
            m_delSetRealtimeSessionScreenStreamReconnectedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionScreenStreamReconnectedCallback");
            m_delSetRealtimeSessionVideoStreamStoppedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionVideoStreamStoppedCallback");
            m_delSetRealtimeSessionAudioStreamStoppedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionAudioStreamStoppedCallback");
            m_delSetRealtimeSessionScreenStreamStoppedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionScreenStreamStoppedCallback");
            m_delSetRealtimeSessionScreemStreamResolutionChangedCallback = (DelSetRealtimeSessionStreamResolutionChangedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamResolutionChangedCallback), "setRealtimeSessionScreenStreamResolutionChangedCallback");
            m_delStopRealtimeSessionStream = (DelStopRealtimeSessionStream)dllLoader.loadDelegate(typeof(DelStopRealtimeSessionStream), "stopRealtimeSessionStream");
            m_delAddRealtimeSessionVideoStreamRenderControl = (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionStreamRenderControl), "addRealtimeSessionVideoStreamRenderControl");
            m_delRemoveRealtimeSessionVideoStreamRenderControl = (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionStreamRenderControl), "removeRealtimeSessionVideoStreamRenderControl");
            m_delAddRealtimeSessionScreenStreamRenderControl = (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionStreamRenderControl), "addRealtimeSessionScreenStreamRenderControl");
            m_delRemoveRealtimeSessionScreenStreamRenderControl = (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionStreamRenderControl), "removeRealtimeSessionScreenStreamRenderControl");
            // Start and stop share one signature that takes only the session pointer, so one
            // delegate type serves both exports.
            m_delStartRealtimeSession = (DelRealtimeSessionControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionControl), "startRealtimeSession");
            m_delStopRealtimeSession = (DelRealtimeSessionControl)dllLoader.loadDelegate(typeof(DelRealtimeSessionControl), "stopRealtimeSession");
            // Video and screen sharing share one delegate type. The native function takes a result
            // callback, the user-data pointer, the session pointer and an on/off flag.
            m_delShareRealtimeSessionVideo = (DelRealtimeSessionShare)dllLoader.loadDelegate(typeof(DelRealtimeSessionShare), "shareRealtimeSessionVideo");
            m_delShareRealtimeSessionScreen = (DelRealtimeSessionShare)dllLoader.loadDelegate(typeof(DelRealtimeSessionShare), "shareRealtimeSessionScreen");
            m_delStartRealtimeSessionAudioSharing = (DelRealtimeSessionAudioShare)dllLoader.loadDelegate(typeof(DelRealtimeSessionAudioShare), "startRealtimeSessionAudioSharing");
            // This variant needs its own delegate type because it also passes an array of strings
            // and the array's length to native code.
            m_delStartRealtimeSessionAudioSharingWithLanguages = (DelRealtimeSessionAudioShareWithLanguages)dllLoader.loadDelegate(typeof(DelRealtimeSessionAudioShareWithLanguages), "startRealtimeSessionAudioSharingWithLanguages");
            m_delStopRealtimeSessionAudioSharing = (DelRealtimeSessionAudioShare)dllLoader.loadDelegate(typeof(DelRealtimeSessionAudioShare), "stopRealtimeSessionAudioSharing");
            // The volume and mute exports take a stream identifier in addition to the session
            // pointer, so they act on one audio stream rather than on the whole session.
            m_delSetRealtimeSessionAudioStreamVolume = (DelSetRealtimeSessionAudioStreamVolume)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionAudioStreamVolume), "setRealtimeSessionAudioStreamVolume");
            m_delMuteRealtimeSessionAudioStream = (DelMuteRealtimeSessionAudioStream)dllLoader.loadDelegate(typeof(DelMuteRealtimeSessionAudioStream), "muteRealtimeSessionAudioStream");
            // All-or-nothing check: one missing export makes the whole bind report failure, so the
            // caller never treats a partly bound manager as ready.
            if (m_delSetRealtimeSessionStartedCallback != null &&
                m_delSetRealtimeSessionReconnectingCallback != null &&
                m_delSetRealtimeSessionReconnectedCallback != null &&
                m_delSetRealtimeSessionStoppedCallback != null &&
                m_delSetRealtimeSessionClientsJoinedCallback != null &&
                m_delSetRealtimeSessionClientsLeftCallback != null &&
                m_delSetRealtimeSessionActiveSpeakerChangedCallback != null &&
                m_delSetRealtimeSessionNewVideoStreamCallback != null &&
                m_delSetRealtimeSessionNewAudioStreamCallback != null &&
                m_delSetRealtimeSessionNewScreenStreamCallback != null &&
                m_delSetRealtimeSessionVideoStreamReconnectingCallback != null &&
                m_delSetRealtimeSessionVideoStreamReconnectedCallback != null &&
                m_delSetRealtimeSessionVideoStreamStoppedCallback != null &&
                m_delSetRealtimeSessionScreemStreamResolutionChangedCallback != null &&
                m_delSetRealtimeSessionAudioStreamReconnectingCallback != null &&
                m_delSetRealtimeSessionAudioStreamReconnectedCallback != null &&
                m_delSetRealtimeSessionAudioStreamStoppedCallback != null &&
                m_delSetRealtimeSessionScreenStreamReconnectingCallback != null &&
                m_delSetRealtimeSessionScreenStreamReconnectedCallback != null &&
                m_delSetRealtimeSessionScreenStreamStoppedCallback != null &&
                m_delStopRealtimeSessionStream != null &&
                m_delAddRealtimeSessionVideoStreamRenderControl != null &&
                m_delRemoveRealtimeSessionVideoStreamRenderControl != null &&
                m_delAddRealtimeSessionScreenStreamRenderControl != null &&
                m_delRemoveRealtimeSessionScreenStreamRenderControl != null &&
                m_delStartRealtimeSession != null &&
                m_delStopRealtimeSession != null &&
                m_delShareRealtimeSessionVideo != null &&
                m_delShareRealtimeSessionScreen != null &&
                m_delStartRealtimeSessionAudioSharing != null &&
                m_delStartRealtimeSessionAudioSharingWithLanguages != null &&
                m_delStopRealtimeSessionAudioSharing != null &&
                m_delSetRealtimeSessionAudioStreamVolume != null &&
                m_delMuteRealtimeSessionAudioStream != null
                )
            {
                return true;
            }
            else
            {
                // Pauses only when a debugger is attached, so a failed bind is easy to spot during
                // development. Without a debugger the method just returns false.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }
        }

        /// <summary>
        /// Installs one managed lambda per native event kind. Each lambda is stored in a field
        /// before it is passed to native code. The runtime builds the native function pointer from
        /// the delegate, and that pointer becomes invalid once the delegate is garbage-collected,
        /// so the field keeps the delegate reachable until unloadDelegates. Every registration
        /// passes IntPtr.Zero as user data. The lambdas ignore pData and route by the session
        /// pointer instead.
        /// </summary>
        public bool setupCallbacks()
        {
            // Every lambda below follows the same routing rule. It looks up the wrapper by the
            // native session pointer and forwards the event. When the pointer is unknown, for
            // example an event for a session that was never passed to createRealtimeSession, it
            // breaks into the debugger. No event is queued for later delivery.
            m_delRealtimeSessionStartedCallback = (pData, pSession) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onStarted();
                else
                    System.Diagnostics.Debugger.Break();
            };
            // Registration happens only after the field is assigned, so the native side never
            // holds a pointer to a delegate that nothing references.
            m_delSetRealtimeSessionStartedCallback(m_delRealtimeSessionStartedCallback, IntPtr.Zero);

            m_delRealtimeSessionReconnectingCallback = (pData, pSession) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onReconnecting();
                else
                    System.Diagnostics.Debugger.Break();
            };
            // The reconnecting and reconnected session events carry no payload beyond the session
            // pointer. They map to parameterless events on the wrapper.
            m_delSetRealtimeSessionReconnectingCallback(m_delRealtimeSessionReconnectingCallback, IntPtr.Zero);

            m_delRealtimeSessionReconnectedCallback = (pData, pSession) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onReconnected();
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionReconnectedCallback(m_delRealtimeSessionReconnectedCallback, IntPtr.Zero);

            // The native result code reaches the session's Stopped event unchanged. The wrapper
            // stays in the map after the session stops, so later events with the same pointer
            // still find it.
            m_delRealtimeSessionStoppedCallback = (pData, pSession, eResult) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onStopped(eResult);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionStoppedCallback(m_delRealtimeSessionStoppedCallback, IntPtr.Zero);

            // Clients arrive as a native pointer to an array of structures plus an element count.
            // The pointer and count go together to the helper, which builds the Client array
            // handed to the event. Subscribers therefore receive managed objects, never the native
            // pointer.
            m_delRealtimeSessionClientsJoinedCallback = (pData, pSession, pStructArray, uiLength) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onClientsJoined(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionClientsJoinedCallback(m_delRealtimeSessionClientsJoinedCallback, IntPtr.Zero);


            // Same shape as the joined callback. The session method it forwards to raises
            // ClientsLeft instead of ClientsJoined.
            m_delRealtimeSessionClientsLeftCallback = (pData, pSession, pStructArray, uiLength) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onClientLeft(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionClientsLeftCallback(m_delRealtimeSessionClientsLeftCallback, IntPtr.Zero);

            // Active-speaker changes reuse the client-array callback type, so the payload is an
            // array of clients rather than a single client.
            m_delRealtimeSessionActiveSpeakerChangedCallback = (pData, pSession, pStructArray, uiLength) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onActiveSpeakesrChanged(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionActiveSpeakerChangedCallback(m_delRealtimeSessionActiveSpeakerChangedCallback, IntPtr.Zero);

            // The Stream and Client arguments arrive already converted by the custom marshalers
            // named on the delegate type. The session wraps the stream, records it by identifier
            // and raises NewVideoStream.
            m_delRealtimeSessionNewVideoStreamCallback = (pData, pSession, stream, client) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onNewVideoStream(stream, client);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionNewVideoStreamCallback(m_delRealtimeSessionNewVideoStreamCallback, IntPtr.Zero);


            // Audio has its own setter and callback types because its stream argument is converted
            // by the audio-stream marshaler into an AudioStream. That type also carries the
            // languages exposed by the audio wrapper.
            m_delRealtimeSessionNewAudioStreamCallback = (pData, pSession, stream, client) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onNewAudioStream(stream, client);
                else
                    System.Diagnostics.Debugger.Break();

            };
            m_delSetRealtimeSessionNewAudioStreamCallback(m_delRealtimeSessionNewAudioStreamCallback, IntPtr.Zero);

            // Screen streams share the video callback signature but are recorded in a separate
            // map. A screen stream and a video stream with equal identifiers therefore do not
            // collide.
            m_delRealtimeSessionNewScreenStreamCallback = (pData, pSession, stream, client) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onNewScreenStream(stream, client);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionNewScreenStreamCallback(m_delRealtimeSessionNewScreenStreamCallback, IntPtr.Zero);

            // The reconnecting, reconnected and stopped stream callbacks all use the same
            // three-argument signature. Only the field they are stored in and the session method
            // they forward to differ.
            m_delRealtimeSessionVideoStreamReconnectingCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onVideoStreamReconnecting(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionVideoStreamReconnectingCallback(m_delRealtimeSessionVideoStreamReconnectingCallback, IntPtr.Zero);

            m_delRealtimeSessionVideoStreamReconnectedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onVideoStreamReconnected(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionVideoStreamReconnectedCallback(m_delRealtimeSessionVideoStreamReconnectedCallback, IntPtr.Zero);

            m_delRealtimeSessionVideoStreamStoppedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onVideoStreamStopped(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionVideoStreamStoppedCallback(m_delRealtimeSessionVideoStreamStoppedCallback, IntPtr.Zero);

            // Width and height arrive as unsigned values and are cast to int to build a
            // System.Drawing.Size. A change to 1920 by 1080, for example, becomes Size(1920,
            // 1080). The session forwards it only if the stream identifier is still in its screen
            // map.
            m_delRealtimeSessionScreenStreamResolutionChangedCallback = (pData, pSession, stream, uiWidth, uiHeight) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onScreemStreanResolutionChanged(stream, new Size((int)uiWidth, (int)uiHeight));
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionScreemStreamResolutionChangedCallback(m_delRealtimeSessionScreenStreamResolutionChangedCallback, IntPtr.Zero);

            m_delRealtimeSessionAudioStreamReconnectingCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onAudioStreamReconnecting(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionAudioStreamReconnectingCallback(m_delRealtimeSessionAudioStreamReconnectingCallback, IntPtr.Zero);

            m_delRealtimeSessionAudioStreamReconnectedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onAudioStreamReconnected(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionAudioStreamReconnectedCallback(m_delRealtimeSessionAudioStreamReconnectedCallback, IntPtr.Zero);

            // The session removes the audio stream from its map before notifying, so any reconnect
            // events that arrive later for that identifier are ignored.
            m_delRealtimeSessionAudioStreamStoppedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onAudioStreamStopped(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionAudioStreamStoppedCallback(m_delRealtimeSessionAudioStreamStoppedCallback, IntPtr.Zero);

            m_delRealtimeSessionScreenStreamReconnectingCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onScreenStreamReconnecting(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionScreenStreamReconnectingCallback(m_delRealtimeSessionScreenStreamReconnectingCallback, IntPtr.Zero);

            m_delRealtimeSessionScreenStreamReconnectedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onScreenStreamReconnected(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionScreenStreamReconnectedCallback(m_delRealtimeSessionScreenStreamReconnectedCallback, IntPtr.Zero);

            m_delRealtimeSessionScreenStreamStoppedCallback = (pData, pSession, stream) =>
            {
                if (m_dictSessions.TryGetValue(pSession, out RealtimeSessionImpl session))
                    session.onScreenStreamStopped(stream);
                else
                    System.Diagnostics.Debugger.Break();
            };
            m_delSetRealtimeSessionScreenStreamStoppedCallback(m_delRealtimeSessionScreenStreamStoppedCallback, IntPtr.Zero);

            // Reached only when every registration call returned without throwing, so the result
            // is always true.
            return true;
        }

        /// <summary>
        /// Tears down in pairs. Each setter is called with a null callback, which unregisters the
        /// handler on the native side, before the managed fields are cleared. Native code is then
        /// not left holding a pointer to a delegate that can now be collected. The null-conditional
        /// calls let this run after a partial or failed loadDelegates. Afterwards every command on
        /// sessions and streams throws NullReferenceException, because the command delegates are
        /// cleared as well.
        /// </summary>
        public void unloadDelegates()
        {
            // Passing null to the setter is how a handler is unregistered. The order matters:
            // clearing the field first could let the delegate be collected while native code may
            // still call it.
            m_delSetRealtimeSessionStartedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionStartedCallback = null;
            m_delRealtimeSessionStartedCallback = null;

            m_delSetRealtimeSessionReconnectingCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionReconnectingCallback = null;
            m_delRealtimeSessionReconnectingCallback = null;

            m_delSetRealtimeSessionReconnectedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionReconnectedCallback = null;
            m_delRealtimeSessionReconnectedCallback = null;

            m_delSetRealtimeSessionStoppedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionStoppedCallback = null;
            m_delRealtimeSessionStoppedCallback = null;

            m_delSetRealtimeSessionClientsJoinedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionClientsJoinedCallback = null;
            m_delRealtimeSessionClientsJoinedCallback = null;

            m_delSetRealtimeSessionClientsLeftCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionClientsLeftCallback = null;
            m_delRealtimeSessionClientsLeftCallback = null;

            m_delSetRealtimeSessionActiveSpeakerChangedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionActiveSpeakerChangedCallback = null;
            m_delRealtimeSessionActiveSpeakerChangedCallback = null;

            m_delSetRealtimeSessionNewVideoStreamCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionNewVideoStreamCallback = null;
            m_delRealtimeSessionNewVideoStreamCallback = null;

            m_delSetRealtimeSessionNewAudioStreamCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionNewAudioStreamCallback = null;
            m_delRealtimeSessionNewAudioStreamCallback = null;

            m_delSetRealtimeSessionNewScreenStreamCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionNewScreenStreamCallback = null;
            m_delRealtimeSessionNewScreenStreamCallback = null;

            m_delSetRealtimeSessionVideoStreamReconnectingCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionVideoStreamReconnectingCallback = null;
            m_delRealtimeSessionVideoStreamReconnectingCallback = null;

            m_delSetRealtimeSessionAudioStreamReconnectingCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionAudioStreamReconnectingCallback = null;
            m_delRealtimeSessionAudioStreamReconnectingCallback = null;

            m_delSetRealtimeSessionScreenStreamReconnectingCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionScreenStreamReconnectingCallback = null;
            m_delRealtimeSessionScreenStreamReconnectingCallback = null;

            m_delSetRealtimeSessionVideoStreamReconnectedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionVideoStreamReconnectedCallback = null;
            m_delRealtimeSessionVideoStreamReconnectedCallback = null;

            m_delSetRealtimeSessionAudioStreamReconnectedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionAudioStreamReconnectedCallback = null;
            m_delRealtimeSessionAudioStreamReconnectedCallback = null;

            m_delSetRealtimeSessionScreenStreamReconnectedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionScreenStreamReconnectedCallback = null;
            m_delRealtimeSessionScreenStreamReconnectedCallback = null;

            m_delSetRealtimeSessionVideoStreamStoppedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionVideoStreamStoppedCallback = null;
            m_delRealtimeSessionVideoStreamStoppedCallback = null;

            m_delSetRealtimeSessionAudioStreamStoppedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionAudioStreamStoppedCallback = null;
            m_delRealtimeSessionAudioStreamStoppedCallback = null;

            m_delSetRealtimeSessionScreenStreamStoppedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionScreenStreamStoppedCallback = null;
            m_delRealtimeSessionScreenStreamStoppedCallback = null;

            m_delSetRealtimeSessionScreemStreamResolutionChangedCallback?.Invoke(null, IntPtr.Zero);
            m_delSetRealtimeSessionScreemStreamResolutionChangedCallback = null;
            // From here on, only managed references to command functions are dropped. These
            // functions had no native registration to undo.
            m_delStopRealtimeSessionStream = null;
            m_delAddRealtimeSessionVideoStreamRenderControl = null;
            m_delRemoveRealtimeSessionVideoStreamRenderControl = null;
            m_delAddRealtimeSessionScreenStreamRenderControl = null;
            m_delRemoveRealtimeSessionScreenStreamRenderControl = null;
            m_delStartRealtimeSession = null;
            m_delStopRealtimeSession = null;
            m_delShareRealtimeSessionVideo = null;
            m_delShareRealtimeSessionScreen = null;
            m_delStartRealtimeSessionAudioSharing = null;
            m_delStartRealtimeSessionAudioSharingWithLanguages = null;
            m_delStopRealtimeSessionAudioSharing = null;
            m_delSetRealtimeSessionAudioStreamVolume = null;
            m_delMuteRealtimeSessionAudioStream = null;
        }

        /// <summary>
        /// Render-control calls are synchronous: the native function returns its ResultEnum
        /// directly. The stream is identified by its identifier string, marshaled as a UTF-16
        /// pointer, and the control by its window handle.
        /// </summary>
        private ResultEnum removeVideoRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
        {
            return m_delRemoveRealtimeSessionVideoStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
        }

        /// <summary>
        /// Adds the control as a render target for the identified video stream. The returned code
        /// is passed straight back up through the session to the stream wrapper's caller.
        /// </summary>
        private ResultEnum addVideoRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
        {
            return m_delAddRealtimeSessionVideoStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
        }

        /// <summary>
        /// Screen streams use their own add and remove exports, even though the signature matches
        /// the video ones.
        /// </summary>
        private ResultEnum removeScreenRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
        {
            return m_delRemoveRealtimeSessionScreenStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
        }

        /// <summary>
        /// Turns a callback-based native call into a Task. The lambda is held in a GCHandle, and
        /// the handle's IntPtr goes out as pData, which keeps the delegate alive after this method
        /// returns. Native code passes pData back with the result, and the lambda completes the
        /// task and frees the handle. The callback must arrive exactly once: with no call the
        /// handle stays allocated and the task stays pending, and a second call would make
        /// SetResult throw InvalidOperationException.
        /// </summary>
        private Task<ResultEnum> setAudioStreamVolumeAsync(IntPtr ptrSession, Stream stream, uint uiPrecentage)
        {
            // Created without options, so continuations that await this task can run synchronously
            // on the thread that delivers the native callback.
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            // uiPrecentage is forwarded unchanged. No range is enforced here, so any limit on the
            // percentage is decided by native code.
            m_delSetRealtimeSessionAudioStreamVolume(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession, stream.Identifier, uiPrecentage);
            return taskSource.Task;
        }

        /// <summary>
        /// Same completion pattern as setAudioStreamVolumeAsync. bMute uses the default bool
        /// marshaling for delegate parameters, a four-byte value.
        /// </summary>
        private Task<ResultEnum> muteAudioStreamAsync(IntPtr ptrSession, Stream stream, bool bMute)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delMuteRealtimeSessionAudioStream(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession, stream.Identifier, bMute);
            return taskSource.Task;
        }

        /// <summary>
        /// Mirrors addVideoRenderControl but calls the screen export, returning the native result
        /// directly.
        /// </summary>
        private ResultEnum addScreenRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
        {
            return m_delAddRealtimeSessionScreenStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
        }

        /// <summary>
        /// Start and stop return nothing from native code. Their outcome is reported later through
        /// the Started and Stopped callbacks registered in setupCallbacks, not through this call.
        /// </summary>
        private void stopSession(IntPtr ptrSession)
        {
            m_delStopRealtimeSession(ptrSession);
        }


        private void startSession(IntPtr ptrSession)
        {
            m_delStartRealtimeSession(ptrSession);
        }

        /// <summary>
        /// bShare switches sharing on or off through the same native function. The outcome arrives
        /// through the one-shot result callback, not through the session events.
        /// </summary>
        private Task<ResultEnum> shareVideoAsync(IntPtr ptrSession, Boolean bShare)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delShareRealtimeSessionVideo(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession, bShare);
            return taskSource.Task;
        }

        /// <summary>
        /// Same pattern as shareVideoAsync, bound to the screen-sharing export.
        /// </summary>
        private Task<ResultEnum> shareScreenAsync(IntPtr ptrSession, Boolean bShare)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delShareRealtimeSessionScreen(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession, bShare);
            return taskSource.Task;
        }

        /// <summary>
        /// Takes only the session pointer besides the callback pair, so no stream or language
        /// selection is passed.
        /// </summary>
        private Task<ResultEnum> startAudioSharingAsync(IntPtr ptrSession)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delStartRealtimeSessionAudioSharing(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession);
            return taskSource.Task;
        }

        /// <summary>
        /// Languages are reduced to their identifier strings before the call. The delegate marshals
        /// the array as UTF-16 string pointers and takes the length from the parameter at index
        /// four, uiItems, so the count passed must equal the array length. With two languages, for
        /// example, native code receives two pointers and a uiItems of 2. An empty array sends a
        /// count of zero. A null array throws at languages.Length before any GCHandle is allocated.
        /// </summary>
        private Task<ResultEnum> startAudioSharingWithLanguagesAsync(IntPtr ptrSession, Language[] languages)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            String[] languageIdentifiers = new String[languages.Length];
            for (int i = 0; i < languages.Length; ++i)
            {
                languageIdentifiers[i] = languages[i].Identifier;
            }
            m_delStartRealtimeSessionAudioSharingWithLanguages(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession, languageIdentifiers, (uint)languageIdentifiers.Length);
            return taskSource.Task;
        }

        /// <summary>
        /// Pairs with both start variants; the same stop export is used whichever start was called.
        /// </summary>
        private Task<ResultEnum> stopAudioSharingAsync(IntPtr ptrSession)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();
            DelRealtimeSessionResultCallback del = (pData, eResult) =>
            {
                taskSource.SetResult(eResult);
                GCHandle.FromIntPtr(pData).Free();
            };
            m_delStopRealtimeSessionAudioSharing(del, GCHandle.ToIntPtr(GCHandle.Alloc(del)), ptrSession);
            return taskSource.Task;
        }

        /// <summary>
        /// Per-session wrapper handed out as IRealtimeSession. It keeps the native session pointer
        /// for outgoing commands and three maps of stream wrappers for incoming stream events, and
        /// sends every outgoing call through the manager. Its internal on* methods are entry points
        /// for the manager's callback lambdas. They raise events synchronously on the thread that
        /// delivered the native callback.
        /// </summary>
        private class RealtimeSessionImpl : IRealtimeSession
        {
            private String m_strIdentifier;
            /// <summary>
            /// Keyed by stream identifier. The concurrent maps let native callbacks add, look up
            /// and remove entries while callers hold the wrappers elsewhere.
            /// </summary>
            private ConcurrentDictionary<String, VideoStreamImpl> m_dictVideoStreams = new ConcurrentDictionary<string, VideoStreamImpl>();
            private ConcurrentDictionary<String, ScreenStreamImpl> m_dictScreenStreams = new ConcurrentDictionary<string, ScreenStreamImpl>();
            private ConcurrentDictionary<String, AudioStreamImpl> m_dictAudioStreams = new ConcurrentDictionary<string, AudioStreamImpl>();
            /// <summary>
            /// Sent back with every command so native code knows which session is meant. It is also
            /// this wrapper's key in the manager's session map.
            /// </summary>
            private IntPtr m_ptrSession;
            private RealtimeSessionManager m_manager;

            public RealtimeSessionImpl(RealtimeSessionManager manager, IntPtr ptrSession, String strIdentifier)
            {
                m_strIdentifier = strIdentifier;
                m_ptrSession = ptrSession;
                m_manager = manager;
            }

            public string SessionId
            {
                get { return m_strIdentifier; }
            }

            /// <summary>
            /// Delegates to the manager with the stored session pointer; the Task completes when
            /// native code reports the result.
            /// </summary>
            public Task<ResultEnum> startAudioSharingAsync()
            {
                return m_manager.startAudioSharingAsync(m_ptrSession);
            }

            /// <summary>
            /// Each Sync method blocks the calling thread on the matching Task until the native
            /// result callback fires. If that callback never arrives, the call never returns. The
            /// task is only ever given a result and never faulted, so Result yields the ResultEnum
            /// directly.
            /// </summary>
            public ResultEnum startAudioSharingSync()
            {
                var task = startAudioSharingAsync();
                task.Wait();
                return task.Result;
            }

            /// <summary>
            /// The caller's Language objects are converted to identifier strings by the manager;
            /// the array itself is not kept by the session.
            /// </summary>
            public Task<ResultEnum> startAudioSharingWithLanguagesAsync(Language[] languages)
            {
                return m_manager.startAudioSharingWithLanguagesAsync(m_ptrSession, languages);
            }

            public ResultEnum startAudioSharingWithLanguagesSync(Language[] languages)
            {
                var task = startAudioSharingWithLanguagesAsync(languages);
                task.Wait();
                return task.Result;
            }

            public Task<ResultEnum> stopAudioSharingAsync()
            {
                return m_manager.stopAudioSharingAsync(m_ptrSession);
            }

            public ResultEnum stopAudioSharingSync()
            {
                var task = stopAudioSharingAsync();
                task.Wait();
                return task.Result;
            }


            /// <summary>
            /// bShare chooses between starting and stopping screen sharing. Both go through the
            /// same asynchronous native call.
            /// </summary>
            public Task<ResultEnum> shareScreenAsync(bool bShare)
            {
                return m_manager.shareScreenAsync(m_ptrSession, bShare);
            }

            public ResultEnum shareScreenSync(bool bShare)
            {
                var task = shareScreenAsync(bShare);
                task.Wait();
                return task.Result;
            }

            public Task<ResultEnum> shareVideoAsync(bool bShare)
            {
                return m_manager.shareVideoAsync(m_ptrSession, bShare);
            }

            public ResultEnum shareVideoSync(bool bShare)
            {
                var task = shareVideoAsync(bShare);
                task.Wait();
                return task.Result;
            }

            /// <summary>
            /// Returns no status. Whether the start worked is reported through the Started or
            /// Stopped events.
            /// </summary>
            public void start()
            {
                m_manager.startSession(m_ptrSession);
            }

            /// <summary>
            /// Like start, returns immediately with no result; a Stopped event carries the native
            /// result code when one is delivered.
            /// </summary>
            public void stop()
            {
                m_manager.stopSession(m_ptrSession);
            }

            /// <summary>
            /// Plain field-like events. Each on* method reads the delegate once through ?., so a
            /// subscriber leaving on another thread between the check and the call cannot cause a
            /// null dereference.
            /// </summary>
            public event RealtimeSessionTypes.ActiveSpeakerChangedEventHandler ActiveSpeakerChanged;
            public event RealtimeSessionTypes.NewAudioStreamEventHandler NewAudioStream;
            public event RealtimeSessionTypes.ClientsJoinedEventHandler ClientsJoined;
            public event RealtimeSessionTypes.ClientsLeftEventHandler ClientsLeft;
            public event RealtimeSessionTypes.NewScreenCaptureStreamEventHandler NewScreenCaptureStream;
            public event EventHandler Started;
            public event EventHandler Reconnecting;
            public event EventHandler Reconnected;
            public event RealtimeSessionTypes.RealtimeSessionStoppedEventHandler Stopped;
            public event RealtimeSessionTypes.NewVideoStreamEventHandler NewVideoStream;

            /// <summary>
            /// Raised with a fresh empty EventArgs. The sender is the session wrapper, not the
            /// native pointer.
            /// </summary>
            internal void onStarted()
            {
                Started?.Invoke(this, new EventArgs());
            }

            internal void onReconnecting()
            {
                Reconnecting?.Invoke(this, new EventArgs());
            }

            internal void onReconnected()
            {
                Reconnected?.Invoke(this, new EventArgs());
            }

            /// <summary>
            /// The native result code is passed as the event argument unchanged.
            /// </summary>
            internal void onStopped(ResultEnum eResult)
            {
                Stopped?.Invoke(this, eResult);
            }

            /// <summary>
            /// Forwards the converted client array as it is; the session keeps no record of the
            /// current speakers.
            /// </summary>
            internal void onActiveSpeakesrChanged(Client[] clients)
            {
                ActiveSpeakerChanged?.Invoke(this, clients);
            }

            /// <summary>
            /// The session does not keep a client list; joined and left events only pass the arrays
            /// through.
            /// </summary>
            internal void onClientsJoined(Client[] clients)
            {
                ClientsJoined?.Invoke(this, clients);
            }

            internal void onClientLeft(Client[] clients)
            {
                ClientsLeft?.Invoke(this, clients);
            }

            /// <summary>
            /// Wraps the marshaled stream and stores it before raising the event. A subscriber that
            /// attaches a render control, or waits for stream events, finds the wrapper in place
            /// when later callbacks for this identifier arrive. A second new-stream event with the
            /// same identifier replaces the stored wrapper, and later events go to the new one
            /// only.
            /// </summary>
            internal void onNewVideoStream(Stream stream, Client client)
            {
                VideoStreamImpl newStream = new VideoStreamImpl(this, stream);
                this.m_dictVideoStreams[stream.Identifier] = newStream;

                // Subscribers receive the wrapper, not the raw Stream, so they can attach render
                // controls and subscribe to the stream's own events.
                RealtimeSessionTypes.NewVideoStreamArg arg = new RealtimeSessionTypes.NewVideoStreamArg();
                arg.client = client;
                arg.stream = newStream;
                NewVideoStream?.Invoke(this, arg);
            }


            /// <summary>
            /// Takes an AudioStream so the wrapper can expose its languages later. Reconnect and
            /// stop events for audio arrive as a plain Stream and are matched by identifier alone.
            /// </summary>
            internal void onNewAudioStream(AudioStream stream, Client client)
            {
                AudioStreamImpl newStream = new AudioStreamImpl(this, stream);
                this.m_dictAudioStreams[stream.Identifier] = newStream;

                RealtimeSessionTypes.NewAudioStreamArg arg = new RealtimeSessionTypes.NewAudioStreamArg();
                arg.client = client;
                arg.stream = newStream;
                NewAudioStream?.Invoke(this, arg);
            }

            internal void onNewScreenStream(Stream stream, Client client)
            {
                ScreenStreamImpl newStream = new ScreenStreamImpl(this, stream);
                this.m_dictScreenStreams[stream.Identifier] = newStream;

                RealtimeSessionTypes.NewScreenStreamArg arg = new RealtimeSessionTypes.NewScreenStreamArg();
                arg.client = client;
                arg.stream = newStream;
                NewScreenCaptureStream?.Invoke(this, arg);
            }

            /// <summary>
            /// The lookup ignores identifiers that are not in the map, such as a stream already
            /// stopped or never announced. Nothing is raised for them.
            /// </summary>
            internal void onAudioStreamReconnecting(Stream stream)
            {
                if (m_dictAudioStreams.TryGetValue(stream.Identifier, out AudioStreamImpl audio))
                {
                    audio.onReconnecting();
                }
            }
            /// <summary>
            /// Reconnect events do not change the map; the wrapper stays registered while its
            /// stream reconnects.
            /// </summary>
            internal void onVideoStreamReconnecting(Stream stream)
            {
                if (m_dictVideoStreams.TryGetValue(stream.Identifier, out VideoStreamImpl video))
                {
                    video.onReconnecting();
                }
            }

            internal void onScreenStreamReconnecting(Stream stream)
            {
                if (m_dictScreenStreams.TryGetValue(stream.Identifier, out ScreenStreamImpl screen))
                {
                    screen.onReconnecting();
                }
            }




            /// <summary>
            /// Same identifier-only matching as the reconnecting handlers. An unknown identifier is
            /// silently skipped.
            /// </summary>
            internal void onAudioStreamReconnected(Stream stream)
            {
                if (m_dictAudioStreams.TryGetValue(stream.Identifier, out AudioStreamImpl audio))
                {
                    audio.onReconnected();
                }
            }

            internal void onVideoStreamReconnected(Stream stream)
            {
                if (m_dictVideoStreams.TryGetValue(stream.Identifier, out VideoStreamImpl video))
                {
                    video.onReconnected();
                }
            }

            internal void onScreenStreamReconnected(Stream stream)
            {
                if (m_dictScreenStreams.TryGetValue(stream.Identifier, out ScreenStreamImpl screen))
                {
                    screen.onReconnected();
                }
            }


            /// <summary>
            /// TryRemove finds and removes in one step. When the same stop arrives twice, only the
            /// first raises Stopped, and after removal reconnect events for that identifier are
            /// dropped.
            /// </summary>
            internal void onAudioStreamStopped(Stream stream)
            {
                if (m_dictAudioStreams.TryRemove(stream.Identifier, out AudioStreamImpl audio))
                {
                    audio.onStopped();
                }
            }

            /// <summary>
            /// Removing the screen wrapper also stops resolution events for it, since those look up
            /// the same map.
            /// </summary>
            internal void onScreenStreamStopped(Stream stream)
            {
                if (m_dictScreenStreams.TryRemove(stream.Identifier, out ScreenStreamImpl screen))
                {
                    screen.onStopped();
                }
            }

            internal void onVideoStreamStopped(Stream stream)
            {
                if (m_dictVideoStreams.TryRemove(stream.Identifier, out VideoStreamImpl video))
                {
                    video.onStopped();
                }
            }

            /// <summary>
            /// Only screen streams have a resolution event. The size is forwarded only while the
            /// stream is still recorded.
            /// </summary>
            internal void onScreemStreanResolutionChanged(Stream stream, Size resolution)
            {
                if (m_dictScreenStreams.TryGetValue(stream.Identifier, out ScreenStreamImpl screen))
                {
                    screen.onResolutionChanged(resolution);
                }
            }

            /// <summary>
            /// These private helpers let the nested stream classes reach the manager through the
            /// session. They add the session pointer, which the stream wrappers do not store.
            /// </summary>
            private ResultEnum addVideoRenderControl(Stream stream, DirectXRenderSlaveControl control)
            {
                return m_manager.addVideoRenderControl(m_ptrSession, stream, control);
            }


            private ResultEnum removeVideoRenderControl(Stream stream, DirectXRenderSlaveControl control)
            {
                return m_manager.removeVideoRenderControl(m_ptrSession, stream, control);
            }

            private ResultEnum addScreenRenderControl(Stream stream, DirectXRenderSlaveControl control)
            {
                return m_manager.addScreenRenderControl(m_ptrSession, stream, control);
            }

            private ResultEnum removeScreenRenderControl(Stream stream, DirectXRenderSlaveControl control)
            {
                return m_manager.removeScreenRenderControl(m_ptrSession, stream, control);
            }

            /// <summary>
            /// The stream is passed along as is; the manager extracts only its identifier for the
            /// native call.
            /// </summary>
            private Task<ResultEnum> setAudioStreamVolumeAsync(Stream stream, uint uiPercent)
            {
                return m_manager.setAudioStreamVolumeAsync(m_ptrSession, stream, uiPercent);
            }

            private Task<ResultEnum> muteAudioStreamAsync(Stream stream, bool bMute)
            {
                return m_manager.muteAudioStreamAsync(m_ptrSession, stream, bMute);
            }



            /// <summary>
            /// Common base for the three stream wrappers. It keeps the owning session, used for
            /// commands, and the marshaled Stream, whose identifier is the key in the session maps.
            /// Its constructor is protected, so only the derived wrappers create instances.
            /// </summary>
            internal class StreamImplBase : IStream
            {
                protected StreamImplBase(RealtimeSessionImpl session, Stream stream)
                {
                    m_session = session;
                    m_stream = stream;
                }


                /// <summary>
                /// Read through to the marshaled stream each time, so it always matches the key the
                /// session stored the wrapper under.
                /// </summary>
                public String Identifier
                {
                    get
                    {
                        return m_stream.Identifier;
                    }
                }

                /// <summary>
                /// Raised by the session after it has matched this wrapper's identifier in the
                /// native event.
                /// </summary>
                public event EventHandler Reconnecting;
                public event EventHandler Reconnected;
                public event EventHandler Stopped;

                /// <summary>
                /// Raised synchronously with an empty EventArgs on the native callback's thread.
                /// </summary>
                internal void onReconnecting()
                {
                    Reconnecting?.Invoke(this, new EventArgs());
                }
                internal void onReconnected()
                {
                    Reconnected?.Invoke(this, new EventArgs());
                }
                /// <summary>
                /// Called only after the session has removed the wrapper, so handlers run when the
                /// stream is no longer reachable through the session.
                /// </summary>
                internal void onStopped()
                {
                    Stopped?.Invoke(this, new EventArgs());
                }

                protected RealtimeSessionImpl m_session;
                protected Stream m_stream;
            }

            /// <summary>
            /// Its constructor accepts only an AudioStream, which is why the cast in Languages
            /// holds for every instance.
            /// </summary>
            internal class AudioStreamImpl : StreamImplBase, IAudioStream
            {
                public AudioStreamImpl(RealtimeSessionImpl session, AudioStream stream) : base(session, stream) { }

                public Language[] Languages
                {
                    get
                    {
                        // The cast cannot fail for instances of this class, because the
                        // constructor accepts only an AudioStream.
                        return ((AudioStream)m_stream).Languages;
                    }
                }

                /// <summary>
                /// The call goes from this wrapper to the session, then the manager, then the
                /// native mute function, which identifies the stream by its identifier. The Task
                /// completes when native code reports the result.
                /// </summary>
                public Task<ResultEnum> muteAsync(bool bMute)
                {
                    return m_session.muteAudioStreamAsync(m_stream, bMute);
                }

                public ResultEnum muteSync(bool bMute)
                {
                    var task = muteAsync(bMute);
                    task.Wait();
                    return task.Result;
                }

                public Task<ResultEnum> setVolumeAsync(uint uiPrecentage)
                {
                    return m_session.setAudioStreamVolumeAsync(m_stream, uiPrecentage);
                }

                /// <summary>
                /// Blocks like the session's Sync methods until the native result callback fires.
                /// </summary>
                public ResultEnum setVolumeSync(uint uiPrecentage)
                {
                    var task = setVolumeAsync(uiPrecentage);
                    task.Wait();
                    return task.Result;
                }
            }

            /// <summary>
            /// The video wrapper adds only render-control attachment. IRenderStream lets callers
            /// attach views to video and screen streams through one interface.
            /// </summary>
            internal class VideoStreamImpl : StreamImplBase, IVideoStream, IRenderStream
            {
                public VideoStreamImpl(RealtimeSessionImpl session, Stream stream) : base(session, stream) { }

                /// <summary>
                /// Synchronous; the native result code comes straight back.
                /// </summary>
                public ResultEnum removeRenderControl(DirectXRenderSlaveControl control)
                {
                    return m_session.removeVideoRenderControl(m_stream, control);
                }

                public ResultEnum addRenderControl(DirectXRenderSlaveControl control)
                {
                    return m_session.addVideoRenderControl(m_stream, control);
                }
            }

            /// <summary>
            /// The screen wrapper routes render controls to the screen-specific native functions
            /// and adds a resolution event fed by the manager's resolution callback.
            /// </summary>
            internal class ScreenStreamImpl : StreamImplBase, IScreenStream, IRenderStream
            {
                public ScreenStreamImpl(RealtimeSessionImpl session, Stream stream) : base(session, stream) { }

                public event ScreenStreamTypes.ResolutionChangeEventHandler ResolutionChanged;

                public ResultEnum removeRenderControl(DirectXRenderSlaveControl control)
                {
                    return m_session.removeScreenRenderControl(m_stream, control);
                }

                public ResultEnum addRenderControl(DirectXRenderSlaveControl control)
                {
                    return m_session.addScreenRenderControl(m_stream, control);
                }

                /// <summary>
                /// The Size arrives already converted from the native unsigned width and height.
                /// </summary>
                internal void onResolutionChanged(System.Drawing.Size resolution)
                {
                    ResolutionChanged?.Invoke(this, resolution);
                }
            }
        }

        /// <summary>
        /// Native command signatures. Each asynchronous command takes the result callback, the
        /// GCHandle pointer as pData, then the session pointer. Strings are passed as UTF-16
        /// pointers. All use Cdecl to match the native exports.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelMuteRealtimeSessionAudioStream(DelRealtimeSessionResultCallback fpCallback, IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strStream, bool bMute);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionAudioShare(DelRealtimeSessionResultCallback fpCallback, IntPtr pData, IntPtr pSession);

        /// <summary>
        /// SizeParamIndex counts parameters from zero, so 4 points at uiItems, which tells the
        /// marshaler how many string pointers the array holds.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionAudioShareWithLanguages(DelRealtimeSessionResultCallback fpCallback, IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 4)] string[] stringArray, uint uiItems);

        /// <summary>
        /// The CustomMarshaler types are found by name at run time. They convert the native stream
        /// and client structures into an AudioStream and a Client before the lambda runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionAudioStreamCallback(IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.AudioStreamStructMarshaler")] AudioStream stream, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.ClientStructMarshaler")] Client client);

        /// <summary>
        /// Passes the native client array only as a pointer plus length; conversion is done by hand
        /// in the lambdas.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionClientsCallback(IntPtr pData, IntPtr pSession, IntPtr pStructArray, uint uiLength);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionControl(IntPtr pSession);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionReconnectedCallback(IntPtr pData, IntPtr pSession);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionReconnectingCallback(IntPtr pData, IntPtr pSession);

        /// <summary>
        /// One-shot completion callback. pData is the GCHandle pointer sent with the command and is
        /// expected back unchanged, so the lambda can free that handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionResultCallback(IntPtr pData, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionShare(DelRealtimeSessionResultCallback fpCallback, IntPtr pData, IntPtr pSession, Boolean bShare);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionStartedCallback(IntPtr pData, IntPtr pSession);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionStoppedCallback(IntPtr pData, IntPtr pSession, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionStreamCallback(IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.StreamStructMarshaler")] Stream stream, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.ClientStructMarshaler")] Client client);

        /// <summary>
        /// The only command shape that returns its result directly. hWnd is the render control's
        /// handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate ResultEnum DelRealtimeSessionStreamRenderControl(IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strStream, IntPtr hWnd);

        /// <summary>
        /// Width and height are unsigned here and are converted to int in the routing lambda.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionStreamResolutionChangedCallback(IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.StreamStructMarshaler")] Stream stream, uint uiWidth, uint uiHeight);

        /// <summary>
        /// This signature also serves the reconnecting and reconnected stream events, not only
        /// stopped.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelRealtimeSessionStreamStoppedCallback(IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "raldaNo.InterfaceLib.StreamStructMarshaler")] Stream stream);

        /// <summary>
        /// Setter types take a callback plus user data. setupCallbacks always passes IntPtr.Zero as
        /// the user data, and unloadDelegates passes a null callback to unregister.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionAudioStreamCallback(DelRealtimeSessionAudioStreamCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionAudioStreamVolume(DelRealtimeSessionResultCallback fpCallback, IntPtr pData, IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strStream, uint uiPrecentage);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionClientsCallback(DelRealtimeSessionClientsCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionReconnectedCallback(DelRealtimeSessionReconnectedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionReconnectingCallback(DelRealtimeSessionReconnectingCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionStartedCallback(DelRealtimeSessionStartedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionStoppedCallback(DelRealtimeSessionStoppedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionStreamCallback(DelRealtimeSessionStreamCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionStreamResolutionChangedCallback(DelRealtimeSessionStreamResolutionChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetRealtimeSessionStreamStoppedCallback(DelRealtimeSessionStreamStoppedCallback fpCallback, IntPtr pData);

        /// <summary>
        /// Takes a session pointer and a stream identifier and returns nothing, so it has no result
        /// to report.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelStopRealtimeSessionStream(IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strStream);
        /// <summary>
        /// Each setter field is paired with the callback field it registers. The callback fields
        /// exist to keep those delegates reachable for as long as native code may call them.
        /// </summary>
        private DelSetRealtimeSessionStartedCallback m_delSetRealtimeSessionStartedCallback;
        private DelRealtimeSessionStartedCallback m_delRealtimeSessionStartedCallback;

        private DelSetRealtimeSessionReconnectingCallback m_delSetRealtimeSessionReconnectingCallback;
        private DelRealtimeSessionReconnectingCallback m_delRealtimeSessionReconnectingCallback;

        private DelSetRealtimeSessionReconnectedCallback m_delSetRealtimeSessionReconnectedCallback;
        private DelRealtimeSessionReconnectedCallback m_delRealtimeSessionReconnectedCallback;

        private DelSetRealtimeSessionStoppedCallback m_delSetRealtimeSessionStoppedCallback;
        private DelRealtimeSessionStoppedCallback m_delRealtimeSessionStoppedCallback;

        private DelSetRealtimeSessionClientsCallback m_delSetRealtimeSessionClientsJoinedCallback;
        private DelRealtimeSessionClientsCallback m_delRealtimeSessionClientsJoinedCallback;

        private DelSetRealtimeSessionClientsCallback m_delSetRealtimeSessionClientsLeftCallback;
        private DelRealtimeSessionClientsCallback m_delRealtimeSessionClientsLeftCallback;

        private DelSetRealtimeSessionClientsCallback m_delSetRealtimeSessionActiveSpeakerChangedCallback;
        private DelRealtimeSessionClientsCallback m_delRealtimeSessionActiveSpeakerChangedCallback;

        private DelSetRealtimeSessionStreamCallback m_delSetRealtimeSessionNewVideoStreamCallback;
        private DelRealtimeSessionStreamCallback m_delRealtimeSessionNewVideoStreamCallback;

        private DelSetRealtimeSessionAudioStreamCallback m_delSetRealtimeSessionNewAudioStreamCallback;
        private DelRealtimeSessionAudioStreamCallback m_delRealtimeSessionNewAudioStreamCallback;

        private DelSetRealtimeSessionStreamCallback m_delSetRealtimeSessionNewScreenStreamCallback;
        private DelRealtimeSessionStreamCallback m_delRealtimeSessionNewScreenStreamCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionVideoStreamReconnectedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionVideoStreamReconnectedCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionAudioStreamReconnectedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionAudioStreamReconnectedCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionScreenStreamReconnectedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionScreenStreamReconnectedCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionVideoStreamReconnectingCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionVideoStreamReconnectingCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionAudioStreamReconnectingCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionAudioStreamReconnectingCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionScreenStreamReconnectingCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionScreenStreamReconnectingCallback;


        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionVideoStreamStoppedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionVideoStreamStoppedCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionAudioStreamStoppedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionAudioStreamStoppedCallback;

        private DelSetRealtimeSessionStreamStoppedCallback m_delSetRealtimeSessionScreenStreamStoppedCallback;
        private DelRealtimeSessionStreamStoppedCallback m_delRealtimeSessionScreenStreamStoppedCallback;

        private DelSetRealtimeSessionStreamResolutionChangedCallback m_delSetRealtimeSessionScreemStreamResolutionChangedCallback;
        private DelRealtimeSessionStreamResolutionChangedCallback m_delRealtimeSessionScreenStreamResolutionChangedCallback;

        /// <summary>
        /// Command delegates, called by the private wrapper methods above. loadDelegates sets them
        /// all, and unloadDelegates clears them.
        /// </summary>
        private DelStopRealtimeSessionStream m_delStopRealtimeSessionStream;
        private DelRealtimeSessionStreamRenderControl m_delAddRealtimeSessionVideoStreamRenderControl;
        private DelRealtimeSessionStreamRenderControl m_delRemoveRealtimeSessionVideoStreamRenderControl;
        private DelRealtimeSessionStreamRenderControl m_delAddRealtimeSessionScreenStreamRenderControl;
        private DelRealtimeSessionStreamRenderControl m_delRemoveRealtimeSessionScreenStreamRenderControl;
        private DelRealtimeSessionControl m_delStartRealtimeSession;
        private DelRealtimeSessionControl m_delStopRealtimeSession;
        private DelRealtimeSessionShare m_delShareRealtimeSessionVideo;
        private DelRealtimeSessionShare m_delShareRealtimeSessionScreen;

        private DelRealtimeSessionAudioShare m_delStartRealtimeSessionAudioSharing;
        private DelRealtimeSessionAudioShareWithLanguages m_delStartRealtimeSessionAudioSharingWithLanguages;
        private DelRealtimeSessionAudioShare m_delStopRealtimeSessionAudioSharing;

        private DelSetRealtimeSessionAudioStreamVolume m_delSetRealtimeSessionAudioStreamVolume;
        private DelMuteRealtimeSessionAudioStream m_delMuteRealtimeSessionAudioStream;

        /// <summary>
        /// Maps native session pointers to wrappers. createRealtimeSession writes to it while
        /// native callbacks may read it from other threads, hence the concurrent type.
        /// </summary>
        private ConcurrentDictionary<IntPtr, RealtimeSessionImpl> m_dictSessions = new ConcurrentDictionary<IntPtr, RealtimeSessionImpl>();
    }


}
