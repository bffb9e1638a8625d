/*
 * Decides per request whether stored history already covers a datafeed request. A covered request
 * is completed at once and skips the remaining units. Otherwise the parts still to fetch are
 * queued in DatafeedRequestParts, and the item moves on.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Helper.Pipelines;
using ValbeZa.Plugins;
using JetBrains.Annotations;

namespace ValbeZa.HistoryManager.Pipelines
{
	internal sealed class CacheCheckerUnit : PipelineUnitBase
	{
		/// <summary>
		/// When null, every request not marked ReloadHistory is checked against the store.
		/// </summary>
		[CanBeNull]
		public Func<HistoryRequestData, bool> ShouldCheck { get; set; }

		public CacheCheckerUnit(ICore core) : base(core)
		{
		}

		/// <summary>
		/// A request the history database holds whole is completed here; otherwise its missing
		/// parts are left for the datafeed.
		/// </summary>
		public override void AddItem(IPipelineProcessingItem item)
		{
			var requestData = this.CompleteIfNotAlive(item);
			if (requestData == null)
				return;
			var request = requestData.DatafeedRequest;
			try
			{
				// The store is asked for missing parts here, and again below when some are
				// missing.
				if (IsCacheComplete(requestData, request))
				{
					Pipeline.BeginCompleteItem(item);
					return;
				}
				// When checking is off, the store is not consulted and the whole request is split
				// by HistoryStore.Split with a default range.
				requestData.DatafeedRequestParts = new Queue<DatafeedHistoryRequest>(CanCheck(requestData)
					? requestData.Manager.HistoryStore.GetMissingParts(requestData.DatafeedHistoryId, request)
					: HistoryStore.Split(request, default(DataRange)));
			}
			catch (Exception ex)
			{
				// Any failure aborts the item, and it is not moved on.
				this.Abort(item, ex);
				return;
			}
			MoveToNextUnit(item);
		}

		private bool CanCheck(HistoryRequestData requestData)
		{
			return !requestData.Request.ReloadHistory && (ShouldCheck == null || ShouldCheck(requestData));
		}

		private bool IsCached([NotNull] HistoryRequestData requestData, DatafeedHistoryRequest request)
		{
			return CanCheck(requestData) && requestData.Manager.HistoryStore.GetMissingParts(requestData.DatafeedHistoryId, request).Count == 0;
		}

		private bool IsCacheComplete([NotNull] HistoryRequestData requestData, [NotNull] DatafeedHistoryRequest request)
		{
			return IsCached(requestData, request);
		}
	}
}
