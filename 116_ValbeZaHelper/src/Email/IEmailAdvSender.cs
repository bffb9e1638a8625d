/*
 * Queues email messages to a settable address, with or without an email identifier; also initable
 * and disposable.
 */
using ValbeZa.Plugins;
using System;

namespace ValbeZa.Helper.Email
{
    public interface IEmailAdvSender : IInitable, IDisposable
    {
        string EmailAddress { set; get; }

        void EnqueueEmail(string emailId, string subject, string body);
        void EnqueueEmail(string subject, string body);
    }
}
