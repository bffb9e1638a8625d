/*
 * Helpers for pipeline units. They get the history request carried by a processing item and end
 * that item early. CompleteIfNotAlive completes items whose request is missing or stopped. Abort
 * logs a failure, sets the datafeed error code and cancels the item.
 */
using System;
using ValbeZa.Helper.Pipelines;

namespace ValbeZa.HistoryManager.Pipelines
{
    /// <summary>
    /// Provides methods for <see cref="PipelineUnitBase"/> type instances.
    /// </summary>
    internal static class PipelineUnitExtensions
    {
        #region IPipelineUnit

        public static HistoryRequestData GetRequestData(this PipelineUnitBase pipelineUnit, IPipelineProcessingItem processingItem)
        {
            // Returns null when the item is not a PipelineItem of HistoryRequestData or carries no
            // user data.
            return (processingItem.PipelineItem as PipelineItem<HistoryRequestData>)?.UserData;
        }

        public static HistoryRequestData CompleteIfNotAlive(this PipelineUnitBase pipelineUnit, IPipelineProcessingItem processingItem)
        {
            var requestData = pipelineUnit.GetRequestData(processingItem);
            // A null result tells the caller to stop; such items are completed, not cancelled.
            if (requestData != null && !requestData.IsStop)
                return requestData;
            pipelineUnit.Pipeline.BeginCompleteItem(processingItem);
            return null;
        }

        public static void Abort(this PipelineUnitBase pipelineUnit, IPipelineProcessingItem processingItem, Exception ex)
        {
            var requestData = pipelineUnit.GetRequestData(processingItem);
            // The item must carry request data, since it is used here without a null check.
            requestData.Manager.LogException(ex, "History request " + requestData.RequestId);
            requestData.ErrorCode = (int)ValbeZa.SqliteHistory.ErrorCode.DATAFEED_ERROR;
            pipelineUnit.Pipeline.BeginCancelItem(processingItem);
        }
        #endregion
    }
}
