/*
 * Passes a reference data result from the thread calling SetRefDataInfo to a thread waiting on
 * DataReady, which then reads it with GetRefDataInfo.
 */
using System;
using System.Threading;
using com.omnesys.rapi;

namespace RithmicSessionData
{
	internal sealed class RefDataSubscription : IDisposable
	{
		public readonly AutoResetEvent DataReady;
		private RefDataInfo refDataInfo;

		public RefDataInfo GetRefDataInfo()
		{
			return refDataInfo;
		}

		public void SetRefDataInfo(RefDataInfo info)
		{
			// Stored before Set so the woken waiter reads the new value; the event releases one
			// waiter, then resets itself.
			refDataInfo = info;
			DataReady.Set();
		}

		public void Dispose()
		{
			DataReady.Close();
		}

		public RefDataSubscription()
		{
			DataReady = new AutoResetEvent(false);
		}
	}
}
