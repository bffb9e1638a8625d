/*
 * Handles requests whose first original part is of external-file kind; every other item and every
 * item without request data is forwarded untouched. Discarded items pass through unchanged, and
 * requests from long-term cache with a final result, with no data, or intraday are removed from
 * the item's target list. For the rest, a long-term cache entry with an end time switches the
 * request to resource data starting there, completes the item after a short delay and re-queues
 * matching broker pipeline items into this unit's input. In every case the item is then forwarded
 * to the next unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using ValbeZa.Helper.Pipelines;
using ValbeZa.Library;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager.Pipelines
{
    internal sealed class UnimportantRequestProcessor : DataItemsPipelineUnitBase<UnimportantRequestProcessor.UnitData>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddItem(IPipelineProcessingItem item)
        {
            // Pairs the item's request data (Item1) with this unit's per-item data (ManagerData).
            var incomingItem = TryConvert<HistoryRequestData, PipelineItemWithData<HistoryRequestData, UnitData>>(item);

            if (incomingItem?.Item1 == null)
            {
                Next.AddItem(item);
                return;
            }

            var incomingRequestData = incomingItem.Item1;

            if (incomingRequestData.FirstOriginal.DataKind != ValbeZa.Plugins.Broker.DataKind.ExternalFile)
            {
                Next.AddItem(item);
                return;
            }

            // Discarded items skip all branches and reach the forward at the end unchanged.
            if (item.Status.StatusCode == ProcessingStatusCode.Discarded)
            {
                // Just do nothing, remove them from 'events'
            }
            else if (incomingRequestData is { IsFromLongTermCache: true, LastResult: HistoryRequestResult.Unknown or HistoryRequestResult.Error or HistoryRequestResult.Completed }
                or { LastResult: HistoryRequestResult.NoData }
                or not { FirstOriginal.IsIntraday: false })
            {
                // Reached when the request came from long-term cache with an Unknown, Error or
                // Completed result, when its last result is NoData, or when its first original
                // part is intraday; ManagerData is changed under a lock on the item itself.
                lock (incomingItem)
                {
                    // Keep in event but DROP 'targetTime'
                    incomingItem.ManagerData!.Targets.Remove(incomingRequestData);
                    incomingItem.ManagerData = null;
                }
            }
            else
            {
                // Current can be null, in which case no cache entry is found and the else branch
                // runs.
                var ltCache = (HistoryManagerTablesStorage.Current?.GetCachedItemByRequest(incomingRequestData.Request, false));

                // Only a cache entry with an end time lets the request continue from that point.
                if (ltCache?.To is { } start)
                {
                    // Completion is scheduled on a delay and not awaited, so this method continues
                    // and also forwards the item below before the completion reaches the next
                    // unit.
                    Task.Delay(TimeSpan.FromSeconds(3)).ContinueWith(_ => Next.CompleteItem(item));

                    lock (incomingItem)
                    {
                        // Unlike the other branches, every target is cleared, not just this
                        // request.
                        incomingItem.ManagerData!.Targets.Clear();
                        incomingItem.ManagerData = null;
                    }

                    Alerter.DoubleLog(
                        "Машина истории данных. Продолжение работы с данными долгосрочного кэша: {0}.",
                        $@"For the [{incomingRequestData.FirstOriginal.Resource}] request the data of long-term cache are continued from [{start}], moving them to shorter-term [{incomingRequestData.FirstOriginal.AdjustOh.Value(start)}].");

                    // The request is changed in place after logging, so the log line still shows
                    // the value produced by the previous AdjustOh.
                    incomingRequestData.FirstOriginal.DataKind = ValbeZa.Plugins.Broker.DataKind.Resource;
                    incomingRequestData.FirstOriginal.AdjustOh = start;

                    // Skip all other pipeline units, and always keep in pipe
                    bool AddItem(IPipelineProcessingItem existingItem)
                    {
                        // Callback for the broker enumeration: only active items with the same
                        // manager and the very same GroupHint instance, compared by reference, are
                        // re-queued; it returns true for every item, matched or not.
                        if (existingItem.Manager == item.Manager
                            && existingItem.Status.StatusCode == ProcessingStatusCode.Active
                            && ReferenceEquals(existingItem.GroupHint, item.GroupHint))
                        {
                            // The re-queued item keeps the incoming item's Id but the existing
                            // item's manager, priority, hint and status, and carries the updated
                            // request data. When it finishes, an item that is neither completed
                            // nor cancelled is queued again through AddNextItem, and any
                            // ManualResetEventSlim taken from the second argument is set.
                            input.AddItem(new BasePipelineProcessingItem(
                                              item.Id,
                                              existingItem.Manager,
                                              existingItem.Priority,
                                              existingItem.GroupHint,
                                              incomingRequestData,
                                              existingItem.Status,
                                              (a, b) =>
                                                  {
                                                      if (a is
                                                          {
                                                              IsCompleted: false,
                                                              IsCancelled: false,
                                                          })
                                                      {
                                                          AddNextItem(a);
                                                      }

                                                      if (b.TryRemove(out var v))
                                                      {
                                                          (v as ManualResetEventSlim)?.Set();
                                                      }
                                                  }));
                        }

                        return true;
                    }

                    // Runs after the request was switched to resource data, so every re-queued
                    // item carries the new kind and start.
                    HistoryManagerFacade.Default.BrokerPipelineController.Enumerate(AddItem);

                    // Queues the item again with its own data overridden by the incoming request;
                    // its callback processes it, passing a flag that is true when the item is null
                    // or completed.
                    void AddNextItem(IPipelineProcessingItem existingItem)
                    {
                        var er = ((HistoryRequestData?)existingItem.Data)!;

                        input.AddItem(new BasePipelineProcessingItem(
                                          existingItem.Id,
                                          existingItem.Manager,
                                          existingItem.Priority,
                                          existingItem.GroupHint,
                                          er.OverrideBy(incomingRequestData),
                                          existingItem.Status,
                                          (a, _) =>
                                              {
                                                  DoProcessPipelineItem(a, _ => (a, a?.IsCompleted != false));
                                              }));
                    }
                }
                else
                {
                    // Without a cache end time only this request's target is removed, and
                    // ManagerData stays on the item.
                    lock (incomingItem)
                    {
                        // Ignores very 'small' targets, which can't provide data from long-term cache
                        incomingItem.ManagerData!.Targets.Remove(incomingRequestData);
                    }
                }
            }

            Next.AddItem(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RemoveItem(IPipelineProcessingItem item)
        {
            Next.RemoveItem(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseItem(IPipelineProcessingItem item)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimer(ITimerService timerService, int tick, object state)
        {
        }

        /// <summary>
        /// Per-item data for this unit; Targets holds the request data still targeted for the item
        /// and starts empty.
        /// </summary>
        internal sealed class UnitData
        {
            public List<HistoryRequestData> Targets { get; } = new List<HistoryRequestData>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public UnitData(HistoryRequestData requestData)
            {
            }
        }

        private sealed class ItemsTracker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Add(IPipelineProcessingItem item)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Contains(IPipelineProcessingItem item)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerable<IPipelineProcessingItem> GetItems()
            {
                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Remove(IPipelineProcessingItem item)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsPending(IPipelineProcessingItem item)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ItemsTracker()
            {
            }
        }
    }
}
