using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Overrides cancellation along with add and complete.
	/// </summary>
	internal sealed class ComplexTimeFrameRequestUnit : DataItemsPipelineUnitBase<ComplexTimeFrameRequestUnit.UnitData>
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

		private void ProcessItem(IPipelineProcessingItem item, HistoryRequestData requestData)
		{
		}

		private void ProcessRequest(IPipelineProcessingItem item, [NotNull] HistoryRequestData requestData, ComplexTimeFrameRequestUnit.UnitData unitData)
		{
		}

		private bool IsDateRangeCovered([NotNull] HistoryRequestData requestData, ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return true;
		}

		/// <summary>
		/// Takes non-null request data and non-null UnitData.
		/// </summary>
		private bool IsCountCovered([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return true;
		}

		private bool IsRequestComplete([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return true;
		}

		/// <summary>
		/// Takes only the per-item state, not the request data.
		/// </summary>
		private bool IsCountRequest(ComplexTimeFrameRequestUnit.UnitData unitData)
		{
			return true;
		}

		private void UpdateRequest([NotNull] HistoryRequestData requestData, [NotNull] ComplexTimeFrameRequestUnit.UnitData unitData)
		{
		}

		/// <summary>
		/// Keeps what was originally requested, so a composite result can be checked against it.
		/// </summary>
		internal sealed class UnitData
		{
			/// <summary>
			/// Never null; read-only after construction.
			/// </summary>
			[NotNull]
			internal DateTimeRange RequestedDateRange
			{
				get;
			}

			/// <summary>
			/// Read-only after construction.
			/// </summary>
			internal int RequestedCount
			{
				get;
			}

			/// <summary>
			/// Takes two non-null requests: the composite request first, then the original.
			/// </summary>
			public UnitData([NotNull] DatafeedHistoryRequest complexRequest, [NotNull] DatafeedHistoryRequest origRequest)
			{
			}
		}
	}
}
