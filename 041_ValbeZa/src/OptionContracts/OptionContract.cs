/*
 * Holds one option contract as a fixed record: the constructor takes the symbol, option parameter,
 * exchange, contract id and expiration, and each getter returns its value unchanged.
 */
using ValbeZa.API;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Windows.Forms;
using System.Drawing.Design;
using static System.Windows.Forms.ListViewItem;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Net.Sockets;
using OptionContracts;

namespace OptionContracts
{
    internal class OptionContract
    {
        private readonly string _symbol;

        private readonly ValbeZa.Plugins.Instruments.OptionParameter _optionParameter;

        private readonly string _exchange;

        private readonly string _contractId;

        /// <summary>
        /// Expiration is kept as a string, so its format is whatever the caller passed; nothing
        /// here parses or compares it.
        /// </summary>
        private readonly string _expiration;

        public string GetSymbol()
        {
            return _symbol;
        }

        public ValbeZa.Plugins.Instruments.OptionParameter GetOptionParameter()
        {
            return _optionParameter;
        }

        public string GetExchange()
        {
            return _exchange;
        }

        public string GetContractId()
        {
            return _contractId;
        }

        public string GetExpiration()
        {
            return _expiration;
        }

        /// <summary>
        /// Arguments are stored exactly as given with no null or format checks, so a null symbol or
        /// empty expiration comes back from the getters as is.
        /// </summary>
        public OptionContract(string symbol, ValbeZa.Plugins.Instruments.OptionParameter optionParameter, string exchange, string contractId,
            string expiration)
        {
            this._symbol = symbol;
            this._optionParameter = optionParameter;
            this._exchange = exchange;
            this._contractId = contractId;
            this._expiration = expiration;
        }
    }
}
