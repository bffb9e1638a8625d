/*
 * Wraps a list of challenges as the payload of a data response.
 */
using System.Collections.Generic;
using Challenges;
namespace ChallengeModels{
internal class ChallengeList : DataResponses.DataResponse<List<Challenge>>
    {
    }
}
