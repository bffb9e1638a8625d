using MemberEntries;
using Newtonsoft.Json;
using Payloads.MemberLists;

namespace Payloads.MemberLists
{
    /// <summary>
    /// Paged list of members; paging fields come from the shared envelope base.
    /// </summary>
    class MemberListResponse : AbrSQ53wunu7atGUKIs.Envelope<System.Collections.Generic.List<MemberEntries.MemberEntry>>
    {
    }
}
