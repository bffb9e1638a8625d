/*
 * Types an API response whose payload is a list of Entry items.
 */
using System.Collections.Generic;
using ApiResponses;
using VFrZ9thmZ2hwGijTur7;

namespace EntryListResponses
{
	internal class EntryListResponse : ApiResponse<List<Entry>> {}
}
