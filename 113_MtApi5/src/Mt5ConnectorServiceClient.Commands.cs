using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValbeZa.MetnorneTix5Service;

// ReSharper disable once CheckNamespace
namespace MtApi5
{
    /// <summary>
    /// The rest of the connector client: building its commands, the quotes of its experts, and the mail body
    /// the datafeed asks for.
    /// </summary>
    public partial class Mt5ConnectorServiceClient : Mt5ConnectorServiceClient.IMt5ConnectorService
    {
        public interface IMt5ConnectorService
        {
            string CreateMailBody(string brokerName, string accountLogin);
        }

        public Mt5ConnectorServiceClient()
        {
            Mt5ConnectorCallback.NewQuote += quote => mcsQuoteUpdate?.Invoke(this, new Mt5QuoteEventArgs(quote));
        }

        string IMt5ConnectorService.CreateMailBody(string brokerName, string accountLogin)
        {
            var account = IsClientConnected ? GetAccount() : null;
            return string.Format(CultureInfo.InvariantCulture, "Broker: {0}\r\nAccount: {1}\r\nServer: {2}\r\nCompany: {3}",
                brokerName, accountLogin, account?.Server, account?.AccountCompany);
        }

        private static MTApiService.MtCommand CreateCommand(Mt5CommandType commandType, ArrayList commandParameters, Dictionary<string, object> namedParams, MTApiService.CommandPriority priority)
        {
            return CreateCommand((MTApiService.CommandType)(int)commandType, commandParameters, namedParams, priority);
        }

        /// <summary>Positional parameters go unnamed, in their order; named ones after them.</summary>
        private static MTApiService.MtCommand CreateCommand(MTApiService.CommandType commandType, ArrayList commandParameters, Dictionary<string, object> namedParams, MTApiService.CommandPriority priority)
        {
            var parameters = (commandParameters ?? new ArrayList()).Cast<object>().Select(p => CreateParameter(null, p))
                .Concat((namedParams ?? new Dictionary<string, object>()).Select(p => CreateParameter(p.Key, p.Value)));
            return new MTApiService.MtCommand
            {
                commandType = (int)commandType,
                priority = priority,
                parameters = parameters.ToArray()
            };
        }

        private static MTApiService.MtCommandParameter CreateParameter(string name, object value)
        {
            return new MTApiService.MtCommandParameter
            {
                name = name,
                type = value?.GetType().Name,
                stringValue = Convert.ToString(value, CultureInfo.InvariantCulture)
            };
        }
    }
}
