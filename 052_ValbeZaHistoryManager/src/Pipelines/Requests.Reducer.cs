/*
 * Reconciles each incoming history request with the committed requests for the same resource
 * before passing it down the pipeline. AddItem groups committed items by resource and sorts each
 * group's items into discarded and related lists kept in a per-call GroupCache. It then either
 * merges the superseded requests into the incoming one, completing them downstream and cancelling
 * stale ones, or cancels the group's related requests and marks the incoming one as having no
 * data. Groups left with no related request but an active discarded one lose their committed
 * items, the incoming item is forwarded, and GuardCachedDataLifetime runs last. CancelItem and
 * CompleteItem stamp a final result on the request data, pass it to DiscardCachedRequests and
 * forward the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using ValbeZa.Helper.Pipelines;
using ValbeZa.Library;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager.Pipelines
{
    internal sealed partial class RequestsReducerUnit : PipelineUnitBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddItem(IPipelineProcessingItem item)
        {
            var incomingRequestData = TryConvertAs<HistoryRequestData>(item);

            // Without request data nothing can be compared, so the item gets an error status and
            // is still forwarded, letting downstream units see it.
            if (incomingRequestData == null)
            {
                UpdateRequestStatusToError(item, "Невозможно определить сведения о состоявшемемся в системе запросе.");
                Next.AddItem(item);
                return;
            }

            // Deferred query over CommittedItems: items whose request data is null are skipped,
            // and the rest are keyed by the resource of their First part.
            var groupedPerResource =
                from request in CommittedItems
                let requestData = GetRequestData(request)
                where requestData != null
                group request by requestData.First.Resource
                ;

            // Lives only for this call; because group keys are distinct, each resource gets
            // exactly one fresh GroupCache when its group is projected.
            var groupsCache = new Dictionary<HistoryResource, GroupCache>();

            // Nothing runs until the foreach below enumerates this query; the ToList inside the
            // projection then runs the predicate at once for that group, so its DiscardedRequests
            // and RelatedRequests are filled before the loop body sees it, and GroupedRequests
            // ends up holding the same items as RelatedRequests.
            var cacheGroup =
                from gr in groupedPerResource
                let groupData = groupsCache.GetOrAdd(
                    gr.Key,
                    static _ => new GroupCache())
                select new
                {
                    Request = gr.Key,
                    GroupData = groupData,
                    GroupedRequests = gr.Where(
                        i =>
                            {
                                var requestData = GetRequestData(i);

                                // Requests the incoming one reports as discarded go only to the
                                // discarded list and are dropped from the group; a null data value
                                // is checked as the abandoned placeholder.
                                if (incomingRequestData.WasDiscarded(requestData ?? HistoryRequestData.AbandonedRequestData))
                                {
                                    groupData.DiscardedRequests.Add(i);
                                    return false;
                                }

                                groupData.RelatedRequests.Add(i);
                                return true;
                            }).ToList(),
                };

            foreach (var r in cacheGroup)
            {
                // Related requests that the incoming request is more actual than; their data is
                // known to be non-null because null data was filtered out during grouping.
                var newRequests = r.GroupedRequests.Where(_ => incomingRequestData.IsMoreActual(GetRequestData(_)!)).ToList();

                // The remaining related requests, with their data and last result captured once so
                // the filter below doesn't re-read them.
                var oldPartlyMatchedRequests = r.GroupData
                    .RelatedRequests.Except(newRequests).Select(
                        item =>
                            {
                                var requestData = GetRequestData(item)!;

                                return new
                                {
                                    PipelineItem = item,
                                    RequestData = requestData,
                                    LastRequestResult = requestData.LastResult,
                                };
                            }).ToList();

                if (newRequests.Count > 0)
                {
                    // Of the older requests, only those that ended with no data, or whose Second
                    // part is much more than the incoming First part, are folded into the merge
                    // and then cancelled; the others stay untouched.
                    var oldMatchedRequestsAsData = oldPartlyMatchedRequests.Where(
                        item => item.LastRequestResult == HistoryRequestResult.NoData
                                || item.RequestData.Second.IsMuchMore(incomingRequestData.First)).ToList();

                    // The incoming request absorbs both the superseded requests and the selected
                    // older ones into one actualized request.
                    var actualizedRequest = incomingRequestData.Actualize(
                        newRequests.Select(
                            item => GetRequestData(item)!),
                        oldMatchedRequestsAsData.Select(
                            static item => item.RequestData));

                    // Superseded requests are completed and folded older ones cancelled directly
                    // on the next unit, so this unit's own CompleteItem and CancelItem are not
                    // re-entered for them.
                    foreach (var nr in newRequests)
                    {
                        Next.CompleteItem(nr);
                    }

                    foreach (var nr in oldMatchedRequestsAsData)
                    {
                        Next.CancelItem(nr.PipelineItem);
                    }

                    item.Data = actualizedRequest;

                    // Registering the incoming item as related keeps this group's related list
                    // non-empty, so the cleanup query below never removes its resource.
                    r.GroupData.RelatedRequests.Add(item);
                }
                else
                {
                    // With nothing superseded, newRequests is empty and this list holds every
                    // related request of the group, so all of them are cancelled.
                    foreach (var r2 in oldPartlyMatchedRequests)
                    {
                        Next.CancelItem(r2.PipelineItem);
                    }

                    // Only when the group had related requests is the incoming data replaced by a
                    // copy whose result is NoData with the Alert201 alert.
                    if (r.GroupedRequests.Count > 0)
                    {
                        item.Data = incomingRequestData.Set(
                            item.Data,
                            incomingRequestData.Cast<IHistoryRequestLogic>().WithNewResult(HistoryRequestResult.NoData, Alerter.Alert201));
                    }

                    // The incoming item counts as discarded, so if it is active and the group has
                    // no related requests the group qualifies for cleanup below.
                    r.GroupData.DiscardedRequests.Add(item);
                }
            }

            // Example: a group whose committed requests were all discarded has an empty related
            // list; if any item in its discarded list, including the incoming one, is active, its
            // resource is selected and RemoveRequest drops its committed items.
            var cleanedGroups = from g in groupsCache
                where g.Value.RelatedRequests.Count == 0 && (from i in g.Value.DiscardedRequests
                    where i.Status.StatusCode == ProcessingStatusCode.Active
                    select i).Any()
                select g.Key;

            foreach (var resource in cleanedGroups.ToList())
            {
                RemoveRequest(resource);
            }

            // The incoming item is always forwarded, whichever branch ran for its groups.
            Next.AddItem(item);

            GuardCachedDataLifetime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddItems(IEnumerable<IPipelineProcessingItem> items)
        {
            // Items are reduced one at a time, so each sees the committed state left by the
            // previous one.
            foreach (var item in items)
            {
                AddItem(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CancelItem(IPipelineProcessingItem item)
        {
            TryConvert<HistoryRequestData, IPipelineProcessingItem>(
                item,
                requestData =>
                    {
                        // A cancelled request is stamped with an unknown result before its cached
                        // requests are discarded and the new data is written back to the item.
                        requestData = requestData!.WithNewResult(HistoryRequestResult.Unknown);

                        DiscardCachedRequests(requestData);

                        item.Data = requestData;
                    });

            // Forwarded even when the item carries no request data.
            Next.CancelItem(item);

            GuardCachedDataLifetime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CompleteItem(IPipelineProcessingItem item)
        {
            TryConvert<HistoryRequestData, IPipelineProcessingItem>(
                item,
                requestData =>
                    {
                        // Same flow as CancelItem, but the stamped result is Completed.
                        requestData = requestData!.WithNewResult(HistoryRequestResult.Completed);

                        DiscardCachedRequests(requestData);

                        item.Data = requestData;
                    });

            Next.CompleteItem(item);

            GuardCachedDataLifetime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveRequest(HistoryResource resource)
        {
            // The lookup uses the resource with its keep-recent flag cleared; a resource found
            // there keeps its committed items.
            if (CompletedResources.Contains(resource.SetKeepRecentFlag(false)))
                return;

            // The match here compares against the resource exactly as passed, with object.Equals.
            var matchedRequests = from request in CommittedItems
                let data = request.Data as HistoryRequestData
                where data != null && object.Equals(data.First.Resource, resource)
                select request;

            // Matches are copied to a list first, so removing them doesn't change CommittedItems
            // while the query still enumerates it.
            foreach (var request in matchedRequests.ToList())
            {
                CommittedItems.Remove(request);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveDiscardedRequest(IPipelineProcessingItem item, GroupCache group)
        {
            group.DiscardedRequests.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveRelatedRequest(IPipelineProcessingItem item, GroupCache group)
        {
            group.RelatedRequests.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsGroupAlive(GroupCache group)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private e<IPipelineProcessingItem, HistoryRequestData> GetRequestPair(IPipelineProcessingItem item)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemCompleted(IPipelineProcessingItem item)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnItemCancelled(IPipelineProcessingItem item)
        {
        }

        /// <summary>
        /// Per-resource bookkeeping for a single AddItem call: related requests stay in the group,
        /// discarded ones were dropped, or are the incoming item when it superseded nothing.
        /// </summary>
        private sealed class GroupCache
        {
            public List<IPipelineProcessingItem> RelatedRequests { get; } = new List<IPipelineProcessingItem>();

            public List<IPipelineProcessingItem> DiscardedRequests { get; } = new List<IPipelineProcessingItem>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GroupCache()
            {
            }
        }

        private sealed class GroupCacheMap : Dictionary<HistoryResource, GroupCache>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool AddRelatedRequest(HistoryRequestData requestData, IPipelineProcessingItem item)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool AddRequest(HistoryRequestData requestData, IPipelineProcessingItem item, bool discarded)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Trim(int limit)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GroupCache GetGroup(int index)
            {
                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GroupCache FindGroup(int index)
            {
                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public GroupCacheMap()
            {
            }
        }
    }
}
