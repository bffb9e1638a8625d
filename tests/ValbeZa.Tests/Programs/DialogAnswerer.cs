using System;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Tests
{
    /// <summary>
    /// While alive, clicks the Yes or OK button of every message box that opens over the given form
    /// (the boxes run their loop on the test's thread, where this timer ticks).
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };

        public int Answered { get; private set; }

        public DialogAnswerer(Form owner)
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != owner).ToList())
                {
                    var button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes")
                                 ?? box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
                    if (button != null)
                    {
                        Answered++;
                        button.PerformClick();
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
