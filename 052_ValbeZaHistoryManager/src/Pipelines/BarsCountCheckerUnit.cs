/*
 * Trims a count request's result when the item completes. AddItem records the original and
 * datafeed requests and passes the item on.
 */
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class BarsCountCheckerUnit : DataItemsPipelineUnitBase<BarsCountCheckerUnit.UnitData>
	{
		public BarsCountCheckerUnit(ICore core) : base(core)
		{
		}

		public override void AddItem(IPipelineProcessingItem item)
		{
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			Add(item, new UnitData(requestData.Request, requestData.DatafeedRequest));
			MoveToNextUnit(item);
		}

		/// <summary>
		/// A request for a number of bars gets no more than that number, the latest ones.
		/// </summary>
		public override void CompleteItem(IPipelineProcessingItem item)
		{
			var unitData = GetUnitData(item);
			var result = this.GetRequestData(item)?.Result;
			// A BarsCount of zero or less means no limit. With BarsCount 100 and 130 bars, the
			// first 30 are removed, keeping the list's tail.
			if (unitData != null && result != null && unitData.OrigRequest.BarsCount > 0)
				while (result.Count > unitData.OrigRequest.BarsCount)
					result.RemoveAt(0);
			base.CompleteItem(item);
		}

		internal sealed class UnitData
		{
			public UnitData([NotNull] DatafeedHistoryRequest origRequest, [NotNull] DatafeedHistoryRequest dfRequest)
			{
				OrigRequest = origRequest;
				DatafeedRequest = dfRequest;
			}

			public DatafeedHistoryRequest OrigRequest { get; }

			public DatafeedHistoryRequest DatafeedRequest { get; }
		}
	}
}
