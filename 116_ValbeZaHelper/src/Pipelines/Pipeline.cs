/*
 * Drives items through an ordered chain of units and tracks each live item by id under one lock.
 * AddItem wraps the caller's item, registers it and hands it to the first unit. Cancellation
 * starts at the first unit and flows forward until the last unit calls EndCancelItem; completion
 * starts at the last unit and flows back until the first unit calls EndCompleteItem. SetState lets
 * only one of these end paths run for each item, and Release drops the item and runs its
 * CompleteAction.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Helper.Pipelines
{
    public class Pipeline : IPipelineInternal, IPipeline
    {
        public Pipeline(IEnumerable<IPipelineUnit> units)
        {
            // Copied into an array, so later changes to the caller's sequence don't alter the
            // chain.
            this.units = new List<IPipelineUnit>(units).ToArray();
            id2Item = new Dictionary<int, PipelineProcessingItem>();
            syncRoot = new object();
            // With units A, B and C this gives A.Prev null and A.Next B, puts B between A and C,
            // and gives C.Next null. An empty sequence leaves units[0] out of range for AddItem
            // and the Begin methods.
            for (var i = 0; i < this.units.Length; i++)
            {
                this.units[i].Pipeline = this;
                this.units[i].PrevUnit = i > 0 ? this.units[i - 1] : null;
                this.units[i].NextUnit = i + 1 < this.units.Length ? this.units[i + 1] : null;
            }
        }

        /// <summary>
		/// Get the list of units.
		/// </summary>
        public IEnumerable<IPipelineUnit> Units
        {
            get
            {
                return units;
            }
        }

        public void AddItem(IPipelineItem item)
        {
            var processingItem = new PipelineProcessingItem(item);
            lock (syncRoot)
                id2Item.Add(item.Id, processingItem);
            processingItem.State = PipelineItemState.Processing;
            units[0].AddItem(processingItem);
        }

        #region Cancel

        public void CancelItem(int itemId)
        {
            // An unknown id, whether never added or already released, is ignored.
            var item = FindItem(itemId);
            if (item != null)
                BeginCancelItem(item);
        }

        /// <summary>
        /// Cancellation runs from the first unit to the last.
        /// </summary>
        public void BeginCancelItem(IPipelineProcessingItem item)
        {
            // Only a Pending or Processing item may start cancelling. A repeated cancel, or one
            // that arrives during completion, returns without touching the units.
            if (!SetState(item, PipelineItemState.Cancelling))
                return;
            units[0].CancelItem(item);
        }

        public void EndCancelItem(IPipelineProcessingItem item)
        {
            // Reached from the last unit's CancelInNextUnit, and releases the item only if it was
            // still Cancelling.
            if (SetState(item, PipelineItemState.Cancelled))
                Release(item);
        }

        #endregion Cancel

        #region Complete

        /// <summary>
        /// Completes an item by its id.
        /// </summary>
        public void CompleteItem(int itemId)
        {
            var item = FindItem(itemId);
            if (item != null)
                BeginCompleteItem(item);
        }

        /// <summary>
        /// Completion runs from the last unit back to the first.
        /// </summary>
        public void BeginCompleteItem(IPipelineProcessingItem item)
        {
            if (!SetState(item, PipelineItemState.Completing))
                return;
            units[units.Length - 1].CompleteItem(item);
        }

        /// <summary>
        /// Reached from the first unit's CompleteInPrevUnit, and releases the item only if it was
        /// still Completing.
        /// </summary>
        public void EndCompleteItem(IPipelineProcessingItem item)
        {
            if (SetState(item, PipelineItemState.Completed))
                Release(item);
        }

        /// <summary>
        /// An item that is being completed or cancelled, or is done, takes no other transition.
        /// </summary>
        private bool SetState(IPipelineProcessingItem item, PipelineItemState state)
        {
            lock (syncRoot)
            {
                // The cast means items must be ones this pipeline created in AddItem.
                var processingItem = (PipelineProcessingItem)item;
                var current = processingItem.State;
                // Example: asking for Completed while the item is Cancelling fails. Asking for
                // Completing while Cancelling also fails, because only a Pending or Processing
                // item may move to Completing or Cancelling.
                var allowed = state == PipelineItemState.Completed ? current == PipelineItemState.Completing
                    : state == PipelineItemState.Cancelled ? current == PipelineItemState.Cancelling
                    : current == PipelineItemState.Processing || current == PipelineItemState.Pending;
                if (allowed)
                    processingItem.State = state;
                return allowed;
            }
        }

        private PipelineProcessingItem FindItem(int itemId)
        {
            lock (syncRoot)
                return id2Item.TryGetValue(itemId, out var item) ? item : null;
        }

        private void Release(IPipelineProcessingItem item)
        {
            // Removed before the callback runs, so the id is already free if the callback adds a
            // new item with it.
            lock (syncRoot)
                id2Item.Remove(item.PipelineItem.Id);
            // A CompleteAction that throws is traced instead of propagating back into the unit
            // that called EndCancelItem or EndCompleteItem.
            try
            {
                item.PipelineItem.CompleteAction?.Invoke(item.PipelineItem);
            }
            catch (Exception ex)
            {
                Pipeline_ItemCompleteFailed(item, ex);
            }
        }

        #endregion Complete

        private void EnsureNoItemsInternal()
        {
        }

        private readonly IPipelineUnit[] units = null;
        private readonly Dictionary<int, PipelineProcessingItem> id2Item = null;

        private readonly object syncRoot = null;

        private void Pipeline_ItemCompleteFailed(IPipelineProcessingItem item, Exception error)
        {
            // Writes the item id and the exception through Trace.TraceError.
            System.Diagnostics.Trace.TraceError("Pipeline item {0}: {1}", item.PipelineItem.Id, error);
        }
    }
}
