using System;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls.EditTradingData;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class EditTradingDataTests
    {
        private static object Get(object o, string property) => o.GetType().GetProperty(property).GetValue(o);

        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        [Fact]
        public void ExecutionEditAppliesToTheCopyAndCancelRestoresIt()
        {
            var original = new ExecutionHistory { Id = 7, Price = 101.5, Quantity = 3, Commission = 1, LastChange = new DateTime(2024, 5, 2, 10, 0, 0) };
            using (var form = new Form())
            {
                var editor = new CtlEditExecutionHistory(original);
                form.Controls.Add(editor);
                form.Show();

                Assert.Equal(101.5m, Find<NumericUpDown>(editor, "nPrice").Value);
                Find<NumericUpDown>(editor, "nPrice").Value = 99.25m;
                Find<NButton>(editor, "btnApply").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(99.25, editor.Execution.Price);
                Assert.Equal(7, editor.Execution.Id);
                Assert.Equal(101.5, original.Price);

                Find<NButton>(editor, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.Equal(101.5, editor.Execution.Price);
            }
        }

        [Fact]
        public void OrderEditWorksOnACopyThatCancelResets()
        {
            var original = new Order { Price = 12.5, Quantity = 4 };
            using (var form = new Form())
            {
                var editor = new CtlEditOrder(original);
                form.Controls.Add(editor);
                form.Show();

                Assert.NotSame(original, editor.Order);
                Assert.Same(original, editor.OriginalOrder);
                editor.Order.Price = 13;
                Find<NButton>(editor, "btnCancel").PerformClick();
                Assert.Equal(12.5, editor.Order.Price);
                Assert.Equal(12.5, original.Price);
            }
        }

        [Fact]
        public void TradeStateDialogEditsACloneAndCancelDropsTheEdits()
        {
            var state = new TradeState { EntryPrice = 50, Quantity = 2 };
            var type = typeof(CtlTradeStateView).Assembly.GetType("TradeEditing.TradeEditDialog");
            using (var form = new Form())
            {
                var dialog = (Control)Activator.CreateInstance(type, state, EditTradingDataMode.EditAll);
                form.Controls.Add(dialog);
                form.Show();

                var current = (TradeState)Get(dialog, "CurrentState");
                Assert.NotSame(state, current);
                Assert.Equal(50, current.EntryPrice);
                Assert.Same(current, dialog.Controls.OfType<CtlTradeStateView>().Single().TradeState);
                current.EntryPrice = 55;
                Find<NButton>(dialog, "btnOk").PerformClick();
                Assert.True((bool)Get(dialog, "IsDirty"));
                Assert.Equal(50, state.EntryPrice);

                Find<NButton>(dialog, "btnCancel").PerformClick();
                Assert.False((bool)Get(dialog, "IsDirty"));
                Assert.Equal(50, ((TradeState)Get(dialog, "CurrentState")).EntryPrice);
            }
        }

        /// <summary>
        /// A trade's Edit Comment: the dialog shows the comment editor, and what the user writes there comes back on OK.
        /// </summary>
        [Fact]
        public void TradeCommentDialogShowsItsEditorAndReturnsTheEdit()
        {
            using (var timer = new Timer { Interval = 100 })
            {
                var showsIt = false;
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<ValbeZa.Controls.CtlEditComment>().Any());
                    if (form == null)
                        return;
                    timer.Stop();
                    var editor = form.Controls.OfType<ValbeZa.Controls.CtlEditComment>().Single().Controls.OfType<ValbeZa.Controls.Rtf.RTFEditor>().FirstOrDefault();
                    showsIt = editor != null && editor.Visible && editor.Width > 0 && editor.Height > 0;
                    editor?.Editor.AppendText("Filled early");
                    form.DialogResult = DialogResult.OK;
                };
                timer.Start();

                var rtf = ValbeZa.Controls.CtlEditComment.EditTradeComment(null, (ITradingTrade)new ValbeZa.Helper.TradingManager.Trade());

                Assert.True(showsIt);
                Assert.Contains("Filled early", rtf);
            }
        }
    }
}
