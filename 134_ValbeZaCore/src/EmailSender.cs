using System;
using System.Net.Mail;
using System.Collections.Generic;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    /// <summary>
    /// Implements the plugin-facing mail interface; callers may pass a completion callback that
    /// receives the failure, or null on success by the shape of the signature.
    /// </summary>
    sealed class EmailSender : IEmailSender
    {
        private readonly ICore core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailSender(ICore core)
        {

        }

        /// <summary>
        /// Overloads differ in whether sender, reply-to, copy recipients and attachments are given;
        /// isHtml defaults to plain text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, IEnumerable<string> to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, IEnumerable<Attachment> attachments, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null, bool isHtml = false)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, string to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {

        }
    }
}
