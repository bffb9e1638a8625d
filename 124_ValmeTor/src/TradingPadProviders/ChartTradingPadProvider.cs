using System;
using ValbeZa.Plugins;
using ValmeTor.Silver;
using ValmeTor.Silver.LocationPoint;

namespace TradingPadProviders
{
	internal sealed class ChartTradingPadProvider : IChartTradingPadProvider
	{
		/// <summary>
		/// Registering the pad state type with both the workspace and template stores lets saved
		/// layouts rebuild it as a LocationPointChartPadWorkspaceItem, which the type check in
		/// CreateTradingPad relies on.
		/// </summary>
		static ChartTradingPadProvider()
		{
			BaseWorkspaceItemState.RegisterType(typeof(LocationPointChartPadWorkspaceItem));
			TemplateItem.RegisterType(typeof(LocationPointChartPadWorkspaceItem));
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
