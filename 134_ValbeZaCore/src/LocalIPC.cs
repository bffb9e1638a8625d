using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace ValbeZa.Core
{
    /// <summary>
    /// Receives the messages of other local starts of the program for the same user directory and raises Message
    /// for them on the application thread. They come through a named pipe keyed by the user directory and user
    /// (window messages don't cross processes under Mono).
    /// </summary>
    sealed class LocalIPC : ILocalIPC, IInitable, IDisposable, IMessageFilter
    {
        /// <summary>
        /// The type of the message that a second start sends: its command line.
        /// </summary>
        internal const string CommandLineType = "CommandLine";

        /// <summary>
        /// How long a start waits for another start's pipe; a listening one answers at once.
        /// </summary>
        private const int ConnectTimeout = 200;

        /// <summary>
        /// The channels that this application domain serves: a core started again in the same process is no
        /// other instance (the named mutexes let the same thread in again too).
        /// </summary>
        private static readonly HashSet<string> ServedChannels = new HashSet<string>();

        private readonly ICore _core;
        private readonly string _channelName;
        private readonly ConcurrentQueue<LocalIPCMessageArgs> _received = new ConcurrentQueue<LocalIPCMessageArgs>();
        private SynchronizationContext _appContext;
        private Thread _listener;
        private volatile bool _disposed;

        public event EventHandler<LocalIPCMessageArgs> Message;

        internal LocalIPC(ICore core, string key)
        {
            _core = core;
            _channelName = GetChannelName(key);
        }

        /// <summary>
        /// Starts listening; called on the application thread, whose messages' loop then handles what arrives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            _appContext = SynchronizationContext.Current;
            lock (ServedChannels)
                ServedChannels.Add(_channelName);
            _listener = new Thread(Listen) { IsBackground = true, Name = "LocalIPC" };
            _listener.Start();
            // A listener still waiting for a connection would hold up the unloading of its domain.
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Dispose();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (_disposed || _listener == null)
                return;

            _disposed = true;
            // A connection of its own wakes the listener, which then closes its pipe.
            Reaches(_channelName);
            _listener.Join(1000);
            lock (ServedChannels)
                ServedChannels.Remove(_channelName);
        }

        private void Listen()
        {
            NamedPipeServerStream server;
            try
            {
                server = new NamedPipeServerStream(_channelName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte);
            }
            catch (IOException exception)
            {
                _core.Log?.InfoException("LocalIPC", _channelName, exception);
                return;
            }

            using (server)
            {
                while (!_disposed)
                {
                    try
                    {
                        server.WaitForConnection();
                        if (_disposed)
                            break;

                        var reader = new BinaryReader(server, Encoding.UTF8);
                        var args = new LocalIPCMessageArgs { Type = reader.ReadString(), Message = reader.ReadString() };
                        server.WriteByte(1);
                        server.Flush();
                        _received.Enqueue(args);
                        if (_appContext != null)
                            _appContext.Post(state => RunTaskOnAppThread((bool)state), true);
                        else
                            RunTaskOnAppThread(true);
                    }
                    catch (EndOfStreamException)
                    {
                        // A start that only looked whether this one is there sends nothing.
                    }
                    catch (Exception exception)
                    {
                        if (_disposed)
                            break;
                        _core.Log?.InfoException("LocalIPC", _channelName, exception);
                        Thread.Sleep(ConnectTimeout);
                    }

                    try
                    {
                        server.Disconnect();
                    }
                    catch (InvalidOperationException)
                    {
                        // Not connected.
                    }
                }
            }
        }

        /// <summary>
        /// Handles the received messages on the application thread and, with activate, brings the main window
        /// forward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunTaskOnAppThread(bool obj)
        {
            LocalIPCMessageArgs args;
            while (_received.TryDequeue(out args))
                OnMessage(args);

            var window = obj ? _core.GuiManager?.MainWindow : null;
            if (window == null || window.IsDisposed)
                return;

            if (window.WindowState == FormWindowState.Minimized)
                window.WindowState = FormWindowState.Normal;
            window.Activate();
            window.BringToFront();
        }

        /// <summary>
        /// No window message is ours: the other starts' messages come through the pipe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PreFilterMessage(ref Message m)
        {
            // Returning true from PreFilterMessage stops the message from being dispatched
            // further.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMessage(LocalIPCMessageArgs e)
        {
            _core.Log?.Info(InfoLogLevel.Info, "LocalIPC", "Another start for this user directory: {0} {1}", e.Type, e.Message);
            Message?.Invoke(this, e);
        }

        /// <summary>
        /// The pipe's name for a user directory (and this user).
        /// </summary>
        internal static string GetChannelName(string key)
        {
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key + "|" + Environment.UserName));
                return "ValbeZa." + BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        /// <summary>
        /// Whether a start in another process listens for this user directory.
        /// </summary>
        internal static bool IsServedElsewhere(string key)
        {
            var channelName = GetChannelName(key);
            lock (ServedChannels)
                if (ServedChannels.Contains(channelName))
                    return false;

            return Reaches(channelName);
        }

        /// <summary>
        /// Hands a message to the start that listens for this user directory; false when none takes it.
        /// </summary>
        internal static bool Send(string key, string type, string message)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", GetChannelName(key), PipeDirection.InOut))
                {
                    client.Connect(ConnectTimeout);
                    var writer = new BinaryWriter(client, Encoding.UTF8);
                    writer.Write(type ?? string.Empty);
                    writer.Write(message ?? string.Empty);
                    writer.Flush();
                    return client.ReadByte() == 1;
                }
            }
            catch (Exception exception) when (exception is TimeoutException || exception is IOException)
            {
                return false;
            }
        }

        private static bool Reaches(string channelName)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", channelName, PipeDirection.InOut))
                    client.Connect(ConnectTimeout);
                return true;
            }
            catch (Exception exception) when (exception is TimeoutException || exception is IOException)
            {
                return false;
            }
        }
    }
}
