using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Stage whose per-item state is created with no arguments.
	/// </summary>
	internal sealed class DatafeedRequestConverterUnit : DataItemsPipelineUnitBase<DatafeedRequestConverterUnit.UnitData>
	{
		public override void AddItem(IPipelineProcessingItem item)
		{
		}

		public override void CompleteItem(IPipelineProcessingItem item)
		{
		}

		/// <summary>
		/// The source request must be non-null; the result has no nullability annotation.
		/// </summary>
		private DatafeedHistoryRequest ConvertRequest(HistoryRequestData requestData, [NotNull] DatafeedHistoryRequest request)
		{
			return null;
		}

		internal sealed class UnitData
		{
			public UnitData()
			{
			}
		}
	}
}
