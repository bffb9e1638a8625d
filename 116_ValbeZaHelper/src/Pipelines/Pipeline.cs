using System;
using System.Collections.Generic;

namespace ValbeZa.Helper.Pipelines
{
    /// <summary>
    /// Holds the chain of units and all items in it, keyed by item id. Cancellation and completion
    /// are each split into a Begin and an End step.
    /// </summary>
    public class Pipeline : IPipelineInternal, IPipeline
    {
        public Pipeline(IEnumerable<IPipelineUnit> units)
        {
        }

        /// <summary>
		/// Get the list of units.
		/// </summary>
        public IEnumerable<IPipelineUnit> Units
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Entry point for a new item into the first unit of the chain.
        /// </summary>
        public void AddItem(IPipelineItem item)
        {
        }

        #region Cancel

        /// <summary>
        /// Cancels an item by its id.
        /// </summary>
        public void CancelItem(int itemId)
        {
        }

        public void BeginCancelItem(IPipelineProcessingItem item)
        {
        }

        public void EndCancelItem(IPipelineProcessingItem item)
        {
        }

        #endregion Cancel

        #region Complete

        public void BeginCompleteItem(IPipelineProcessingItem item)
        {
        }

        public void EndCompleteItem(IPipelineProcessingItem item)
        {
        }

        #endregion Complete

        private void EnsureNoItemsInternal()
        {
        }

        private readonly IPipelineUnit[] units = null;
        /// <summary>
        /// Key is the item id, so two items with the same id cannot be in the pipeline at once.
        /// </summary>
        private readonly Dictionary<int, PipelineProcessingItem> id2Item = null;

        /// <summary>
        /// Lock object that guards access to id2Item.
        /// </summary>
        private readonly object syncRoot = null;

        private void Pipeline_ItemCompleteFailed(IPipelineProcessingItem item, Exception error)
        {
        }
    }
}
