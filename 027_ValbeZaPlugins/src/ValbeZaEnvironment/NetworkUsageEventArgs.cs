/*
 * Carries one reading of download and upload rates, in bytes per second, for an event. Both values
 * are set once in the constructor and are read-only afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public sealed class NetworkUsageEventArgs : EventArgs
    {
        private readonly float _downloadBytesPerSec;
        private readonly float _uploadedBytesPerSec;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkUsageEventArgs(float downloadedBytesPerSec, float uploadedBytesPerSec)
        {
            _downloadBytesPerSec = downloadedBytesPerSec;
            _uploadedBytesPerSec = uploadedBytesPerSec;
        }

        public float DownloadedBytesPerSec
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _downloadBytesPerSec; }
        }

        public float UploadedBytesPerSec
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uploadedBytesPerSec; }
        }
    }
}
