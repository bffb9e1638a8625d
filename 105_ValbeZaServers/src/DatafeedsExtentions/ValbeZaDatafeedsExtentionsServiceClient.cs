namespace ValbeZa.Servers.DatafeedsExtentions
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;

    public class ValbeZaDatafeedsExtentionsServiceClient : ClientBase<ValbeZaDatafeedsExtentionsService>, ValbeZaDatafeedsExtentionsService
    {
        public ValbeZaDatafeedsExtentionsServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public List<DatafeedDesc> GetAvailableDatafeeds(string applicationToken)
        {
            return base.Channel.GetAvailableDatafeeds(applicationToken);
        }

        public Task<List<DatafeedDesc>> GetAvailableDatafeedsAsync(string applicationToken)
        {
            return base.Channel.GetAvailableDatafeedsAsync(applicationToken);
        }

        public XOpenHubTradingHistData GetXOpenHubTradingHistData(string applicationToken, XOpenHubTradingHistParams requestParams)
        {
            return base.Channel.GetXOpenHubTradingHistData(applicationToken, requestParams);
        }

        public Task<XOpenHubTradingHistData> GetXOpenHubTradingHistDataAsync(string applicationToken, XOpenHubTradingHistParams requestParams)
        {
            return base.Channel.GetXOpenHubTradingHistDataAsync(applicationToken, requestParams);
        }

        public QuareviaDemoCredentialsResponse CreateDemoAccount(string applicationToken, QuareviaDemoCredentialsRequest request)
        {
            return base.Channel.CreateDemoAccount(applicationToken, request);
        }

        public Task<QuareviaDemoCredentialsResponse> CreateDemoAccountAsync(string applicationToken, QuareviaDemoCredentialsRequest request)
        {
            return base.Channel.CreateDemoAccountAsync(applicationToken, request);
        }
    }
}
