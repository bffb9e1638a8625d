using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using iayqQMJAQwpmEbYfd2h;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker;
using ValbeZa.Plugins.Broker.DerivativeDetails;
using ValbeZa.Plugins.Broker.Securities;
using ValbeZa.Plugins.CloudConnectors;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Indicator;
using ValbeZa.Plugins.Screener;
using ValbeZa.Plugins.Screener.ScreenerIndicators;
using ValbeZa.Plugins.Strategy;

namespace ValbeZa.CaldeNia
{
	public class CaldeNiaFeature : FeatureBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static CaldeNiaFeature()
		{
			bHPAPEJIyMEOdXryNEu.odaJ0NEFX7();
			bHPAPEJIyMEOdXryNEu.BqMJdlx2Vj();
		}

	    public override string Name
	    {
	        [MethodImpl(MethodImplOptions.NoInlining)]
	        get { return null; }
	    }

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

	}
}
