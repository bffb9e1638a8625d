/*
 * Describes a registry of calls keyed by long ids, where listing is async but a single call is
 * fetched synchronously by id. Adding, updating and removing calls are async, and changes are
 * raised through an event that carries a meeting.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace CallService;

internal interface ICallService
{
    public Task<IEnumerable<CallManagers.CallManager>> GetCallsAsync();
    public CallManagers.CallManager GetCall(long callId);
    public Task RemoveCallAsync(long callId);
    public Task AddCallAsync(CallManagers.CallManager call);
    public Task UpdateCallAsync(CallManagers.CallManager call);
    public bool IsCallAllowed(MeetingModels.Meeting meeting);
    public event EventHandler<EventArgs<MeetingModels.Meeting>> CallChanged;
}
