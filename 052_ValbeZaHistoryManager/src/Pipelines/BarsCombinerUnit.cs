/*
 * Builds a request's bars from stored bars of the datafeed's time frame when the request
 * completes. AddItem records the original request and passes the item on at once. All the work
 * happens in CompleteItem, before base completion. Combining runs only for an item in the
 * Completing state that is not stopped, has error code 0 and has a datafeed request. The stored
 * bars are read, turned into bars of the requested time frame, patched with bar updates, and set
 * as the request's result.
 */
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class BarsCombinerUnit : DataItemsPipelineUnitBase<BarsCombinerUnit.UnitData>
	{
		public BarsCombinerUnit(ICore core) : base(core)
		{
		}

		public override void AddItem(IPipelineProcessingItem item)
		{
			// With null request data the item is not recorded or moved on here.
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			OnItemAdded(item, requestData);
			MoveToNextUnit(item);
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
			// Request data is looked up again at completion; if it is gone, only the base
			// completion runs.
			var requestData = this.GetRequestData(item);
			if (requestData != null)
				OnItemCompleted(item, requestData);
			base.CompleteItem(item);
		}

		private void OnItemAdded(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
			Add(item, new UnitData(requestData.Request));
		}

		private void OnItemCompleted(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
			if (!IsCombineRequired(item, requestData))
				return;
			try
			{
				CombineBars(requestData);
			}
			catch (System.Exception ex)
			{
				// A failure is logged under the request id and marked as a datafeed error instead
				// of being thrown, so the item still completes.
				requestData.Manager.LogException(ex, "History request " + requestData.RequestId);
				requestData.ErrorCode = (int)ValbeZa.SqliteHistory.ErrorCode.DATAFEED_ERROR;
			}
		}

		/// <summary>
		/// The requested bars, built from the stored bars that make them up, from the first
		/// requested bar's start to the last one's end.
		/// </summary>
		private void CombineBars([NotNull] HistoryRequestData requestData)
		{
			var request = requestData.Request;
			var range = GetDateRange(requestData);
			// The read spans the first requested bar's start to just before the bar after the last
			// one. For an hourly request from 09:20 to 11:40, it reads 09:00 to 11:59:59.999.
			var stored = new DatafeedHistoryRequest(request.Instrument, requestData.DatafeedRequest.TimeFrame,
				range.Begin, request.TimeFrame.AddInterval(range.End, 1, request.Instrument).AddMilliseconds(-1), request.BarType);
			var bars = requestData.Manager.HistoryStore.GetBars(requestData.DatafeedHistoryId, stored, requestData.IsMarketTimeOnly);

			var result = HistoryManager.BuildBars(request, bars);
			// Updates go onto the built bars before they become the result.
			requestData.Manager.ApplyBarUpdates(requestData.DatafeedHistoryId, request, result);
			requestData.Result = result;
		}

		/// <summary>
		/// Bars are combined for a request that is being completed, still wanted and not failed.
		/// </summary>
		private bool IsCombineRequired(IPipelineProcessingItem item, [NotNull] HistoryRequestData requestData)
		{
			return item.State == PipelineItemState.Completing && !requestData.IsStop && requestData.ErrorCode == 0
				&& requestData.DatafeedRequest != null;
		}

		[CanBeNull]
		[ContractAnnotation("=> notnull")]
		private DateTimeRange GetDateRange(HistoryRequestData requestData)
		{
			var request = requestData.Request;
			return new DateTimeRange(request.TimeFrame.Truncate(request.FromDate, request.Instrument),
				request.TimeFrame.Truncate(request.ToDate, request.Instrument));
		}

		private int GetBarsCount([NotNull] HistoryRequestData requestData)
		{
			return requestData.Result?.Count ?? 0;
		}

		internal sealed class UnitData
		{
			public UnitData([NotNull] DatafeedHistoryRequest origRequest)
			{
				OrigRequest = origRequest;
			}

			public DatafeedHistoryRequest OrigRequest { get; }
		}
	}
}
