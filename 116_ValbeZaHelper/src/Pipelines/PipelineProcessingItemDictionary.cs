/*
 * Map of processing items keyed by PipelineItem.Id.
 */
using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    public class PipelineProcessingItemDictionary : Dictionary<int, IPipelineProcessingItem>
    {
        public void Add(IPipelineProcessingItem processingItem)
        {
            // Indexer assignment, so adding an id that is already present replaces the earlier
            // item instead of throwing.
            this[processingItem.PipelineItem.Id] = processingItem;
        }

        public IPipelineProcessingItem RemoveItem(int id)
        {
            // Returns null for a missing id, otherwise the item that was removed.
            if (!TryGetValue(id, out var item))
                return null;
            Remove(id);
            return item;
        }

        public bool Remove(IPipelineProcessingItem item)
        {
            return Remove(item.PipelineItem.Id);
        }

        public void AddRange(IDictionary<int, IPipelineProcessingItem> id2Item)
        {
            // Same overwrite rule: keys in the argument replace any existing entries.
            foreach (var pair in id2Item)
                this[pair.Key] = pair.Value;
        }
    }
}
