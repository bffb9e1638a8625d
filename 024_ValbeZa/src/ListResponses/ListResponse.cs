/*
 * Closes EntityCollectionBase over a list of ResponseItem, adding nothing else.
 */
using System.Collections.Generic;
using ResponseItem = ItemResponses.ResponseItem;

namespace ListResponses
{
    internal class ListResponse : EntityCollectionBase<List<ResponseItem>>
    {
    }
}
