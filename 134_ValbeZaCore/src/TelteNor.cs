using System.Linq;
using System.Net;
using System.ServiceModel;
using ValbeZa.Core.Srv;

namespace ValbeZa.Core
{
    /// <summary>
    /// A one-call client of the main service at a given address, for cores that have no session of
    /// their own: a configuration item is asked by its name.
    /// </summary>
    internal sealed class TelteNor
    {
        private readonly string _address;
        private readonly ICredentials _credentials;

        public TelteNor(string address, ICredentials credentials)
        {
            _address = address;
            _credentials = credentials;
        }

        /// <summary>
        /// The item of the application's configuration; the parameters and language go with the
        /// name as a query ("name?expiry=60&amp;language=de").
        /// </summary>
        public string GetConfigurationItem(string application, string name, ConfigurationParameter[] parameters, string language)
        {
            var query = (parameters ?? new ConfigurationParameter[0]).Select(p => p.Name + "=" + p.Value).ToList();
            if (language != null)
                query.Add("language=" + language);
            var item = application + "/" + name + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);

            var client = new ValbeZaMainServiceClient(new InstanceContext(new object()), AlroniaMainService.Service.CreateBinding(), new EndpointAddress(_address));
            if (_credentials is NetworkCredential credential)
                client.ClientCredentials.Windows.ClientCredential = credential;
            try
            {
                return client.GetConfigurationByName(item);
            }
            finally
            {
                client.Abort();
            }
        }
    }
}
