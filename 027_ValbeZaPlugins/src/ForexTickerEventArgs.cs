/*
 * Event data that names a selected forex ticker by integer id, with an optional quantity; both
 * values are readonly and set only through a constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
	public class ForexTickerEventArgs : EventArgs
	{
		private readonly int selectedForexTicker;
		public int SelectedForexTicker
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}	
		
		private readonly int quantity;
		public int Quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
		}

		/// <summary>
		/// This overload takes no quantity, for callers that only need to report the chosen ticker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ForexTickerEventArgs(int selectedForexTicker)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ForexTickerEventArgs(int selectedForexTicker, int quantity)
		{
		}
	}
}
