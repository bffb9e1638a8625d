using System;
using System.Linq;
using System.Net.Mail;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The output and e-mail side of ApiBase: where Print, Log and SendEmail hand their message on.
    /// </summary>
    public abstract partial class ApiBase
    {
        /// <summary>
        /// Writes the message to the output window (through the API manager) and to the core's log.
        /// </summary>
        private void LogInternal(string category, string message, InfoLogLevel logLevel)
        {
            ApiManager apiManager = ApiManager;
            if (apiManager != null)
                apiManager.PrintOutputMessage(message);
            ICore core = Core;
            if (core != null && core.Log != null)
                core.Log.Trace(logLevel, category, "{0}", message);
        }

        /// <summary>
        /// Sends the message through the core's e-mail sender; false when there is none.
        /// </summary>
        private bool SendEmailMessage(MailMessage message)
        {
            ICore core = Core;
            if (core == null || core.EmailSender == null)
                return false;
            core.EmailSender.SendEmail(message.Subject, message.Body, message.Attachments.ToList(),
                message.From.Address, message.From.Address,
                message.To.Select(a => a.Address), message.CC.Select(a => a.Address), null, null, message.IsBodyHtml);
            return true;
        }
    }
}
