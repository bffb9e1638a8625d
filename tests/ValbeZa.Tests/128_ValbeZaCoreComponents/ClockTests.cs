using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class ClockTests
    {
        /// <summary>
        /// The clock plug-in shows its time zones in the main window at the start, its face drawn from the
        /// program's clock image; once closed, its toolbar item shows a new one, and while open brings it to the front
        /// in its one document.
        /// </summary>
        [Fact]
        public void ClockShownAtStartAndAgainFromItsToolbarItemOnceClosed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-clock-" + Guid.NewGuid().ToString("N"));
            Control first = null, second = null;
            Exception error = null;
            int darkPixels = 0, documents = 0;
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
                        var face = all(first).OfType<PictureBox>().Single();
                        using (var bitmap = new Bitmap(face.Width, face.Height))
                        {
                            using (var graphics = Graphics.FromImage(bitmap))
                                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(face, new object[] { new PaintEventArgs(graphics, face.ClientRectangle) });
                            for (int x = 0; x < bitmap.Width; x++)
                                for (int y = 0; y < bitmap.Height; y++)
                                    if (bitmap.GetPixel(x, y).A > 0 && bitmap.GetPixel(x, y).GetBrightness() < 0.5f) darkPixels++;
                        }
                        first.GetType().GetMethod("Close", Type.EmptyTypes).Invoke(first, null);

                        window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Worldwide Clock").PerformClick();
                        second = clock();
                        window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Worldwide Clock").PerformClick();
                        var dock = (Nevron.UI.WinForm.Docking.NDockManager)window.GetType().GetProperty("DockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                        documents = dock.DocumentManager.Documents.Count(d => d.Client == second);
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
            Assert.True(darkPixels > 50, "the clock face is not drawn");
            Assert.NotNull(first);
            Assert.True(first.IsDisposed);
            Assert.NotNull(second);
            Assert.NotSame(first, second);
            Assert.Equal(1, documents);
        }

        /// <summary>
        /// Each tick the clock column's header takes the current time and is painted again, so it does not stay at
        /// the time of the last repaint.
        /// </summary>
        [Fact]
        public void ClockHeaderIsPaintedAgainWithEachTick()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-clock-" + Guid.NewGuid().ToString("N"));
            int repainted = 0;
            Exception error = null;
            var thread = new Thread(() => { try { StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
            {
                Func<Control, IEnumerable<Control>> all = null;
                all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                var control = Application.OpenForms.Cast<Form>().SelectMany(all).Last(c => c.GetType().Name == "CtlTimeZones" && !c.IsDisposed);
                var grid = all(control).OfType<DataGridView>().Single();
                Application.DoEvents();
                var header = grid.GetCellDisplayRectangle(grid.Columns["clockColumn"].Index, -1, false);
                grid.Invalidated += (s, e) => { if (e.InvalidRect.IntersectsWith(header)) repainted++; };
                control.GetType().GetMethod("OnTimerTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null, EventArgs.Empty });
            }); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.True(repainted > 0, "the clock column's header is not painted again when its time changes");
        }

        /// <summary>
        /// A right-click on the clock's grid opens its own menu (not the document tab's); a zone added through its Add
        /// command and the time-zone form is listed with its abbreviation and its time, and is still listed when the clock is opened again.
        /// A right-click on one selected zone opens the menu with Edit.
        /// </summary>
        [Fact]
        public void AddedTimeZoneShowsItsTimeAndIsKept()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-clock-" + Guid.NewGuid().ToString("N"));
            string shown = null, expected = null, abbreviation = null;
            bool kept = false, clockMenu = false, tabMenu = true, rowMenu = false;
            Exception error = null;
            var thread = new Thread(() => { try { StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
            {
                Func<Control, IEnumerable<Control>> all = null;
                all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
                Func<Control> clock = () => Application.OpenForms.Cast<Form>().SelectMany(all).LastOrDefault(c => c.GetType().Name == "CtlTimeZones" && !c.IsDisposed);
                Func<Control, DataGridViewRow> tokyo = c => all(c).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().SingleOrDefault(r => (string)r.Cells["tzId"].Value == "Asia/Tokyo");
                var control = clock();
                var answer = new System.Windows.Forms.Timer { Interval = 200 };
                answer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (form == null) return;
                    answer.Stop();
                    var zones = form.Controls.OfType<ComboBox>().Single();
                    zones.SelectedItem = zones.Items.Cast<TimeZoneInfo>().Single(z => z.Id == "Asia/Tokyo");
                    form.AcceptButton.PerformClick();
                };
                answer.Start();
                // The mouse passes over the grid's header (which clears the selection), then right-clicks where no row is.
                var grid = all(control).OfType<DataGridView>().Single();
                var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                Action<int, int, int, int> send = (msg, keys, x, y) => wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, msg, (IntPtr)keys, (IntPtr)(x | (y << 16))) });
                send(0x0200, 0, grid.Width / 2, 5);
                send(0x0204, 2, grid.Width - 5, grid.Height - 5);
                send(0x0205, 0, grid.Width - 5, grid.Height - 5);
                var menu = (ContextMenuStrip)control.GetType().GetField("contextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                clockMenu = menu.Visible;
                tabMenu = control.Parent.Parent.ContextMenuStrip.Visible;
                ((ToolStripMenuItem)menu.Items[1]).DropDownItems[0].PerformClick();
                answer.Dispose();
                // A right-click on the one selected zone opens the menu with Edit for it.
                menu.Close();
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                var cell = grid.GetCellDisplayRectangle(1, 0, true);
                send(0x0204, 2, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                send(0x0205, 0, cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                rowMenu = menu.Visible && ((ToolStripItem)control.GetType().GetField("editCommand", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control)).Available;
                menu.Close();
                shown = (string)tokyo(control)?.Cells["timeColumn"].Value;
                abbreviation = (string)tokyo(control)?.Cells["clockColumn"].Value;
                expected = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, "Asia/Tokyo").ToString("HH:mm");
                control.GetType().GetMethod("Close", Type.EmptyTypes).Invoke(control, null);
                window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Worldwide Clock").PerformClick();
                kept = tokyo(clock()) != null;
            }); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");

            Assert.Null(error);
            Assert.True(clockMenu, "a right-click on the grid does not open the clock's menu");
            Assert.False(tabMenu, "a right-click on the grid opens the document tab's menu");
            Assert.True(rowMenu, "a right-click on the selected zone does not open the menu with Edit");
            Assert.NotNull(shown);
            Assert.StartsWith(expected.Substring(0, 2), shown);
            Assert.Equal("JST", abbreviation);
            Assert.True(kept, "the added zone is not listed again");
        }
    }
}
