using ValbeZa.Tests.TordeLinWrapper;
using Xunit;

namespace ValbeZa.Tests.TradingTechnologiesLauncher
{
    public class LauncherPipeTests
    {
        /// <summary>
        /// The launcher starts the wrapper's client on the plug-in's pipe arguments: a login is
        /// answered over the pipe with the API stand-in's refusal.
        /// </summary>
        [Fact]
        public void LauncherAnswersTheLogin()
        {
            Assert.Contains("TT Login failed: no login server answers for user trader", WrapperPipeTests.LoginRefusal("ValbeZa.TradingTechnologies.Launcher.exe"));
        }
    }
}
