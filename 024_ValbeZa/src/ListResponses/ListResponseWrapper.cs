/*
 * Response wrapper whose data payload is a list of response items, adding no members.
 */
using System.Collections.Generic;
using ResponseItems;
using Responses;

namespace ListResponses
{
    internal class ListResponseWrapper : ResponseWrapper<List<ResponseItem>>
    {
    }
}
