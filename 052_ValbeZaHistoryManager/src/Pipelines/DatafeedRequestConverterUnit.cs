/*
 * Turns the original request into one the datafeed history supports, stored as DatafeedRequest for
 * the following units. A conversion failure aborts the item, and it goes no further.
 */
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class DatafeedRequestConverterUnit : DataItemsPipelineUnitBase<DatafeedRequestConverterUnit.UnitData>
	{
		public DatafeedRequestConverterUnit(ICore core) : base(core)
		{
		}

		public override void AddItem(IPipelineProcessingItem item)
		{
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			try
			{
				requestData.DatafeedRequest = ConvertRequest(requestData, requestData.Request);
			}
			catch (System.Exception ex)
			{
				this.Abort(item, ex);
				return;
			}
			// Unit data is empty and only marks the item as handled by this unit.
			Add(item, new UnitData());
			MoveToNextUnit(item);
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
			base.CompleteItem(item);
		}

		private DatafeedHistoryRequest ConvertRequest(HistoryRequestData requestData, [NotNull] DatafeedHistoryRequest request)
		{
			return requestData.DatafeedHistory.ToSupportedRequest(request);
		}

		internal sealed class UnitData
		{
			public UnitData()
			{
			}
		}
	}
}
