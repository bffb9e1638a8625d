using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class TimerServiceTests
    {
        /// <summary>
        /// The core's timer service ticks a callback on the GUI thread at its interval with the state it
        /// was registered with, until it is stopped.
        /// </summary>
        [Fact]
        public void CallbackTicksUntilStopped()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-timers-" + Guid.NewGuid().ToString("N"));
            var ticks = 0;
            var ticksAfterStop = -1;
            object state = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var core = new ACore();
                    core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                    TimerTickHandler callback = (service, timeout, s) => { ticks++; state = s; };
                    core.TimerService.StartTicking(30, callback, "state");
                    Pump(() => ticks >= 3);
                    core.TimerService.StopTicking(callback);
                    var stopped = ticks;
                    Pump(() => false, 300);
                    ticksAfterStop = ticks - stopped;
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Null(error);
            Assert.True(ticks >= 3);
            Assert.Equal("state", state);
            Assert.Equal(0, ticksAfterStop);
        }

        private static void Pump(Func<bool> done, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }
}
