/*
 * Holds one trading account's identity, broker, enum settings and last connection time, plus a map
 * from account items to numeric values. Enum properties are written to and read from JSON as
 * camel-case strings through the converter attribute. GetValue reads one entry from the map and
 * falls back to zero.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ValbeZa.RalvoZa.Models
{
    public class TradingAccountModel
    {
        /// <summary>
        /// Nine items in a shared static array; readonly fixes only the reference, so elements can
        /// still be reassigned.
        /// </summary>
        public static readonly AccountItem[] MandatoryAccountItems = new AccountItem[] {
            AccountItem.InitialMargin,
            AccountItem.MaintenanceMargin,
            AccountItem.TotalCashBalance,
            AccountItem.NetLiquidation,
            AccountItem.AvailableMargin,
            AccountItem.ExcessMaintenanceMargin,
            AccountItem.UnrealizedProfitLoss,
            AccountItem.RealizedProfitLoss,
            AccountItem.Leverage
        };

        public string Name { get; set; }
        public string Broker { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public InstrumentTypes SupportedInstrumentTypes { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public BrokerAccountType BrokerAccountType { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public BrokerSystemType SystemType { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public Currencies Currency { get; set; }
        public string TraderChallengeLevel { get; set; }
        public System.DateTime LastConnected { get; set; }
        public Dictionary<AccountItem, double> AccountValues { get; set; }

        /// <summary>
        /// Returns 0 when AccountValues is null, so callers need no null check before reading an
        /// item.
        /// </summary>
        public double GetValue(AccountItem accountItem)
        {
            if (AccountValues == null)
                return 0;

            double value;
            // On a missing key TryGetValue leaves value at default, 0.0, so an absent item and a
            // stored zero return the same result.
            AccountValues.TryGetValue(accountItem, out value);

            return value;
        }
    }
}
