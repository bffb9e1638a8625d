using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Per-item state pairs the original request with the datafeed request, so both remain
	/// available when the item completes.
	/// </summary>
	internal sealed class BarsCountCheckerUnit : DataItemsPipelineUnitBase<BarsCountCheckerUnit.UnitData>
	{
		public override void AddItem(IPipelineProcessingItem item)
		{
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
		}

		internal sealed class UnitData
		{
			/// <summary>
			/// Both requests are annotated as never null.
			/// </summary>
			public UnitData([NotNull] DatafeedHistoryRequest origRequest, [NotNull] DatafeedHistoryRequest dfRequest)
			{
			}
		}
	}
}
