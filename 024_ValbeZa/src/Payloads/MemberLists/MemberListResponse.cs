/*
 * Envelope subclass that fixes the carried content to a list of member entries.
 */
using MemberEntries;
using Newtonsoft.Json;
using Payloads.MemberLists;

namespace Payloads.MemberLists
{
    class MemberListResponse : ResourceEnvelopes.Envelope<System.Collections.Generic.List<MemberEntries.MemberEntry>>
    {
    }
}
