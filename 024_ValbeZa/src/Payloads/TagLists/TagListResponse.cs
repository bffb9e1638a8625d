/*
 * Envelope subclass whose content type is a list of tag entries.
 */
using Payloads.TagLists;
using Newtonsoft.Json;
using TagEntries;

namespace Payloads.TagLists
{
    class TagListResponse : ResourceEnvelopes.Envelope<System.Collections.Generic.List<TagEntries.TagEntry>>
    {
    }
}
