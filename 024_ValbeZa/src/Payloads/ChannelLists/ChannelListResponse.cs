using Newtonsoft.Json;
using x6C5DNwevv5E2DKvG1r;

namespace Payloads.ChannelLists
{
    /// <summary>
    /// Paged list of channels; paging fields come from the shared envelope base.
    /// </summary>
    class ChannelListResponse : AbrSQ53wunu7atGUKIs.Envelope<System.Collections.Generic.List<x6C5DNwevv5E2DKvG1r.ChannelEntry>>
    {
    }
}
