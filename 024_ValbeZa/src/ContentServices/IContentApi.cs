/*
 * Declares a disposable content API session with async methods for the overview, content queries,
 * questions and users. It also submits posts and sends messages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ContentServices;

internal interface IContentApi : ApiSessions.IApiSession, IDisposable
{
    public Task<ContentModels.ContentOverview> GetOverviewAsync();
    public Task<ContentResults.ContentQueryResult> QueryContentAsync(ContentQueries.ContentQuery query);
    public Task<Questions.QuestionList> GetQuestionsAsync();
    public Task SubmitPostAsync(Posts.PostRequest post);
    /// <summary>
    /// Takes any number of user ids in one call and returns them together as a single user list.
    /// </summary>
    public Task<Users.UserList> GetUsersAsync(IEnumerable<long> userIds);
    public Task SendMessageAsync(App.Accounts.Responses.AccountsResponse message);
}
