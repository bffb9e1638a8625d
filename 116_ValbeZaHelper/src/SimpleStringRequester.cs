/*
 * Exposes a download-string API: DownloadStringAsync and StopDownloadString, a WebClient getter,
 * and DownloadCompleted and DownloadProgressChanged events. The events use WebClient's own
 * event-argument types. The private handlers have the signatures of WebClient's
 * DownloadStringCompleted and DownloadProgressChanged events.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public class SimpleStringRequester
    {
        private WebClient webClient;
        /// <summary>
        /// Private delegate of the same type as the public DownloadCompleted event.
        /// </summary>
        private EventHandler<DownloadStringCompletedEventArgs> downloadCompleted;
        /// <summary>
        /// Private delegate of the same type as the public DownloadProgressChanged event.
        /// </summary>
        private EventHandler<DownloadProgressChangedEventArgs> downloadProgressChanged;

        /// <summary>
        /// The add and remove accessors are explicit, so subscribing runs these bodies rather than
        /// a compiler-generated backing field.
        /// </summary>
        public event EventHandler<DownloadStringCompletedEventArgs> DownloadCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            add { }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            remove { }
        }

        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            add { }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            remove { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void DownloadStringAsync(Uri uri)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void StopDownloadString()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void SetupWebClient()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void ResetWebClient()
        {
        }

        public WebClient WebClient
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        /// <summary>
        /// Its signature matches WebClient.DownloadProgressChanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void HandleDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Its signature matches WebClient.DownloadStringCompleted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private void HandleDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
        }
    }
}
