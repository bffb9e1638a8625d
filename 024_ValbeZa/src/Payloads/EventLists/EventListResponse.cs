/*
 * Envelope subclass carrying a list of event entries and adding nothing.
 */
using Newtonsoft.Json;

namespace Payloads.EventLists
{
    internal sealed class EventListResponse : ResourceEnvelopes.Envelope<System.Collections.Generic.List<EventEntries.EventEntry>>
    {
    }
}
