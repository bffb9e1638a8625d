/*
 * Item entering a pipeline: an identifier and an action that receives the item.
 */
using System;

namespace ValbeZa.Helper.Pipelines
{
    public interface IPipelineItem
    {
        int Id { get; }

        Action<IPipelineItem> CompleteAction { get; }
    }
}
