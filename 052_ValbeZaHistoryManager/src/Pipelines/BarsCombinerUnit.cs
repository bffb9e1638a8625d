using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Pipeline stage keyed to per-item UnitData, which is built from the original datafeed
	/// request.
	/// </summary>
	internal sealed class BarsCombinerUnit : DataItemsPipelineUnitBase<BarsCombinerUnit.UnitData>
	{
		public override void AddItem(IPipelineProcessingItem item)
		{
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
		}

		private void OnItemAdded(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
		}

		private void OnItemCompleted(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
		}

		private void CombineBars([NotNull] HistoryRequestData requestData)
		{
		}

		private bool IsCombineRequired(IPipelineProcessingItem item, [NotNull] HistoryRequestData requestData)
		{
			return true;
		}

		/// <summary>
		/// Marked both CanBeNull and "=&gt; notnull", so callers cannot rely on a non-null range
		/// from the attribute alone.
		/// </summary>
		[CanBeNull]
		[ContractAnnotation("=> notnull")]
		private DateTimeRange GetDateRange(HistoryRequestData requestData)
		{
			return null;
		}

		/// <summary>
		/// Takes the request data, which is annotated as never null, and yields the bar count as an
		/// int.
		/// </summary>
		private int GetBarsCount([NotNull] HistoryRequestData requestData)
		{
			return 0;
		}

		internal sealed class UnitData
		{
			public UnitData([NotNull] DatafeedHistoryRequest origRequest)
			{
			}
		}
	}
}
