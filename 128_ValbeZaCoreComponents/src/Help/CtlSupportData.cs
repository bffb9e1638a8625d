using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents.Help
{
    /// <summary>
    /// The support-ticket dialog: the user's name, reply address, ticket number and summary, which files go with
    /// the ticket, and attachments. Send packs the files and uploads them with the ticket; the outcome shows in
    /// the status line.
    /// </summary>
    internal sealed class CtlSupportData : AlroniaBaseUserControl, SupportDataPacker.ISupportDataOption
    {
        private const int MaxFileSizeMegabytes = 100;

        private readonly ICore core;
        private readonly TextBox userNameBox = new TextBox { Width = 300 };
        private readonly TextBox emailBox = new TextBox { Width = 300 };
        private readonly TextBox ticketNoBox = new TextBox { Width = 300 };
        private readonly TextBox summaryBox = new TextBox { Width = 300, Height = 60, Multiline = true };
        private readonly CheckBox logsBox = new CheckBox { Text = "Logs", Checked = true, AutoSize = true };
        private readonly NumericUpDown logsDaysBox = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 3, Width = 60 };
        private readonly CheckBox ordersLogsBox = new CheckBox { Text = "Orders logs", AutoSize = true };
        private readonly NumericUpDown ordersLogsDaysBox = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 3, Width = 60 };
        private readonly CheckBox workspaceBox = new CheckBox { Text = "Active workspace", Checked = true, AutoSize = true };
        private readonly CheckBox instrumentsBox = new CheckBox { Text = "Open instruments", AutoSize = true };
        private readonly CheckBox configsBox = new CheckBox { Text = "Configuration", Checked = true, AutoSize = true };
        private readonly CheckBox userDirectoryBox = new CheckBox { AutoSize = true };
        private readonly CheckBox dataDirectoryBox = new CheckBox { AutoSize = true };
        private readonly ListBox attachmentsBox = new ListBox { Width = 300, Height = 50 };
        private readonly Button attachButton = new Button { AutoSize = true };
        private readonly Button sendButton = new Button { Text = "Send", AutoSize = true };
        private readonly Button cancelButton = new Button { Text = "Cancel", AutoSize = true };
        private readonly Label statusLabel = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0) };
        private CancellationTokenSource sending;

        public CtlSupportData(ICore core)
        {
            this.core = core;
            userNameBox.Text = Environment.UserName;
            emailBox.Text = core.LicenseValidator?.UserEmail;
            userDirectoryBox.Text = Resources.Str_Help_UserDirectory;
            dataDirectoryBox.Text = Resources.Str_Help_DataDirectory;
            attachButton.Text = Resources.Str_CtlSupportData_ChooseScreenshotOrAttachment;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Name", AutoSize = true });
            layout.Controls.Add(userNameBox);
            layout.Controls.Add(new Label { Text = Resources.Str_CtlSupportData_ReplyToYourTicketWillBeSentTo, AutoSize = true });
            layout.Controls.Add(emailBox);
            layout.Controls.Add(new Label { Text = "Ticket number", AutoSize = true });
            layout.Controls.Add(ticketNoBox);
            layout.Controls.Add(new Label { Text = "Summary *", AutoSize = true });
            layout.Controls.Add(summaryBox);
            layout.Controls.Add(logsBox);
            layout.Controls.Add(logsDaysBox);
            layout.Controls.Add(ordersLogsBox);
            layout.Controls.Add(ordersLogsDaysBox);
            layout.Controls.Add(workspaceBox);
            layout.Controls.Add(instrumentsBox);
            layout.Controls.Add(configsBox);
            layout.Controls.Add(userDirectoryBox);
            layout.Controls.Add(dataDirectoryBox);
            layout.Controls.Add(new Label());
            layout.Controls.Add(attachButton);
            layout.Controls.Add(attachmentsBox);
            layout.Controls.Add(sendButton);
            layout.Controls.Add(cancelButton);
            layout.Controls.Add(statusLabel);
            layout.SetColumnSpan(statusLabel, 2);
            Controls.Add(layout);
            Size = new System.Drawing.Size(460, 440);
            attachButton.Click += (sender, e) => ChooseAttachment();
            sendButton.Click += async (sender, e) => await SendAsync();
            cancelButton.Click += (sender, e) => Cancel();
        }

        public bool SendLogs => logsBox.Checked;
        public int SendLogsDays => (int)logsDaysBox.Value;
        public bool SendOrdersLogs => ordersLogsBox.Checked;
        public int SendOrdersLogsDays => (int)ordersLogsDaysBox.Value;
        public bool SendActiveWorkspace => workspaceBox.Checked;
        public bool SendCurrentOpenInstruments => instrumentsBox.Checked;
        public bool SendConfigs => configsBox.Checked;
        public bool SendUserDirectory => userDirectoryBox.Checked;
        public bool SendDataDirectory => dataDirectoryBox.Checked;
        public List<string> AttachmentsToSend => attachmentsBox.Items.Cast<string>().ToList();

        /// <summary>
        /// The outcome of the last step, as shown.
        /// </summary>
        public string Status => statusLabel.Text;

        private void ChooseAttachment()
        {
            using (var dialog = new OpenFileDialog { Title = Resources.Str_CtlSupportData_ChooseScreenshotOrAttachment, Multiselect = true })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    attachmentsBox.Items.AddRange(dialog.FileNames.Cast<object>().ToArray());
            }
        }

        private void Cancel()
        {
            if (sending != null)
            {
                statusLabel.Text = Resources.Str_CtlSupportData_Canceling;
                sending.Cancel();
            }
            else
                FindForm()?.Close();
        }

        private async System.Threading.Tasks.Task SendAsync()
        {
            if (string.IsNullOrWhiteSpace(summaryBox.Text) || string.IsNullOrWhiteSpace(emailBox.Text))
            {
                statusLabel.Text = Resources.Str_CtlSupportData_FillRequiredFields;
                return;
            }
            var ticket = new SupportTicketConfiguration
            {
                CustomerNumber = core.LicenseValidator?.ActivationKeyClean ?? "",
                Key = core.LicenseValidator?.ActivationKey ?? "",
                UserName = userNameBox.Text + " <" + emailBox.Text + ">",
                TicketNo = ticketNoBox.Text,
                Summary = summaryBox.Text
            };
            if (string.IsNullOrEmpty(ticket.Url))
            {
                statusLabel.Text = Resources.Str_CtlSupportData_ConnectionToSupportServerNotEstablished;
                return;
            }
            sendButton.Enabled = false;
            sending = new CancellationTokenSource();
            statusLabel.Text = Resources.Str_CtlSupportData_CompressingSentData + " " + Resources.CtlSupportData_PleaseDoNotCloseThis;
            string zipFile = null;
            try
            {
                zipFile = await new SupportDataPacker(core, this).CreateZipFileAsync(sending.Token);
                if (new FileInfo(zipFile).Length > MaxFileSizeMegabytes * 1024L * 1024L)
                {
                    statusLabel.Text = string.Format(Resources.Str_CtlSupportData_FileSizeLimitation, MaxFileSizeMegabytes);
                    return;
                }
                using (var stream = File.OpenRead(zipFile))
                    await SupportDataService.Upload(stream, ticket);
                statusLabel.Text = Resources.Str_CtlSupportData_OnSuccessSendTicket;
            }
            catch (OperationCanceledException)
            {
                statusLabel.Text = "";
            }
            catch (Exception ex)
            {
                core.Log?.InfoException("Help", ex);
                statusLabel.Text = Resources.Str_CtlSupportData_OnErrorInSendTicket + " " + ex.Message;
            }
            finally
            {
                if (zipFile != null && File.Exists(zipFile))
                    File.Delete(zipFile);
                sending = null;
                sendButton.Enabled = true;
            }
        }
    }
}
