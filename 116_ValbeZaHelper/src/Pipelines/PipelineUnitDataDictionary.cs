using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    /// <summary>
    /// Per-stage data keyed by item id, with overloads that take the processing item itself.
    /// </summary>
    public class PipelineUnitDataDictionary<T> : Dictionary<int, PipelineUnitData<T>>
    {
        public void Add(IPipelineProcessingItem processingItem, T userData)
        {
        }

        /// <summary>
        /// Returns the entry that was removed for the given id.
        /// </summary>
        public PipelineUnitData<T> RemoveItem(int id)
        {
            return null;
        }

        public bool Remove(IPipelineProcessingItem item)
        {
            return true;
        }

        public void AddRange(IDictionary<int, PipelineUnitData<T>> id2Data)
        {
        }
    }
}
