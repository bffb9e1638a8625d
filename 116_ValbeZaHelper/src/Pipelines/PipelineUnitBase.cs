/*
 * Common base for every unit in a Pipeline; the Pipeline constructor fills in Pipeline, PrevUnit
 * and NextUnit, and MoveToNextUnit hands items to the next unit. Cancellation flows forward: each
 * unit runs RemoveItem and calls the next unit's CancelItem, and the last unit calls
 * EndCancelItem. Completion flows backward the same way and ends in EndCompleteItem.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.Pipelines
{
    public abstract class PipelineUnitBase : IPipelineUnit
    {
        protected readonly ICore Core;

        /// <summary>
        /// A lock for each unit, separate from the Pipeline's own lock, guarding the item storage
        /// that subclasses keep.
        /// </summary>
        protected readonly object SyncRoot;

        private IPipelineInternal pipeline;
        private IPipelineUnit nextUnit;
        private IPipelineUnit prevUnit;

        public abstract void AddItem(IPipelineProcessingItem item);

        protected PipelineUnitBase(ICore core)
        {
            Core = core;
            SyncRoot = new object();
        }

        public IPipelineInternal Pipeline
        {
            get
            {
                return pipeline;
            }
            set
            {
                pipeline = value;
            }
        }

        public IPipelineUnit NextUnit
        {
            get
            {
                return nextUnit;
            }
            set
            {
                nextUnit = value;
            }
        }

        public IPipelineUnit PrevUnit
        {
            get
            {
                return prevUnit;
            }
            set
            {
                prevUnit = value;
            }
        }

        public virtual IEnumerable<IPipelineProcessingItem> Items
        {
            get { return Enumerable.Empty<IPipelineProcessingItem>(); }
        }

        public virtual void AddItems(IEnumerable<IPipelineProcessingItem> items)
        {
            // Takes a snapshot of the sequence first, so enumeration doesn't fail if the source
            // collection changes while items are added.
            foreach (var item in items.ToList())
                AddItem(item);
        }

        public virtual void CancelItem(IPipelineProcessingItem item)
        {
            // Removed before forwarding, so by the time the chain reaches the pipeline and the
            // item is released, no unit still holds it.
            RemoveItem(item);
            CancelInNextUnit(item);
        }

        public virtual void CompleteItem(IPipelineProcessingItem item)
        {
            // Example with units A, B and C: BeginCompleteItem calls C.CompleteItem, which removes
            // the item and calls B, then B calls A, and A calls EndCompleteItem.
            RemoveItem(item);
            CompleteInPrevUnit(item);
        }

        protected virtual void RemoveItem(IPipelineProcessingItem item)
        {
        }

        protected void MoveToNextUnit(IEnumerable<IPipelineProcessingItem> items)
        {
            // On the last unit there is no next unit, so the items stay where they are.
            if (nextUnit != null)
                nextUnit.AddItems(items);
        }

        /// <summary>
        /// Past the last unit the item stays in the pipeline until its owner completes it.
        /// </summary>
        protected void MoveToNextUnit(IPipelineProcessingItem item)
        {
            if (nextUnit != null)
                nextUnit.AddItem(item);
        }

        protected void CancelInNextUnit(IPipelineProcessingItem item)
        {
            if (nextUnit != null)
                nextUnit.CancelItem(item);
            else
                pipeline?.EndCancelItem(item);
        }

        protected void CompleteInPrevUnit(IPipelineProcessingItem item)
        {
            if (prevUnit != null)
                prevUnit.CompleteItem(item);
            else
                pipeline?.EndCompleteItem(item);
        }
    }
}
