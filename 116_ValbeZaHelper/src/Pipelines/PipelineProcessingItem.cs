/*
 * Wraps a caller's item together with its pipeline state. The State setter has no checks;
 * Pipeline.SetState decides which transitions are allowed, under its own lock.
 */
namespace ValbeZa.Helper.Pipelines
{
    public sealed class PipelineProcessingItem : IPipelineProcessingItem
    {
        private readonly IPipelineItem pipelineItem;
        private PipelineItemState state;

        public IPipelineItem PipelineItem
        {
            get
            {
                return pipelineItem;
            }
        }

        public PipelineItemState State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        public PipelineProcessingItem(IPipelineItem item)
        {
            pipelineItem = item;
            // Every item starts Pending, and Pipeline.AddItem moves it to Processing before
            // handing it to the first unit.
            state = PipelineItemState.Pending;
        }
    }
}
