using System;
using System.IO;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.ZendaRiaServices;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaSignInTests
    {
        /// <summary>
        /// The community plug-in that the core creates signs in at the stand-in (its server location set with
        /// -p ZendaRia=...): the sign-in is refused with the service's reason, and the status stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedSignInLeavesTheStatusDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var manager = core.ZendaRiaManager;
                var authenticator = (ZendaRiaApiAuthenticator)manager.ApiAuthenticator;

                var refusal = Assert.Throws<AggregateException>(() => Task.Run(() => authenticator.SignInAsync(new YardsLoginData("user@example.com", "secret"))).Wait());
                Assert.Equal("The user credentials were incorrect.", Assert.IsType<ZendaRiaAuthServiceException>(refusal.InnerException).Message);

                Task.Run(() => manager.ForceUserToSignIn()).Wait();
                Assert.False(authenticator.IsAuthenticated);
                Assert.Equal(ZendaRiaConnectionStatus.Disconnected, authenticator.GetZendaRiaConnectionStatus());
                Assert.Null(Task.Run(() => manager.GetAuthenticatedProfileAsync()).Result);
                Assert.Contains("POST /api/oauth/token", server.Requests);
            }
        }
    }
}
