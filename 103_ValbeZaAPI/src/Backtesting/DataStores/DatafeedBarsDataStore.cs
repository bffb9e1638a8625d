using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace ValbeZa.API.Backtesting.DataStores
{
	internal sealed class DatafeedBarsDataStore : BarsDataStoreBase
	{
		public DatafeedBarsDataStore(ICore core)
			: base(core)
		{
		}

		/// <summary>
		/// Loads the request's bars through the history manager, from its cache or the instrument's datafeed; a
		/// request with no data gives no bars.
		/// </summary>
		protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
		{
			var bars = Core.HistoryManager.GetHistoryAsync(dfRequest).Result;
			ProcessBars(dfRequest, bars != null ? bars.ToList() : new List<Bar>());
		}
	}
}
