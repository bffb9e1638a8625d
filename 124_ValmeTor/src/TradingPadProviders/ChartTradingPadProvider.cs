using System;
using ValbeZa.Plugins;
using ValmeTor.Silver;
using ValmeTor.Silver.LocationPoint;

namespace TradingPadProviders
{
	internal sealed class ChartTradingPadProvider : IChartTradingPadProvider
	{
		/// <summary>
		/// Registering the pad state type with the workspace store lets saved
		/// layouts rebuild it as a LocationPointChartPadWorkspaceItem, which the type check in
		/// CreateTradingPad relies on.
		/// </summary>
		static ChartTradingPadProvider()
		{
			BaseWorkspaceItemState.RegisterType(typeof(LocationPointChartPadWorkspaceItem));
#if UNRESOLVED_API
			// TemplateItem.RegisterType takes template items only and refuses this workspace state, which threw here
			// and so left the provider unusable; chart templates keep the pad's id, not its state.
			TemplateItem.RegisterType(typeof(LocationPointChartPadWorkspaceItem));
#endif
		}

		public IChartTradingPad CreateTradingPad(Guid id, IChart chart, BaseWorkspaceItemState state)
		{
			if (id == ValmeTorStrategyManager.StrategyGuid)
			{
				if (state is LocationPointChartPadWorkspaceItem)
				{
					return new LocationPointChartTradingPad(this._core, chart, (LocationPointChartPadWorkspaceItem)state);
				}
			}
			// Returning null here leaves the request for this id and state to other providers.
			return null;
		}

		readonly ICore _core;

		public bool CheckLicense()
		{
			return true;
		}

		internal bool IsEnabled
		{
			get
			{
				return true;
			}
		}

		internal ChartTradingPadProvider(ICore core)
		{
			this._core = core;
		}

	}
}
