using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    /// <summary>
    /// Receives window messages through the message filter and raises Message for them.
    /// </summary>
    sealed class LocalIPC : ILocalIPC, IInitable, IDisposable, IMessageFilter
    {
        public event EventHandler<LocalIPCMessageArgs> Message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunTaskOnAppThread(bool obj)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PreFilterMessage(ref Message m)
        {
            // Returning true from PreFilterMessage stops the message from being dispatched
            // further.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMessage(LocalIPCMessageArgs e)
        {

        }
    }
}
