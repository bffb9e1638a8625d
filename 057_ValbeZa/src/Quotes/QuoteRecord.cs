/*
 * Holds one bid and ask snapshot of a symbol, as handed back by a one-off quote request; every
 * property just reads or writes its field, with no checks.
 */
using System;
using System.Runtime.CompilerServices;

namespace Quotes
{
	internal class QuoteRecord
	{
		private string symbol;

		private double bid;

		private double ask;

		private DateTime timestamp;

		public string Symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return symbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				symbol = value;
			}
		}

		public double Bid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bid = value;
			}
		}

		public double Ask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ask;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ask = value;
			}
		}

		/// <summary>
		/// Filled with the local time the answer was built, not a time sent by the client.
		/// </summary>
		public DateTime Timestamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return timestamp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				timestamp = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuoteRecord()
		{
		}
	}
}
