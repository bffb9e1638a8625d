/*
 * Hosts an address box with Import and Cancel buttons; Import downloads a text document and counts
 * entries taken from it. The download goes to a temporary file asynchronously, while a progress
 * dialog shows the percentage and offers a stop request. The completion handler unhooks every
 * handler and closes the dialog. On cancellation or error it deletes the file and reports that.
 * Otherwise it reads and deletes the file, turns the text into key and value pairs through
 * Selector, keeps the pairs whose key passes Filter, and reports how many pass OnCheck.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using ValbeZa.Plugins;

namespace ValbeZa.Helper.Gui;

public class CtrImportFromUrl : AlroniaBaseUserControl
{
    private readonly ICore core;
    private Func<string, bool> _filter;
    private Func<string, IEnumerable<Tuple<string, string>>> _selector;
    private IContainer components = null;

    /// <summary>
    /// Tested against the first item of each pair; null keeps every pair.
    /// </summary>
    public Func<string, bool> Filter
    {
        get => _filter;
        set => _filter = value;
    }

    /// <summary>
    /// Turns the downloaded text into pairs; null yields no pairs, so the import reports that there
    /// is nothing to import.
    /// </summary>
    public Func<string, IEnumerable<Tuple<string, string>>> Selector
    {
        get => _selector;
        set => _selector = value;
    }

    public CtrImportFromUrl(ICore core)
    {
        this.core = core;
    }

    /// <summary>
    /// Controls are created here rather than in the constructor, so urlTextBox and the buttons are
    /// null until the control has loaded.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        Cursor = Cursors.Default;
        InitializeComponent();
    }

    private void BtnDownload_Click(object a, EventArgs b)
    {
        var cancellationTokenSource = new CancellationTokenSource();
        var progressService = core.GuiManager.CreateProgressService();
        // Records a user stop, so the completion handler treats the run as cancelled even when the
        // download itself finished without error.
        var isCancelled = false;
        // GetTempFileName creates an empty file; the completion handler deletes it on both the
        // failure path and the success path.
        var fileName = Path.GetTempFileName();
        var webClient = new WebClient();

        // The handlers are declared first and assigned afterwards, so the completion lambda can
        // refer to itself and to the other handlers when it unsubscribes them.
        DownloadProgressChangedEventHandler progressChanged = null;
        AsyncCompletedEventHandler downloadCompleted = null;
        EventHandler cancelRequested = null;

        // A user stop flags the run, cancels the token that gates OnCheck, and aborts the
        // download, which then completes with Cancelled set.
        cancelRequested = (sender, args) =>
        {
            isCancelled = true;
            cancellationTokenSource.Cancel();
            webClient.CancelAsync();
        };

        progressChanged = (o, args) =>
            progressService.Current = args.ProgressPercentage;

        downloadCompleted = (o, args) =>
        {
            // Unhooking first keeps these handlers and the captured progress dialog from reacting
            // to anything after this import has ended.
            webClient.DownloadProgressChanged -= progressChanged;
            webClient.DownloadFileCompleted -= downloadCompleted;
            progressService.UserStopRequest -= cancelRequested;
            progressService.Close();
            webClient.Dispose();
            Cursor = Cursors.Default;

            // Any of the three conditions discards the downloaded content and shows one shared
            // message.
            if (isCancelled || args.Cancelled || args.Error != null)
            {
                File.Delete(fileName);
                MessageFactory.Create()
                    .Message("Process was cancelled by User or had an Error!")
                    .Caption("Information").ProcessInformationDialog();

                return;
            }

            // The whole file is read as text before it is deleted, so Selector receives the
            // complete document.
            var content = File.ReadAllText(fileName);
            File.Delete(fileName);

            // Example: a Selector that yields three pairs, with a Filter that accepts two of their
            // keys, leaves two entries.
            var entries = (Selector?.Invoke(content) ?? Enumerable.Empty<Tuple<string, string>>())
                .Where(tuple => Filter == null || Filter(tuple.Item1))
                .ToList();

            int imported;
            using (var client = new WebClient())
            {
                // OnCheck runs for an entry only while no cancellation has been requested; entries
                // after a request count as not imported. One separate WebClient serves all checks
                // and is disposed afterwards.
                imported = entries.Count(tuple =>
                    !cancellationTokenSource.IsCancellationRequested && OnCheck(client, tuple));
            }

            // Because OnCheck returns true, the count equals the number of filtered entries, so
            // the two entries above report 2; zero shows the nothing-to-import message.
            if (imported > 0)
            {
                MessageFactory.Create()
                    .Message("The Import was completed successfully with {0} Instruments imported.",
                        imported)
                    .Caption("Information").ProcessInformationDialog();
            }
            else
            {
                MessageFactory.Create()
                    .Message("Nothing to import!")
                    .Caption("Information").ProcessInformationDialog();
            }
        };

        webClient.DownloadProgressChanged += progressChanged;
        webClient.DownloadFileCompleted += downloadCompleted;
        progressService.UserStopRequest += cancelRequested;
        progressService.Name = "Import from Url";
        progressService.Show();

        Cursor = Cursors.WaitCursor;
        // An address that does not parse as a Uri throws here, after the progress dialog is
        // already shown; the completion handler then runs with that error.
        try
        {
            webClient.DownloadFileAsync(new Uri(urlTextBox.Text), fileName);
        }
        catch (UriFormatException ex)
        {
            downloadCompleted(webClient, new AsyncCompletedEventArgs(ex, false, null));
        }
    }

    private void BtnCancel_Click(object a, EventArgs b)
    {
        // Closes the hosting form; does nothing when the control sits in no form.
        ParentForm?.Close();
    }

    private bool OnCheck(WebClient webClient, Tuple<string, string> tuple)
    {
        return true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the address box, the label and both buttons, and wires the button clicks to the
    /// download and cancel handlers.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnDownload = new Nevron.UI.WinForm.Controls.NButton();
        this.btnCancel = new Nevron.UI.WinForm.Controls.NButton();
        this.urlTextBox = new Nevron.UI.WinForm.Controls.NTextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // btnDownload
        // 
        this.btnDownload.Location = new System.Drawing.Point(256, 344);
        this.btnDownload.Name = "nButton1";
        this.btnDownload.Size = new System.Drawing.Size(73, 25);
        this.btnDownload.TabIndex = 0;
        this.btnDownload.Text = "Import";
        this.btnDownload.Click += new EventHandler(this.BtnDownload_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(16, 344);
        this.btnCancel.Name = "nButton2";
        this.btnCancel.Size = new System.Drawing.Size(73, 25);
        this.btnCancel.TabIndex = 1;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
        // 
        // urlTextBox
        // 
        this.urlTextBox.Location = new System.Drawing.Point(16, 16);
        this.urlTextBox.Name = "urlTextBox";
        this.urlTextBox.Size = new System.Drawing.Size(313, 21);
        this.urlTextBox.TabIndex = 2;
        this.urlTextBox.Text = @"https://localhost:31337/instruments.json";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(80, 48);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(165, 13);
        this.label1.TabIndex = 3;
        this.label1.Text = "Enter the url of Api endpoint";
        // 
        // CtrImportFromUrl
        // 
        this.Controls.Add(this.label1);
        this.Controls.Add(this.urlTextBox);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnDownload);
        this.Location = new System.Drawing.Point(0, 0);
        this.Name = "CtrDownloadInstruments";
        this.Size = new System.Drawing.Size(344, 377);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private Nevron.UI.WinForm.Controls.NButton btnDownload;
    private Nevron.UI.WinForm.Controls.NButton btnCancel;
    private Nevron.UI.WinForm.Controls.NTextBox urlTextBox;
    private System.Windows.Forms.Label label1;
}
