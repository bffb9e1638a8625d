/*
 * Pipeline contracts: the public side exposes units, adds items and cancels them by integer id;
 * the internal side adds begin and end hooks for cancelling and completing a processing item.
 */
using System.Collections.Generic;

namespace ValbeZa.Helper.Pipelines
{
    public interface IPipeline
    {
        IEnumerable<IPipelineUnit> Units { get; }

        void AddItem(IPipelineItem item);

        void CancelItem(int itemId);
    }

    public interface IPipelineInternal: IPipeline
    {
        void BeginCancelItem(IPipelineProcessingItem item);

        void EndCancelItem(IPipelineProcessingItem item);

        void BeginCompleteItem(IPipelineProcessingItem item);

        void EndCompleteItem(IPipelineProcessingItem item);
    }
}
