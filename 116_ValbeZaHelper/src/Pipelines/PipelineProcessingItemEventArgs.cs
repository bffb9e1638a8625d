/*
 * EventArgs carrying one IPipelineProcessingItem, set once in the constructor and exposed only
 * through a read-only property.
 */
using System;

namespace ValbeZa.Helper.Pipelines
{

    public class PipelineProcessingItemEventArgs : EventArgs
    {
        private readonly IPipelineProcessingItem item;

        public IPipelineProcessingItem Item
        {
            get
            {
                return item;
            }
        }

        public PipelineProcessingItemEventArgs(IPipelineProcessingItem item)
        {
            this.item = item;
        }
    }
}
