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

        /// <summary>
        /// A script creates an indicator by name with its parameters (given as text, converted to the parameter's type);
        /// an unknown indicator gives null and a parameter the indicator lacks is refused.
        /// </summary>
        [Fact]
        public void ScriptCreatesAnIndicatorByNameWithItsParameters()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-api-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var script = new EmptyIndicator();

            var sma = Assert.IsType<SMA>(script.CreateIndicator("SMA", new[] { new ApiDataCombineBase.ParamSetup("Period", "3") }));
            Assert.Equal(3, sma.Period);
            Assert.Null(script.CreateIndicator("NoSuchIndicator"));
            Assert.Throws<ArgumentException>(() => script.CreateIndicator("SMA", new[] { new ApiDataCombineBase.ParamSetup("Length", 3) }));
        }
    }
}
