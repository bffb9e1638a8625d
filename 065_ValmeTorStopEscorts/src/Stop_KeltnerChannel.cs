using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
	/// <summary>
	/// Sets and trails a position's protective stop from a Keltner Channel, using the two user
	/// inputs declared below.
	/// </summary>
	public class Stop_KeltnerChannel : StopBase
	{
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
			// Callers get null here, not a new escort instance.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
		{
			return 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
		{
			return 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsInitialStop()
		{
			// Always answers true, so this escort is reported as an initial stop.
			return true;
		}

		/// <summary>
		/// XmlIgnore keeps this value out of XML serialization, so it is neither written nor
		/// restored with the escort's saved XML state.
		/// </summary>
		[InputParameter]
		[Description("According to KeltnerChannel OffSetMultiplyer")]
		[XmlIgnore]
		public double OffSetMultiplyer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Like OffSetMultiplyer, excluded from XML serialization and exposed to the user through
		/// InputParameter.
		/// </summary>
		[Description("KeltnerChannel periods")]
		[InputParameter]
		[XmlIgnore]
		public int Periods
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Stop_KeltnerChannel()
		{
		}
	}
}
