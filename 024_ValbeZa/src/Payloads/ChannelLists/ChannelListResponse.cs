/*
 * Envelope subclass whose content type is a list of channel entries.
 */
using Newtonsoft.Json;
using ChannelEntries;

namespace Payloads.ChannelLists
{
    class ChannelListResponse : ResourceEnvelopes.Envelope<System.Collections.Generic.List<ChannelEntries.ChannelEntry>>
    {
    }
}
