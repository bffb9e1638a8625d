/*
 * Carries one reading of network throughput: download and upload rates in bytes per second, fixed
 * at construction.
 */
using System;

namespace ValbeZa.Plugins
{
	
	public sealed class NetworkUsageEventArgs : EventArgs
	{
		public NetworkUsageEventArgs(float downloadedBytesPerSec, float uploadedBytesPerSec)
		{
			this.DownloadedBytesPerSec = downloadedBytesPerSec;
			this.UploadedBytesPerSec = uploadedBytesPerSec;
		}

		public float DownloadedBytesPerSec { get; }

	    public float UploadedBytesPerSec { get; }
	}
}
