using Payloads.TagLists;
using Newtonsoft.Json;
using yrGScabKPI759NBJ3Nw;

namespace Payloads.TagLists
{
    /// <summary>
    /// Paged list of tags; paging fields come from the shared envelope base.
    /// </summary>
    class TagListResponse : AbrSQ53wunu7atGUKIs.Envelope<System.Collections.Generic.List<yrGScabKPI759NBJ3Nw.TagEntry>>
    {
    }
}
