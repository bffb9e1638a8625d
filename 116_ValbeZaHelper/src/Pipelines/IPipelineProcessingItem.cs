/*
 * Pairs a pipeline item with its current processing state.
 */
namespace ValbeZa.Helper.Pipelines
{
    public interface IPipelineProcessingItem
    {
        IPipelineItem PipelineItem { get; }
        PipelineItemState State { get; }
    }
}
