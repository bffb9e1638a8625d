using System.Collections.Generic;
namespace ValbeZa.Helper.Pipelines
{
    /// <summary>
    /// Processing items keyed by item id. The overloads take the item and use its id as the key.
    /// </summary>
    public class PipelineProcessingItemDictionary : Dictionary<int, IPipelineProcessingItem>
    {
        public void Add(IPipelineProcessingItem processingItem)
        {
        }

        /// <summary>
        /// Returns the item that was removed for the given id.
        /// </summary>
        public IPipelineProcessingItem RemoveItem(int id)
        {
            return null;
        }

        public bool Remove(IPipelineProcessingItem item)
        {
            return true;
        }

        public void AddRange(IDictionary<int, IPipelineProcessingItem> id2Item)
        {
        }
    }
}
