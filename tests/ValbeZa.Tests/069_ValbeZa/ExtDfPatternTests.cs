using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using Xunit;

namespace ValbeZa.Tests.ExtDfPattern
{
    public class ExtDfPatternTests
    {
        /// <summary>
        /// A bridge the way the bridge programs are written: it connects through ExtDfClient with the
        /// pipe names it is started with and answers a login with the login in capitals and its
        /// connection name.
        /// </summary>
        private const string BridgeSource = @"
using System;
using System.Threading;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;

class Bridge : ICallbackProcessor
{
    static ExtDfClient client;
    static readonly ManualResetEvent closed = new ManualResetEvent(false);

    static void Main(string[] args)
    {
        client = new ExtDfClient(new Bridge(), args);
        client.Connect();
        closed.WaitOne();
    }

    public void ProcessMessage(IMessage msg)
    {
        var login = msg as LoginMsg;
        if (login != null)
            client.SendMessage(new LoginMsg { Login = login.Login.ToUpperInvariant(), Password = client.ConnectionName });
    }

    public void OnConnected() { }
    public void OnDisconnected() { closed.Set(); }
    public void OnError(Exception ex) { closed.Set(); }
}";

        private sealed class Processor : ICallbackProcessor
        {
            public bool Connected, Disconnected;
            public void ProcessMessage(IMessage msg) { }
            public void OnConnected() { Connected = true; }
            public void OnDisconnected() { Disconnected = true; }
            public void OnError(Exception ex) { }
        }

        /// <summary>
        /// The plug-in side starts the bridge program, which connects over the two named pipes; a
        /// message sent each way arrives whole, and stopping closes the link and ends the bridge.
        /// </summary>
        [Fact]
        public void BridgeAnswersOverThePipes()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var exe = Path.Combine(folder, "ExtDfBridge-" + Guid.NewGuid().ToString("N") + ".exe");
            var references = new[] { typeof(object), typeof(Uri), typeof(ExtDfServer) }.Select(t => MetadataReference.CreateFromFile(t.Assembly.Location));
            var compilation = CSharpCompilation.Create(Path.GetFileNameWithoutExtension(exe), new[] { CSharpSyntaxTree.ParseText(BridgeSource) }, references,
                new CSharpCompilationOptions(OutputKind.ConsoleApplication));
            var emitted = compilation.Emit(exe);
            Assert.True(emitted.Success, string.Join("\n", emitted.Diagnostics));

            var processor = new Processor();
            var exited = false;
            using (var server = new ExtDfServer(processor))
            using (var reply = server.CreateWaiter<LoginMsg>())
            {
                server.ChildProcessExited += (s, e) => exited = true;
                server.Start(exe, "Paper");
                Assert.True(processor.Connected);

                server.SendMessage(new LoginMsg { Login = "trader", Password = "secret" });
                Assert.True(reply.Wait(20000));
                Assert.Equal("TRADER", reply.Message.Login);
                Assert.Equal("Paper", reply.Message.Password);

                server.Stop(10000);
                for (var i = 0; i < 100 && !exited; i++)
                    System.Threading.Thread.Sleep(50);
                Assert.True(exited);
            }

            File.Delete(exe);
        }

        private sealed class Resender : ICallbackProcessor
        {
            public ExtDfClient Client;
            public int Errors;
            public void ProcessMessage(IMessage msg) { }
            public void OnConnected() { }
            public void OnDisconnected() { }
            public void OnError(Exception ex) { Errors++; Client.SendMessage(new ExceptionMsg(ex)); }
        }

        /// <summary>
        /// A write on a link that is gone is reported once, even when the error handler sends the
        /// error over the link, as the bridge programs do.
        /// </summary>
        [Fact]
        public void FailedSendIsReportedOnce()
        {
            string input = Guid.NewGuid().ToString("N"), output = Guid.NewGuid().ToString("N");
            var processor = new Resender();
            processor.Client = new ExtDfClient(processor, new[] { "-i", input, "-o", output, "-c", "Paper" });
            using (var serverIn = new NamedPipeServerStream(output, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            using (var serverOut = new NamedPipeServerStream(input, PipeDirection.Out, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                var accepted = Task.WhenAll(serverIn.WaitForConnectionAsync(), serverOut.WaitForConnectionAsync());
                processor.Client.Connect();
                accepted.Wait();
            }

            processor.Client.SendMessage(new LoginMsg { Login = "trader", Password = "secret" });
            Assert.Equal(1, processor.Errors);
        }

        /// <summary>
        /// A bridge started without its pipes (the TordeLin wrapper run by hand) fails to connect and
        /// sends that error over the link, which never connected: nothing is sent and no error is
        /// reported, so the bridge shows the connect error itself.
        /// </summary>
        [Fact]
        public void SendBeforeTheLinkConnectsReportsNothing()
        {
            var processor = new Resender();
            processor.Client = new ExtDfClient(processor, new string[0]);
            var error = Assert.ThrowsAny<Exception>(() => processor.Client.Connect());
            processor.Client.SendException(error);
            Assert.Equal(0, processor.Errors);
        }
    }
}
