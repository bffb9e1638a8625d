/*
 * Last unit of the pipeline: it hands added items to the base unit and, when the item's manager is
 * a batch manager, registers the OnIdle callback with it. Completed and cancelled items are
 * discarded here and reported to the batch manager, completed ones with their request data and
 * cancelled ones by a text key.
 */
using System.Runtime.CompilerServices;

using ValbeZa.Helper.Pipelines;
using ValbeZa.Library;

namespace ValbeZa.HistoryManager.Pipelines
{
    internal sealed class ResultUnit : PipelineUnitBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddItem(IPipelineProcessingItem item)
        {
            var requestData = TryConvertAs<HistoryRequestData>(item);

            // Base handling runs before the idle callback is registered with the batch manager.
            base.AddItem(item);

            ReportResult(requestData);

            if (item.Manager is HistoryRequestsBatchManager batchManager)
            {
                batchManager.OnIdle(OnIdle);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CompleteItem(IPipelineProcessingItem item)
        {
            var requestData = TryConvertAs<HistoryRequestData>(item);

            DiscardItem(item);

            if (item.Manager is HistoryRequestsBatchManager batchManager)
            {
                batchManager.CompleteRequest(requestData!);
            }

            ReportResult(requestData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CancelItem(IPipelineProcessingItem item)
        {
            var requestData = TryConvertAs<HistoryRequestData>(item);

            DiscardItem(item);

            if (item.Manager is HistoryRequestsBatchManager batchManager)
            {
                // The item's GroupHint text is the cancel key; when the hint is null, the text of
                // the request's resource is used.
                batchManager.CancelRequest(item.GroupHint?.ToString() ?? requestData!.First.Resource.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportResult(HistoryRequestData? requestData)
        {
        }
    }
}
