using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class ExceptionDialogTests
    {
        /// <summary>
        /// The exception dialog shows the exception's message with its inner one (a plain message
        /// box while no program runs); a cancelled operation shows nothing.
        /// </summary>
        [Fact]
        public void ExceptionDialogShowsTheMessagesAndNothingForACancellation()
        {
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(null);
            var dialogs = 0;
            string text = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // A watchdog closes each message box that opens, keeping its text (Mono's
                    // message box holds it in this field).
                    var before = Application.OpenForms.Cast<Form>().ToList();
                    var timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += (sender, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                        if (box == null)
                            return;
                        dialogs++;
                        text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
                        box.Close();
                    };
                    timer.Start();

                    GUIHelper.ShowExceptionDialog(new AggregateException(new OperationCanceledException("The request was cancelled")));
                    GUIHelper.ShowExceptionDialog(new InvalidOperationException("The order was not sent", new WebException("The server did not answer")));
                    timer.Dispose();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            var ended = thread.Join(TimeSpan.FromMinutes(1));
            CoreInstanse.SetCore(previous);

            Assert.True(ended, "the dialog was not closed");
            Assert.Null(error);
            Assert.Equal(1, dialogs);
            Assert.Equal("The order was not sent" + Environment.NewLine + "The server did not answer", text);
        }

        /// <summary>
        /// A programming error's text carries its stack trace; an error meant for the user (the
        /// program's own) is its message alone.
        /// </summary>
        [Fact]
        public void StackTraceOnlyForProgrammingErrors()
        {
            Exception fault = null, refusal = null;
            try { ((string)null).Trim(); } catch (Exception e) { fault = e; }
            try { throw new ApplicationException("Not enough margin"); } catch (Exception e) { refusal = e; }

            Assert.StartsWith(fault.Message + Environment.NewLine + Environment.NewLine + typeof(NullReferenceException).FullName, GUIHelper.GetExceptionText(fault));
            Assert.Contains(nameof(StackTraceOnlyForProgrammingErrors), GUIHelper.GetExceptionText(fault));
            Assert.Equal("Not enough margin", GUIHelper.GetExceptionText(refusal));
        }
    }
}
