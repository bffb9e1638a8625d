/*
 * Widens the datafeed request for a request whose bars are built from the datafeed's shorter ones.
 * AddItem computes the needed range from the original request and records it per item. If the
 * current datafeed request does not reach it, that request is replaced. The item always moves on.
 */
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class ComplexTimeFrameRequestUnit : DataItemsPipelineUnitBase<ComplexTimeFrameRequestUnit.UnitData>
	{
		public ComplexTimeFrameRequestUnit(ICore core) : base(core)
		{
		}

		public override void AddItem(IPipelineProcessingItem item)
		{
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			ProcessItem(item, requestData);
			MoveToNextUnit(item);
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
			base.CompleteItem(item);
		}

		public override void CancelItem(IPipelineProcessingItem item)
		{
			base.CancelItem(item);
		}

		/// <summary>
		/// A request whose bars are built of the datafeed's shorter ones asks the datafeed for all
		/// the bars that make them up.
		/// </summary>
		private void ProcessItem(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
			// Other requests get no unit data, and their datafeed request stays as it is.
			if (!requestData.Request.IsComplexSubTimeFrameRequest(requestData.DatafeedHistory))
				return;
			var unitData = new UnitData(requestData.DatafeedRequest, requestData.Request);
			Add(item, unitData);
			ProcessRequest(item, requestData, unitData);
		}

		private void ProcessRequest(IPipelineProcessingItem item, [NotNull] HistoryRequestData requestData, ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			// The request is left alone when it already spans the whole range and, for a count
			// request, asks for enough bars.
			if (!IsRequestComplete(requestData, unitData))
				UpdateRequest(requestData, unitData);
		}

		private bool IsDateRangeCovered([NotNull] HistoryRequestData requestData, ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return requestData.DatafeedRequest.FromDate <= unitData.RequestedDateRange.Begin
				&& requestData.DatafeedRequest.ToDate >= unitData.RequestedDateRange.End;
		}

		private bool IsCountCovered([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			// A count request whose datafeed request asks for fewer bars counts as incomplete,
			// though UpdateRequest changes only the date range.
			return !IsCountRequest(unitData) || requestData.DatafeedRequest.BarsCount >= unitData.RequestedCount;
		}

		private bool IsRequestComplete([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return IsDateRangeCovered(requestData, unitData) && IsCountCovered(requestData, unitData);
		}

		private bool IsCountRequest(ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return unitData.RequestedCount > 0;
		}

		/// <summary>
		/// The datafeed request spans the requested bars from the first one's start to the last
		/// one's end.
		/// </summary>
		private void UpdateRequest([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			// A clone gets the new range and replaces DatafeedRequest on the request data.
			var request = requestData.DatafeedRequest.Clone();
			request.SetDateRange(unitData.RequestedDateRange.Begin, unitData.RequestedDateRange.End);
			requestData.DatafeedRequest = request;
		}

		internal sealed class UnitData
		{
			[NotNull]
			internal DateTimeRange RequestedDateRange
			{
				get;
			}

			internal int RequestedCount
			{
				get;
			}

			public UnitData([NotNull] DatafeedHistoryRequest complexRequest, [NotNull] DatafeedHistoryRequest origRequest)
			{
				// For an hourly request from 09:20 to 11:40, the range becomes 09:00 to
				// 11:59:59.999: one interval after the truncated last bar, less a millisecond.
				var tf = origRequest.TimeFrame;
				var last = tf.Truncate(origRequest.ToDate, origRequest.Instrument);
				RequestedDateRange = new DateTimeRange(tf.Truncate(origRequest.FromDate, origRequest.Instrument),
					tf.AddInterval(last, 1, origRequest.Instrument).AddMilliseconds(-1));
				// A value of zero or less marks the original request as not a count request.
				RequestedCount = origRequest.BarsCount;
			}
		}
	}
}
