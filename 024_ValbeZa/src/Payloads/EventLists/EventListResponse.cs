using Newtonsoft.Json;

namespace Payloads.EventLists
{
    /// <summary>
    /// Paged list of events; paging fields come from the shared envelope base.
    /// </summary>
    internal sealed class EventListResponse : AbrSQ53wunu7atGUKIs.Envelope<System.Collections.Generic.List<EventEntries.EventEntry>>
    {
    }
}
