using System;
using System.IO;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.TordeLin;
using Xunit;

namespace ValbeZa.Tests.TordeLinWrapper
{
    public class WrapperPipeTests
    {
        private sealed class Processor : ICallbackProcessor
        {
            public void ProcessMessage(IMessage msg) { }
            public void OnConnected() { }
            public void OnDisconnected() { }
            public void OnError(Exception ex) { }
        }

        /// <summary>
        /// The wrapper program answers a tick request over the pipes: with no history server (the
        /// broker's stand-in refuses the login) the reply carries the request's id and symbol and no
        /// ticks.
        /// </summary>
        [Fact]
        public void TickRequestIsAnswered()
        {
            var folder = Path.GetDirectoryName(new Uri(typeof(TordeLinDatafeedManager).Assembly.CodeBase).LocalPath);
            using (var server = new ExtDfServer(new Processor()))
            using (var reply = server.CreateWaiter<TicksResponseMsg>())
            {
                server.Start(Path.Combine(folder, "ValbeZa.TordeLin.Wrapper.exe"), "Paper");
                try
                {
                    server.SendMessage(new LoginMsg { Login = "trader", Password = "secret" });
                    server.SendMessage(new TicksRequestMsg { RequestId = 7, Symbol = "IBM", FromDate = DateTime.Today.AddDays(-1), ToDate = DateTime.Today });
                    Assert.True(reply.Wait(30000));
                    Assert.Equal(7, reply.Message.RequestId);
                    Assert.Equal("IBM", reply.Message.Symbol);
                    Assert.Null(reply.Message.ErrorMsg);
                    Assert.Empty(reply.Message.Ticks);
                }
                finally
                {
                    server.Stop(10000);
                }
            }
        }

        /// <summary>
        /// Starts a bridge program from the test's folder on a host's pipes, as the plug-ins do, logs in
        /// and hands back the text of the refusal the program answers with.
        /// </summary>
        internal static string LoginRefusal(string exe)
        {
            var folder = Path.GetDirectoryName(new Uri(typeof(TordeLinDatafeedManager).Assembly.CodeBase).LocalPath);
            using (var server = new ExtDfServer(new Processor()))
            using (var reply = server.CreateWaiter<ExceptionMsg>())
            {
                server.Start(Path.Combine(folder, exe), "Paper");
                try
                {
                    var login = new LoginMsg { Login = "trader", Password = "secret" };
                    login["LogFile"] = Path.Combine(Path.GetTempPath(), exe + ".log");
                    server.SendMessage(login);
                    Assert.True(reply.Wait(30000));
                    return reply.Message.Message;
                }
                finally
                {
                    server.Stop(10000);
                }
            }
        }

        /// <summary>
        /// The feed launcher starts the same wrapper on the plug-in's pipe arguments: a login is
        /// answered over the pipe with the broker stand-in's refusal.
        /// </summary>
        [Fact]
        public void FeedLauncherAnswersTheLogin()
        {
            Assert.Contains("Login of 'trader' refused", LoginRefusal("ValbeZa.TordeLin.FeedLauncher.exe"));
        }
    }
}
