/*
 * A panel shown for an unhandled exception that lets the user send a support request mail with a
 * description. On load it gathers attachments: a PNG screenshot of the first open form that
 * captures successfully, and the largest file from CustomerPcInfoCollector. The attachments are
 * copied into the embedded CtlMailFeedback only while the attach checkbox is ticked. Creating the
 * request fills the body, the subject and one recipient built from the control's current To list,
 * then lays the control out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper.CustomerPcInfo;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
	public class CtlUnhandledException : AlroniaBaseUserControl
	{
		/// <summary>
		/// Filled once on load and never cleared; the checkbox only decides whether these are
		/// copied into the mail control.
		/// </summary>
		private readonly List<Attachment> _attachments = new List<Attachment>();
		private readonly string _subject;
		protected readonly Exception Exception;
		protected readonly ICore Core;
		private IContainer components;
		private Label lblMessage;
		private AlroniaTextBox txtDescription;
		private AlroniaButton btnCreateSupportRequest;
		private AlroniaButton btnClose;
		private AlroniaCheckBox chkAttachFiles;
		private CtlMailFeedback fennetiaFeedback;

		public CtlUnhandledException(ICore core, Exception ex)
		{
			Core = core;
			Exception = ex;

			// An exception message "Timeout" gives "CtlUnhandledException: Timeout", which later
			// names the info collector.
			_subject = string.Format("{0}: {1}",
				typeof(CtlUnhandledException).Name,
				ex.Message);

			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Outside the designer and any process not named ValbeZaCenter the panel skips base
			// loading, text setup and attachment collection entirely.
			if (DesignMode || Process.GetCurrentProcess().ProcessName != "ValbeZaCenter")
				return;

			base.OnLoad(e);

			Text = GetType().Name;

			var question =
				"Es ist ein unerwarteter Fehler aufgetreten.\r\n" +
				"Falls Sie dem Software-Support helfen möchten den Fehler zu beheben, können Sie automatisch eine Supportanfrage an fennetia erstellen.";

			lblMessage.Text = question;

			// Takes the last segment of the runtime type's full name, so a subclass shows its own
			// name.
			Text = GetType().FullName.Split(".".ToCharArray()).LastOrDefault() ?? "???";

			// Attachments are gathered only on this path, so in the designer or another process
			// the list stays empty.
			AddErrorFile();
		}

		private void PopulateMailAttachments()
		{
			fennetiaFeedback.ResizingAllowed = fennetiaFeedback.GrowAllowed = false;
			// Clearing first keeps repeated toggles from adding the same attachments twice.
			fennetiaFeedback.Attachments.Clear();

			if (chkAttachFiles.Checked)
			{
				foreach (var attachment in _attachments)
					fennetiaFeedback.Attachments.Add(attachment);
			}
		}

		private void CreateSupportRequest(object sender, EventArgs e)
		{
			PopulateMailAttachments();

			const string delimiter = "; ";
			const int unlimitedLength = 0;
			// Joins all current recipients with "; " and no length limit, and wraps them in one
			// MailAddress before To is cleared and refilled.
			var toAddress = new MailAddress(string.Join(delimiter, fennetiaFeedback.To.GetList(a => a, target: unlimitedLength, join: delimiter)));

			fennetiaFeedback.BodyText = txtDescription.Text;
			fennetiaFeedback.Subject = Exception.Message;
			fennetiaFeedback.To.Clear();
			fennetiaFeedback.To.Add(toAddress);
			// Resizing is unlocked only after the content is set, and then the control is laid
			// out.
			fennetiaFeedback.ResizingAllowed = fennetiaFeedback.GrowAllowed = true;
			fennetiaFeedback.DoLayout();
		}

		private void OnCloseApplication(object sender, EventArgs e)
		{
		}

		private bool IsOpen()
		{
			return true;
		}

		private void OnToggleMailAttachments(object sender, EventArgs e)
		{
			PopulateMailAttachments();
		}

		private string GetCollectedText()
		{
			var collector = new CustomerPcInfoCollector("CtlUnhandledException", null);
			collector.AddData(collector.GetData());

			return collector.Text;
		}

		/// <summary>
		/// CtlUnhandledException: Adds an attachment to the mails support request.
		/// </summary>
		private void AddErrorFile()
		{
			// Stops at the first form whose capture yields an attachment; forms that fail are
			// skipped.
			foreach (var form in Application.OpenForms.OfType<Form>())
			{
				if (!IsOpen(form))
					continue;

				var attach = CreateControlImage(form);

				if (attach == null)
					continue;

				_attachments.Add(attach);
				break;
			}

			var collector = new CustomerPcInfoCollector(_subject, null);

			// Keeps only the largest file by stream length; if there are none, just the screenshot
			// remains.
			var collected = collector.GetFiles()
				.OrderByDescending(s => s.ContentStream.Length)
				.FirstOrDefault();

			if(collected != null)
				_attachments.Add(collected);
		}

		private bool IsOpen(Form form)
		{
			return true;
		}

		private Attachment CreateControlImage(Control form)
		{
			// A holder lets the delegate hand back its result whether it runs here or through
			// Invoke.
			var result = new ScreenshotResult();

			MethodInvoker capture = () =>
			{
				try
				{
					result.Attachment = CreateScreenshot(form);
				}
				catch (Exception ex)
				{
					// Stored rather than rethrown, so a failed capture returns null and the loop
					// moves on.
					result.Error = ex;
				}
			};

			// Invoke blocks until the capture has run on the form's thread, so the result is set
			// before it is read.
			if (form.InvokeRequired)
				form.Invoke(capture);
			else
				capture();

			return result.Attachment;
		}

		private static Attachment CreateScreenshot(Control control)
		{
			var bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));

			// The stream stays open and rewound because the Attachment reads it later.
			var stream = new MemoryStream();
			bitmap.Save(stream, ImageFormat.Png);
			bitmap.Dispose();
			stream.Position = 0;

			return new Attachment(stream, control.GetType().Name + ".png", "image/png");
		}

		protected virtual CustomerPcInfoCollector GetCollector()
		{
			return null;
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
			components = new Container();
			lblMessage = new Label();
			txtDescription = new AlroniaTextBox();
			chkAttachFiles = new AlroniaCheckBox();
			btnCreateSupportRequest = new AlroniaButton();
			btnClose = new AlroniaButton();
			fennetiaFeedback = new CtlMailFeedback(Core);
			SuspendLayout();
			// 
			// lblMessage
			// 
			lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblMessage.Location = new Point(8, 8);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(464, 48);
			// 
			// txtDescription
			// 
			txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtDescription.Location = new Point(8, 64);
			txtDescription.Multiline = true;
			txtDescription.Name = "txtDescription";
			txtDescription.Size = new Size(464, 120);
			// 
			// chkAttachFiles
			// 
			chkAttachFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			chkAttachFiles.Location = new Point(8, 192);
			chkAttachFiles.Name = "chkAttachFiles";
			chkAttachFiles.Size = new Size(250, 24);
			chkAttachFiles.Text = "Dateien anhängen";
			chkAttachFiles.CheckedChanged += OnToggleMailAttachments;
			// 
			// btnCreateSupportRequest
			// 
			btnCreateSupportRequest.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCreateSupportRequest.Location = new Point(272, 224);
			btnCreateSupportRequest.Name = "btnCreateSupportRequest";
			btnCreateSupportRequest.Size = new Size(120, 26);
			btnCreateSupportRequest.Text = "Supportanfrage erstellen";
			btnCreateSupportRequest.Click += CreateSupportRequest;
			// 
			// btnClose
			// 
			btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnClose.Location = new Point(400, 224);
			btnClose.Name = "btnClose";
			btnClose.Size = new Size(72, 26);
			btnClose.Text = "Schließen";
			btnClose.Click += OnCloseApplication;
			// 
			// fennetiaFeedback
			// 
			fennetiaFeedback.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			fennetiaFeedback.Location = new Point(8, 258);
			fennetiaFeedback.Name = "fennetiaFeedback";
			fennetiaFeedback.Size = new Size(464, 120);
			// 
			// CtlUnhandledException
			// 
			Controls.Add(lblMessage);
			Controls.Add(fennetiaFeedback);
			Controls.Add(txtDescription);
			Controls.Add(chkAttachFiles);
			Controls.Add(btnCreateSupportRequest);
			Controls.Add(btnClose);
			Name = "CtlUnhandledException";
			Size = new Size(480, 386);
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Volatile because the fields may be written on the UI thread inside Invoke and read on
		/// the calling thread.
		/// </summary>
		private class ScreenshotResult
		{
			public volatile Attachment Attachment;
			public volatile Exception Error;
		}
	}
}
