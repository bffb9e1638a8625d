using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Besides add and complete, this stage also overrides cancellation, so it is notified when an
	/// item is dropped.
	/// </summary>
	internal sealed class ComplexTimeFrameReducerUnit : DataItemsPipelineUnitBase<ComplexTimeFrameReducerUnit.UnitData>
	{
		public override void AddItem(IPipelineProcessingItem item)
		{
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
		}

		public override void CancelItem(IPipelineProcessingItem item)
		{
		}

		private bool ShouldReduce(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
			return true;
		}

		/// <summary>
		/// Try-pattern: originalItem is assigned on every path, and callers should read it only
		/// when the result is true.
		/// </summary>
		private bool TryGetOriginalItem([NotNull] IPipelineProcessingItem item, out IPipelineProcessingItem originalItem)
		{
			originalItem = null;
			return true;
		}

		internal sealed class UnitData
		{
			/// <summary>
			/// Per-item state holds a single, non-null request.
			/// </summary>
			public UnitData([NotNull] DatafeedHistoryRequest request)
			{
			}
		}
	}
}
