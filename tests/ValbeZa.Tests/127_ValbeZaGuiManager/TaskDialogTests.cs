using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.TaskDialog;
using Xunit;

namespace ValbeZa.Tests.GuiManager
{
    public class TaskDialogTests
    {
        /// <summary>
        /// The task dialog shows its title, text and buttons and answers with the button clicked; a Notify handler
        /// that cancels a click keeps it open.
        /// </summary>
        [Fact]
        public void TaskDialogAnswersWithTheClickedButtonUnlessTheClickIsCancelled()
        {
            int answer = 0;
            string title = null, text = null;
            bool openAfterCancelledClick = false;
            var notifications = new List<TaskDialogNotification>();
            var thread = new Thread(() =>
            {
                var yes = new NPushButtonElement { Text = "Yes", DialogResult = DialogResult.Yes };
                var no = new NPushButtonElement { Text = "No", DialogResult = DialogResult.No };
                using (var dialog = new AlroniaTaskDialog { Title = "Orders", UserButtons = new[] { yes, no } })
                {
                    dialog.Content.Text = "Cancel all working orders?";
                    dialog.Notify += (sender, e) =>
                    {
                        notifications.Add(e.Notification);
                        if (e.Notification == TaskDialogNotification.ButtonClicked && sender == yes)
                            e.Cancel = true;
                    };
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (sender, e) =>
                    {
                        timer.Stop();
                        title = dialog.Text;
                        text = dialog.Content.Text;
                        yes.PerformClick();
                        openAfterCancelledClick = dialog.Visible;
                        no.PerformClick();
                    };
                    timer.Start();
                    answer = dialog.Show(null);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "the dialog was not answered");

            Assert.Equal("Orders", title);
            Assert.Equal("Cancel all working orders?", text);
            Assert.True(openAfterCancelledClick);
            Assert.Equal((int)DialogResult.No, answer);
            Assert.Equal(new[] { TaskDialogNotification.Created, TaskDialogNotification.ButtonClicked, TaskDialogNotification.ButtonClicked }, notifications.GetRange(0, 3).ToArray());
        }
    }
}
