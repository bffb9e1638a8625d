/*
 * Defines a Donchian-channel stop escort on top of StopBase, with every override returning a fixed
 * result. Parameter setup always reports success, both the initial and the current stop price come
 * back as 0.0, cloning yields null, and the escort reports itself as an initial stop. The
 * lifecycle hooks OnInit and OnCalculate do nothing, so no state is kept between calls and call
 * order has no effect.
 */
namespace ValmeTor.StopEscorts
{
	public class Stop_DonchianChannel : ValmeTor.Base.StopBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnInit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnCalculate()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object CloneEscort()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool InitializeParameters(object parent, ValbeZa.Plugins.IPreferenceManager preferenceManger, string analyzerSession)
		{
			// Reports success without reading the parent, the preference manager or the analyzer
			// session.
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override double GetInitialStrategyStopPrice(ValbeZa.Plugins.IPreferenceManager preferenceManger, ValmeTor.Base.TradeDirection tradeDirection, double entryPrice, ValmeTor.Base.StrategyFeeder strategyFeeder)
		{
			return 0.0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override double GetCurrentStrategyStopPrice(double currentStopPrice, ValbeZa.Plugins.IPreferenceManager preferenceManger, ValmeTor.Base.Setup setup, ValmeTor.Base.StrategyFeeder strategyFeeder)
		{
			return 0.0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool IsInitialStop()
		{
			return true;
		}

		/// <summary>
		/// Exposed as an input parameter but excluded from XML serialization; the getter yields 0
		/// and the setter discards the assigned value, so a configured period count is not kept on
		/// the instance.
		/// </summary>
		[ValbeZa.API.InputParameter]
		[System.Xml.Serialization.XmlIgnore]
		[System.ComponentModel.Description("DonchianChannel periods")]
		public int Periods
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Stop_DonchianChannel()
		{
		}
	}
}
