using System.Collections.Generic;
using CJGGe3OBBI4Ib9i6mjZ;
using Responses;

namespace ListResponses
{
    /// <summary>
    /// Deserializes a "data" field holding a JSON array of ResponseItem.
    /// </summary>
    internal class ListResponseWrapper : ResponseWrapper<List<ResponseItem>>
    {
    }
}
