using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.API.ScanningEscort;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.API.ScanningEscort.Popups;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScanToolEditorTests
    {
        /// <summary>
        /// A simple comparison's editor opens on its plain comparison with no bar count; picking a cross shows the
        /// count, and OK gives the tool the cross within the bars typed. Opened again, it shows that count.
        /// </summary>
        [Fact]
        public void SimpleComparisonEditorKeepsTheCrossBarCount()
        {
            var tool = new ScanToolSimpleCondition();
            using (var form = new Form())
            {
                var view = tool.CreatePopupView(null);
                form.Controls.Add(view);
                form.Show();
                var count = (CtlCount)view.Controls.Find("ctlCount", true)[0];
                Assert.False(count.Visible);
                ((ComboBox)view.Controls.Find("opCombo", true)[0]).SelectedItem = "cr-a";
                Assert.True(count.Visible);
                count.Count = 3;
                view.Controls.Find("_cbLeft", true)[0].Text = "Close";
                view.Controls.Find("_cbRight", true)[0].Text = "Open";
                ((Button)view.Controls.Find("_btnOk", true)[0]).PerformClick();

                var cross = Assert.IsType<ScanLexemCrossOperation>(tool.Operation);
                Assert.Equal(ScanCrossOperation.CrossAbove, cross.Operation);
                Assert.Equal(3, cross.Period);
                Assert.Equal("Close cr-a Open", tool.ToString());

                var again = tool.CreatePopupView(null);
                form.Controls.Add(again);
                Assert.Equal(3, ((CtlCount)again.Controls.Find("ctlCount", true)[0]).Count);
            }
        }

        /// <summary>
        /// Esc in an editor's popup closes it and leaves the tool as it was.
        /// </summary>
        [Fact]
        public void EscClosesTheEditorPopup()
        {
            var tool = new ScanToolSimpleCondition();
            var before = tool.ToString();
            var view = tool.CreatePopupView(null);
            var popup = new ScanToolPopupHost<ScanToolPopupView>(view);
            var closed = false;
            popup.FormClosed += (s, e) => closed = true;
            using (var form = new Form())
            {
                form.Show();
                popup.Show(form, new System.Drawing.Point(0, 0));
                var handled = (bool)typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { Keys.Escape });
                Assert.True(handled);
                Assert.True(closed);
                Assert.Equal(before, tool.ToString());
            }
        }

        /// <summary>
        /// In an advanced calculation's editor the up button moves the selected line above the one before it, the
        /// down button back, and remove drops it.
        /// </summary>
        [Fact]
        public void MoveAndRemoveButtonsChangeTheLines()
        {
            var tool = new ScanToolAdvCalculation(new ScanLexem[]
            {
                new ScanLexemSerie(ScanSerieType.High, null, null, null), new ScanLexemArifmeticOperation(ScanArifmeticOperation.Minus), new ScanLexemSerie(ScanSerieType.Low, null, null, null)
            });
            using (var form = new Form())
            {
                var view = tool.CreatePopupView(null);
                form.Controls.Add(view);
                form.Show();
                var grid = (DataGridView)view.Controls.Find("_dgvEntry", true)[0];
                Func<string[]> lines = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["_dgcEntry"].Value)).ToArray();
                Action<string> click = name => ((Button)view.Controls.Find(name, true)[0]).PerformClick();
                grid.Rows[2].Selected = true;
                click("btnMoveUp");
                Assert.Equal(new[] { "High", "Low", "-" }, lines());
                click("btnMoveDown");
                Assert.Equal(new[] { "High", "-", "Low" }, lines());
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                click("btnRemove");
                Assert.Equal(new[] { "High", "Low" }, lines());
            }
        }
        /// <summary>
        /// Save in an advanced calculation's editor copies its lines; Load of that text in another editor, in its popup,
        /// gives the same lines (the popup stays open while the Load dialog is up, though a click in the dialog is a
        /// click outside it), and OK the same calculation.
        /// </summary>
        [Fact]
        public void SavedLinesLoadBackAsTheSameCalculation()
        {
            var tool = new ScanToolAdvCalculation(new ScanLexem[]
            {
                new ScanLexemSerie(ScanSerieType.Close, null, null, null), new ScanLexemArifmeticOperation(ScanArifmeticOperation.Minus), new ScanLexemSerie(ScanSerieType.Open, null, null, null)
            });
            var loaded = new ScanToolAdvCalculation(new ScanLexem[0]);
            using (var form = new Form())
            {
                var view = tool.CreatePopupView(null);
                form.Controls.Add(view);
                form.Show();
                ((Button)view.Controls.Find("_buttonSave", true)[0]).PerformClick();
                var saved = Clipboard.GetText();

                var again = loaded.CreatePopupView(null);
                var popup = new ScanToolPopupHost<ScanToolPopupView>(again);
                popup.Show(form, new System.Drawing.Point(0, 0));
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<LoadDataDialog>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    timer.Dispose();
                    popup.Close(ToolStripDropDownCloseReason.AppClicked);
                    dialog.Controls.Find("Data", true)[0].Text = saved;
                    dialog.DialogResult = DialogResult.OK;
                };
                timer.Start();
                ((Button)again.Controls.Find("_buttonLoad", true)[0]).PerformClick();
                Assert.True(popup.Visible);
                ((Button)again.Controls.Find("_btnOk", true)[0]).PerformClick();
            }

            Assert.Equal("[Close - Open]", loaded.ToString());
        }
    }
}
