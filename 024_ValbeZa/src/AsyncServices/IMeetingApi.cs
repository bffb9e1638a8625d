using System;
using MeetingServiceShapes;
using System.Threading.Tasks;
using EBQgKSYcYEDDOt3GLWC;
using KjrhvtYvjpt0Apa01qT;
using CdjgXoIvGY4MOW7Awah;
using VaFRWwYlnttD03tK3Tq;
using App.Accounts;
using ueQ9VXFJWlX5je9mlrh;
using System.Collections.Generic;
using W2DQrbIYl9CDR2JQyGN;

namespace AsyncServices
{
	internal interface IMeetingApi : IServiceBase, IDisposable
	{
		/// <summary>
		/// Every member is asynchronous, so callers must await the task to see results or failures.
		/// </summary>
		Task<MeetingPage> GetMeetingPageAsync();

		Task<MeetingResult> QueryMeetingsAsync(MeetingQuery query);

		Task<MeetingSummary> GetSummaryAsync();

		Task UpdateMeetingAsync(MeetingUpdate update);

		/// <summary>
		/// Takes a sequence of ids and returns one batch result rather than a task per meeting.
		/// </summary>
		Task<MeetingBatchResult> GetMeetingsByIdsAsync(IEnumerable<long> meetingIds);

		Task CreateMeetingAsync(AccountsContainer accounts);
	}
}
