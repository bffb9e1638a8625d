/*
 * Sends e-mail over SMTP using the mail settings held by the core. The shorter overloads fill in a
 * missing sender, reply address, copies and attachments with null, and all of them funnel into the
 * full overload. That overload builds the message, configures the client and sends on a
 * thread-pool task. The caller returns at once, and the outcome arrives only through the optional
 * callback. An optional cancellation token aborts the send by disposing the client.
 */
using System;
using System.Net.Mail;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    sealed class EmailSender : IEmailSender
    {
        private readonly ICore core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailSender(ICore core)
        {
            this.core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, IEnumerable<string> to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {
            // Sender and reply address are null, so the default from-address is used and no
            // reply-to is set.
            SendEmail(subject, body, null, null, to, null, completeCallback, cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {
            // No attachments; every other argument passes through unchanged.
            SendEmail(subject, body, null, from, replayTo, to, cc, completeCallback, cancellationToken);
        }

        /// <summary>
        /// The to list is enumerated without a null check, while cc and attachments may be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, IEnumerable<Attachment> attachments, string from, string replayTo, IEnumerable<string> to, IEnumerable<string> cc = null, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null, bool isHtml = false)
        {
            // Sent through the mail server of the settings, from their default address unless one is given;
            // the callback gets the failure, or null once the message is sent.
            var settings = core.Settings;
            // Only a null from falls back to the default; an empty string reaches MailAddress as
            // it is.
            var message = new MailMessage { From = new MailAddress(from ?? settings.MailDefaultFromAddress), Subject = subject, Body = body, IsBodyHtml = isHtml };
            foreach (var address in to)
                message.To.Add(address);
            foreach (var address in cc ?? Enumerable.Empty<string>())
                message.CC.Add(address);
            if (!string.IsNullOrEmpty(replayTo))
                message.ReplyToList.Add(replayTo);
            foreach (var attachment in attachments ?? Enumerable.Empty<Attachment>())
                message.Attachments.Add(attachment);

            // A port of zero or below selects 25. For example, MailPort 0 gives 25, while 587 is
            // kept.
            var client = new SmtpClient(settings.MailServer, settings.MailPort > 0 ? settings.MailPort : 25) { EnableSsl = settings.MailUserSSL };
            // Credentials are set only when a login is configured.
            if (!string.IsNullOrEmpty(settings.MailLogin))
                client.Credentials = new NetworkCredential(settings.MailLogin, settings.MailPassword);

            // Sent off the caller's thread; a cancellation closes the connection.
            EventHandler cancel = (sender, e) => client.Dispose();
            // The handler is removed in the finally block, so the token stops referring to the
            // client once the send ends.
            if (cancellationToken != null)
                cancellationToken.Canceled += cancel;
            System.Threading.Tasks.Task.Run(() =>
            {
                Exception error = null;
                try
                {
                    client.Send(message);
                }
                catch (Exception exception)
                {
                    // Once cancellation was requested, any failure, including one caused by the
                    // disposed client, is reported as OperationCanceledException.
                    error = cancellationToken != null && cancellationToken.IsCancellationRequested ? new OperationCanceledException() : exception;
                }
                finally
                {
                    if (cancellationToken != null)
                        cancellationToken.Canceled -= cancel;
                    // Disposing the message also disposes the attachments it holds, so callers
                    // must not reuse them afterwards.
                    message.Dispose();
                    client.Dispose();
                }
                // Called on the pool thread after cleanup, with null on success; exceptions thrown
                // by the callback are not caught here.
                completeCallback?.Invoke(error);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendEmail(string subject, string body, string to, Action<Exception> completeCallback = null, AlroniaCancellationToken cancellationToken = null)
        {
            // Wraps the single recipient in an array.
            SendEmail(subject, body, new[] { to }, completeCallback, cancellationToken);
        }
    }
}
