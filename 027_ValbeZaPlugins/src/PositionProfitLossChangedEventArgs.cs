using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Represents the PositionProfitLoss changed event data.
	/// </summary>
	public class PositionProfitLossChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Represents the instrument of a PositionProfitLoss change.
		/// </summary>
		private readonly IInstrument instrument;
		/// <summary>
		/// Instrument whose position profit or loss changed.
		/// </summary>
		public IInstrument Instrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		/// <summary>
		/// Represents the account of a PositionProfitLoss change.
		/// </summary>
		private readonly string account;
		/// <summary>
		/// Account identifier as a string.
		/// </summary>
		public string Account
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		/// <summary>
		/// Represents the closed profit loss of a PositionProfitLoss change.
		/// </summary>
		private readonly double closedProfitLoss;
		/// <summary>
		/// Realized profit or loss from closed trades, as a double.
		/// </summary>
		public double ClosedProfitLoss
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}
		
		/// <summary>
		/// Represents the open profit loss of a PositionProfitLoss change.
		/// </summary>
		private readonly double openProfitLoss;
		/// <summary>
		/// Unrealized profit or loss on the open position, as a double.
		/// </summary>
		public double OpenProfitLoss
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}
		
		/// <summary>
		/// Represents the quantity of a PositionProfitLoss change.
		/// </summary>
		private readonly long quantity;	
		/// <summary>
		/// Position quantity as a long.
		/// </summary>
		public long Quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PositionProfitLossChangedEventArgs(IInstrument instrument, string account, double closedProfitLoss, double openProfitLoss, long quantity)
		{	
		}
	}
}
