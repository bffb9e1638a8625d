using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5.Helpers
{
    /// <summary>
    /// An e-mail the user reads and sends: recipients, copy, topic and body filled in by the caller, a footer line
    /// under them. Send hands it to the core's e-mail sender and closes the window.
    /// </summary>
    public class CtlSendEmail : UserControl
    {
        private readonly ICore _core;
        private readonly TextBox _to = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly TextBox _cc = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly TextBox _topic = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly Label _footer = new Label { Dock = DockStyle.Bottom, AutoSize = true };
        private readonly Button _send = new Button { Dock = DockStyle.Bottom, Text = "Send" };

        public CtlSendEmail(ICore core)
        {
            _core = core;
            Size = new System.Drawing.Size(480, 360);
            Controls.AddRange(new Control[] { _body, _topic, _cc, _to, _footer, _send });
            _send.Click += delegate {
                _core?.EmailSender?.SendEmail(Topic, Body, null, null, Receipient, Cc?.Where(x => !string.IsNullOrEmpty(x)));
                FindForm()?.Close();
            };
        }

        public string Topic { get => _topic.Text; set => _topic.Text = value; }

        public string Body { get => _body.Text; set => _body.Text = value; }

        public string FooterInfo { get => _footer.Text; set => _footer.Text = value; }

        public List<string> Receipient { get => Split(_to.Text); set => _to.Text = string.Join("; ", value ?? new List<string>()); }

        public List<string> Cc { get => Split(_cc.Text); set => _cc.Text = string.Join("; ", value ?? new List<string>()); }

        private static List<string> Split(string text) => text.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
    }
}
