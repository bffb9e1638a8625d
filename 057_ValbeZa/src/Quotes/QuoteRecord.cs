using System;
using System.Runtime.CompilerServices;

namespace Quotes
{
	/// <summary>
	/// Holds one symbol's bid, ask and the time they were taken.
	/// </summary>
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
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public double Bid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public double Ask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Of the shown accessors, only this getter reads a backing field.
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
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuoteRecord()
		{
		}
	}
}
