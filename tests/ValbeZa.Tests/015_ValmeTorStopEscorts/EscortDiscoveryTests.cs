using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValmeTor.PreferenceManager;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class EscortDiscoveryTests
    {
        /// <summary>
        /// The API manager lists the escorts of the escort dlls, and the escort manager creates one by
        /// its full name.
        /// </summary>
        [Fact]
        public void TheApiManagerListsTheEscortsAndTheEscortManagerCreatesOneByName()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-escorts-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.Contains(core.ApiManager.Indicator, t => t.Name == "Entry_JoJo");
            Assert.Contains(core.ApiManager.Indicator, t => t.Name == "Target_MultipleRisk3Levels");
            var escort = new EscortManager(core).GetEscortObject(null, "Stop_", "Stop_ValmeTor.StopEscorts.Stop_InitialRisk,1");
            Assert.IsType<Stop_InitialRisk>(escort);
        }
    }
}
