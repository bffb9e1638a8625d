using System.Linq;
using System.Windows.Forms;
using Moq;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValmeTor.PreferenceManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtrEditSoundSettingsTests
    {
        /// <summary>
        /// The test button beeps for the beep entry and plays no sound file named after it.
        /// </summary>
        [Fact]
        public void TheTestButtonBeepsForTheBeepEntry()
        {
            var previous = CoreInstanse.Current;
            var sounds = new Mock<ISoundsManager>();
            var core = new Mock<ICore>();
            core.Setup(c => c.SoundsManager).Returns(sounds.Object);
            CoreInstanse.SetCore(core.Object);
            try
            {
                using (var form = new Form())
                {
                    var control = new CtrEditSoundSettings();
                    form.Controls.Add(control);
                    form.Show();
                    control.SetSoundSettings(new SoundSettings { Sound = "Beep", IntervalSeconds = 0 });

                    control.Controls.OfType<Button>().Single(b => b.Name == "btnSound").PerformClick();

                    sounds.Verify(s => s.PlaySound(It.IsAny<string>(), It.IsAny<bool>()), Times.Never());
                }
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }
    }
}
