/*
 * Posts a support bundle to the configured URL as a multipart form and returns the server's reply
 * body as text. The stream becomes a zip-named file part, sent alongside text fields copied from
 * the ticket configuration.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents.Help
{
    internal static class SupportDataService
    {
        public static async Task<string> Upload(System.IO.Stream stream, SupportTicketConfiguration config)
        {
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, config.Url);

            var multiContent = new MultipartFormDataContent();
            multiContent.Add(new StreamContent(stream, 1024 * 1024), "file1", "SupportTicket_"
                + config.CustomerNumber + "_"
                + config.UserName.Replace(@"/", "_").Replace(@"\", "_") + "_"
                + config.TicketNo + "_"
                + DateTime.Now.ToString("dd-MM-yyyy_HH:mm:ss")
                + ".zip");
            multiContent.Add(new StringContent(config.CustomerNumber), "cno_hidden");
            multiContent.Add(new StringContent(config.Key), "key_hidden");
            multiContent.Add(new StringContent(config.UserName), "usr_hidden");
            multiContent.Add(new StringContent(config.TicketNo), "ticket_no_hidden");
            multiContent.Add(new StringContent(config.Summary), "summary_hidden");
            request.Content = multiContent;

            var response = await client.SendAsync(request);

            var result = await response.Content.ReadAsStringAsync();

            return result;
        }
    }
}
