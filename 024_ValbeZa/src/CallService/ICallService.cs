using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace CallService;

internal interface ICallService
{
    public Task<IEnumerable<VaEnl5qEXRbvptjm7d7.CallManager>> GetCallsAsync();
    /// <summary>
    /// GetCall is synchronous, unlike GetCallsAsync.
    /// </summary>
    public VaEnl5qEXRbvptjm7d7.CallManager GetCall(long callId);
    public Task RemoveCallAsync(long callId);
    public Task AddCallAsync(VaEnl5qEXRbvptjm7d7.CallManager call);
    public Task UpdateCallAsync(VaEnl5qEXRbvptjm7d7.CallManager call);
    public bool IsCallAllowed(UNhRpiWH5maHjBcewjR.Meeting meeting);
    /// <summary>
    /// The event argument carries the Meeting, not the CallManager.
    /// </summary>
    public event EventHandler<EventArgs<UNhRpiWH5maHjBcewjR.Meeting>> CallChanged;
}
