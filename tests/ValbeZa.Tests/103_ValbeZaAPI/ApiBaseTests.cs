using System;
using System.IO;
using ValbeZa.API;
using ValbeZa.Core;
using ValbeZa.Custom;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ApiBaseTests
    {
        /// <summary>
        /// A script object reaches the core through the API manager the core loaded as a main plug-in.
        /// </summary>
        [Fact]
        public void ScriptReachesTheCoreThroughItsApiManager()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-api-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.IsType<ApiManager>(core.ApiManager);
            Assert.Same(core, new EmptyIndicator().Core);
        }
    }
}
