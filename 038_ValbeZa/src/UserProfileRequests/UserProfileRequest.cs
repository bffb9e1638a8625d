/*
 * Fetches the user's profile and returns the account numbers it lists as strings. Non-OK replies
 * and parse failures become error responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ApiRequests;
using Newtonsoft.Json;

namespace UserProfileRequests
{
    class UserProfileRequest : ApiRequestBase<GetUserProfileResponse>
    {
        public override RequestKind Kind { get { return RequestKind.UserData; } }
        public override string Route { get { return "user/profile"; } }
        protected override GetUserProfileResponse ParseResponse(RawResponse a)
        {
            if (a.StatusCode != System.Net.HttpStatusCode.OK) return new GetUserProfileResponse(a.Request, ExtractFaultMessage(a));

            try
            {
                dynamic ev = JsonConvert.DeserializeObject<AccountProfileEventDTO>(a.Content);

                GetUserProfileResponse result;

                // The account member may arrive as a JSON array or as a single object. Both are
                // converted to AccountDTO values and reduced to their account_number strings, so a
                // single object still gives a one-element list.
                if (ev.profile.account is Newtonsoft.Json.Linq.JArray)
                {
                     result = new GetUserProfileResponse() { Accounts = ((Newtonsoft.Json.Linq.JArray)ev.profile.account).ToObject<List<AccountDTO>>().Select(acc => acc.account_number.ToString()).ToList() };
                }
                else
                {
                    // A value that is not a JObject fails this cast, and the catch reports the
                    // exception.
                    result = new GetUserProfileResponse() { Accounts = new List<AccountDTO>() { ((Newtonsoft.Json.Linq.JObject)ev.profile.account).ToObject<AccountDTO>() }.Select(acc => acc.account_number.ToString()).ToList() };
                }
                return result;

            }
            catch (Exception ex)
            {
                return new GetUserProfileResponse(a.Request, ex.ToString());
            }
        }
        
    }
}
