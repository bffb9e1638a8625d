using System;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class AlroniaTimerTests
    {
        /// <summary>
        /// A timer started on the core's timer service raises no Tick once it is stopped.
        /// </summary>
        [Fact]
        public void StopEndsTheTicksOfTheCoresTimerService()
        {
            TimerTickHandler registered = null;
            var service = new Mock<ITimerService>();
            service.Setup(s => s.StartTicking(It.IsAny<int>(), It.IsAny<TimerTickHandler>()))
                .Callback<int, TimerTickHandler>((timeout, callback) => registered = callback);
            service.Setup(s => s.StopTicking(It.IsAny<TimerTickHandler>()))
                .Callback<TimerTickHandler>(callback => { if (Equals(callback, registered)) registered = null; });
            service.Setup(s => s.StopTicking(It.IsAny<int>(), It.IsAny<TimerTickHandler>()))
                .Callback<int, TimerTickHandler>((timeout, callback) => { if (Equals(callback, registered)) registered = null; });
            var core = new Mock<ICore>();
            core.Setup(c => c.TimerService).Returns(service.Object);

            using (var timer = new AlroniaTimer())
            {
                var ticks = 0;
                timer.Tick += (sender, e) => ticks++;
                timer.Start(core.Object);
                registered(service.Object, 100, null);
                timer.Stop();
                registered?.Invoke(service.Object, 100, null);

                Assert.Equal(1, ticks);
            }
        }
    }
}
