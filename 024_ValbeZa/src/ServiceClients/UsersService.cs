using System;
using System.Threading.Tasks;
using TraderProfiles;
using RestGateway;
using Services;
using Users;

namespace ServiceClients
{
    /// <summary>
    /// The users' part of the service: the signed-in user's own profile.
    /// </summary>
    internal class UsersService : RestClientBase, IUsersService
    {
        public UsersService(IApiServices services) : base(services)
        {
        }

        protected override string GetBaseUrl()
        {
            return GetConfig().BuildServiceUrl("api/").ToString();
        }

        public Task<TraderProfile> GetMeAsync()
        {
            return ExecuteAsync<TraderProfile>("users/api-resource-owner");
        }
    }
}
