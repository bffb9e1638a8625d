/*
 * Bridges a native realtime-session library to managed code. loadDelegates binds its exported
 * functions by name, setupCallbacks registers managed handlers for session and stream
 * notifications, and unloadDelegates unregisters them and clears the bindings.
 * createRealtimeSession wraps a native session pointer in a RealtimeSessionImpl and records it in
 * a pointer-keyed dictionary, which every notification handler uses to route a native event to the
 * right wrapper. The wrapper raises .NET events, tracks stream wrappers per kind, and sends start,
 * stop, share and render-control requests back through the manager's private methods.
 * loadDelegates must succeed before setupCallbacks or any session call, because those invoke the
 * bound delegates without null checks.
 */
using raldaNo.RenderControlLibrary;
using raldaNo.Utils;
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace raldaNo.InterfaceLib
{
	/// <summary>
	/// Owns the native function bindings and the table of live session wrappers; one instance
	/// serves every session created through it.
	/// </summary>
	public class RealtimeSessionManager : IApplicationComponent
	{
		/// <summary>
		/// Each notification comes as a pair: a bound native "set callback" function (m_delSet...)
		/// and the managed delegate handed to it. The managed delegates are kept in fields so the
		/// garbage collector cannot reclaim them while native code still holds their function
		/// pointers.
		/// </summary>
		private DelSetRealtimeSessionStartedCallback   m_delSetRealtimeSessionStartedCallback;
		private DelRealtimeSessionStartedCallback      m_delRealtimeSessionStartedCallback;
		private DelSetRealtimeSessionStoppedCallback   m_delSetRealtimeSessionStoppedCallback;
		private DelRealtimeSessionStoppedCallback      m_delRealtimeSessionStoppedCallback;
		private DelSetRealtimeSessionClientsCallback   m_delSetRealtimeSessionClientsJoinedCallback;
		private DelRealtimeSessionClientsCallback      m_delRealtimeSessionClientsJoinedCallback;
		private DelSetRealtimeSessionClientsCallback   m_delSetRealtimeSessionClientsLeftCallback;
		private DelRealtimeSessionClientsCallback      m_delRealtimeSessionClientsLeftCallback;
		private DelSetRealtimeSessionClientsCallback   m_delSetRealtimeSessionActiveSpeakerChangedCallback;
		private DelRealtimeSessionClientsCallback      m_delRealtimeSessionActiveSpeakerChangedCallback;
		private DelSetRealtimeSessionStreamCallback    m_delSetRealtimeSessionNewVideoStreamCallback;
		private DelRealtimeSessionStreamCallback       m_delRealtimeSessionNewVideoStreamCallback;
		private DelSetRealtimeSessionStreamCallback    m_delSetRealtimeSessionNewAudioStreamCallback;
		private DelRealtimeSessionStreamCallback       m_delRealtimeSessionNewAudioStreamCallback;
		private DelSetRealtimeSessionStreamCallback    m_delSetRealtimeSessionNewScreenStreamCallback;
		private DelRealtimeSessionStreamCallback       m_delRealtimeSessionNewScreenStreamCallback;
		private DelSetRealtimeSessionStreamStoppedCallback   m_delSetRealtimeSessionVideoStreamStoppedCallback;
		private DelRealtimeSessionStreamStoppedCallback      m_delRealtimeSessionVideoStreamStoppedCallback;
		private DelSetRealtimeSessionStreamStoppedCallback   m_delSetRealtimeSessionAudioStreamStoppedCallback;
		private DelRealtimeSessionStreamStoppedCallback      m_delRealtimeSessionAudioStreamStoppedCallback;
		private DelSetRealtimeSessionStreamStoppedCallback   m_delSetRealtimeSessionScreenStreamStoppedCallback;
		private DelRealtimeSessionStreamStoppedCallback      m_delRealtimeSessionScreenStreamStoppedCallback;
		/// <summary>
		/// Bound in loadDelegates and required to be non-null there, but not invoked by any method
		/// in this class.
		/// </summary>
		private DelStopRealtimeSessionStream                 m_delStopRealtimeSessionStream;
		/// <summary>
		/// Render-control bindings take the session pointer, a stream identifier marshalled as a
		/// UTF-16 string and a window handle, and return the native ResultEnum unchanged to the
		/// caller.
		/// </summary>
		private DelRealtimeSessionStreamRenderControl      m_delAddRealtimeSessionVideoStreamRenderControl;
		private DelRealtimeSessionStreamRenderControl      m_delRemoveRealtimeSessionVideoStreamRenderControl;
		private DelRealtimeSessionStreamRenderControl      m_delAddRealtimeSessionScreenStreamRenderControl;
		private DelRealtimeSessionStreamRenderControl      m_delRemoveRealtimeSessionScreenStreamRenderControl;
		/// <summary>
		/// Start and stop are fire-and-forget; their outcome arrives later through the Started and
		/// Stopped notifications registered in setupCallbacks.
		/// </summary>
		private DelRealtimeSessionControl                      m_delStartRealtimeSession;
		private DelRealtimeSessionControl                      m_delStopRealtimeSession;
		/// <summary>
		/// Share bindings report their result asynchronously through a per-call callback rather
		/// than a return value; see shareVideoAsync.
		/// </summary>
		private DelSetRealtimeSessionShare                   m_delShareRealtimeSessionAudio;
		private DelSetRealtimeSessionShare                   m_delShareRealtimeSessionVideo;
		private DelSetRealtimeSessionShare                   m_delShareRealtimeSessionScreen;
		/// <summary>
		/// Maps the native session pointer, which each notification carries, to its managed
		/// wrapper; a concurrent dictionary because callbacks may arrive on native threads while
		/// sessions are being created.
		/// </summary>
		private ConcurrentDictionary<IntPtr, RealtimeSessionImpl> m_dictSessions = 
			new ConcurrentDictionary<IntPtr, RealtimeSessionImpl>();

		public RealtimeSessionManager()
		{
			
		}

		/// <summary>
		/// The caller supplies a session pointer already obtained from the native library; the
		/// wrapper only stores it and never allocates or frees native state.
		/// </summary>
		public IRealtimeSession createRealtimeSession(IntPtr pSession, string strSessionId)
		{
			var impl		= new RealtimeSessionImpl(this, pSession, strSessionId);
			// Indexer assignment rather than Add: creating a second wrapper for the same pointer
			// silently replaces the first, and later notifications reach only the newer wrapper.
			m_dictSessions[pSession] = impl;
			return impl;
		}

		/// <summary>
		/// Resolves every native export by name and returns true only when all 21 bindings are
		/// non-null; on any missing one it calls Debugger.Break and returns false, leaving
		/// whichever bindings did resolve in place.
		/// </summary>
		public bool loadDelegates(DllLoader dllLoader)
		{
			// Several exports share a delegate type (for example the joined, left and
			// active-speaker setters), so a name typo would bind the wrong function without any
			// type mismatch; the export name string is what selects the function.
			m_delSetRealtimeSessionStartedCallback		= (DelSetRealtimeSessionStartedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStartedCallback), "setRealtimeSessionStartedCallback");
			m_delSetRealtimeSessionStoppedCallback		= (DelSetRealtimeSessionStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStoppedCallback), "setRealtimeSessionStoppedCallback");
			m_delSetRealtimeSessionClientsJoinedCallback= (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionClientsJoinedCallback");
			m_delSetRealtimeSessionClientsLeftCallback	= (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionClientsLeftCallback");
			m_delSetRealtimeSessionActiveSpeakerChangedCallback = (DelSetRealtimeSessionClientsCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionClientsCallback), "setRealtimeSessionActiveSpeakerChangedCallback");
			m_delSetRealtimeSessionNewVideoStreamCallback		= (DelSetRealtimeSessionStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamCallback), "setRealtimeSessionNewVideoStreamCallback");
			m_delSetRealtimeSessionNewAudioStreamCallback		= (DelSetRealtimeSessionStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamCallback), "setRealtimeSessionNewAudioStreamCallback");
			m_delSetRealtimeSessionNewScreenStreamCallback		= (DelSetRealtimeSessionStreamCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamCallback), "setRealtimeSessionNewScreenStreamCallback");
			m_delSetRealtimeSessionVideoStreamStoppedCallback	= (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionVideoStreamStoppedCallback");
			m_delSetRealtimeSessionAudioStreamStoppedCallback	= (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionAudioStreamStoppedCallback");
			m_delSetRealtimeSessionScreenStreamStoppedCallback = (DelSetRealtimeSessionStreamStoppedCallback)dllLoader.loadDelegate(typeof(DelSetRealtimeSessionStreamStoppedCallback), "setRealtimeSessionScreenStreamStoppedCallback");
			m_delStopRealtimeSessionStream					= (DelStopRealtimeSessionStream)dllLoader.loadDelegate(typeof(DelStopRealtimeSessionStream), "stopRealtimeSessionStream");
			m_delAddRealtimeSessionVideoStreamRenderControl		= (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate          (typeof(DelRealtimeSessionStreamRenderControl), "addRealtimeSessionVideoStreamRenderControl");
			m_delRemoveRealtimeSessionVideoStreamRenderControl	= (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate          (typeof(DelRealtimeSessionStreamRenderControl), "removeRealtimeSessionVideoStreamRenderControl");
			m_delAddRealtimeSessionScreenStreamRenderControl	= (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate          (typeof(DelRealtimeSessionStreamRenderControl), "addRealtimeSessionScreenStreamRenderControl");
			m_delRemoveRealtimeSessionScreenStreamRenderControl = (DelRealtimeSessionStreamRenderControl)dllLoader.loadDelegate          (typeof(DelRealtimeSessionStreamRenderControl), "removeRealtimeSessionScreenStreamRenderControl");
			m_delStartRealtimeSession						= (DelRealtimeSessionControl)dllLoader.loadDelegate                    (typeof(DelRealtimeSessionControl), "startRealtimeSession");
			m_delStopRealtimeSession						= (DelRealtimeSessionControl)dllLoader.loadDelegate                    (typeof(DelRealtimeSessionControl), "stopRealtimeSession");
			m_delShareRealtimeSessionAudio					= (DelSetRealtimeSessionShare)dllLoader.loadDelegate                   (typeof(DelSetRealtimeSessionShare), "shareRealtimeSessionAudio");
			m_delShareRealtimeSessionVideo					= (DelSetRealtimeSessionShare)dllLoader.loadDelegate                   (typeof(DelSetRealtimeSessionShare), "shareRealtimeSessionVideo");
			m_delShareRealtimeSessionScreen					= (DelSetRealtimeSessionShare)dllLoader.loadDelegate                   (typeof(DelSetRealtimeSessionShare), "shareRealtimeSessionScreen");
			if ( m_delSetRealtimeSessionStartedCallback != null &&
				 m_delSetRealtimeSessionStoppedCallback != null &&
				 m_delSetRealtimeSessionClientsJoinedCallback != null &&
				 m_delSetRealtimeSessionClientsLeftCallback != null &&
				 m_delSetRealtimeSessionActiveSpeakerChangedCallback != null &&
				 m_delSetRealtimeSessionNewVideoStreamCallback != null &&
				 m_delSetRealtimeSessionNewAudioStreamCallback != null &&
				 m_delSetRealtimeSessionNewScreenStreamCallback != null &&
				 m_delSetRealtimeSessionVideoStreamStoppedCallback != null &&
				 m_delSetRealtimeSessionAudioStreamStoppedCallback != null &&
				 m_delSetRealtimeSessionScreenStreamStoppedCallback != null &&
				 m_delStopRealtimeSessionStream != null &&
				 m_delAddRealtimeSessionVideoStreamRenderControl != null &&
				 m_delRemoveRealtimeSessionVideoStreamRenderControl != null &&
				 m_delAddRealtimeSessionScreenStreamRenderControl != null &&
				 m_delRemoveRealtimeSessionScreenStreamRenderControl != null &&
				 m_delStartRealtimeSession != null &&
				 m_delStopRealtimeSession != null &&
				 m_delShareRealtimeSessionAudio != null &&
				 m_delShareRealtimeSessionVideo != null &&
				 m_delShareRealtimeSessionScreen != null)
				return true;

			// Reached when at least one export failed to resolve; stops under a debugger so the
			// missing name can be inspected before the false result propagates.
			System.Diagnostics.Debugger.Break();
			return false;
		}

		/// <summary>
		/// Registers one managed handler per notification kind, 11 in all, each with IntPtr.Zero as
		/// the user-data pointer, which the handlers ignore. Must run after a successful
		/// loadDelegates, because the setter fields are called here without null checks. Always
		/// returns true.
		/// </summary>
		public bool setupCallbacks()
		{
			// Every handler in this method follows the same shape: look up the wrapper by the
			// native session pointer, forward the event, or call Debugger.Break when the pointer
			// is unknown, in which case the event is dropped. Handlers run on whatever thread the
			// native library calls them from, so subscribers to the wrapper events are not
			// guaranteed to be on the UI thread.
			m_delRealtimeSessionStartedCallback = (pData, pSession) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onStarted();
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			// The delegate is stored in its field before being handed to native code; the field,
			// not this call, keeps it reachable for as long as it stays registered.
			m_delSetRealtimeSessionStartedCallback(m_delRealtimeSessionStartedCallback, IntPtr.Zero);

			m_delRealtimeSessionStoppedCallback = (pData, pSession, eResult) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onStopped(eResult);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionStoppedCallback(m_delRealtimeSessionStoppedCallback, IntPtr.Zero);

			// The clients arrive as a native pointer plus element count;
			// ClientStructArrayMarshalHelper converts them into a managed Client array before the
			// wrapper sees them, so subscribers never touch native memory.
			m_delRealtimeSessionClientsJoinedCallback = (pData, pSession, pStructArray, uiLength) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onClientsJoined(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionClientsJoinedCallback(m_delRealtimeSessionClientsJoinedCallback, IntPtr.Zero);

			m_delRealtimeSessionClientsLeftCallback = (pData, pSession, pStructArray, uiLength) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onClientLeft(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionClientsLeftCallback(m_delRealtimeSessionClientsLeftCallback, IntPtr.Zero);

			m_delRealtimeSessionActiveSpeakerChangedCallback = (pData, pSession, pStructArray, uiLength) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					// Active-speaker changes reuse the clients-array callback shape, so a change
					// is delivered as an array of clients rather than a single one.
					session.onActiveSpeakesrChanged(ClientStructArrayMarshalHelper.marshal(pStructArray, uiLength));
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionActiveSpeakerChangedCallback(m_delRealtimeSessionActiveSpeakerChangedCallback, IntPtr.Zero);

			// Stream and client parameters are converted by the custom marshalers declared on
			// DelRealtimeSessionStreamCallback, so the wrapper receives managed Stream and Client
			// objects.
			m_delRealtimeSessionNewVideoStreamCallback = (pData, pSession, stream, client) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onNewVideoStream(stream, client);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionNewVideoStreamCallback(m_delRealtimeSessionNewVideoStreamCallback, IntPtr.Zero);

			m_delRealtimeSessionNewAudioStreamCallback = (pData, pSession, stream, client) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onNewAudioStream(stream, client);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionNewAudioStreamCallback(m_delRealtimeSessionNewAudioStreamCallback, IntPtr.Zero);

			m_delRealtimeSessionNewScreenStreamCallback = (pData, pSession, stream, client) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onNewScreenStream(stream, client);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionNewScreenStreamCallback(m_delRealtimeSessionNewScreenStreamCallback, IntPtr.Zero);

			// Stopped-stream notifications carry only the stream; the wrapper matches it to its
			// own stream wrapper by Identifier.
			m_delRealtimeSessionVideoStreamStoppedCallback = (pData, pSession, stream) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onVideoStreamStopped(stream);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionVideoStreamStoppedCallback(m_delRealtimeSessionVideoStreamStoppedCallback, IntPtr.Zero);

			m_delRealtimeSessionAudioStreamStoppedCallback = (pData, pSession, stream) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onAudioStreamStopped(stream);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionAudioStreamStoppedCallback(m_delRealtimeSessionAudioStreamStoppedCallback, IntPtr.Zero);

			m_delRealtimeSessionScreenStreamStoppedCallback = (pData, pSession, stream) =>
			{
				RealtimeSessionImpl session;
				if ( m_dictSessions.TryGetValue(pSession, out session) )
				{
					session.onScreenStreamStopped(stream);
				}
				else
				{
					System.Diagnostics.Debugger.Break();
				}
			};
			m_delSetRealtimeSessionScreenStreamStoppedCallback(m_delRealtimeSessionScreenStreamStoppedCallback, IntPtr.Zero);

			return true;
		}

		/// <summary>
		/// Unregisters each notification by passing a null callback to its setter before dropping
		/// the managed delegate; reversing that order could leave native code holding a pointer to
		/// a delegate the collector is free to reclaim. Null checks let this run after a partial or
		/// failed loadDelegates.
		/// </summary>
		public void unloadDelegates()
		{
			if ( m_delSetRealtimeSessionStartedCallback != null )
				m_delSetRealtimeSessionStartedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionStartedCallback = null;

			if ( m_delSetRealtimeSessionStoppedCallback != null )
				m_delSetRealtimeSessionStoppedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionStoppedCallback = null;

			if ( m_delSetRealtimeSessionClientsJoinedCallback != null )
				m_delSetRealtimeSessionClientsJoinedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionClientsJoinedCallback = null;

			if ( m_delSetRealtimeSessionClientsLeftCallback != null )
				m_delSetRealtimeSessionClientsLeftCallback(null, IntPtr.Zero);
			m_delRealtimeSessionClientsLeftCallback = null;

			if ( m_delSetRealtimeSessionActiveSpeakerChangedCallback != null )
				m_delSetRealtimeSessionActiveSpeakerChangedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionActiveSpeakerChangedCallback = null;

			if ( m_delSetRealtimeSessionNewVideoStreamCallback != null )
				m_delSetRealtimeSessionNewVideoStreamCallback(null, IntPtr.Zero);
			m_delRealtimeSessionNewVideoStreamCallback = null;

			if ( m_delSetRealtimeSessionNewAudioStreamCallback != null )
				m_delSetRealtimeSessionNewAudioStreamCallback(null, IntPtr.Zero);
			m_delRealtimeSessionNewAudioStreamCallback = null;

			if ( m_delSetRealtimeSessionNewScreenStreamCallback != null )
				m_delSetRealtimeSessionNewScreenStreamCallback(null, IntPtr.Zero);
			m_delRealtimeSessionNewScreenStreamCallback = null;

			if ( m_delSetRealtimeSessionVideoStreamStoppedCallback != null )
				m_delSetRealtimeSessionVideoStreamStoppedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionVideoStreamStoppedCallback = null;

			if ( m_delSetRealtimeSessionAudioStreamStoppedCallback != null )
				m_delSetRealtimeSessionAudioStreamStoppedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionAudioStreamStoppedCallback = null;

			if ( m_delSetRealtimeSessionScreenStreamStoppedCallback != null )
				m_delSetRealtimeSessionScreenStreamStoppedCallback(null, IntPtr.Zero);
			m_delRealtimeSessionScreenStreamStoppedCallback = null;

			// The remaining bindings have no native registration to undo, so they are simply
			// cleared; after this, session methods that call them throw NullReferenceException
			// until loadDelegates runs again.
			m_delStopRealtimeSessionStream						= null;
			m_delAddRealtimeSessionVideoStreamRenderControl		= null;
			m_delRemoveRealtimeSessionVideoStreamRenderControl	= null;
			m_delAddRealtimeSessionScreenStreamRenderControl	= null;
			m_delRemoveRealtimeSessionScreenStreamRenderControl = null;
			m_delStartRealtimeSession							= null;
			m_delStopRealtimeSession							= null;
			m_delShareRealtimeSessionAudio						= null;
			m_delShareRealtimeSessionVideo						= null;
			m_delShareRealtimeSessionScreen						= null;
		}

		/// <summary>
		/// The four render-control helpers differ only in which binding they call: the native side
		/// identifies the stream by its Identifier string and the target surface by the control's
		/// window handle. Reading control.Handle creates the window if it has not been created yet,
		/// as WinForms does for any Control.
		/// </summary>
		private ResultEnum removeVideoRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
		{
			return m_delRemoveRealtimeSessionVideoStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
		}

		private ResultEnum addVideoRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
		{
			return m_delAddRealtimeSessionVideoStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
		}

		private ResultEnum removeScreenRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
		{
			return m_delRemoveRealtimeSessionScreenStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
		}

		private ResultEnum addScreenRenderControl(IntPtr ptrSession, Stream stream, DirectXRenderSlaveControl control)
		{
			return m_delAddRealtimeSessionScreenStreamRenderControl(ptrSession, stream.Identifier, control.Handle);
		}

		/// <summary>
		/// Thin pass-through used by the session wrapper, so the wrapper never holds the native
		/// bindings itself.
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
		/// Turns the callback-based native share call into a Task. The callback delegate is kept
		/// alive by a GCHandle whose pointer travels to native code as pData and comes back in the
		/// callback, which completes the task and frees the handle. If native code never invokes
		/// the callback, the task never completes and the handle is never freed.
		/// </summary>
		private Task<ResultEnum> shareVideoAsync(IntPtr ptrSession, bool bShare)
		{
			var tcs = new TaskCompletionSource<ResultEnum>();
			// A new delegate per call, so concurrent share requests each get their own
			// TaskCompletionSource and handle.
			var cb = new DelRealtimeSessionShareCallback((pData, eResult) =>
			{
				tcs.SetResult(eResult);
				// Freed after SetResult inside the callback itself; the delegate must not be
				// invoked again after this point, because the handle no longer keeps it reachable.
				GCHandle.FromIntPtr(pData).Free();
			});
			// GCHandle.Alloc with the default type keeps cb reachable while only native code
			// references it, because cb is otherwise a local that goes out of scope when this
			// method returns.
			m_delShareRealtimeSessionVideo(cb, GCHandle.ToIntPtr(GCHandle.Alloc(cb)), ptrSession, bShare);
			return tcs.Task;
		}

		/// <summary>
		/// Same pattern as shareVideoAsync, bound to the screen-share export.
		/// </summary>
		private Task<ResultEnum> shareScreenAsync(IntPtr ptrSession, bool bShare)
		{
			var tcs = new TaskCompletionSource<ResultEnum>();
			var cb = new DelRealtimeSessionShareCallback((pData, eResult) =>
			{
				tcs.SetResult(eResult);
				GCHandle.FromIntPtr(pData).Free();
			});
			m_delShareRealtimeSessionScreen(cb, GCHandle.ToIntPtr(GCHandle.Alloc(cb)), ptrSession, bShare);
			return tcs.Task;
		}

		/// <summary>
		/// Same pattern as shareVideoAsync, bound to the audio-share export.
		/// </summary>
		private Task<ResultEnum> shareAudioAsync(IntPtr ptrSession, bool bShare)
		{
			var tcs = new TaskCompletionSource<ResultEnum>();
			var cb = new DelRealtimeSessionShareCallback((pData, eResult) =>
			{
				tcs.SetResult(eResult);
				GCHandle.FromIntPtr(pData).Free();
			});
			m_delShareRealtimeSessionAudio(cb, GCHandle.ToIntPtr(GCHandle.Alloc(cb)), ptrSession, bShare);
			return tcs.Task;
		}

		/// <summary>
		/// Managed face of one native session. It holds the session pointer and identifier,
		/// forwards requests to the manager, and turns the notifications the manager routes to it
		/// into events. It also owns one concurrent dictionary per stream kind, keyed by stream
		/// Identifier, so a later stopped notification can find the wrapper handed out earlier.
		/// </summary>
		private class RealtimeSessionImpl : IRealtimeSession
		{
			#region Render Stream
			/// <summary>
			/// Common base for stream wrappers: keeps the owning session, through which render
			/// calls are routed, and the marshalled Stream, and raises Stopped once the session
			/// removes it from its dictionary.
			/// </summary>
			internal class StreamBase : IStream
			{
				protected RealtimeSessionImpl 	m_session;
				protected Stream				m_stream;

				protected StreamBase(RealtimeSessionImpl session, Stream stream)
				{
					m_session	= session;
					m_stream	= stream;
				}

				public string Identifier
				{
					get { return m_stream.Identifier; }
				}

				/// <summary>
				/// Raised at most once per wrapper, because the session removes the wrapper from
				/// its dictionary before calling onStopped.
				/// </summary>
				public event EventHandler Stopped;

				internal void onStopped()
				{
					Stopped?.Invoke(this, new EventArgs());
				}
			}

			/// <summary>
			/// Audio streams expose only the identifier and Stopped event; they have no
			/// render-control methods.
			/// </summary>
			internal class AudioStream : StreamBase, IAudioStream
			{
				public AudioStream(RealtimeSessionImpl session, Stream stream) : base(session, stream)
				{

				}

			}

			/// <summary>
			/// Adds attach and detach of a render control; the base implementation targets the
			/// native video-stream exports, and ScreenStream overrides both to use the screen
			/// exports.
			/// </summary>
			internal class RenderStream : StreamBase, IRenderStream
			{
				public RenderStream(RealtimeSessionImpl session, Stream stream) : base(session, stream)
				{
				}

				/// <summary>
				/// Returns the native ResultEnum unchanged; the wrapper keeps no record of which
				/// controls are attached.
				/// </summary>
				public virtual ResultEnum removeRenderControl(DirectXRenderSlaveControl control)
				{
					return m_session.removeVideoRenderControl(m_stream, control);
				}

				public virtual ResultEnum addRenderControl(DirectXRenderSlaveControl control)
				{
					return m_session.addVideoRenderControl(m_stream, control);
				}
			}

			internal class VideoStream : RenderStream, IVideoStream
			{
				public VideoStream(RealtimeSessionImpl session, Stream stream) : base(session, stream)
				{
				}
			}

			/// <summary>
			/// Identical to VideoStream except that render requests go to the screen-stream
			/// exports, chosen through the overrides below.
			/// </summary>
			internal class ScreenStream : RenderStream, IScreenStream
			{
				public ScreenStream(RealtimeSessionImpl session, Stream stream) : base(session, stream)
				{
					
				}

				public override ResultEnum removeRenderControl(DirectXRenderSlaveControl control)
				{
					return m_session.removeScreenRenderControl(m_stream, control);
				}

				public override ResultEnum addRenderControl(DirectXRenderSlaveControl control)
				{
					return m_session.addScreenRenderControl(m_stream, control);
				}
			}
			#endregion
			#region Constructor
			/// <summary>
			/// Stream dictionaries start empty; they are filled only by onNew*Stream notifications.
			/// </summary>
			public RealtimeSessionImpl(RealtimeSessionManager manager, IntPtr ptrSession, string strIdentifier)
			{
				m_strIdentifier = strIdentifier;
				m_ptrSession	= ptrSession;
				m_manager		= manager;
			}
			#endregion
			#region Public Methods
			/// <summary>
			/// Each share call reaches the native library through the manager with this session's
			/// pointer; the returned task completes on the thread that native code uses for the
			/// share callback.
			/// </summary>
			public Task<ResultEnum> shareAudioAsync(bool bShare)
			{
				return m_manager.shareAudioAsync(m_ptrSession, bShare);
			}

			/// <summary>
			/// Blocks the calling thread until the native share callback fires; if it never fires,
			/// this call never returns. Wait rethrows any task failure wrapped in an
			/// AggregateException.
			/// </summary>
			public ResultEnum shareAudioSync(bool bShare)
			{
				var task = shareAudioAsync(bShare);
				task.Wait();
				return task.Result;
			}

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
			/// Returns as soon as the native call returns; subscribers learn that the session
			/// actually started through the Started event.
			/// </summary>
			public void start()
			{
				m_manager.startSession(m_ptrSession);
			}

			public void stop()
			{
				m_manager.stopSession(m_ptrSession);
			}

			/// <summary>
			/// All events below are raised from the onXxx methods, which the manager's native
			/// callbacks call, so they fire on the native callback thread.
			/// </summary>
			public event RealtimeSessionTypes.ActiveSpeakerChangedEventHandler ActiveSpeakerChanged;

			public event RealtimeSessionTypes.NewAudioStreamEventHandler NewAudioStream;

			public event RealtimeSessionTypes.ClientsJoinedEventHandler ClientsJoined;

			public event RealtimeSessionTypes.ClientsLeftEventHandler ClientsLeft;

			public event RealtimeSessionTypes.NewScreenCaptureStreamEventHandler NewScreenCaptureStream;

			public event EventHandler Started;

			public event RealtimeSessionTypes.RealtimeSessionStoppedEventHandler Stopped;

			public event RealtimeSessionTypes.NewVideoStreamEventHandler NewVideoStream;

			/// <summary>
			/// The identifier passed to createRealtimeSession, returned unchanged.
			/// </summary>
			public string SessionId => m_strIdentifier;

			#endregion
			#region Internal Methods
			/// <summary>
			/// Each onXxx method raises its event only when it has subscribers; unsubscribed
			/// notifications are discarded, not queued.
			/// </summary>
			internal void onStarted()
			{
				Started?.Invoke(this, new EventArgs());
			}

			/// <summary>
			/// Forwards the native result code so subscribers can tell a normal stop from a
			/// failure.
			/// </summary>
			internal void onStopped(ResultEnum eResult)
			{
				Stopped?.Invoke(this, eResult);
			}

			/// <summary>
			/// Receives the marshalled client array from the manager and passes it to subscribers
			/// as-is.
			/// </summary>
			internal void onActiveSpeakesrChanged(Client[] clients)
			{
				ActiveSpeakerChanged?.Invoke(this, clients);
			}

			internal void onClientsJoined(Client[] clients)
			{
				ClientsJoined?.Invoke(this, clients);
			}

			internal void onClientLeft(Client[] clients)
			{
				ClientsLeft?.Invoke(this, clients);
			}

			/// <summary>
			/// The three onNew*Stream methods wrap the marshalled Stream in a kind-specific object,
			/// record it under its Identifier and then raise the event. Recording comes first so
			/// that a stopped notification racing with a subscriber still finds the wrapper.
			/// </summary>
			internal void onNewVideoStream(Stream stream, Client client)
			{
				var obj = new VideoStream(this, stream);
				// Indexer assignment: a second new-stream notification with the same Identifier
				// replaces the earlier wrapper, which then never receives Stopped.
				m_dictVideoStreams[stream.Identifier] = obj;
				NewVideoStream?.Invoke(this, new RealtimeSessionTypes.NewVideoStreamArg {client = client, stream = obj});
			}

			internal void onNewAudioStream(Stream stream, Client client)
			{
				var obj = new AudioStream(this, stream);
				m_dictAudioStreams[stream.Identifier] = obj;
				NewAudioStream?.Invoke(this, new RealtimeSessionTypes.NewAudioStreamArg {client = client, stream = obj});
			}

			internal void onNewScreenStream(Stream stream, Client client)
			{
				var obj = new ScreenStream(this, stream);
				m_dictScreenStreams[stream.Identifier] = obj;
				NewScreenCaptureStream?.Invoke(this, new RealtimeSessionTypes.NewScreenStreamArg {client = client, stream = obj});
			}

			/// <summary>
			/// The three on*StreamStopped methods use TryRemove so a wrapper's Stopped event fires
			/// only for a stream that is still registered; an unknown or already-stopped Identifier
			/// is ignored without an event.
			/// </summary>
			internal void onAudioStreamStopped(Stream stream)
			{
				AudioStream obj;
				if ( m_dictAudioStreams.TryRemove(stream.Identifier, out obj) )
				{
					obj.onStopped();
				}
			}

			internal void onScreenStreamStopped(Stream stream)
			{
				ScreenStream obj;
				if ( m_dictScreenStreams.TryRemove(stream.Identifier, out obj) )
				{
					obj.onStopped();
				}
			}

			internal void onVideoStreamStopped(Stream stream)
			{
				VideoStream obj;
				if ( m_dictVideoStreams.TryRemove(stream.Identifier, out obj) )
				{
					obj.onStopped();
				}
			}
			#endregion
			#region Private Methods
			/// <summary>
			/// These private helpers let the nested stream classes reach the manager's
			/// render-control bindings while adding this session's native pointer, which the stream
			/// wrappers do not hold.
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
			#endregion
			#region Private Members
			private string											m_strIdentifier;
			/// <summary>
			/// Native session handle; also the key under which the manager routes notifications to
			/// this wrapper.
			/// </summary>
			private IntPtr 											m_ptrSession;
			private RealtimeSessionManager							m_manager;
			/// <summary>
			/// Separate dictionaries per kind mean a video stream and a screen stream with the same
			/// Identifier do not collide.
			/// </summary>
			private ConcurrentDictionary<string, VideoStream> 		m_dictVideoStreams 			= new ConcurrentDictionary<string, VideoStream>();
			private ConcurrentDictionary<string, ScreenStream> 		m_dictScreenStreams 		= new ConcurrentDictionary<string, ScreenStream>();
			private ConcurrentDictionary<string, AudioStream> 		m_dictAudioStreams 			= new ConcurrentDictionary<string, AudioStream>();
			#endregion
		}

		/// <summary>
		/// All native-facing delegate types use the Cdecl calling convention, which both directions
		/// of call must agree on. Every callback type takes a leading pData pointer that the native
		/// side passes back unchanged.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionClientsCallback(IntPtr pData, IntPtr pSession, IntPtr pStructArray, uint uiLength);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionControl(IntPtr pSession);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionShareCallback(IntPtr pData, ResultEnum eResult);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionStartedCallback(IntPtr pData, IntPtr pSession);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionStoppedCallback(IntPtr pData, IntPtr pSession, ResultEnum eResult);
		/// <summary>
		/// The custom marshalers convert the native stream and client structures into managed
		/// Stream and Client objects before the managed handler runs.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionStreamCallback(IntPtr pData, IntPtr pSession,
			[MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(StreamStructMarshaler))] Stream stream,
			[MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(ClientStructMarshaler))] Client client);

		/// <summary>
		/// The stream is named by its identifier, marshalled as a UTF-16 string; hWnd is the target
		/// window handle taken from the render control.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate ResultEnum DelRealtimeSessionStreamRenderControl(IntPtr pSession,  [MarshalAs(UnmanagedType.LPWStr)] string strStream, IntPtr hWnd);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelRealtimeSessionStreamStoppedCallback(IntPtr pData, IntPtr pSession,
			[MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(StreamStructMarshaler))] Stream stream);

		/// <summary>
		/// Setter shape shared by the clients-joined, clients-left and active-speaker exports;
		/// passing null as fpCallback unregisters, as unloadDelegates does.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionClientsCallback(DelRealtimeSessionClientsCallback fpCallback, IntPtr pData);

		/// <summary>
		/// Takes a per-call callback plus its pData, the session pointer and the share flag; bShare
		/// is marshalled with the default bool rules for delegates.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionShare(DelRealtimeSessionShareCallback fpCallback, IntPtr pData, IntPtr pSession, bool bShare);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionStartedCallback(DelRealtimeSessionStartedCallback fpCallback, IntPtr pData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionStoppedCallback(DelRealtimeSessionStoppedCallback fpCallback, IntPtr pData);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionStreamCallback(DelRealtimeSessionStreamCallback fpCallback, IntPtr pData);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelSetRealtimeSessionStreamStoppedCallback(DelRealtimeSessionStreamStoppedCallback fpCallback, IntPtr pData);
		/// <summary>
		/// Stream identifier passed as a UTF-16 string, matching the render-control exports.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void DelStopRealtimeSessionStream(IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strStream);
	}
}
