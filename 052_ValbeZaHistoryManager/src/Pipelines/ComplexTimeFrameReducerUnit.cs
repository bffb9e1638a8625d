/*
 * Cuts the result of a complex sub-time-frame request back to its requested bars. AddItem records
 * the original request only for such requests. At completion, the result is trimmed, and only for
 * items with that record.
 */
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class ComplexTimeFrameReducerUnit : DataItemsPipelineUnitBase<ComplexTimeFrameReducerUnit.UnitData>
	{
		public ComplexTimeFrameReducerUnit(ICore core) : base(core)
		{
		}

		public override void AddItem(IPipelineProcessingItem item)
		{
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			// Items without unit data keep their result untouched at completion.
			if (ShouldReduce(item, requestData))
				Add(item, new UnitData(requestData.Request));
			MoveToNextUnit(item);
		}

		/// <summary>
		/// The bars built of a wider datafeed range are cut back to the requested ones.
		/// </summary>
		public override void CompleteItem(IPipelineProcessingItem item)
		{
			var result = this.GetRequestData(item)?.Result;
			if (result != null && TryGetOriginalItem(item, out var originalItem))
			{
				var request = GetUnitData(originalItem).Request;
				// For an hourly request from 09:20 to 11:40, the bars kept are stamped 09:00
				// through 11:00; bars at 08:00 or 12:00 are removed.
				var first = request.TimeFrame.Truncate(request.FromDate, request.Instrument);
				var last = request.TimeFrame.Truncate(request.ToDate, request.Instrument);
				// The loop runs backwards so RemoveAt never shifts an index still to be visited.
				for (var i = result.Count - 1; i >= 0; i--)
					if (result[i].Timestamp < first || result[i].Timestamp > last)
						result.RemoveAt(i);
			}
			base.CompleteItem(item);
		}

		public override void CancelItem(IPipelineProcessingItem item)
		{
			base.CancelItem(item);
		}

		private bool ShouldReduce(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
			return requestData.Request.IsComplexSubTimeFrameRequest(requestData.DatafeedHistory);
		}

		/// <summary>
		/// The original item is the item itself; it counts as found only if AddItem recorded unit
		/// data for it.
		/// </summary>
		private bool TryGetOriginalItem([NotNull] IPipelineProcessingItem item, out IPipelineProcessingItem originalItem)
		{
			originalItem = item;
			return GetUnitData(item) != null;
		}

		internal sealed class UnitData
		{
			public UnitData([NotNull] DatafeedHistoryRequest request)
			{
				Request = request;
			}

			public DatafeedHistoryRequest Request { get; }
		}
	}
}
