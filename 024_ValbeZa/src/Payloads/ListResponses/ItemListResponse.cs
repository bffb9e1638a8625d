/*
 * Envelope subclass whose content type is a list of Models.Orders.UserRating values.
 */
using Newtonsoft.Json;

namespace Payloads.ListResponses
{
    class ItemListResponse : ResourceEnvelopes.Envelope<System.Collections.Generic.List<Models.Orders.UserRating>>
    {
    }
}
