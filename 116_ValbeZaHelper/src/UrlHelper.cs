using System;
using System.Diagnostics;

namespace ValbeZa.Helper
{
    public static class UrlHelper
    {
        /// <summary>
        /// Opens the user's mail program with a new message to the address, with the subject and body filled in.
        /// </summary>
        public static void SendEmail(string to, string subject, string body)
        {
            Process.Start($"mailto:{to}?subject={Uri.EscapeDataString(subject ?? string.Empty)}&body={Uri.EscapeDataString(body ?? string.Empty)}");
        }
    }
}
