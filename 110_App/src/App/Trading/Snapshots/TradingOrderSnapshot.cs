/*
 * Holds an order's state and the time it was recorded, plus public flags and an expiry time that
 * callers fill in later.
 */
using ValbeZa.Plugins;
using System;

namespace App.Trading.Snapshots
{
	internal class TradingOrderSnapshot
	{
		public TradingOrderState OrderState;
		public bool IsSubmitted;
		public DateTime StateTime;
		public bool IsLocked;
		public bool IsCompleted;
		public DateTime ExpiryTime;

		/// <summary>
		/// Only the state and its time are set here, so every flag starts false and ExpiryTime
		/// stays at default(DateTime).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TradingOrderSnapshot(TradingOrderState a, DateTime b)
		{
			OrderState = a;
			StateTime = b;
		}
	}
}
