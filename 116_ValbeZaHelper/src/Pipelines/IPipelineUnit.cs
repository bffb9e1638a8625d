/*
 * One stage of a pipeline, doubly linked to its neighbours and knowing its owning pipeline; it
 * holds processing items, accepts them singly or in batches, and takes cancel and complete
 * requests.
 */
using System.Collections.Generic;

namespace ValbeZa.Helper.Pipelines
{
    public interface IPipelineUnit
    {
        IPipelineInternal Pipeline { get; set; }

        IPipelineUnit NextUnit { get; set; }
        IPipelineUnit PrevUnit { get; set; }

        IEnumerable<IPipelineProcessingItem> Items { get; }

        void AddItem(IPipelineProcessingItem item);

        void AddItems(IEnumerable<IPipelineProcessingItem> items);

        void CancelItem(IPipelineProcessingItem item);

        void CompleteItem(IPipelineProcessingItem item);
    }
}
