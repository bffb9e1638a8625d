using ValbeZa.OrderStream.Indicators;
using ValbeZa.Plugins;
using System;

namespace ValbeZa.OrderStream.BarBuilder
{
	/// <summary>
	/// Builds an IBars object for an instrument and time frame.
	/// </summary>
	public interface IOrderStreamBarBuilder
	{
		event EventHandler HistoryLoaded;

		event EventHandler HistoryRequested;

		event EventHandler<OrderStreamBarsUpdateEventArgs> BarsUpdate;

		IInstrument Instrument
		{
			get;
		}

		ITimeFrame TimeFrame
		{
			get;
		}

		/// <summary>
		/// Supplies the loaded history bars that later updates build on.
		/// </summary>
		void SetHistoryBars(IBars bars);

		/// <summary>
		/// Takes the requesting indicator, so a disposal attempt is tied to that indicator rather
		/// than being unconditional.
		/// </summary>
		void TryDispose(OrderStreamIndicatorBase orderStreamIndicator);
	}
}
