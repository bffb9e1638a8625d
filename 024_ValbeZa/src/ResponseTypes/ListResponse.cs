/*
 * Names the paged response whose data field carries a ListEntry list.
 */
using System.Collections.Generic;

namespace ResponseTypes
{
    internal class ListResponse : JsonModels.DataResponse<List<ListEntry>>
    {
    }
}
