using System;
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	/// <summary>
	/// Derives from PipelineUnitBase rather than the data-items base, so it keeps no per-item
	/// UnitData.
	/// </summary>
	internal sealed class CacheCheckerUnit : PipelineUnitBase
	{
		/// <summary>
		/// Optional filter; null is permitted by the annotation, so callers must handle an unset
		/// delegate.
		/// </summary>
		[CanBeNull]
		public Func<HistoryRequestData, bool> ShouldCheck { get; set; }

		public override void AddItem(IPipelineProcessingItem item)
		{
		}

		private bool CanCheck(HistoryRequestData requestData)
		{
			return true;
		}

		private bool IsCached([NotNull] HistoryRequestData requestData, DatafeedHistoryRequest request)
		{
			return true;
		}

		/// <summary>
		/// Both the request data and the request must be non-null.
		/// </summary>
		private bool IsCacheComplete([NotNull] HistoryRequestData requestData, [NotNull] DatafeedHistoryRequest request)
		{
			return true;
		}
	}
}
