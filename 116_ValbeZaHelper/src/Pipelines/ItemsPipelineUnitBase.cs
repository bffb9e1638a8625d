/*
 * Base for units that hold their current items in Id2Item, keyed by item id. AddItem stores an
 * item under SyncRoot, and RemoveItem drops it when the inherited cancel and complete paths call
 * it.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    public abstract class ItemsPipelineUnitBase : PipelineUnitBase
    {
        protected readonly PipelineProcessingItemDictionary Id2Item = new PipelineProcessingItemDictionary();

        protected ItemsPipelineUnitBase(ICore core) : base(core)
        {
        }

        public override IEnumerable<IPipelineProcessingItem> Items
        {
            get
            {
                // Hands out the dictionary's live Values view rather than a copy, and reads it
                // without the lock.
                return this.Id2Item.Values;
            }
        }

        public override void AddItem(IPipelineProcessingItem item)
        {
            lock (SyncRoot)
                this.Id2Item.Add(item);
        }

        protected override void RemoveItem(IPipelineProcessingItem item)
        {
            lock (SyncRoot)
                this.Id2Item.Remove(item);
        }
    }
}
