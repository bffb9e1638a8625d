/*
 * EventArgs carrying one IPipelineItem, set once in the constructor and exposed only through a
 * read-only property.
 */
using System;
namespace ValbeZa.Helper.Pipelines
{
    public class PipelineItemEventArgs : EventArgs
    {
        private readonly IPipelineItem pipelineItem;

        public IPipelineItem PipelineItem
        {
            get
            {
                return pipelineItem;
            }
        }

        public PipelineItemEventArgs(IPipelineItem item)
        {
            this.pipelineItem = item;
        }
    }
}
