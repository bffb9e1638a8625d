using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class ClockTests
    {
        /// <summary>
        /// The clock plug-in shows its time zones in the main window at the start; once closed, its toolbar item
        /// shows a new one.
        /// </summary>
        [Fact]
        public void ClockShownAtStartAndAgainFromItsToolbarItemOnceClosed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-clock-" + Guid.NewGuid().ToString("N"));
            Control first = null, second = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                    {
                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                        Func<Control> clock = () => Application.OpenForms.Cast<Form>().SelectMany(all).LastOrDefault(c => c.GetType().Name == "CtlTimeZones" && !c.IsDisposed);
                        first = clock();
                        first.GetType().GetMethod("Close", Type.EmptyTypes).Invoke(first, null);

                        window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Worldwide Clock").PerformClick();
                        second = clock();
                    });
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.NotNull(first);
            Assert.True(first.IsDisposed);
            Assert.NotNull(second);
            Assert.NotSame(first, second);
        }
    }
}
