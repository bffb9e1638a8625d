/*
 * Base for units that keep one value of type T per item, keyed by item id in Id2Data and guarded
 * by SyncRoot. Add stores or overwrites an entry, the inherited cancel and complete paths drop it
 * through RemoveItem, and GetUnitData reads it back.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.Pipelines
{
    public abstract class DataItemsPipelineUnitBase<T> : PipelineUnitBase
    {
        protected readonly PipelineUnitDataDictionary<T> Id2Data = new PipelineUnitDataDictionary<T>();

        protected DataItemsPipelineUnitBase(ICore core) : base(core)
        {
        }

        public override IEnumerable<IPipelineProcessingItem> Items
        {
            get
            {
                // Copies the items into a new list inside the lock, so callers can enumerate the
                // result while other threads add or remove entries.
                lock (SyncRoot)
                    return this.Id2Data.Values.Select(_ => _.ProcessingItem).ToList();
            }
        }

        protected override void RemoveItem(IPipelineProcessingItem item)
        {
            lock (SyncRoot)
                this.Id2Data.Remove(item);
        }

        public virtual void Add(IPipelineProcessingItem item, T userData)
        {
            // The dictionary's Add assigns through the indexer, so a second Add for the same item
            // id replaces the stored value.
            lock (SyncRoot)
                this.Id2Data.Add(item, userData);
        }

        protected T GetUnitData(IPipelineProcessingItem item)
        {
            lock (SyncRoot)
                return this.Id2Data.TryGetValue(item.PipelineItem.Id, out var data) ? data.UserData : default( T );
        }
    }
}
