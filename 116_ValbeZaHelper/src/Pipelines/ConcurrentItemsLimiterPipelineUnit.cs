/*
 * A pipeline unit built on ItemsPipelineUnitBase that holds a settable integer
 * MaxConcurrentItemsCount. Its AddItem and RemoveItem overrides take the place of the base class's
 * Id2Item bookkeeping. Cancellation and completion still travel the chain through the inherited
 * PipelineUnitBase.CancelItem and CompleteItem, which call RemoveItem and then pass the item on.
 */
using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    public sealed class ConcurrentItemsLimiterPipelineUnit : ItemsPipelineUnitBase
    {
        public ConcurrentItemsLimiterPipelineUnit(ValbeZa.Plugins.ICore core) : base(core)
        {
        }

        public int MaxConcurrentItemsCount
        {
            get;
            set;
        }

        public IEnumerable<IPipelineProcessingItem> ProcessingItems
        {
            get
            {
                return null;
            }
        }

        readonly PipelineProcessingItemDictionary id2ItemsDone = null;

        private int activeIteration;

        public override void AddItem(IPipelineProcessingItem item)
        {
        }

        protected override void RemoveItem(IPipelineProcessingItem item)
        {
        }

        private void CloseItems()
        {
        }
    }
}
