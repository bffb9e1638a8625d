namespace ValbeZa.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Net.Mail;
    using ValbeZa.Plugins.Tasks;

    /// <summary>
    /// Mail sending; results arrive through completeCallback, which receives an exception on
    /// failure.
    /// </summary>
    public interface IEmailSender
    {
        /// <summary>
        /// Sends the email.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="to">To.</param>
        /// <param name="attachments">The attachments.</param>
        void SendEmail(string subject, string body, IEnumerable<string> to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null);

        /// <summary>
        /// Sends the email.
        /// </summary>
        /// <param name="subject">The subject.</param>
        /// <param name="body">The body.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="attachments">The attachments.</param>
        void SendEmail(string subject, string body, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null);

        /// <summary>
        /// Full overload with attachments, cc and an isHtml flag for an HTML body.
        /// </summary>
        void SendEmail(string subject, string body, IEnumerable<Attachment> attachments, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null, bool isHtml = false);

        /// <summary>
        /// Sends to a single recipient.
        /// </summary>
        void SendEmail(string subject, string body, string to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null);
    }
}
