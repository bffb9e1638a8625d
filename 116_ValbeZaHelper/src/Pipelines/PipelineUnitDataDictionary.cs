/*
 * Per-unit data keyed by PipelineItem.Id, shaped like PipelineProcessingItemDictionary but storing
 * PipelineUnitData wrappers.
 */
using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    public class PipelineUnitDataDictionary<T> : Dictionary<int, PipelineUnitData<T>>
    {
        public void Add(IPipelineProcessingItem processingItem, T userData)
        {
            // Builds a new wrapper on each call, so a second Add for the same id replaces the
            // earlier value.
            this[processingItem.PipelineItem.Id] = new PipelineUnitData<T>(processingItem, userData);
        }

        public PipelineUnitData<T> RemoveItem(int id)
        {
            // Returns null for a missing id, otherwise the wrapper that was removed.
            if (!TryGetValue(id, out var data))
                return null;
            Remove(id);
            return data;
        }

        public bool Remove(IPipelineProcessingItem item)
        {
            return Remove(item.PipelineItem.Id);
        }

        public void AddRange(IDictionary<int, PipelineUnitData<T>> id2Data)
        {
            foreach (var pair in id2Data)
                this[pair.Key] = pair.Value;
        }
    }
}
