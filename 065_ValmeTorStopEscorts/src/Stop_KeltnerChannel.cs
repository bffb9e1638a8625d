/*
 * Computes a stop-loss price from a Keltner-style band built over a strategy feeder's close, high
 * and low series. The initial stop and every later update both come from GetChannelStop, and each
 * update keeps whichever of the old and new stop is tighter for the trade. Periods and
 * OffSetMultiplyer are the only state; they are set through properties and copied by CloneEscort.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
	public class Stop_KeltnerChannel : StopBase
	{
		private double _offSetMultiplyer;
		private int _periods;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCalculate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object CloneEscort()
		{
			// Copies both band parameters through their properties.
			return new Stop_KeltnerChannel { OffSetMultiplyer = OffSetMultiplyer, Periods = Periods };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
		{
			return GetChannelStop(tradeDirection, strategyFeeder);
		}

		/// <summary>
		/// The lower (long) or upper (short) Keltner band: the average close of Periods bars less or
		/// plus OffSetMultiplyer times their average high-low range.
		/// </summary>
		private double GetChannelStop(TradeDirection tradeDirection, StrategyFeeder strategyFeeder)
		{
			// Uses the first count entries of each series; fewer bars than Periods shrinks the
			// window.
			int count = System.Math.Min(_periods, strategyFeeder.Close.Count);
			double close = 0, range = 0;
			for (int i = 0; i < count; i++)
			{
				close += strategyFeeder.Close[i];
				range += strategyFeeder.High[i] - strategyFeeder.Low[i];
			}
			// Example: Periods 3, closes 10, 11, 12 and ranges 2, 1, 3 with multiplier 1.5 give an
			// average close of 11 and an offset of 3, so a long stop of 8 and a short stop of 14.
			double offset = _offSetMultiplyer * range / count;
			return tradeDirection == TradeDirection.Sell ? close / count + offset : close / count - offset;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
		{
			// The stop trails the band and never moves against the trade.
			double stop = GetChannelStop(setup.tradeDirection, strategyFeeder);
			// A current stop of zero is taken as having no stop yet, so the band value is used
			// directly.
			if (currentStopPrice == 0)
				return stop;
			// For a long with current 8 and new 7.5, Max keeps 8; a Sell takes Min because a lower
			// stop is tighter on a short.
			return setup.tradeDirection == TradeDirection.Sell ? System.Math.Min(currentStopPrice, stop) : System.Math.Max(currentStopPrice, stop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsInitialStop()
		{
			return true;
		}

		[InputParameter]
		[Description("According to KeltnerChannel OffSetMultiplyer")]
		[XmlIgnore]
		public double OffSetMultiplyer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _offSetMultiplyer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_offSetMultiplyer = value;
			}
		}

		[Description("KeltnerChannel periods")]
		[InputParameter]
		[XmlIgnore]
		public int Periods
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _periods;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_periods = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Stop_KeltnerChannel()
		{
		}
	}
}
