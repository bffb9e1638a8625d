using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
	/// <summary>
	/// A mail to support that the user reads before sending it: its recipients, subject, text and attachments, shown
	/// once laid out; sending hands it to the core's support mail (ICore.SendEmailToSupport).
	/// </summary>
	public class CtlMailFeedback : AlroniaBaseUserControl
	{
		private readonly ICore _core;
		private readonly TextBox txtMail = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
		private readonly AlroniaButton btnSend = new AlroniaButton { Text = "Senden", Dock = DockStyle.Bottom, Enabled = false };

		public CtlMailFeedback(ICore core)
		{
			_core = core;
			string support = core?.Settings?.GetSupportEmail(SupportEmailType.Typical);
			if (String.IsNullOrWhiteSpace(support) == false)
				To.Add(support);

			btnSend.Click += (s, e) => Send();
			Controls.Add(txtMail);
			Controls.Add(btnSend);
		}

		/// <summary>
		/// Whether the panel may take a new size, and whether it may grow to show the whole mail.
		/// </summary>
		public bool ResizingAllowed { get; set; } = true;

		public bool GrowAllowed { get; set; } = true;

		public List<Attachment> Attachments { get; } = new List<Attachment>();

		public MailAddressCollection To { get; } = new MailAddressCollection();

		public string Subject { get; set; }

		public string BodyText { get; set; }

		/// <summary>
		/// Shows the mail as it stands and lets it be sent.
		/// </summary>
		public void DoLayout()
		{
			txtMail.Text = String.Join(Environment.NewLine,
				"To: " + To,
				"Subject: " + Subject,
				"Attachments: " + String.Join(", ", Attachments.Select(a => a.Name)),
				String.Empty,
				BodyText);
			btnSend.Enabled = To.Count > 0;

			if (ResizingAllowed && GrowAllowed)
			{
				Size needed = TextRenderer.MeasureText(txtMail.Text, txtMail.Font);
				Height = Math.Max(Height, needed.Height + btnSend.Height + 8);
			}
		}

		private void Send()
		{
			btnSend.Enabled = false;
			_core.SendEmailToSupport(Subject, BodyText, Attachments.ToList(), SupportEmailType.Typical,
				ex => BeginInvoke((MethodInvoker)(() => txtMail.AppendText(Environment.NewLine + (ex == null ? "OK" : ex.Message)))));
		}
	}

	public static class MailFeedbackExtensions
	{
		/// <summary>
		/// The selected items while their joined text (with the given separator) stays within target characters;
		/// a target of 0 takes them all.
		/// </summary>
		public static IEnumerable<TResult> GetList<T, TResult>(this IEnumerable<T> items, Func<T, TResult> selector, int target, string join)
		{
			int length = 0;
			foreach (T item in items)
			{
				TResult value = selector(item);
				length += (length == 0 ? 0 : join.Length) + (value?.ToString().Length ?? 0);
				if (target > 0 && length > target)
					yield break;
				yield return value;
			}
		}
	}
}
