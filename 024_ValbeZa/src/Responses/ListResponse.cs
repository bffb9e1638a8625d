/*
 * Response whose data field holds a list of ParticipantInfo2 entries.
 */
using System.Collections.Generic;
using Wrappers;

namespace Responses
{
    class ListResponse : DataWrapper<List<ParticipantInfos.ParticipantInfo2>>
    {
    }
}
