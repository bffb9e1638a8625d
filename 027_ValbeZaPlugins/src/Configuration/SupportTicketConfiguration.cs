using System.Configuration;

namespace ValbeZa.Plugins.Configuration
{
    /// <summary>
    /// A support ticket to send: where to (the exe's SupportTicketUrl app setting), who from, and what about.
    /// </summary>
    public sealed class SupportTicketConfiguration
    {
        public SupportTicketConfiguration()
        {
            Url = ConfigurationManager.AppSettings["SupportTicketUrl"];
        }

        public string Url { get; set; }

        public string CustomerNumber { get; set; }

        public string Key { get; set; }

        public string UserName { get; set; }

        public string TicketNo { get; set; }

        public string Summary { get; set; }
    }
}
